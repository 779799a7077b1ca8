/*
 * Tests session creation and deletion through the session selection window. The first test opens
 * the window from MainForm's Sessions menu handler, fills its controls by reflection through
 * TestEnv, and confirms with OK. It then checks the Session_7 folder, the registry flag, the
 * status label, the module type and the session list. The second test seeds a Session_9 folder
 * with its registry flag at "1" so it looks held by another instance, then calls
 * DeleteOrResetSession for IDs 0, 19 and 9. Both tests undo their changes in finally blocks so
 * later tests start from the same state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PriraLor.Tests
{
    public class SessionTests
    {
        public SessionTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void NewSessionRunsOnItsPortAndBecomesCurrent()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn())
            using (MainForm form = new MainForm())
            {
                form.Show();
                try
                {
                    // MessageBoxes.During runs the action and returns the texts of the message
                    // boxes it raised, so dialogs do not block the test.
                    MessageBoxes.During(() => TestEnv.Call(form, "sessionsToolStripMenuItem_Click", null, EventArgs.Empty));
                    SessionSelWnd wnd = TestEnv.Field<SessionSelWnd>(form, "sessionSelWnd");
                    TestEnv.Field<ComboBox>(wnd, "cbSessionID").Text = "7";
                    TestEnv.Call(wnd, "btnNew_Click", null, EventArgs.Empty);
                    TestEnv.Field<ComboBox>(wnd, "cbSessionDesc").Text = "Bench seven";
                    ComboBox port = TestEnv.Field<ComboBox>(wnd, "cbCOMPort");
                    // Items.Add returns the new item's index, so the port of ReceiverStandIn is
                    // selected even if it was not among the listed ports.
                    port.SelectedIndex = port.Items.Add(rx.PortName);
                    TestEnv.Field<ComboBox>(wnd, "cbBaudRate").SelectedIndex = 0;
                    TestEnv.Field<TextBox>(wnd, "tbModuleType").Text = "SL869";
                    MessageBoxes.During(() => TestEnv.Call(wnd, "btnOK_Click", null, EventArgs.Empty));

                    string dir = Path.Combine(TestEnv.SettingsDir, "Session_7");
                    // Confirming a new session is expected to write exactly seven XML
                    // configuration files into its folder.
                    Assert.Equal(7, Directory.GetFiles(dir, "*.xml").Length);
                    Assert.Contains("Bench seven", File.ReadAllText(Path.Combine(dir, "Settings.xml")));
                    // A value of "1" under Settings/Session_7 is what the second test treats as a
                    // session in use; a reset turns it to "0".
                    Assert.Equal("1", RegiControl.GetRegValueStr("Settings", "Session_7", ""));
                    Assert.StartsWith("[Session ID: 7] State: Connected [" + rx.PortName, TestEnv.Field<ToolStripStatusLabel>(form, "mainWndStatusLabel").Text);
                    // The module type text "SL869" is expected to select TYPE_STM on the main
                    // form.
                    Assert.Equal(MODULE_SEL_TYPE.TYPE_STM, TestEnv.Field<MODULE_SEL_TYPE>(form, "m_ModuleSelType"));
                    Assert.Contains(TestEnv.Field<SessionControl>(form, "m_SessControl").m_SessInfoList, s => s.sessIDNum == 7);
                }
                finally
                {
                    // Closing the port and making session 0 current again lets later tests open on
                    // the start session.
                    form.dataSrc.CloseCommPort();
                    RegiControl.SetSessionIDCurrent(0);
                }
            }
        }

        [Fact]
        public void DefaultUnknownAndBusySessionsAreNotDeleted()
        {
            string busyDir = Path.Combine(TestEnv.SettingsDir, "Session_9");
            Directory.CreateDirectory(busyDir);
            File.WriteAllText(Path.Combine(busyDir, "Settings.xml"), "<ParameterSettings><Parameter><Key>Description</Key><Value>Busy</Value></Parameter></ParameterSettings>");
            // The flag is set to "1" with no instance running, so the window sees session 9 as
            // busy.
            RegiControl.SetRegValueStr("Settings", "Session_9", "1");
            try
            {
                SessionSelWnd wnd = null;
                // The constructor may raise message boxes, so it runs inside During and the lambda
                // assigns the captured wnd.
                MessageBoxes.During(() => wnd = new SessionSelWnd(null, new SessionControl(), 0));
                using (wnd)
                {
                    int ret = 0;
                    // Session 0 is refused as the default and the call returns 0.
                    Assert.Contains("is the default", MessageBoxes.During(() => ret = (int)TestEnv.Call(wnd, "DeleteOrResetSession", 0)).Single());
                    Assert.Equal(0, ret);
                    // ID 19 has no folder, so it is reported as not found and also returns 0.
                    Assert.Contains("is not found", MessageBoxes.During(() => ret = (int)TestEnv.Call(wnd, "DeleteOrResetSession", 19)).Single());
                    Assert.Equal(0, ret);
                    // A session another instance runs keeps its folder; only its flag is reset.
                    Assert.Contains("running by another instance", MessageBoxes.During(() => ret = (int)TestEnv.Call(wnd, "DeleteOrResetSession", 9)).Last());
                    // Return value 2 means the session was reset rather than deleted.
                    Assert.Equal(2, ret);
                    Assert.True(Directory.Exists(busyDir));
                    Assert.Equal("0", RegiControl.GetRegValueStr("Settings", "Session_9", ""));
                }
            }
            finally
            {
                // The key and folder are removed even when an assertion fails, so session 9 does
                // not appear in later tests.
                RegiControl.DeleteKey("Settings", "Session_9");
                Directory.Delete(busyDir, true);
            }
        }
    }
}
