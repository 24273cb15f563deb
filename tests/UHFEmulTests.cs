using System.IO;
using System.Windows.Forms;
using UHF_Emul;
using Xunit;

// One class: its tests share the settings file and Form_Main._bIsCaen.
public class UHFEmulTests
{
    private static readonly string _strTestFile = Path.Combine(Path.GetDirectoryName(Form_Main._strFileName), "Test.xml");

    [Fact]
    public void FormMainShowsDefaultsAndSavesAChange()
    {
        File.Delete(Form_Main._strFileName);
        Form_Main._bIsCaen = false;
        using (Form_Main frmMain = new Form_Main())
        {
            frmMain.Show();
            Assert.Equal("200", frmMain.Controls["Power"].Text);
            Assert.Equal("UGR", frmMain.Controls["Type"].Text);
            Assert.Equal("0D", new Class_XML(Form_Main._strFileName).ReadFirstElement("Finish"));

            frmMain.Controls["Power"].Text = "150";
            frmMain.Controls["Type"].Text = "";
            ((Button)frmMain.Controls["Save"]).PerformClick();
        }
        Assert.Equal("150", new Class_XML(Form_Main._strFileName).ReadFirstElement("Power"));

        using (Form_Main frmMain = new Form_Main())
        {
            frmMain.Show();
            Assert.Equal("150", frmMain.Controls["Power"].Text);
        }
    }

    [Fact]
    public void ClassXmlRules()
    {
        Class_XML xmlTest = new Class_XML(_strTestFile);

        // Type follows _bIsCaen.
        Form_Main._bIsCaen = true;
        xmlTest.MakeDefaultXml();
        Assert.Equal("CAEN", xmlTest.ReadFirstElement("Type"));
        Form_Main._bIsCaen = false;
        xmlTest.MakeDefaultXml();
        Assert.Equal("UGR", xmlTest.ReadFirstElement("Type"));

        // An absent element or file reads as "".
        Assert.Equal("", xmlTest.ReadFirstElement("Absent"));
        Assert.Equal("", new Class_XML(_strTestFile + ".absent").ReadFirstElement("Power"));

        // A write whose XPath matches nothing leaves the file as it was.
        string strBefore = File.ReadAllText(_strTestFile);
        xmlTest.WriteFirstElement("/UHF_Emul/Setting/Absent", "1");
        Assert.Equal(strBefore, File.ReadAllText(_strTestFile));

        // A write to an element with no text writes the value and keeps the other settings.
        File.WriteAllText(_strTestFile, "<UHF_Emul><Setting><Power /><Region>9</Region></Setting></UHF_Emul>");
        xmlTest.WriteFirstElement("/UHF_Emul/Setting/Power", "100");
        Assert.Equal("100", xmlTest.ReadFirstElement("Power"));
        Assert.Equal("9", xmlTest.ReadFirstElement("Region"));

        // A malformed file reads as "" and is left closed.
        File.WriteAllText(_strTestFile, "<UHF_Emul><Setting><Power>");
        Assert.Equal("", xmlTest.ReadFirstElement("Type"));
        new FileStream(_strTestFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
    }
}
