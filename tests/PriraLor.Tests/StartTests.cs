using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void MainFormStartsWithItsMenusAndTheStartSession()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();

                string[] menus = form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray();
                Assert.Equal(new[] { "Setup", "Views", "Tools", "Commands", "Test", "Windows", "Help" }, menus);
                Assert.True(form.IsMdiContainer);
                Assert.True(File.Exists(Path.Combine(TestEnv.SettingsDir, "Session_0", "Settings.xml")));
                form.Close();
            }
        }
    

        [Fact]
        public void SettingsFileNamesOfAllCallersMeet()
        {
            using (MainForm form = new MainForm())
            {
                string written = SettingConfig.GetConfigFileNameWithPath(XMLFileType.XML_MAIN);
                System.Xml.XmlDocument doc = SettingConfig.GetXMLDocument(written);
                doc.Load(written);
                XMLConfig.WriteToConfigFile(doc, "JoinProbe", "42");
                doc.Save(written);

                string read = SettingConfig.GetConfigFileNameWithPath(XMLFileType.TYPE_SETTING_FILE);
                doc = SettingConfig.GetXMLDocument(read);
                doc.Load(read);
                Assert.Equal("42", XMLConfig.ReadFromConfigFile(doc, "JoinProbe", ""));
                Assert.Equal(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Default),
                             SettingConfig.GetConfigFileNameWithPath(XMLFileType.XML_LOOPIT_TEST));
                Assert.EndsWith("WindowStates.xml", SettingConfig.GetConfigFileNameWithPath(XMLFileType.XML_REG));
            }
        }
    }
}
