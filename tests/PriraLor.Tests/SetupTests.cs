/*
 * Each test drives MainForm's dialogs through TestEnv reflection, closes the form so it stores its
 * settings, then builds a new MainForm and reads its private fields. Reference positions are
 * applied at once but persisted only when saved. Special settings are written as soon as a
 * checkbox changes. The layout is read from WindowStates.xml, or from the registry when that file
 * is missing. Every test puts back the files and keys it changed in Settings.xml, WindowStates.xml
 * and the registry.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace PriraLor.Tests
{
    /// <summary>Reference position, special settings and window layout, each kept to the next start.</summary>
    public class SetupTests
    {
        public SetupTests()
        {
            TestEnv.Init();
        }

        /// <summary>
        /// Opens the reference position dialog from the menu and enables the position as the
        /// default. Only the save argument varies, and the dialog is confirmed with OK.
        /// </summary>
        private static void SetRefPos(MainForm form, string lat, string lon, bool save)
        {
            TestEnv.Call(form, "referencePositionToolStripMenuItem_Click", null, EventArgs.Empty);
            ReferencePosWnd wnd = TestEnv.Field<ReferencePosWnd>(form, "referencePosWnd");
            TestEnv.Field<TextBox>(wnd, "tbReferenceLat").Text = lat;
            TestEnv.Field<TextBox>(wnd, "tbReferenceLon").Text = lon;
            TestEnv.Field<CheckBox>(wnd, "cbRefEnable").Checked = true;
            TestEnv.Field<CheckBox>(wnd, "cbRefAsDefault").Checked = true;
            TestEnv.Field<CheckBox>(wnd, "cbRefSave").Checked = save;
            TestEnv.Call(wnd, "btOK_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void ReferencePositionIsUsedAndOnlyASavedOneComesBack()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                SetRefPos(form, "37.3861000", "-122.0839000", true);
                // The second position is applied but not saved, so the running form shows it while
                // the next form gets the first one.
                SetRefPos(form, "10.5000000", "20.2500000", false);
                Assert.Equal("10.5000000", TestEnv.Field<string>(form, "m_RefLat"));
                Assert.True(TestEnv.Field<bool>(form, "m_RefPosUsed"));

                // An empty latitude raises exactly one message and the dialog stays open instead
                // of closing.
                Assert.Equal(new[] { "Enter values for Latitude" }, MessageBoxes.During(() => SetRefPos(form, "", "20.2500000", true)));
                Assert.NotNull(TestEnv.Field<ReferencePosWnd>(form, "referencePosWnd"));
                form.Close();
            }
            // A new MainForm loads its reference from the settings file, so only the saved
            // 37.3861000 / -122.0839000 pair returns.
            using (MainForm next = new MainForm())
            {
                Assert.Equal("37.3861000", TestEnv.Field<string>(next, "m_RefLat"));
                Assert.Equal("-122.0839000", TestEnv.Field<string>(next, "m_RefLon"));
                Assert.True(TestEnv.Field<bool>(next, "m_RefAsDef"));
            }
            // The other tests' windows start without a default reference.
            string settings = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            System.Xml.XmlDocument doc = SettingConfig.GetXMLDocument(settings);
            doc.Load(settings);
            XMLConfig.WriteToConfigFile(doc, "RefAsDefault", "False");
            doc.Save(settings);
        }

        [Fact]
        public void SpecialSettingsReachMainFormNowAndAtTheNextStart()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                TestEnv.Call(form, "speSetToolStripMenuItem_Click", null, EventArgs.Empty);
                SettingsWnd wnd = TestEnv.Field<SettingsWnd>(form, "settingsWnd");
                // No OK is pressed: the checkbox change alone updates the form. Clearing the
                // auto-change box sets AutoChangeBaudDis to true.
                TestEnv.Field<CheckBox>(wnd, "chbAutoChangeEn").Checked = false;
                TestEnv.Field<CheckBox>(wnd, "chbDisMtkEASY").Checked = true;
                Assert.True(form.AutoChangeBaudDis);
                Assert.True(TestEnv.Field<bool>(form, "m_DisMtkEASY"));
                try
                {
                    // The second form is built while the first is still open, which shows that the
                    // change handlers wrote the settings immediately.
                    using (MainForm next = new MainForm())
                    {
                        Assert.True(next.AutoChangeBaudDis);
                        Assert.True(TestEnv.Field<bool>(next, "m_DisMtkEASY"));
                    }
                }
                finally
                {
                    // Putting the checkboxes back makes their handlers write the original values
                    // again for later tests.
                    TestEnv.Field<CheckBox>(wnd, "chbAutoChangeEn").Checked = true;
                    TestEnv.Field<CheckBox>(wnd, "chbDisMtkEASY").Checked = false;
                    form.Close();
                }
            }
        }

        [Fact]
        public void LayoutComesBackFromWindowStatesXmlOrTheRegistryAndDefaultDropsIt()
        {
            string settings = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            string windowStates = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States);
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Opening the user commands window makes its open state part of the layout
                    // written on close.
                    TestEnv.Call(form, "UserCmdsCreate_Click", null, EventArgs.Empty);
                    form.Location = new System.Drawing.Point(33, 44);
                    // Closed while minimized (as its Move event records it; Xvfb has no minimize).
                    TestEnv.SetField(TestEnv.Field<WindowPlacement>(form, "m_RestoreWindow"), "m_windowState", FormWindowState.Minimized);
                    form.Close();
                }
                XmlDocument states = new XmlDocument();
                states.Load(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States));
                // A form closed while minimized is stored with state "0", the value of
                // FormWindowState.Normal, so it does not reopen minimized.
                Assert.Equal("0", XMLConfig.ReadFromConfigFile(states, "MainFormWindowState", ""));
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Both the location and the open user commands window come back from
                    // WindowStates.xml.
                    Assert.Equal(new System.Drawing.Point(33, 44), form.Location);
                    Assert.NotNull(TestEnv.Field<UserCommandsWnd>(form, "userCommandsWnd"));
                    // Factory default layout is wrapped in During because it raises a message box;
                    // the next form must lose both the location and the window.
                    MessageBoxes.During(() => TestEnv.Call(form, "factoryDefaultLayoutToolStripMenuItem_Click", null, EventArgs.Empty));
                    form.Close();
                }
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Assert.NotEqual(new System.Drawing.Point(33, 44), form.Location);
                    Assert.Null(TestEnv.Field<UserCommandsWnd>(form, "userCommandsWnd"));
                    form.Close();
                }

                // Without WindowStates.xml the session's layout is read from the registry.
                File.Delete(windowStates);
                // This key path and these value names are where MainForm looks for session 0's
                // layout when WindowStates.xml is absent.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegiControl.RegAppKey + "WindowStates\\Session_0"))
                {
                    key.SetValue("MainFormWplLeft", 21);
                    key.SetValue("MainFormWplTop", 12);
                    // WndOpenStates is stored as ASCII bytes; with this value the next form is
                    // expected to reopen the user commands window.
                    key.SetValue("WndOpenStates", Encoding.ASCII.GetBytes("0000000100000000"));
                }
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Assert.Equal(new System.Drawing.Point(21, 12), form.Location);
                    Assert.NotNull(TestEnv.Field<UserCommandsWnd>(form, "userCommandsWnd"));
                    form.Close();
                }
            }
            finally
            {
                // Passing false makes DeleteSubKeyTree skip a missing key instead of throwing.
                Registry.CurrentUser.DeleteSubKeyTree(RegiControl.RegAppKey + "WindowStates\\Session_0", false);
                // An empty ParameterSettings document replaces the deleted WindowStates.xml so
                // later forms have the file again.
                File.WriteAllText(windowStates, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ParameterSettings></ParameterSettings>\r\n");
                XmlDocument doc = new XmlDocument();
                doc.Load(settings);
                // WndOpenStates in Settings.xml is reset as well, since closing the forms above
                // also updated it.
                XMLConfig.WriteToConfigFile(doc, "WndOpenStates", "000000000000000");
                doc.Save(settings);
            }
        }
    }
}
