/*
 * Checks that a new MainForm is an MDI container with its seven top-level menus in order, and that
 * starting creates Settings.xml for session 0.
 */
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
                // DoEvents processes pending window messages so startup work finishes before the
                // assertions.
                Application.DoEvents();

                // Removing "&" strips mnemonic markers from the menu texts.
                string[] menus = form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray();
                Assert.Equal(new[] { "Setup", "Views", "Tools", "Commands", "Test", "Windows", "Help" }, menus);
                Assert.True(form.IsMdiContainer);
                Assert.True(File.Exists(Path.Combine(TestEnv.SettingsDir, "Session_0", "Settings.xml")));
                form.Close();
            }
        }
    }
}
