/*
 * The first test builds a command file in the grid of UserCommandsWnd and saves it. MainForm then
 * loads that file into its numbered user command menu items. The second test opens and closes
 * About, then puts a shell script named xdg-open first on PATH. The script records the path
 * LoadUsersManual passes to the system viewer. Finally PATH is left with no viewer, so the error
 * message appears.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class UserCmdHelpTests
    {
        public UserCmdHelpTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void UserCommandFileMadeInItsWindowFillsTheUserCommandsMenu()
        {
            string file = Path.Combine(TestEnv.SettingsDir, "MyCmds.xml");
            using (MainForm form = new MainForm())
            {
                form.Show();
                TestEnv.Call(form, "UserCmdsCreate_Click", null, EventArgs.Empty);
                UserCommandsWnd wnd = TestEnv.Field<UserCommandsWnd>(form, "userCommandsWnd");
                DataGridView grid = TestEnv.Field<DataGridView>(wnd, "dgvUserCmds");
                // Each row is a description and a command; the menu takes items in row order.
                grid.Rows.Add("Hot start", "$PMTK101");
                grid.Rows.Add("Warm start", "$PMTK102");
                grid.Rows.Add("Query firmware", "$PMTK605");
                TestEnv.Call(wnd, "SaveUserCmdsFile", file);
                wnd.Close();

                TestEnv.Call(form, "XMLUserCmdsParserLoadMenu", file);
                // The third row, at index 2, fills the UserCmdDescrItem2 and UserCmdNMEAItem2
                // items.
                Assert.Equal("Query firmware", TestEnv.Field<ToolStripMenuItem>(form, "UserCmdDescrItem2").Text);
                Assert.Equal("$PMTK605", TestEnv.Field<ToolStripMenuItem>(form, "UserCmdNMEAItem2").Text);
                Assert.True(TestEnv.Field<ToolStripMenuItem>(form, "UserCmdDescrItem0").Available);
                // Only three rows were saved, so item 3 stays hidden.
                Assert.False(TestEnv.Field<ToolStripMenuItem>(form, "UserCmdDescrItem3").Available);
                form.Close();
            }
        }

        [Fact]
        public void AboutClosesWithOkAndTheManualGoesToTheSystemViewer()
        {
            string bin = Path.Combine(TestEnv.SettingsDir, "bin");
            string opened = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            // The script writes its first argument, the path it was asked to open, into the file
            // opened.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            // WaitForExit ensures the script is executable before PATH points to it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            using (MainForm form = new MainForm())
            {
                TestEnv.Call(form, "aboutMenuItem_Click", null, EventArgs.Empty);
                AboutPriraLorWnd about = TestEnv.Field<AboutPriraLorWnd>(form, "aboutJalvemexWnd");
                Assert.Contains("PriraLor 2.1.4", TestEnv.Field<Label>(about, "lbName").Text);
                TestEnv.Call(about, "btOK_Click", null, EventArgs.Empty);
                Assert.Null(TestEnv.Field<AboutPriraLorWnd>(form, "aboutJalvemexWnd"));

                try
                {
                    // The bin folder comes first, with ':' as the Unix separator, so this xdg-open
                    // is found before any system one.
                    Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                    TestEnv.Call(form, "LoadUsersManual");
                    // The viewer runs as a separate process, so the test polls for up to 5000 ms
                    // until the recorded path is non-empty.
                    Assert.True(ReceiverStandIn.PumpUntil(() => File.Exists(opened) && new FileInfo(opened).Length > 0, 5000));
                    string manual = File.ReadAllText(opened).Trim();
                    Assert.EndsWith("PriraLor_Users_Manual.html", manual);
                    Assert.Contains("User's Manual", File.ReadAllText(manual));

                    // The settings folder holds no xdg-open, so starting the viewer fails and the
                    // form reports it.
                    Environment.SetEnvironmentVariable("PATH", TestEnv.SettingsDir);
                    Assert.Contains("No viewer is installed", MessageBoxes.During(() => TestEnv.Call(form, "LoadUsersManual"))[0]);
                }
                finally
                {
                    // PATH is restored even on failure because it is shared by the whole test
                    // process.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }
    }
}
