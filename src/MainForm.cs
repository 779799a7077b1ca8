namespace PriraLor
{
    using System;
    using System.Windows.Forms;
    using System.Xml;

    public partial class MainForm : Form
    {
        private static uint m_uOldRMCRxCount;

        #region Main File Function Blocks
        private void nMEAMonitorMenuItem_Click(object sender, EventArgs e)
        {
            LaunchNMEAMonitorWnd();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // We could have this dialog box overlapped the taskbar we can't tell
                // To get the center we use .net command and not the Forms Command
                // This is much better and OS version tolerant

                CenterToScreen();

                // This is for the Engineering Entry Password
                string testpw = "ENGPW1";
                // Only the length of this string is kept. m_EngPWLen tells the entry logic how
                // many characters to collect.
                m_EngPWLen = testpw.Length;

                // Clear the password incase we restart without closing the app.
                m_EEntryPW = "";

                // Reset the Timeout for this password.
                m_EngConfigSecCount = 0;

                // Allow the user to launch the password dialog box
                m_EngConfigEntryOn = false;

                // Set the timer for the password entry
                TID_SEC_TIMEOUT.Interval = 1000; // 1 Sec intervals
                // This one-second timer drives the password entry timeout handled in OnTimer.
                TID_SEC_TIMEOUT.Start();
            }
            catch (System.Exception exmain)
            {
                MessageBox.Show("Application Error:\n" + exmain.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {

        }

        private void commPortStripMenuItem_Click(object sender, EventArgs e)
        {
            KillAutoBaudThread();

            // Abort the OAG Thread if it is detected
            // If we don't do this we can not tell the difference between a COM open and OGA open
            // Just a General Used function to disable this menu access
            AbortEngFilesEventFeature(null, null);

            // A local copy is taken so the null check and the call use the same reference.
            DataSrc ds = dataSrc;
            if (null != ds)
            {
                ds.OpenConnectDlg();

                ResetNMEAMonTitleState();
                m_ModSelectStr = "";
                UpdateMainFormTitle();
            }
        }
        #endregion

        #region Internal HelperFunctions
        private void SetModuleTypeReady(string moduleType)
        {
            // Only if the window is open
            if (nmeaMonitorWnd != null)
            {
                string modType = dataSrc.GetPrimaryModuleName(moduleType);
                // A type of 0 leaves the titles unchanged, so a module with an unknown vendor does
                // not add a module tag.
                if (0 != m_ModuleSelType)
                {
                    // Per ER 204 these really should be named like the module
                    string sMod = "[Module: " + modType + "/" + moduleType + "]";
                    m_ModSelectStr = sMod;
                    SetNMEAMonTitleState(sMod);
                    UpdateMainFormTitle();

                }
            }
        }

        #region UI File Menu Functions
        private void LoadReceiverCmdsFeature(DialogBoxEventArgs e)
        {
            // Any time we get a selection off the menu we have to StopTheLoop if it is anything but the engiFiles
            // If anything gets loaded from the menu this cancels the Engineering Generated Commands
            // View the generated Commands if done can not be cancelled

            if (e.StrStr.Equals("NON-SPECIFIC"))
            {
                ClearBasicCmdsMenu();
                ResetNMEAMonTitleState();
                m_ModSelectStr = "";
                UpdateMainFormTitle();

                m_ModNameSelOrDetected = "";
                SetModuleTypeReady("");
                m_ModSelOrDetected = false;

                // Not Selected
                UserCmdsLoad.Enabled = false;
            }
            else
            {
                // We we get here we are not using the Source File (Missing or Cancelled) and thus need
                // to kill the BaudRate Thread
                ((CNMEAParser)m_NMEAParser32).SetAutoDetCount(false);

                // The module name and type are recorded only when the menu load succeeds. A null
                // chipset key leaves the previous selection state untouched but still re-enables
                // the user menu below.
                if (XMLBasicCmdsParserLoadMenu(e))
                {
                    // When this routine is processed we can't trust the call back not tp have occured already
                    // So we have a double call back problems since the Detect Query is sent in motion
                    // Which is the reason for the double so this step needs testing.

                    string newType = e.StrStr;
                    m_ModuleSelType = dataSrc.GetChipsetVendor(newType);
                    m_ModNameSelOrDetected = newType;
                    m_ModSelOrDetected = true;

                    SetModuleTypeReady(newType);

                    // We only establish the menu tool settings. So we need to pass the module info here
                    PriraLorFuncs.InitToolHostCmdPerModule(m_ModuleSelType);
                }

                // TestSettingConfig Stuff for Config File
                string configFileNameWithPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                XmlDocument xmlConfigDoc = SettingConfig.GetXMLDocument(configFileNameWithPath);
                // GetXMLDocument returns null when the config cannot be opened. In that case the
                // default paths keep their earlier values.
                if (null != xmlConfigDoc)
                {
                    xmlConfigDoc.Load(@configFileNameWithPath);
                    m_DefaultUserPath = XMLConfig.ReadFromConfigFile(xmlConfigDoc, "DefaultUserPath", "C:\\");
                    m_DefaultCmdsPath = XMLConfig.ReadFromConfigFile(xmlConfigDoc, "DefaultCmdsPath", "C:\\");
                    SettingConfig.CloseXMLDocument(xmlConfigDoc);
                }

                // ReEnable the User Menu on return to this point
                UserCmdsLoad.Enabled = true;
            }
        }

        private void LoadReceiverCmdsMenu(object sender, DialogBoxEventArgs e)
        {
            // This stops the access to the system port which is the Basic Command Menu Loader from here on out
            AbortEngFilesEventFeature(null, null);

            ((CNMEAParser)m_NMEAParser32).SetAutoDetCount(false);  // set so autoBaud Thread Exits on its next run
            if (sessionSelWnd != null)
            {
                sessionSelWnd.SetNewProductSel(e.StrStr);
            }

            // When Val is 2, only the session window's product selection is updated and the
            // command menus are not reloaded.
            if (e.Val != 2)
            {
                LoadReceiverCmdsFeature(e);
            }
        }

        private void StartFeatures(object sender, SerialPortEventArgs e)
        {
            string sModType = null;
            DialogBoxEventArgs productSelectedEv = null;

            sModType = (e.ModuleType);

            try
            {
                MODULE_SEL_TYPE modType;
                // This is done here so the XMLCmdsParserLoad function has a hold of the value
                modType = dataSrc.GetChipsetVendor(sModType);
                // m_ModuleSelType must be set before LoadReceiverCmdsFeature runs at the end of
                // this block, because SetModuleTypeReady and InitToolHostCmdPerModule read it.
                m_ModuleSelType = modType;

                // Post change
                if (loopItWnd != null)
                {
                    loopItWnd.UpdateResetTypePerModule(modType);
                }

                // Set the timer for the GAGSV
                TID_GSV_TIMEOUT.Interval = 1000; // 1 Sec intervals
                TID_GSV_TIMEOUT.Start();

                // Show the message on the status bar so we know we are OPEN and connected
                // The "State: " prefix follows the status bar head string
                string msgString = m_StatusBarHeadStr + "State: " + "Connected [" + e.PortName + ", Baud " + e.BaudRate + "]";
                mainWndStatusLabel.Text = msgString;                  // show status msg

                // This is a generic call to show the buttons and picture which specify the way
                // the buttons are functioning between the RealTime and PlayBack states
                currentDataSrcState(DATA_SRC_TYPE.REALTIME_DATA_SRC, true);

                // While the COM port is open we need to disable the old the keep the computer
                // from either going into sleep mode (standby) or Power off mode (hibernation)
                KeepSystemAwake(true);

                // If we get here we have come from either the Playback or Realtime Modes and need to release the
                // pause incase we came out of Pause with File Selection instead of going to Playback
                ReleaseAllViewPause();

                // Clear the Playback Pause Icon when switched between RT & PB
                pauseContinueStripButton.Enabled = true;

                // We also do the unload here if the name passed in is anything but NON-SPECIFIC
                productSelectedEv = new DialogBoxEventArgs(sModType, 0);
                // Passing Val 0 always reloads the menus, even for "NON-SPECIFIC", which clears
                // them.
                LoadReceiverCmdsFeature(productSelectedEv);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Start Error:\n" + exc.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The TTFF state is reset even when the start above threw, so a failed connect does
            // not leave a stale fix time or fix type.
            m_NewTTFFTime = 0.0;
            m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;

            // Sets the state so we are NOT expecting a TTFF Message
            ((CNMEAParser)DataSrc.m_NMEAParser32).StopTTFFProc();
            ClearAllDisplayPanels();
        }
#endregion
#region XML I/O Functions
        private void XMLUserCmdsParserLoadMenu(string pathusercmds)
        {
            try
            {
                string caption, command;
                int setIdx;

                XmlDocument xmlDoc;
                xmlDoc = new XmlDocument();
                if (System.IO.File.Exists(pathusercmds))
                {
                    xmlDoc.Load(pathusercmds);



                    XmlNodeList menuList = xmlDoc.DocumentElement.ChildNodes;
                    setIdx = 0;
                    foreach (XmlNode node in menuList)
                    {
                        if (node.HasChildNodes)
                        {
                            // Each child node needs at least two children: the first holds the
                            // caption text and the last holds the command text. A node with only
                            // one child gives the same value for both. A child with no text node
                            // throws, and the catch below then stops the rest of the file.
                            caption = node.FirstChild.ChildNodes[0].Value;
                            command = node.LastChild.ChildNodes[0].Value;
                            SetUserCmdItemByIndex(caption, command, setIdx++);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("The file " + pathusercmds + " was not found");
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("Parser XML Error:\n" + excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
//
// Load all the XML files here except the USER CMDS. Other methods handle those
//
        private int LoadXMLBasicCmdFile(int indx, string sNameKey)
        {
            try
            {
                string sCmdFilesDir = "Basic Commands";
                string moduleSN;
                string directoryName = PriraLorFuncs.GetDirectoryPath(sCmdFilesDir);
                if (null != directoryName)
                {
                    // The key "JF2" maps to the file name suffix "J-F2". Every other key is used
                    // as given, so BasicCommands_<key>.xml must match the key text exactly.
                    if (sNameKey == "JF2")
                        moduleSN = "J-F2";
                    else
                        moduleSN = sNameKey;

                    string pathNmeaCmds = directoryName + "\\" + "BasicCommands_" + moduleSN + ".xml";
                    XmlDocument xmlDoc;
                    string caption, command;
                    int setIdx;
                    int retIdx = 0;


                    xmlDoc = new XmlDocument();
                    if (System.IO.File.Exists(pathNmeaCmds))
                    {
                        xmlDoc.Load(pathNmeaCmds);
                        XmlNodeList menuList = xmlDoc.DocumentElement.ChildNodes;
                        // setIdx starts at the caller's index so that a second file appends after
                        // the first. With indx 0 the file fills the menu from the top.
                        setIdx = indx;
                        foreach (XmlNode node in menuList)
                        {
                            // We have overshot our menu index possible here and there is no need to exceed it
                            if (setIdx >= m_BasicCmdItemList.Count)
                            {
                                break;
                            }

                            if (node.HasChildNodes)
                            {
                                // The layout is the same as the user command file: the first child
                                // is the caption and the last child is the command. A child with
                                // no text throws, and the outer catch returns 0, so the caller
                                // treats the menu as empty from that point.
                                caption = node.FirstChild.ChildNodes[0].Value;
                                command = node.LastChild.ChildNodes[0].Value;
                                SetBasicCmdItemByIndex(caption, command, setIdx++);
                            }
                        }
                        // Retore the last value incremented in the foreach loop or the call if the remainder of the menu if found elsewhere
                        retIdx = setIdx;
                    }
                    else if (indx == 0)
                    {
                        MessageBox.Show("The file " + pathNmeaCmds + " was not found");
                    }
                    return retIdx;
                }
                else
                {
                    MessageBox.Show("The " + sCmdFilesDir + " directory was not found");
                    return 0;
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("LoadXMLBasicCmdFile Error:\n" + excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
        }

        //
        // Loads the chipset vendor's basic commands first, then the module specific ones
        //
        private bool XMLBasicCmdsParserLoadMenu(DialogBoxEventArgs e)
        {
            string currentKey;
            string moduleSel;
            int currIndx = 0;
            bool result = false;

            moduleSel = e.StrStr;

            try
            {
                ClearBasicCmdsMenu();

                currentKey = (dataSrc.GetChipsetVendorFileKey(moduleSel));
                if (null != currentKey)
                {
                    // Set the Load XML Basic Commands (SiRF) then specific Module Name.
                    currIndx = LoadXMLBasicCmdFile(0, currentKey); // Load the Module Type first into menu slots 0-7
                    // Only the first file's end index is used to place the second file. A non-zero
                    // index tells the second call to start after the vendor entries, and it
                    // suppresses the missing-file message for that call. Example: with 12 slots,
                    // if the vendor file fills 0-7, the module file may fill 8-11. If currentKey
                    // equals moduleSel, the same file would load twice, so the second load is
                    // skipped.
                    if ((currIndx < m_BasicCmdItemList.Count) && (currentKey != moduleSel))
                    {
                        LoadXMLBasicCmdFile(currIndx, moduleSel); // Over Write it if a Product Special is Detected
                    }
                    result = true;
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("Load Basic Commans Error:\n" + excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return result;
        }
#endregion
#endregion  //MainForm Internal Class Helper Functions
#region External Child/Parent Communication Functions
#region Timer Function Block
        private void OnTimer(object myObject, EventArgs myEventArgs)
        {
            bool retVal = true;

            try
            {
                if (myObject == TID_SEC_TIMEOUT)
                {
                    if (m_EngConfigEntryOn == retVal)
                    {
                        int count = m_EngConfigSecCount;
                        // The counter is allowed to reach 16 and then entry closes on the next
                        // tick. With the one-second timer, this gives the password entry roughly
                        // 17 seconds after m_EngConfigEntryOn is set.
                        if (count <= 15)
                        {
                            m_EngConfigSecCount = count + 1;
                        }
                        else
                        {
                            m_EngConfigEntryOn = false;
                        }
                    }
                }
                else if (myObject == TID_GSV_TIMEOUT)
                {
                    UpdateGSVTimeout();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("OnTimer Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// AboutJalvemexWnd bFormClosingEvent event Function
        /// </summary>
        private void AboutPriraLorCloseForm(Object myObject, EventArgs myEventArgs)
        {
            // Dropping the reference lets the next About request create a new window instead of
            // activating a disposed one.
            if (myObject.GetType() == typeof(AboutPriraLorWnd))
            {
                aboutJalvemexWnd = null;
            }
        }

        // Used to track when the ProductSelWnd is opened or CLOSED
        private void ProductSelCloseForm(Object myObject, EventArgs myEventArgs)
        {
            if (myObject.GetType() == typeof(ProductSelWnd))
            {
                productSelWnd = null;
            }
        }

        // These three routines handle the control of the Play Back and also tool bar Pause/Continue [Space] keys
        private void playContinueStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This toggles between running and stopped. Any other state skips both branches
                // and only resets the pause button.
                if (STOP_PLAY_STATE.STATE_RUNNING == m_StopPlayState)
                {
                    // If it is running and we need to pause and the "START" Image
                    dataSrc.StopPlayFile();
                    m_StopPlayState = STOP_PLAY_STATE.STATE_STOP;
                }
                else if (STOP_PLAY_STATE.STATE_STOP == m_StopPlayState)
                {
                    if (null != dataSrc)
                    {
                        // We here in both the rewind and stop modes
                        // So reset the stop/start flag and remove the X icon
                        // Then put the Play Pic back that Obfuscated the "START" Image
                        ReleaseAllViewPause();
                        dataSrc.StartPlayFile();
                        m_StopPlayState = STOP_PLAY_STATE.STATE_RUNNING;
                        PlayStopStripButton.Image = m_PlayStopBmp;   //turn off X in "Play" button
                    }
                }

                // Reset these buttons depending if they were off or not
                // Pause on re-start is off
                pauseContinueStripButton.Enabled = true;
                pauseContinueStripButton.Checked = false;
            }
            catch (System.Exception exmod)
            {
                MessageBox.Show("PlayBack Error:\n" + exmod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ClearBasicCmdsMenu()
        {
            if (null != m_BasicCmdItemList)
            {
                if (m_BasicCmdItemList.Count > 0)
                {
                    for (int i = 0; i < m_BasicCmdItemList.Count; ++i)
                    {
                        MenuNmeaCmdItem item = m_BasicCmdItemList[i];
                        item.CmdDesc.Visible = false;
                        item.CmdDesc.Enabled = false;
                        item.CmdDesc.Text = "Undefined";
                        item.CmdNmea.Enabled = false;
                        item.CmdNmea.Text = "Undefined";
                    }
                }
            }
        }

        private void ClearUserCmdsMenu()
        {
            if (null != m_UserCmdItemList)
            {
                if (m_UserCmdItemList.Count > 0)
                {
                    for (int i = 0; i < m_UserCmdItemList.Count; ++i)
                    {
                        MenuNmeaCmdItem item = m_UserCmdItemList[i];
                        item.CmdDesc.Visible = false;
                        item.CmdDesc.Enabled = false;
                        item.CmdDesc.Text = "Undefined";
                        item.CmdNmea.Enabled = false;
                        item.CmdNmea.Text = "Undefined";
                    }
                }
            }
        }

        private void rewindStripButton_Click(object sender, EventArgs e)
        {
            // ReleaseAllViewPause and the state reset run even when no replay file object exists,
            // so the buttons always return to the stopped state.
            if (null != dataSrc)
            {
                Fio file_io = dataSrc.fileIo;
                if (null != file_io)
                {
                    file_io.RewindReplayFile();
                }

                // Reset all Pauses before we reset the Play Mode but after we have Rewinded
                ReleaseAllViewPause();
                pauseContinueStripButton.Checked = false;
                rewindStripButton.Enabled = true;
                m_StopPlayState = STOP_PLAY_STATE.STATE_STOP;
                if (null != m_PlaybackBmp)
                {
                    // We use the Palypack image to indicate when its in STOP mode;
                    PlayStopStripButton.Image = m_PlaybackBmp;  //turn off X in "Play" button
                }
            }
        }
        #endregion

        #region Start,Stop,Pause/Continue
        private void stopLogFileFeature()
        {
            try
            {
                DataSrc ds = dataSrc;
                bool fileCtrl;
                if (null != ds)
                {
                    fileCtrl = false;
                    ds.CloseMsgRecordFile(); // close log file
                    ds.CloseRawDataRecordFile();
                    logFileRecordSet(true);
                    if (m_LogEngSatsInfoFileName.Length > 0)
                    {
                        m_LogEngSatsInfoStatusStr = "[Log EngSatsInfo file Closed: " + m_LogEngSatsInfoFileName + "]";
                        fileCtrl = true;
                    }
                    if (m_LogMsgFileName.Length > 0)
                    {
                        m_LogMsgStatusStr = "[Log File Closed: " + m_LogMsgFileName + "]";
                        fileCtrl = true;
                    }
                    if (m_LogRawDataFileName.Length > 0)
                    {
                        m_LogRawDataStatusStr = "[Log Comport Data Closed: " + m_LogRawDataFileName + "]";
                        fileCtrl = true;
                    }
                    else if (!fileCtrl)
                    {
                        return;
                    }

                    UpdateMainFormTitle();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Stop Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //
        // This section handles the actual Pause
        //
        // The routine above handles the underlying system pause function so that the screen
        // does not go into sleep or Saver or Hibernation
        //
        private void pauseContinueFeature()
        {
            try
            {
                // The resume branch leaves isPaused unchanged here. Clearing it is left to
                // ReleaseAllViewPause, which runs last in this branch.
                if (isPaused == true)
                {
                    pauseContinueStripButton.Checked = false;
                    // Start the GSV Timeout counter
                    TID_GSV_TIMEOUT.Start();

                    // Clear the OTHER Pauses
                    ReleaseAllViewPause();
                }
                else
                {
                    isPaused = true;
                    pauseContinueStripButton.Checked = true;
                    // Stop the GSV Timeout counter
                    TID_GSV_TIMEOUT.Stop();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Pause/Continue Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void pauseContinueStripButton_Click(object sender, EventArgs e)
        {
            pauseContinueFeature();
        }
        #endregion

        #region Launch Wnd Routines

        private void LaunchNMEAMonitorWnd()
        {
            try
            {
                if (nmeaMonitorWnd == null)
                {
                    NMEAMonitorWnd smWnd = new NMEAMonitorWnd(this);
                    nmeaMonitorWnd = smWnd;
                    smWnd.MdiParent = this;
                    nmeaMonitorWnd.NMEAMonitorClosingEvent += new PriraLor.NMEAMonitorWnd.NMEAMonitorClosingEvHandler(CloseForm);
                    nmeaMonitorWnd.CopyMsgToCustomFilterEvent = new PriraLor.NMEAMonitorWnd.CopyMsgToCustomFilterHandler(CopyMsgToCustomFilter);
                    nmeaMonitorWnd.Show();
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_NMEA_MONITOR] = WND_ON;
                    var bkColor = nmeaMonitorWnd.BackColor;
                    m_NmeaMonWndBackColor = bkColor;

                    // This puts the Module Type into the Window when it is first created
                    if (m_ModSelOrDetected)
                    {
                        SetModuleTypeReady(m_ModNameSelOrDetected);

                        // Reset the EXT to whatever the rules are. This basically only sets menu items to false
                        PriraLorFuncs.InitToolHostCmdPerModule(m_ModuleSelType);
                    }
                }
                else
                {
                    nmeaMonitorWnd.Activate();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("NMEA Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LaunchPanelStatusWnd()
        {
            try
            {
                if (panelStatusWnd == null)
                {
                    PanelStatusWnd psWnd = new PanelStatusWnd(m_NMEAParser32);
                    panelStatusWnd = psWnd;
                    psWnd.MdiParent = this;
                    panelStatusWnd.PanelStatusClosingEvent += new PriraLor.PanelStatusWnd.PanelStatusClosingEvHandler(CloseForm);
                    panelStatusWnd.Show();

                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_PANEL_STATUS] = WND_ON;
                }
                else
                {
                    panelStatusWnd.Activate();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Snapshot State Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void panelStatusMenuItem_Click(object sender, EventArgs e)
        {
            LaunchPanelStatusWnd();
        }

        private void LaunchSignalQualityWnd()
        {
            try
            {
                if (signalQualityWnd == null)
                {
                    SignalQuality sqWnd = new SignalQuality(m_NMEAParser32);
                    signalQualityWnd = sqWnd;
                    signalQualityWnd.MdiParent = this;
                    signalQualityWnd.SignalQualityClosingEvent += new PriraLor.SignalQuality.SignalQualityClosingEvHandler(CloseForm);
                    signalQualityWnd.Show();
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_SIGNAL_QUALITY] = WND_ON;

                    // Provide this to create a pipeline to run other software in the SignalQuality Window.
                    signalQualityWnd.ClearGSVSatInfoDataEvent = new SignalQuality.ClearGSVSatInfoEventHandler(m_NMEAParser32.ClearGSVSatInfoData);
                    // Code 7 is passed to clear every satellite list on open. The staleness check
                    // uses 1, 3 and 4 to clear single constellations.
                    IntTypeEventArgs intArgs = new IntTypeEventArgs(7, 0);
                    signalQualityWnd.ClearGSVSatInfoDataEvent(this, intArgs);
                }
                else
                {
                    signalQualityWnd.Activate();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Signal Quality Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void signalQualityMenuItem_Click(object sender, EventArgs e)
        {
            LaunchSignalQualityWnd();
        }

        private void LaunchAzimuthElevationWnd()
        {
            try
            {
                if (azimuthElevation == null)
                {
                    AzimuthElevation azWnd = new AzimuthElevation(m_NMEAParser32);
                    azimuthElevation = azWnd;
                    azimuthElevation.MdiParent = this;
                    azimuthElevation.AzimuthElevationClosingEvent += new PriraLor.AzimuthElevation.AzimuthElevationClosingEvHandler(CloseForm);
                    azimuthElevation.Show();
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_AZIM_ELEV] = WND_ON;
                }
                else
                {
                    azimuthElevation.Activate();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Azimuth Elevation Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void AzimuthElevationMenuItem_Click(object sender, EventArgs e)
        {
            LaunchAzimuthElevationWnd();
        }
        #endregion

        #region Play Back Feature
        // We need to add in a select file and change the picture to a green deal to indicate that we can play the file
        private void playBackFeature(int elapse)
        {
            try
            {
                // Playback starts only when a replay file is open. Otherwise the buttons keep
                // their state and nothing happens.
                if (dataSrc.IsReplayFileOpened())
                {
                    dataSrc.SetReplaySpeed(elapse);
                    dataSrc.StartPlayFile();
                    m_StopPlayState = STOP_PLAY_STATE.STATE_RUNNING;

                    pauseContinueStripButton.Enabled = true;
                    rewindStripButton.Enabled = true;
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("PlayBack Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void StopMenuItem_Click(object sender, EventArgs e)
        {
            Fio File_IO = dataSrc.fileIo;
            if (null != File_IO)
            {
                File_IO.StopPlayFile();
            }
            m_StopPlayState = STOP_PLAY_STATE.STATE_STOP;
        }

        private void UpdateGSVTimeout()
        {
            NP_DATA_GSV gaGsv, glGsv, gpGsv;
            NP_DATA_RMC nrmc = null;
            gpGsv = null;
            glGsv = null;
            gaGsv = null;

            try
            {
                nrmc = new NP_DATA_RMC();
                m_NMEAParser32.GetGPRMCData(out nrmc);
                // The GSV staleness counts advance only when a new RMC sentence has arrived since
                // the last tick. When no data flows at all, for example while paused, the
                // satellite lists are not cleared.
                if (m_uOldRMCRxCount != nrmc.uRxCount)
                {
                    gpGsv = new NP_DATA_GSV();
                    glGsv = new NP_DATA_GSV();
                    gaGsv = new NP_DATA_GSV();

                    m_NMEAParser32.GetGPGSVData(out gpGsv);
                    m_NMEAParser32.GetGLGSVData(out glGsv);
                    m_NMEAParser32.GetGAGSVData(out gaGsv);

                    uint timeoutCnt;
                    IntTypeEventArgs intArgs;
                    if (m_uOldGLGSVRxCount == glGsv.uRxCount)
                    {
                        m_uGLGSVRxTimeout += 1;
                        // A constellation is cleared after five RMC-bearing ticks with no new GSV
                        // count for it. With the one-second GSV timer and one RMC per second, this
                        // is about five seconds. The counter then restarts from zero.
                        if (m_uGLGSVRxTimeout >= 5)
                        {
                            m_uGLGSVRxTimeout = 0;
                            if (signalQualityWnd != null)
                            {
                                intArgs = new IntTypeEventArgs(3, 0);
                                signalQualityWnd.ClearGSVSatInfoDataEvent(this, intArgs);
                            }
                        }
                    }
                    else
                    {
                        m_uGLGSVRxTimeout = 0;
                    }
                    m_uOldGLGSVRxCount = glGsv.uRxCount;

                    if (m_uOldGAGSVRxCount == gaGsv.uRxCount)
                    {
                        timeoutCnt = m_uGAGSVRxTimeout + 1;
                        m_uGAGSVRxTimeout = timeoutCnt;
                        if (timeoutCnt >= 5)
                        {
                            m_uGAGSVRxTimeout = 0;
                            if (signalQualityWnd != null)
                            {
                                intArgs = new IntTypeEventArgs(4, 0);
                                signalQualityWnd.ClearGSVSatInfoDataEvent(this, intArgs);
                            }
                        }
                    }
                    else
                    {
                        m_uGAGSVRxTimeout = 0;
                    }
                    m_uOldGAGSVRxCount = gaGsv.uRxCount;

                    if (m_uOldGPGSVRxCount == gpGsv.uRxCount)
                    {
                        timeoutCnt = m_uGPGSVRxTimeout + 1;
                        m_uGPGSVRxTimeout = timeoutCnt;
                        if (timeoutCnt >= 5)
                        {
                            m_uGPGSVRxTimeout = 0;
                            if (signalQualityWnd != null)
                            {
                                intArgs = new IntTypeEventArgs(1, 0);
                                signalQualityWnd.ClearGSVSatInfoDataEvent(this, intArgs);
                            }
                        }
                    }
                    else
                    {
                        m_uGPGSVRxTimeout = 0;
                    }
                    m_uOldGPGSVRxCount = gpGsv.uRxCount;
                }

                // The RMC count is stored on every tick, including ticks where no new RMC arrived,
                // so the next comparison is always against the last reading.
                m_uOldRMCRxCount = nrmc.uRxCount;
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Update GSV Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LaunchScatterPlotWnd()
        {
            try
            {
                if (scatterPlot == null)
                {
                    ScatterPlot splotWnd = new ScatterPlot(m_NMEAParser32, m_RefLat, m_RefLon, m_RefAsDef);
                    scatterPlot = splotWnd;
                    scatterPlot.MdiParent = this;
                    scatterPlot.ScatterPlotClosingEvent += new PriraLor.ScatterPlot.ScatterPlotClosingEvHandler(CloseForm);
                    scatterPlot.SetCurrPosAsRefEvent += new PriraLor.ScatterPlot.SetCurrPosAsRefEvHandler(SetCurrPosAsReference);
                    scatterPlot.LaunchMapwithInitEvent += new PriraLor.ScatterPlot.LaunchMapwithInitHandler(LaunchMapwithInitPos);
                    scatterPlot.Show();
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_SCATTER_PLOT] = WND_ON;
                }
                else
                {
                    scatterPlot.Activate();
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Scatter Plot Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ScatterPlotMenuItem_Click(object sender, EventArgs e)
        {
            LaunchScatterPlotWnd();
        }

        private void OnSendCmdButton(string sCommand)
        {
            /*
             * Send a string from Input tab button to SiRF module to output desired message, then update user history.
             * Send the commands and record in Live and Playback Modes regardless of state as long as the port is active
             */
            try
            {
                if (sCommand != null)
                {
                    // Enable back Clear View after click on the commands button even
                    // with the restart COM port on the module.
                    RestartModuleClearViewPlots(sCommand);
                    string sString = BuildCmdAndSend(sCommand, false);

                    // We can only do this in real time as the Replay data has the responses in it already
                    if (sString != null)
                    {
                        if (nmeaMonitorWnd != null)
                        {
                            nmeaMonitorWnd.AddString(sCommand);
                            nmeaMonitorWnd.SaveHistory(1);
                            nmeaMonitorWnd.UpdateProcessedNMEA();      //update parameter view immediately                
                            string sFormattedMsg = nmeaMonitorWnd.PostRcTBoxTxRx(sString);
                            dataSrc.LogCmdToFiles(sFormattedMsg);
                        }
                    }
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("Send Command Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void coldStripLabel_Click(object sender, EventArgs e)
        {
            PerformBuiltInTests(2, true, true);
        }

        private void warmStripLabel_Click(object sender, EventArgs e)
        {
            PerformBuiltInTests(1, true, true);
        }

        private void hotStripLabel_Click(object sender, EventArgs e)
        {
            PerformBuiltInTests(0, true, true);
        }

        private void SendTestCommand(object sender, SendTestCmdEventArgs e)
        {
            // Are we in reset all/hot start/warm start/cold start state or normal TTFF test mode?
            m_NewTTFFTime = 0.0;
            m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
            PerformBuiltInTests(e.TestType, e.UpdateHist, e.ArmTime);
        }

        private void PerformBuiltInTests(int startType, bool updateHist, bool armTime )
        {
            try
            {
                // We handle this call to fail here instead of the callers so we don't duplicate code in multiple areas
                // Only the cold/warm/hot test buttons can be pressed but any call hereafter must check the com port
                if (IsComPortOpen() == false)
                {
                    MessageBox.Show("COM port is not open.", "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string sString = GetTestCommand(startType, m_ModNameSelOrDetected);
                    if (sString == null)
                    {
                        MessageBox.Show("Module has not been selected or auto detected.", "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string tString = BuildCmdAndSend(sString, armTime);

                        // We can only do this in real time as the Replay data has the responses in it already
                        if (updateHist)
                        {
                            if ((tString != null) && (nmeaMonitorWnd != null))
                            {
                                nmeaMonitorWnd.AddString(sString);
                                nmeaMonitorWnd.SaveHistory(1);
                                nmeaMonitorWnd.UpdateProcessedNMEA();      //update parameter view immediately                
                                string sFormattedMsg = nmeaMonitorWnd.PostRcTBoxTxRx(tString);
                                dataSrc.LogCmdToFiles(sFormattedMsg);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exMod)
            {
                MessageBox.Show("PerformBuiltInTests Error:\n" + exMod.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private string GetTestCommand(int testType, string moduleName)
        {
            string ret = null;
            int i;

            // An unknown vendor falls through all branches and returns null.
            MODULE_SEL_TYPE modType = dataSrc.GetChipsetVendor(moduleName);
            if (modType == MODULE_SEL_TYPE.TYPE_SIRF)
            {
                // Indices below the list count select a start command directly: 0 hot, 1 warm, 2
                // cold. An index past the end falls back to searching the list for one
                // vendor-specific string. Any other index returns null, which the caller reports
                // as no module selected.
                if (testType < PriraLorFuncs.SiRFStartCmdList.Count)
                {
                    ret = PriraLorFuncs.SiRFStartCmdList[testType].ToString();
                }
                else if (testType == 3)
                {
                    for (i = 0; i < PriraLorFuncs.SiRFStartCmdList.Count; i++)
                    {
                        if (PriraLorFuncs.SiRFStartCmdList[i] == "$PSRF101,0,0,0,0,0,0,12,8")
                        {
                            ret = PriraLorFuncs.SiRFStartCmdList[i].ToString();
                            break;
                        }
                    }
                }
            }
            else if (modType == MODULE_SEL_TYPE.TYPE_STM)
            {
                if (testType < PriraLorFuncs.STMStartCmdList.Count)
                {
                    ret = PriraLorFuncs.STMStartCmdList[testType].ToString();
                }
                else if (testType == 4)
                {
                    for (i = 0; i < PriraLorFuncs.STMStartCmdList.Count; i++)
                    {
                        if (PriraLorFuncs.STMStartCmdList[i] == "$PSTMSRR")
                        {
                            ret = PriraLorFuncs.STMStartCmdList[i].ToString();
                            break;
                        }
                    }
                }
            }
            else if (modType == MODULE_SEL_TYPE.TYPE_MTK)
            {
                if (testType < PriraLorFuncs.MTKStartCmdList.Count)
                {
                    ret = PriraLorFuncs.MTKStartCmdList[testType].ToString();
                }
                else if (testType == 5)
                {
                    for (i = 0; i < PriraLorFuncs.MTKStartCmdList.Count; i++)
                    {
                        if (PriraLorFuncs.MTKStartCmdList[i] == "$PMTK104")
                        {
                            ret = PriraLorFuncs.MTKStartCmdList[i].ToString();
                            break;
                        }
                    }
                }
            }

            return ret;
        }
        #endregion
    }
}
#endregion
