/*
 * Reads and writes one XML settings file whose path is fixed at construction. ReadFirstElement
 * streams the file and returns the text of the first element with a given name. WriteFirstElement
 * loads the whole document, sets the text of every node an XPath selects, and saves the file. If
 * that load or save throws, it calls MakeDefaultXml, which deletes the file and writes a UHF_Emul
 * root holding one Setting group of default values. All three methods catch every exception and do
 * not rethrow it.
 */
using System;
using System.Xml;
using System.IO;

namespace UHF_Emul
{
    class Class_XML
    {
        XmlReaderSettings _xReaderSetting;
        XmlWriterSettings _xWriterSetting;
        XmlReader _xReader;
        XmlWriter _xWriter;
        string _strFileName = "";
        public Class_XML(string strFileName)
        {
            // Whitespace is skipped so that the single Read after a start tag lands on the
            // element's text node.
            _xReaderSetting = new XmlReaderSettings();
            _xReaderSetting.IgnoreComments = true;
            _xReaderSetting.IgnoreWhitespace = true;

            _xWriterSetting = new XmlWriterSettings();
            _xWriterSetting.Indent = true;

            _strFileName = strFileName;
        }

        public string ReadFirstElement(string strElement)
        {
            // Stays empty when the file cannot be read or no element has that name.
            string strValue = "";
            try
            {
                _xReader = XmlReader.Create(_strFileName, _xReaderSetting);
                while (_xReader.Read())
                {
                    if ((_xReader.NodeType == XmlNodeType.Element) && (_xReader.Name == strElement))
                    {
                        // Moves from the start tag to the next node, so for <Power>200</Power> the
                        // value returned is 200.
                        _xReader.Read();
                        strValue = _xReader.Value;
                        break;
                    }
                }
            }
            catch (Exception exxcep)
            {
                string strMsg = exxcep.Message;
            }
            finally
            {
                // Closed also when Read throws, so the file is not left open.
                if (_xReader != null) _xReader.Close();
            }
            return strValue;
        }

        public void WriteFirstElement(string strXPath, string strValue)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(_strFileName);

                // An XPath such as /UHF_Emul/Setting/Power that matches nothing leaves the nodes
                // untouched, but the file is still saved.
                XmlNodeList nodes = xDoc.SelectNodes(strXPath);
                foreach (XmlNode xNode in nodes)
                {
                    // Sets the node's text, also where the node has none yet.
                    xNode.InnerText = strValue;
                }
                xDoc.Save(_strFileName);
            }
            catch (Exception exxcep)
            {
                string strMsg = exxcep.Message;
                // A file that cannot be loaded or saved is rebuilt with defaults, and strValue is
                // not written.
                MakeDefaultXml();
            }
        }

        public void MakeDefaultXml()
        {
            try
            {
                string strType = "Unknown";

                // Read from the static flag each time, so a rebuilt file records the reader type
                // in use at that moment.
                if (Form_Main._bIsCaen) strType = "CAEN";
                else                    strType = "UGR";

                // Deleting a file that does not exist does not throw.
                File.Delete(_strFileName);
                XmlWriter xWriter = XmlWriter.Create(_strFileName, _xWriterSetting);

                xWriter.WriteStartDocument();
                xWriter.WriteStartElement("UHF_Emul");

                xWriter.WriteStartElement("Setting", null);
                xWriter.WriteElementString("Power", "200");
                xWriter.WriteElementString("Region", "3");
                xWriter.WriteElementString("Length", "6");
                xWriter.WriteElementString("Offset", "1");
                xWriter.WriteElementString("Readmode", "0");
                xWriter.WriteElementString("Separate", "BC");
                xWriter.WriteElementString("Finish", "0D");
                xWriter.WriteElementString("Type", strType);
                xWriter.WriteEndElement();

                // Closes the UHF_Emul root; Close then finishes the document and releases the
                // file.
                xWriter.WriteEndElement();
                xWriter.Flush();
                xWriter.Close();
            }
            catch (Exception exxcep)
            {
                string strMsg = exxcep.Message;
            }
        }
    }
}
