using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace UHF_Emul
{
    public class Form_Main : Form
    {
        #region Fields

        // Reader type stored by Class_XML.MakeDefaultXml: CAEN when true, else UGR.
        public static bool _bIsCaen = false;

        // Settings file beside the program's own assembly.
        internal static readonly string _strFileName = Path.Combine(Path.GetDirectoryName(typeof(Form_Main).Assembly.Location), "UHF_Emul.xml");

        // The settings MakeDefaultXml writes, each shown in the text box of the same name.
        private static readonly string[] _astrSettings = { "Power", "Region", "Length", "Offset", "Readmode", "Separate", "Finish", "Type" };

        private Class_XML _xmlSettings = new Class_XML(_strFileName);

        #endregion

        #region Constructor

        public Form_Main()
        {
            Text = "UHF_Emul";
            ClientSize = new Size(240, 40 + _astrSettings.Length * 28);
            for (int nIndex = 0; nIndex < _astrSettings.Length; nIndex++)
            {
                Controls.Add(new Label { Text = _astrSettings[nIndex], Location = new Point(10, 13 + nIndex * 28), AutoSize = true });
                Controls.Add(new TextBox { Name = _astrSettings[nIndex], Location = new Point(90, 10 + nIndex * 28), Width = 140 });
            }

            Button btnSave = new Button { Name = "Save", Text = "Save", Location = new Point(155, 10 + _astrSettings.Length * 28) };
            btnSave.Click += btnSave_Click;
            Controls.Add(btnSave);
            Load += Form_Main_Load;
        }

        #endregion

        #region Event Methods

        private void Form_Main_Load(object sender, EventArgs e)
        {
            // No settings file: write the defaults first.
            if (!File.Exists(_strFileName))
            {
                _xmlSettings.MakeDefaultXml();
            }
            ReadSettings();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (string strName in _astrSettings)
            {
                _xmlSettings.WriteFirstElement("/UHF_Emul/Setting/" + strName, Controls[strName].Text);
            }
            // Shows what is stored, the defaults where a write failed.
            ReadSettings();
        }

        #endregion

        private void ReadSettings()
        {
            foreach (string strName in _astrSettings)
            {
                Controls[strName].Text = _xmlSettings.ReadFirstElement(strName);
            }
            _bIsCaen = Controls["Type"].Text == "CAEN";
        }
    }
}
