/*
 * Handles the main window's menu and toolbar commands. It opens child windows (about, user
 * commands, data overview, charts) one at a time, loads a user command file chosen in a dialog and
 * saves that file's folder to the settings file, and sends the text of a clicked basic or user
 * command menu item through OnSendCmdButton. Each child window is kept in a field: it is created
 * and shown on the first click and brought forward on later clicks, and its closing event is wired
 * to CloseForm. Each of the twenty basic and twenty user command rows has two click handlers, one
 * for the NMEA item and one for the description item, and both call one sender that reads the NMEA
 * item's text.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    ///  Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Looks up the host command string for a module type and a command index, and returns null
        /// when there is none. STM accepts only index 0, SIRF never yields a command, and MTK
        /// accepts indices 0 through 5. For example, (3, TYPE_MTK) returns
        /// MTKHostCmdList[3].ToString(), while (1, TYPE_STM) and (3, TYPE_SIRF) both return null.
        /// Callers must handle a null result.
        /// </summary>
        private string GetHostCmdPerModule(int cmdType, MODULE_SEL_TYPE modType)
        {
            // Null is the result for every case that sets nothing, including a module type that
            // matches no case label.
            string sCmd = null;

            switch (modType)
            {
                case MODULE_SEL_TYPE.TYPE_STM:
                    // The STM list is read only at index 0, and only when the list exists; any
                    // other index leaves the result null.
                    if ((PriraLorFuncs.STMHostCmdList != null) && (cmdType == 0))
                        sCmd = PriraLorFuncs.STMHostCmdList[0].ToString();
                    break;

                // A SIRF module gets a null result for every command index.
                case MODULE_SEL_TYPE.TYPE_SIRF:
                    break;

                case MODULE_SEL_TYPE.TYPE_MTK:
                    // The MTK index must lie in 0..5 inclusive, so -1 or 6 returns null without
                    // touching the list.
                    if ((PriraLorFuncs.MTKHostCmdList != null) && (cmdType >= 0) && (cmdType <= 5))
                        sCmd = PriraLorFuncs.MTKHostCmdList[cmdType].ToString();
                    break;
             }

            return sCmd;
        }
        #region Menu_Bar_Events

        /// <summary>
        /// Shows the about window, creating it only while the field is null. Unlike the other child
        /// windows here, it gets no MdiParent, so it opens as a separate top-level window. It is
        /// also not recorded in WindowOpenStatus, and it is brought forward with Focus rather than
        /// Activate. This handler never clears the field, so a later click creates a new window
        /// only after the field has been set back to null.
        /// </summary>
        private void aboutMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A non-null field means a window already exists, so the else branch reuses it
                // instead of opening a second copy.
                if (aboutJalvemexWnd == null)
                {
                    aboutJalvemexWnd = new AboutPriraLorWnd();
                    // The closing event is routed to CloseForm, the same handler that the other
                    // child windows in this class use.
                    aboutJalvemexWnd.AboutPriraLorWndClosingEvent += new AboutPriraLorWnd.AboutPriraLorWndClosingEvHandler(CloseForm);
                    aboutJalvemexWnd.Show();
                }
                else
                    aboutJalvemexWnd.Focus();
            }
            catch (Exception ex)
            {
                // Construction or display failures are reported to the user instead of escaping
                // the menu event.
                MessageBox.Show("About Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Closes the main form, which runs its normal closing sequence and its MDI children's
        /// closing.
        /// </summary>
        private void exitMenuItem_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The help toolbar button has no error handling of its own here, so anything
        /// LoadUsersManual throws is not caught in this handler.
        /// </summary>
        private void helpToolStripButton_Click(object sender, System.EventArgs e)
        {
            LoadUsersManual();
        }
        #endregion
       
        #region User commands

        /// <summary>
        /// Opens the user commands window as an MDI child of this form, or activates it if the
        /// field already holds one. Both the menu click and any other caller go through this single
        /// path, so the window is never created twice while the field is set.
        /// </summary>
        private void LaunchUserCmdsWnd()
        {
            try
            {
                if (userCommandsWnd == null)
                {
                    // A new window is built only when the field is null, which is the
                    // single-instance check for this window.
                    userCommandsWnd = new UserCommandsWnd();
                    userCommandsWnd.MdiParent = this;   // Don't forget to declare this form is the parent form. This will display
                    // There mdi children within parent form.
                    userCommandsWnd.UserCommandsClosingEvent += new UserCommandsWnd.UserCommandsClosingEvHandler(CloseForm);
                    // Show runs before the status slot is written, so a throw from Show leaves the
                    // slot unchanged and lands in the catch below.
                    userCommandsWnd.Show();
                    // The window is marked open only after Show returns. If construction or Show
                    // throws, this slot keeps its previous value. The array is indexed by the
                    // window-type enum cast to int and stores WND_STATUS values as bytes.
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_USER_CMD_BAR] = (byte)WND_STATUS.WND_OPEN;
                }
                else
                    userCommandsWnd.Activate();
            }
            catch (Exception ex)
            {
                // The message combines a fixed prefix with the exception text; the field may
                // already hold the new window when the error happens.
                MessageBox.Show("Create User Commands Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        
        /// <summary>
        /// Menu entry for creating user commands; it only forwards to the shared launcher.
        /// </summary>
        private void UserCmdsCreate_Click(object sender, System.EventArgs e)
        {
            LaunchUserCmdsWnd();
        }
        
        /// <summary>
        /// Lets the user pick a user command file, remembers its folder both in memory and in the
        /// settings file, then rebuilds the user command menu from that file. Cancelling the dialog
        /// does nothing, and any exception in the sequence is shown in a message box.
        /// </summary>
        private void UserCmdsLoad_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Set filter for file extension and default file extension 
                openUserCmdsDlg.InitialDirectory = m_DefaultCmdsPath;
                // Two filter entries: XML files first, then all files.
                openUserCmdsDlg.Filter =
                    "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                // FilterIndex is 1-based, so 1 selects the XML entry.
                openUserCmdsDlg.FilterIndex = 1;
                // With RestoreDirectory set, the dialog puts back the process's current directory
                // after it closes, so browsing does not change relative paths elsewhere.
                openUserCmdsDlg.RestoreDirectory = true;
                // Pre-fills the file name box; the user can still pick any file.
                openUserCmdsDlg.FileName = "UserCommandsFile";

                // Display the Load File dialog  
                string sUserCmdsFileName = "";
                // Declared outside the condition so the assignment inside the if can test the
                // stream for null.
                Stream userCmdsStrm = null;
                // The && short-circuits: OpenFile is called only after OK, and the body runs only
                // when a stream was obtained.
                if (openUserCmdsDlg.ShowDialog() == DialogResult.OK && (userCmdsStrm = openUserCmdsDlg.OpenFile()) != null)
                {
                    // The stream only shows that the file can be read; the parser opens it by name.
                    userCmdsStrm.Dispose();
                    // The full path picked in the dialog, used for the folder update and the
                    // parser below.
                    sUserCmdsFileName = openUserCmdsDlg.FileName;
                    // The folder part becomes InitialDirectory the next time this dialog opens.
                    m_DefaultCmdsPath = PriraLorFuncs.ExtractPathFromName(sUserCmdsFileName);

                    // Update per user's preference setting file
                    string settingConfigFileNameWithPath;
                    // Holds the settings document only for the load, write and save steps that
                    // follow.
                    XmlDocument settingConfigXMLDoc;

                    // Resolves where the settings XML lives, so the chosen folder can be saved
                    // across sessions.
                    settingConfigFileNameWithPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                    // A null result skips the settings update, but the menu is still reloaded
                    // below.
                    settingConfigXMLDoc = SettingConfig.GetXMLDocument(settingConfigFileNameWithPath);
                    // Only a document that was obtained is written to and saved.
                    if (settingConfigXMLDoc != null)
                    {
                        // Loads the file into the document again, so the write starts from the
                        // current file contents.
                        settingConfigXMLDoc.Load(settingConfigFileNameWithPath);
                        // Stores the new folder under the DefaultCmdsPath key in the loaded
                        // document.
                        XMLConfig.WriteToConfigFile(settingConfigXMLDoc, "DefaultCmdsPath", m_DefaultCmdsPath);
                        // Saves to the same path it was loaded from; without this the new folder
                        // would be lost when the program restarts.
                        settingConfigXMLDoc.Save(settingConfigFileNameWithPath);
                        // The document is handed back through SettingConfig once saving is done.
                        SettingConfig.CloseXMLDocument(settingConfigXMLDoc);
                    }

                    // The menu is cleared before parsing. If the parser throws, the catch reports
                    // the error and the menu stays as ClearUserCmdsMenu left it.
                    ClearUserCmdsMenu();
                    // The parser gets the file name, not the stream that was opened above.
                    XMLUserCmdsParserLoadMenu(sUserCmdsFileName);
                }
            }
            catch (Exception ex)
            {
                // Dialog, settings and parser errors all end up here under one message prefix.
                MessageBox.Show("Load User Commands Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region Basic_Command_List

        /// <summary>
        /// Each basic command row N has an NMEA item and a description item. Both click handlers
        /// call SendBasicCmdItemN, so clicking either entry sends the same string.
        /// </summary>
        private void BasicCmdNMEAItem0_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem0(sender, e);
        }
        /// <summary>
        /// The description entry of row 0 sends exactly what the NMEA entry sends.
        /// </summary>
        private void BasicCmdDescrItem0_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem0(sender, e);
        }

        /// <summary>
        /// Sends the text shown on BasicCmdNMEAItem0 through OnSendCmdButton. The description
        /// item's text is never read, so the NMEA item's Text must hold the full command string.
        /// Any exception from the send is caught and shown together with this method's name.
        /// </summary>
        private void SendBasicCmdItem0(object sender, System.EventArgs e)
        {
            try
            {
                // The NMEA item's Text is used even when the click came from the description item,
                // because sender is ignored.
                string sCmdStr = BasicCmdNMEAItem0.Text;
                // Whatever OnSendCmdButton does with an empty or null string also applies here,
                // since the text is passed through without a check.
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                // The message names this method and the form's full type name, which shows which
                // row failed.
                MessageBox.Show("SendBasicCmdItem0: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 1 follows the same two-handler pattern as row 0.
        /// </summary>
        private void BasicCmdNMEAItem1_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem1(sender, e);
        }
        private void BasicCmdDescrItem1_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem1(sender, e);
        }

        /// <summary>
        /// Sends BasicCmdNMEAItem1's text; a click on either entry of row 1 ends here.
        /// </summary>
        private void SendBasicCmdItem1(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem1.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem1: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 2 handlers, both routed to SendBasicCmdItem2.
        /// </summary>
        private void BasicCmdNMEAItem2_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem2(sender, e);
        }
        private void BasicCmdDescrItem2_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem2(sender, e);
        }

        /// <summary>
        /// Row 2 sender; it reads the NMEA item's Text at click time, so later edits to that text
        /// take effect on the next click.
        /// </summary>
        private void SendBasicCmdItem2(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem2.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem2: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 3 handlers, both routed to SendBasicCmdItem3.
        /// </summary>
        private void BasicCmdNMEAItem3_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem3(sender, e);
        }
        private void BasicCmdDescrItem3_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem3(sender, e);
        }

        /// <summary>
        /// Row 3 sender; errors are shown under the SendBasicCmdItem3 name.
        /// </summary>
        private void SendBasicCmdItem3(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem3.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem3: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 4 handlers, both routed to SendBasicCmdItem4.
        /// </summary>
        private void BasicCmdNMEAItem4_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem4(sender, e);
        }
        private void BasicCmdDescrItem4_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem4(sender, e);
        }

        /// <summary>
        /// Row 4 sender; a change to this pattern has to be repeated in all twenty basic rows.
        /// </summary>
        private void SendBasicCmdItem4(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem4.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem4: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 5 handlers, both routed to SendBasicCmdItem5.
        /// </summary>
        private void BasicCmdNMEAItem5_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem5(sender, e);
        }
        private void BasicCmdDescrItem5_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem5(sender, e);
        }

        /// <summary>
        /// Row 5 sender, reading BasicCmdNMEAItem5's text.
        /// </summary>
        private void SendBasicCmdItem5(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem5.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem5: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 6 handlers, both routed to SendBasicCmdItem6.
        /// </summary>
        private void BasicCmdNMEAItem6_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem6(sender, e);
        }
        private void BasicCmdDescrItem6_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem6(sender, e);
        }

        /// <summary>
        /// Row 6 sender, reading BasicCmdNMEAItem6's text.
        /// </summary>
        private void SendBasicCmdItem6(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem6.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem6: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 7 handlers, both routed to SendBasicCmdItem7.
        /// </summary>
        private void BasicCmdNMEAItem7_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem7(sender, e);
        }
        private void BasicCmdDescrItem7_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem7(sender, e);
        }

        /// <summary>
        /// Row 7 sender, reading BasicCmdNMEAItem7's text.
        /// </summary>
        private void SendBasicCmdItem7(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem7.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem7: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 8 handlers, both routed to SendBasicCmdItem8.
        /// </summary>
        private void BasicCmdNMEAItem8_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem8(sender, e);
        }
        private void BasicCmdDescrItem8_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem8(sender, e);
        }

        /// <summary>
        /// Row 8 sender, reading BasicCmdNMEAItem8's text.
        /// </summary>
        private void SendBasicCmdItem8(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem8.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem8: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 9 handlers, both routed to SendBasicCmdItem9.
        /// </summary>
        private void BasicCmdNMEAItem9_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem9(sender, e);
        }
        private void BasicCmdDescrItem9_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem9(sender, e);
        }

        /// <summary>
        /// Row 9 sender, reading BasicCmdNMEAItem9's text.
        /// </summary>
        private void SendBasicCmdItem9(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem9.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem9: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 10 handlers, both routed to SendBasicCmdItem10.
        /// </summary>
        private void BasicCmdNMEAItem10_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem10(sender, e);
        }
        private void BasicCmdDescrItem10_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem10(sender, e);
        }

        /// <summary>
        /// Row 10 sender, reading BasicCmdNMEAItem10's text.
        /// </summary>
        private void SendBasicCmdItem10(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem10.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem10: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 11 handlers, both routed to SendBasicCmdItem11.
        /// </summary>
        private void BasicCmdNMEAItem11_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem11(sender, e);
        }
        private void BasicCmdDescrItem11_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem11(sender, e);
        }

        /// <summary>
        /// Row 11 sender, reading BasicCmdNMEAItem11's text.
        /// </summary>
        private void SendBasicCmdItem11(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem11.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem11: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 12 handlers, both routed to SendBasicCmdItem12.
        /// </summary>
        private void BasicCmdNMEAItem12_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem12(sender, e);
        }
        private void BasicCmdDescrItem12_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem12(sender, e);
        }

        /// <summary>
        /// Row 12 sender, reading BasicCmdNMEAItem12's text.
        /// </summary>
        private void SendBasicCmdItem12(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem12.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem12: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 13 handlers, both routed to SendBasicCmdItem13.
        /// </summary>
        private void BasicCmdNMEAItem13_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem13(sender, e);
        }
        private void BasicCmdDescrItem13_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem13(sender, e);
        }

        /// <summary>
        /// Row 13 sender, reading BasicCmdNMEAItem13's text.
        /// </summary>
        private void SendBasicCmdItem13(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem13.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem13: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 14 handlers, both routed to SendBasicCmdItem14.
        /// </summary>
        private void BasicCmdNMEAItem14_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem14(sender, e);
        }
        private void BasicCmdDescrItem14_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem14(sender, e);
        }

        /// <summary>
        /// Row 14 sender, reading BasicCmdNMEAItem14's text.
        /// </summary>
        private void SendBasicCmdItem14(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem14.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem14: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 15 handlers, both routed to SendBasicCmdItem15.
        /// </summary>
        private void BasicCmdNMEAItem15_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem15(sender, e);
        }
        private void BasicCmdDescrItem15_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem15(sender, e);
        }

        /// <summary>
        /// Row 15 sender, reading BasicCmdNMEAItem15's text.
        /// </summary>
        private void SendBasicCmdItem15(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem15.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem15: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 16 handlers, both routed to SendBasicCmdItem16.
        /// </summary>
        private void BasicCmdNMEAItem16_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem16(sender, e);
        }
        private void BasicCmdDescrItem16_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem16(sender, e);
        }

        /// <summary>
        /// Row 16 sender, reading BasicCmdNMEAItem16's text.
        /// </summary>
        private void SendBasicCmdItem16(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem16.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem16: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 17 handlers, both routed to SendBasicCmdItem17.
        /// </summary>
        private void BasicCmdNMEAItem17_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem17(sender, e);
        }
        private void BasicCmdDescrItem17_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem17(sender, e);
        }

        /// <summary>
        /// Row 17 sender, reading BasicCmdNMEAItem17's text.
        /// </summary>
        private void SendBasicCmdItem17(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem17.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem17: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 18 handlers, both routed to SendBasicCmdItem18.
        /// </summary>
        private void BasicCmdNMEAItem18_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem18(sender, e);
        }
        private void BasicCmdDescrItem18_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem18(sender, e);
        }

        /// <summary>
        /// Row 18 sender, reading BasicCmdNMEAItem18's text.
        /// </summary>
        private void SendBasicCmdItem18(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem18.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem18: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// Row 19 is the last basic row; its two handlers route to SendBasicCmdItem19.
        /// </summary>
        private void BasicCmdNMEAItem19_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem19(sender, e);
        }
        private void BasicCmdDescrItem19_Click(object sender, System.EventArgs e)
        {
            SendBasicCmdItem19(sender, e);
        }

        /// <summary>
        /// Row 19 sender, reading BasicCmdNMEAItem19's text.
        /// </summary>
        private void SendBasicCmdItem19(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = BasicCmdNMEAItem19.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendBasicCmdItem19: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }
        #endregion Basic_Command_List

        #region User_Command_List

        /// <summary>
        /// The user command rows 0 to 19 repeat the basic-row pattern. Both the NMEA and
        /// description entries of row N call SendUserCmdItemN, which sends UserCmdNMEAItemN's text.
        /// </summary>
        private void UserCmdNMEAItem0_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem0(sender, e);
        }
        private void UserCmdDescrItem0_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem0(sender, e);
        }
        /// <summary>
        /// Sends UserCmdNMEAItem0's current text through OnSendCmdButton. The sender argument is
        /// ignored, and errors are shown under this method's name.
        /// </summary>
        private void SendUserCmdItem0(object sender, System.EventArgs e)
        {
            try
            {
                // The text is read when the click happens, so whatever the menu item shows at that
                // moment is what gets sent.
                string sCmdStr = UserCmdNMEAItem0.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem0: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 1 handlers, both routed to SendUserCmdItem1.
        /// </summary>
        private void UserCmdNMEAItem1_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem1(sender, e);
        }

        private void UserCmdDescrItem1_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem1(sender, e);
        }

        /// <summary>
        /// User row 1 sender, reading UserCmdNMEAItem1's text.
        /// </summary>
        private void SendUserCmdItem1(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem1.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem1: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 2 handlers, both routed to SendUserCmdItem2.
        /// </summary>
        private void UserCmdNMEAItem2_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem2(sender, e);
        }
        private void UserCmdDescrItem2_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem2(sender, e);
        }

        /// <summary>
        /// User row 2 sender, reading UserCmdNMEAItem2's text.
        /// </summary>
        private void SendUserCmdItem2(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem2.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem2: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 3 handlers, both routed to SendUserCmdItem3.
        /// </summary>
        private void UserCmdNMEAItem3_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem3(sender, e);
        }
        private void UserCmdDescrItem3_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem3(sender, e);
        }

        /// <summary>
        /// User row 3 sender, reading UserCmdNMEAItem3's text.
        /// </summary>
        private void SendUserCmdItem3(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem3.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem3: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 4 handlers, both routed to SendUserCmdItem4.
        /// </summary>
        private void UserCmdNMEAItem4_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem4(sender, e);
        }
        private void UserCmdDescrItem4_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem4(sender, e);
        }

        /// <summary>
        /// User row 4 sender, reading UserCmdNMEAItem4's text.
        /// </summary>
        private void SendUserCmdItem4(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem4.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem4: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 5 handlers, both routed to SendUserCmdItem5.
        /// </summary>
        private void UserCmdNMEAItem5_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem5(sender, e);
        }
        private void UserCmdDescrItem5_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem5(sender, e);
        }

        /// <summary>
        /// User row 5 sender, reading UserCmdNMEAItem5's text.
        /// </summary>
        private void SendUserCmdItem5(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem5.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem5: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 6 handlers, both routed to SendUserCmdItem6.
        /// </summary>
        private void UserCmdNMEAItem6_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem6(sender, e);
        }
        private void UserCmdDescrItem6_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem6(sender, e);
        }

        /// <summary>
        /// User row 6 sender, reading UserCmdNMEAItem6's text.
        /// </summary>
        private void SendUserCmdItem6(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem6.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem6: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 7 handlers, both routed to SendUserCmdItem7.
        /// </summary>
        private void UserCmdNMEAItem7_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem7(sender, e);
        }
        private void UserCmdDescrItem7_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem7(sender, e);
        }

        /// <summary>
        /// User row 7 sender, reading UserCmdNMEAItem7's text.
        /// </summary>
        private void SendUserCmdItem7(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem7.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem7: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 8 handlers, both routed to SendUserCmdItem8.
        /// </summary>
        private void UserCmdNMEAItem8_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem8(sender, e);
        }
        private void UserCmdDescrItem8_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem8(sender, e);
        }

        /// <summary>
        /// User row 8 sender, reading UserCmdNMEAItem8's text.
        /// </summary>
        private void SendUserCmdItem8(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem8.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem8: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 9 handlers, both routed to SendUserCmdItem9.
        /// </summary>
        private void UserCmdNMEAItem9_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem9(sender, e);
        }
        private void UserCmdDescrItem9_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem9(sender, e);
        }

        /// <summary>
        /// User row 9 sender, reading UserCmdNMEAItem9's text.
        /// </summary>
        private void SendUserCmdItem9(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem9.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem9: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 10 handlers, both routed to SendUserCmdItem10.
        /// </summary>
        private void UserCmdNMEAItem10_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem10(sender, e);
        }
        private void UserCmdDescrItem10_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem10(sender, e);
        }

        /// <summary>
        /// User row 10 sender, reading UserCmdNMEAItem10's text.
        /// </summary>
        private void SendUserCmdItem10(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem10.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem10: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 11 handlers, both routed to SendUserCmdItem11.
        /// </summary>
        private void UserCmdNMEAItem11_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem11(sender, e);
        }
        private void UserCmdDescrItem11_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem11(sender, e);
        }

        /// <summary>
        /// User row 11 sender, reading UserCmdNMEAItem11's text.
        /// </summary>
        private void SendUserCmdItem11(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem11.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem11: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 12 handlers, both routed to SendUserCmdItem12.
        /// </summary>
        private void UserCmdNMEAItem12_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem12(sender, e);
        }
        private void UserCmdDescrItem12_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem12(sender, e);
        }

        /// <summary>
        /// User row 12 sender, reading UserCmdNMEAItem12's text.
        /// </summary>
        private void SendUserCmdItem12(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem12.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem12: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 13 handlers, both routed to SendUserCmdItem13.
        /// </summary>
        private void UserCmdNMEAItem13_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem13(sender, e);
        }
        private void UserCmdDescrItem13_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem13(sender, e);
        }

        /// <summary>
        /// User row 13 sender, reading UserCmdNMEAItem13's text.
        /// </summary>
        private void SendUserCmdItem13(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem13.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem13: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 14 handlers, both routed to SendUserCmdItem14.
        /// </summary>
        private void UserCmdNMEAItem14_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem14(sender, e);
        }
        private void UserCmdDescrItem14_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem14(sender, e);
        }

        /// <summary>
        /// User row 14 sender, reading UserCmdNMEAItem14's text.
        /// </summary>
        private void SendUserCmdItem14(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem14.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem14: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 15 handlers, both routed to SendUserCmdItem15.
        /// </summary>
        private void UserCmdNMEAItem15_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem15(sender, e);
        }
        private void UserCmdDescrItem15_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem15(sender, e);
        }

        /// <summary>
        /// User row 15 sender, reading UserCmdNMEAItem15's text.
        /// </summary>
        private void SendUserCmdItem15(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem15.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem15: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 16 handlers, both routed to SendUserCmdItem16.
        /// </summary>
        private void UserCmdNMEAItem16_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem16(sender, e);
        }
        private void UserCmdDescrItem16_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem16(sender, e);
        }

        /// <summary>
        /// User row 16 sender, reading UserCmdNMEAItem16's text.
        /// </summary>
        private void SendUserCmdItem16(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem16.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem16: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 17 handlers, both routed to SendUserCmdItem17.
        /// </summary>
        private void UserCmdNMEAItem17_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem17(sender, e);
        }
        private void UserCmdDescrItem17_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem17(sender, e);
        }

        /// <summary>
        /// User row 17 sender, reading UserCmdNMEAItem17's text.
        /// </summary>
        private void SendUserCmdItem17(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem17.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem17: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 18 handlers, both routed to SendUserCmdItem18.
        /// </summary>
        private void UserCmdNMEAItem18_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem18(sender, e);
        }
        private void UserCmdDescrItem18_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem18(sender, e);
        }

        /// <summary>
        /// User row 18 sender, reading UserCmdNMEAItem18's text.
        /// </summary>
        private void SendUserCmdItem18(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem18.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem18: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }

        /// <summary>
        /// User row 19 is the last user row; both of its handlers route to SendUserCmdItem19.
        /// </summary>
        private void UserCmdNMEAItem19_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem19(sender, e);
        }
        private void UserCmdDescrItem19_Click(object sender, System.EventArgs e)
        {
            SendUserCmdItem19(sender, e);
        }
        /// <summary>
        /// User row 19 sender, reading UserCmdNMEAItem19's text.
        /// </summary>
        private void SendUserCmdItem19(object sender, System.EventArgs e)
        {
            try
            {
                string sCmdStr = UserCmdNMEAItem19.Text;
                OnSendCmdButton(sCmdStr);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("SendUserCmdItem19: \r\n" + this.GetType().FullName + " " + excep.Message);
            }
        }
        #endregion
       #endregion

        #region Data Window menu events

        /// <summary>
        /// Opens the data overview as an MDI child built with the parser held in m_NMEAParser32, or
        /// activates the existing one. The window receives whatever that field holds at creation
        /// time, so the field should be set before the first launch.
        /// </summary>
        private void LaunchDataOverviewWnd()
        {
            try
            {
                if (dataOverviewWnd == null)
                {
                    // The constructor gets the parser reference as it is now; assigning
                    // m_NMEAParser32 later does not change what this window was given.
                    dataOverviewWnd = new DataOverviewWnd(m_NMEAParser32);
                    dataOverviewWnd.MdiParent = this;   // Don't forget to declare this form is the parent form. This will display
                    // There mdi children within parent form.
                    dataOverviewWnd.DataOverviewClosingEvent += new DataOverviewWnd.DataOverviewClosingEvHandler(CloseForm);
                    dataOverviewWnd.Show();
                    // Marks the data overview slot open, only after Show has returned without
                    // throwing.
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_DATA_OVERVIEW] = (byte)WND_STATUS.WND_OPEN;
                }
                else
                    dataOverviewWnd.Activate();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Data Overview Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// The menu item only forwards to the launcher, which holds the single-instance check.
        /// </summary>
        private void DataOverviewMenuItem_Click(object sender, System.EventArgs e)
        {
            LaunchDataOverviewWnd();
        }

        /// <summary>
        /// Opens the charts window as an MDI child built from m_NMEAParser32, or activates the
        /// existing one. It follows the same create, wire, show and mark-open order as the data
        /// overview.
        /// </summary>
        private void LaunchDataChartsWnd()
        {
            try
            {
                if (dataPlots == null)
                {
                    // Like the overview, the charts window is built from the parser held in
                    // m_NMEAParser32 at this moment.
                    dataPlots = new DataPlots(m_NMEAParser32);
                    dataPlots.MdiParent = this;   // Don't forget to declare this form is the parent form. This will display
                    // There mdi children within parent form.
                    dataPlots.DataPlotsClosingEvent += new DataPlots.DataPlotsClosingEvHandler(CloseForm);
                    dataPlots.Show();
                    // Records the charts window as open in its own WindowOpenStatus slot.
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_DATA_PLOTS] = (byte)WND_STATUS.WND_OPEN;
                }
                else
                    dataPlots.Activate();
            }
            catch (Exception ex)
            {
                // Failures while creating or showing the charts window are reported with a "Charts
                // Error" prefix.
                MessageBox.Show("Charts Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }   
        #endregion, Data Plot/Chart
   }
}
