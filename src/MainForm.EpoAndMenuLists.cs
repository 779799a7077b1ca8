/*
 * Extends the main MDI form with handlers that open child windows or bring them forward: the host
 * manager, gyro view, map, settings and file conversion windows. It relays text from the download
 * library and EPO debug output into the host manager's message panel. It also sends single NMEA
 * commands through BuildCmdAndSend, echoing the checksummed text into the NMEA monitor and the log
 * files. An incoming $PMTK010 sentence with flag 001 starts the host manager's EPO aiding,
 * optionally preceded by a command that the settings window can switch on. Two lists of twenty
 * menu item pairs back the Basic and User command menus and are filled by index after they are
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace PriraLor
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Splits one received sentence on commas and acts only when the first field holds
        /// $PMTK010. The second field is cut at '*' to drop the checksum, so "$PMTK010,001*hh"
        /// yields the flag "001". A second field without '*' leaves the flag empty, and the
        /// sentence is then ignored.
        /// </summary>
        public void ParsePropNMEAMessage(string str)
        {
            string[] recStrArr = str.Split(new char[] { ',' });

            if (recStrArr != null)
            {
                string tokenKeyWord = recStrArr[0];

                // Uses Contains rather than equality, so the keyword still matches when other
                // characters precede it in the first field.
                if (tokenKeyWord != null  && tokenKeyWord.Contains("$PMTK010") )
                {
                    // A sentence with no comma has only one field, so the flag item is null and
                    // nothing further happens.
                    string strPMTKItem1 = (recStrArr.Length > 1) ? recStrArr[1] : null;

                    if (strPMTKItem1 != null)
                    {
                        int checkSumPos = strPMTKItem1.IndexOf('*');
                        string sPmtkFlag = "";

                        if (checkSumPos > -1)
                        {
                            sPmtkFlag = strPMTKItem1.Substring(0, checkSumPos);
                        }

                        // Chipcode reboot done
                        if (sPmtkFlag == "001")
                        {
                            // guarantee the dialog is open
                            MTKHostMgrWnd tmpMTKHostMgrWnd = this.mtkHostMgrWnd;
                            // A missing or disposed host manager is skipped, so a reboot report
                            // that arrives after the window has closed does nothing.
                            if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
                            {
                                // This runs only when the settings window has set m_DisMtkEASY.
                                if (this.m_DisMtkEASY)
                                {
                                    // Runs before HostEPOAiding, so the command built by
                                    // DisableMTKEasy goes out ahead of whatever the aiding step
                                    // sends.
                                    this.DisableMTKEasy();
                                }

                                this.mtkHostMgrWnd.HostEPOAiding();
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Creates the file download controller on first use, then either creates the host manager
        /// child window or shows the existing one again, and finally makes sure the MTK config XML
        /// exists. Any exception is reported in a message box rather than propagated to the caller.
        /// </summary>
        private void LaunchMTKHostMgrWnd()
        {
            string xmlFilePath;

            try
            {
                // This function can not be called until dataSrc is instantiated
                if (this.fileDLCtrl == null)
                {
                    // The controller must exist before the host manager is built, because the
                    // window's download-command event is bound to the controller's
                    // FileDLCtrlCmdFeature.
                    this.fileDLCtrl = new FileDLCtrl(dataSrc, this);
                    // Library ASCII output goes to DllOutputAsciiFeature, which forwards it to the
                    // data source's serial text output and to the host manager panel.
                    this.fileDLCtrl.dllIoHdlr.DllOutputAsciiEvent += new DllIOHandler.DllOutputAsciiEventHandler(DllOutputAsciiFeature);
                }

                if (mtkHostMgrWnd == null)
                {
                    MTKHostMgrWnd mtkHostMgr = new MTKHostMgrWnd(dataSrc);
                    mtkHostMgrWnd = mtkHostMgr;
                    mtkHostMgr.MdiParent = this;
                    // Wires three events: closing goes to CloseForm, download commands go to the
                    // controller, and host commands go to MTKHostMgrCmdFeature.
                    mtkHostMgr.MTKHostMgrClosingEvent += new MTKHostMgrWnd.MTKHostMgrClosingEventHandler(CloseForm);
                    mtkHostMgr.FileDLCtrlCmdEvent += new MTKHostMgrWnd.FileDLCtrlCmdEventHandler(fileDLCtrl.FileDLCtrlCmdFeature);
                    mtkHostMgr.MTKHostMgrCmdEvent += new MTKHostMgrWnd.MTKHostMgrCmdEventHandler(MTKHostMgrCmdFeature);
                    mtkHostMgr.Show();
                    // Records the window as open in WindowOpenStatus, at the index given by its
                    // window type.
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MTK_HOST_MGR] = WND_ON;
                }
                else
                {
                    // An existing window is activated and shown rather than recreated, so its
                    // event wiring stays as it was first set.
                    mtkHostMgrWnd.Activate();
                    mtkHostMgrWnd.Show();
                }

                xmlFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.MTKConfig);
                // A missing config file is created fresh; an existing one is left untouched.
                if (File.Exists(xmlFilePath) == false)
                {
                    CreateXMLFileNew(xmlFilePath);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("LaunchMTKHostMgrWnd Error:\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LaunchGyroDataView()
        {
            // Passes no sender or arguments; LaunchGyroDataViewSTM reads neither.
            this.LaunchGyroDataViewSTM(null, null);
        }

        /// <summary>
        /// Creates the gyro data view once as an MDI child, hooks its closing event to CloseForm
        /// and marks it open in WindowOpenStatus. Later calls only activate the existing view.
        /// </summary>
        private void LaunchGyroDataViewSTM(object myObject, DialogBoxEventArgs e)
        {
            STMDR3DGyroDataView tmpStmDRGyroView = this.stmDRGyroDataView;

            if (tmpStmDRGyroView == null)
            {
                STMDR3DGyroDataView stmDRGyroView = new STMDR3DGyroDataView();
                stmDRGyroDataView = stmDRGyroView;
                stmDRGyroView.MdiParent = this;
                stmDRGyroView.STMDRGyroViewClosingEvent += new STMDR3DGyroDataView.STMDRGyroViewClosingEventHandler(CloseForm);
                stmDRGyroView.Show();
                WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_STM_GYRO_VIEW] = WND_ON;
            }
            else
            {
                tmpStmDRGyroView.Activate();
            }

        }

        /// <summary>
        /// Sends the clear-calibration command only while the serial port is open. The command text
        /// comes from GetHostCmdPerModule for the STM module type with selector 0. Sending through
        /// BuildSendLogCommand means the command is echoed, logged and passed to
        /// RestartModuleClearViewPlots.
        /// </summary>
        private void DRClearCalCmdSTM(object myObject, EventArgs e)
        {
            SerialIO serIo = dataSrc.serialIO;
            if (serIo != null && serIo.IsSerialPortOpen())
            {
                string _cmdClearCalDR = GetHostCmdPerModule(0, MODULE_SEL_TYPE.TYPE_STM);
                BuildSendLogCommand(_cmdClearCalDR);
                MessageBox.Show("DR-calibration Clear won't take effect until the module is reset,"
                                 + "\r\nby sending command or conducting power cycle.",
                                 "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("COM port is not open.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Handles the chosen raw data log file. It asks the file I/O object to open the file,
        /// refreshes the log controls and the title, and keeps the file's folder in
        /// m_DefaultUserPath.
        /// </summary>
        private void OpenRawDataFileFeature(object sender, StringTypeEventArgs e)
        {
            Fio tmpFio;
            DataSrc tmpDataSrc;

            // Stored before the null check, so the name is kept even when no data source exists to
            // open it.
            m_LogRawDataFileName = e.StrStr;
            tmpDataSrc = dataSrc;
            if (tmpDataSrc != null)
            {
                tmpFio = tmpDataSrc.fileIo;
                if (tmpFio != null) 
                {
                    tmpFio.OpenRawDataRecordFile(m_LogRawDataFileName);
                }

                logFileRecordSet(false);
                rewindStripButton.Enabled = true;
                m_LogRawDataStatusStr = "[Log Comport Data Open: " + m_LogRawDataFileName + "]";
                UpdateMainFormTitle();
                m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(m_LogRawDataFileName);
            }
        }

        /// <summary>
        /// Follows the same steps as OpenRawDataFileFeature, except that the data source itself
        /// opens the message log and the title uses m_LogMsgStatusStr.
        /// </summary>
        private void OpenMsgFileFeature(object sender, StringTypeEventArgs e)
        {
            DataSrc tmpDataSrc;

            m_LogMsgFileName = e.StrStr;

            tmpDataSrc = dataSrc;
            if (tmpDataSrc != null)
            {
                tmpDataSrc.OpenLogMsgFileRecord(m_LogMsgFileName);

                logFileRecordSet(false);
                rewindStripButton.Enabled = true;
                m_LogMsgStatusStr = "[Log File Open: " + m_LogMsgFileName + "]";
                UpdateMainFormTitle();
                m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(m_LogMsgFileName);
            }
        }

        /// <summary>
        /// Empties every log and replay name and status string. The title is not refreshed here.
        /// </summary>
        private void ClearLogFileNamesStatusStrs()  
        {
            m_LogMsgFileName = "";
            m_LogRawDataFileName = "";
            m_LogMsgStatusStr = "";
            m_LogRawDataStatusStr = "";
            m_LogEngSatsInfoFileName = "";
            m_LogEngSatsInfoStatusStr = "";
            m_LogEngPosStatsFileName = "";
            m_ReplayFileName = "";
            m_ReplayStatusStr = "";
        }

        /// <summary>
        /// Clears the main pause flag and tells each open view that has a pause state to resume.
        /// Views whose field is null are skipped.
        /// </summary>
        private void ReleaseAllViewPause()
        {
            isPaused = false;
            CustomMonitorWnd tmpCustomMonitorWnd;
            MODRControlWnd tmpMODRControlWnd;
            MODRImuGyroDataView tmpMoDRImuGyroDataView;
            STMDR3DGyroDataView tmpStmDRGyroDataView;

            if (nmeaMonitorWnd != null)
            {
                nmeaMonitorWnd.ReleaseViewPause();
            }

            tmpCustomMonitorWnd = customMonitorWnd;

            if (tmpCustomMonitorWnd != null)
            {
                tmpCustomMonitorWnd.ReleaseViewPause();
            }

            tmpStmDRGyroDataView = stmDRGyroDataView;
            if (tmpStmDRGyroDataView != null)
            {
                tmpStmDRGyroDataView.ReleaseViewPause();
            }

            tmpMoDRImuGyroDataView = moDRImuGyroDataView;
            if (tmpMoDRImuGyroDataView != null)
            {
                tmpMoDRImuGyroDataView.ReleaseViewPause();
            }

            tmpMODRControlWnd = moDRControlWnd;
            if (tmpMODRControlWnd != null) 
            {
                tmpMODRControlWnd.ReleaseViewPause();
            }
        }

        /// <summary>
        /// Sends a command through BuildCmdAndSend, which returns the text with the checksum added,
        /// or null. When a monitor window exists, that text is posted to it and the result is
        /// written to the log files. RestartModuleClearViewPlots runs for every non-null command,
        /// even when sending returned null.
        /// </summary>
        private void BuildSendLogCommand(string str)
        {

            if (str != null)
            {
                string commandStrCtSumAdded = BuildCmdAndSend(str, false);

                if ((commandStrCtSumAdded != null) && (nmeaMonitorWnd != null))
                {
                    StringTypeEventArgs myStrObj = new StringTypeEventArgs(commandStrCtSumAdded, commandStrCtSumAdded.Length);
                    NMEAMonitorWnd tmpNmeaMonitorWnd = nmeaMonitorWnd;
                    // Invoke runs the event on the monitor's UI thread and blocks until it
                    // returns. The string it hands back, not the one that was sent, is what gets
                    // logged.
                    string loggedText = (string)tmpNmeaMonitorWnd.Invoke(tmpNmeaMonitorWnd.PostRcTBoxTxRxEvent, new object[] { myStrObj });
                    dataSrc.LogCmdToFiles(loggedText);
                }

                RestartModuleClearViewPlots(str);
            }
        }

        private void dRControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LaunchDRControlWnd();
        }

        /// <summary>
        /// Opens the file conversion window once, and later clicks activate it. Unlike the other
        /// launchers, this one sets no WindowOpenStatus entry.
        /// </summary>
        private void convertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FileConvWnd tmpFileConvWnd = this.fileConvWnd;

                if (tmpFileConvWnd == null)
                {
                    FileConvWnd fileConv = new FileConvWnd(dataSrc);
                    fileConvWnd = fileConv;
                    fileConv.MdiParent = this;
                    fileConvWnd.FileConvWndClosingEvent += new FileConvWnd.FileConvWndClosingEventHandler(CloseForm);
                    fileConvWnd.Show();
                }
                else
                {
                    tmpFileConvWnd.Activate();
                }

            }
            catch (Exception exception)
            {
                MessageBox.Show("FileConvertWnd Error:\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Matches the library event's handler signature and forwards to DllOutputAscii.
        /// </summary>
        private void DllOutputAsciiFeature(object sender, StringTypeEventArgs arg)
        {
            DllOutputAscii(arg);
        }

        /// <summary>
        /// Writes the library text to the data source's serial text output, passing false as the
        /// second argument. It then copies the text to the host manager's message panel if that
        /// window is still alive. Exceptions are shown in a message box that carries the form's
        /// type name.
        /// </summary>
        private void DllOutputAscii(StringTypeEventArgs e)
        {
            string myStr = e.StrStr;
            MTKHostMgrWnd tmpMTKHostMgrWnd;
            DataSrc tmpDataSrc;
            int length = e.StrLen;

            try
            {
                tmpDataSrc = dataSrc;
                if (tmpDataSrc != null)
                {
                    tmpDataSrc.WriteSerialPortText(myStr, false);
                }

                tmpMTKHostMgrWnd = mtkHostMgrWnd;
                if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
                {
                    mtkHostMgrWnd.MessagePanelUpdate(myStr);
                }

            }
            catch (Exception exception)
            {
                
                MessageBox.Show("DllOutputAscii Error: \r\n" + this.GetType().FullName + " " + exception.Message);
            }
        }

        /// <summary>
        /// Routes EPO debug text to the host manager panel. Milestone lines are stamped: for
        /// example, "RefPos aiding sent: x" becomes "[&lt;PC time&gt;] RefPos aiding sent: x\n".
        /// Because matching uses substrings, " been sent!" appearing anywhere in the text also
        /// counts as a milestone.
        /// </summary>
        private void DllOutputDbg(StringTypeEventArgs e)
        {
            string myStr = e.StrStr;
            MTKHostMgrWnd tmpMTKHostMgrWnd;
            string outputStr;
            string pcTimestamp;

            // print EPO debug messages to epo edit window
            try
            {
                tmpMTKHostMgrWnd = this.mtkHostMgrWnd;
                if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
                {
                    // Only these milestone messages get a PC timestamp prefix and a trailing
                    // newline; all other text is passed on unchanged.
                    if (myStr.Contains("Open EPO file:") ||
                        myStr.Contains("SysTime aiding sent:") ||
                        myStr.Contains("RefPos aiding sent:") ||
                        myStr.Contains("Send the current packet 0") ||
                        myStr.Contains(" been sent!"))
                    {
                        pcTimestamp = PriraLorFuncs.GetPCTimestamp();
                        outputStr = "[" + pcTimestamp + "] " + myStr + "\n";
                        mtkHostMgrWnd.MessagePanelUpdate(outputStr);

                    }
                    else
                    {
                        mtkHostMgrWnd.MessagePanelUpdate(myStr);
                    }
                }

            }
            catch (Exception exception)
            {
                
                MessageBox.Show("DllOutputDbg Error: \r\n" + this.GetType().FullName + " " + exception.Message);
            }


        }

        /// <summary>
        /// Advances the host manager's EPO progress bar by one step. Does nothing when the window
        /// is missing or disposed.
        /// </summary>
        public void EpoProgBrUpdateStep()
        {
            MTKHostMgrWnd tmpMTKHostMgrWnd = this.mtkHostMgrWnd;
            if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
            {
                this.mtkHostMgrWnd.EpoProgBrUpdateStep();
            }
        }

        /// <summary>
        /// Clears the EPO status display in the host manager, but only while that window is alive.
        /// </summary>
        public void ClearEpoStatusDisp()
        {
            MTKHostMgrWnd tmpMTKHostMgrWnd = this.mtkHostMgrWnd;
            if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
            {
                this.mtkHostMgrWnd.ClearEpoStatusDisplay();
            }
        }

        /// <summary>
        /// Passes the constant 2, named FILE_DL_YMODEM, to the host manager when the window is
        /// alive.
        /// </summary>
        public void SetFileDLProtocol(IntTypeEventArgs e)
        {
            const int FILE_DL_YMODEM = 2;
            MTKHostMgrWnd tmpMTKHostMgrWnd = mtkHostMgrWnd;

            if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false) 
            {
                mtkHostMgrWnd.SetFileDLProtocol(FILE_DL_YMODEM);
            }
        }

        /// <summary>
        /// Reports auto-baud progress in the status bar. Param1 of 0 shows an Attempting label. Any
        /// other value first saves the current baud as "Last Baud" in the settings XML, then shows
        /// Connected. Example: COM3 at 115200 with Param1 1 writes "115200" and shows "...State:
        /// Connected [COM3, Baud 115200]".
        /// </summary>
        public void SetAutoDetBaud(IntTypeEventArgs e)
        {
            CurrPortCfg currPortCfg = dataSrc.currPortCfg;
            string myBaud, myPortName, myMainWndStatusLabel;
            XmlDocument xmlDoc;
            string xmlFilePath;

            myPortName = currPortCfg.pName;
            myBaud = currPortCfg.baud;

            if (e.Param1 == 0)
            {
                myMainWndStatusLabel = m_StatusBarHeadStr + "State: " + "Attempting [" + myPortName + ", Baud " + myBaud + "]";
            }
            else
            {
                xmlFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                xmlDoc = SettingConfig.GetXMLDocument(xmlFilePath);
                // The settings file is only loaded, written, saved and closed, in that order, when
                // GetXMLDocument returned a document; otherwise the label still changes but
                // nothing is saved.
                if (xmlDoc != null)
                {
                    xmlDoc.Load(xmlFilePath);
                    XMLConfig.WriteToConfigFile(xmlDoc, "Last Baud", myBaud);
                    xmlDoc.Save(xmlFilePath);
                    SettingConfig.CloseXMLDocument(xmlDoc);
                }

                myMainWndStatusLabel = m_StatusBarHeadStr + "State: " + "Connected [" + myPortName + ", Baud " + myBaud + "]";
            }

            mainWndStatusLabel.Text = myMainWndStatusLabel;
        }

        /// <summary>
        /// The reference position last set, for the host manager's position aiding.
        /// </summary>
        public void GetReferencePos(out string lat, out string lon)
        {
            // Both values are handed back as the stored strings, with no parsing or range check.
            lat = m_RefLat;
            lon = m_RefLon;
        }

        /// <summary>
        /// Asks the host manager to query EPO status while the window is alive.
        /// </summary>
        public void QueryEPOStatus()
        {
            MTKHostMgrWnd tmpMTKHostMgrWnd = this.mtkHostMgrWnd;
            if (tmpMTKHostMgrWnd != null && tmpMTKHostMgrWnd.IsDisposed == false)
            {
                this.mtkHostMgrWnd.QueryEPOStatus();
            }
        }

        /// <summary>
        /// Restarts the auto-baud worker only while the port is open. Any running worker is stopped
        /// first, then a new background thread runs AutoBaudThread. As a background thread, it does
        /// not keep the process alive when the form exits.
        /// </summary>
        private void setToNMEAModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThreadStart commandThread;
            Thread thread;
            SerialIO serIo = dataSrc.serialIO;

            if (serIo != null && serIo.IsSerialPortOpen())
            {
                commandThread = new ThreadStart(AutoBaudThread);
                // Must run before m_autoBaudThrd is overwritten, because KillAutoBaudThread aborts
                // and then clears whatever thread that field holds.
                KillAutoBaudThread();
                thread = new Thread(commandThread);
                m_autoBaudThrd = thread;
                thread.IsBackground = true;
                m_autoBaudThrd.Start();
            }
            else
            {
                MessageBox.Show("COM port is not open.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns the XOR of len bytes starting at data; a null pointer or zero length returns 0.
        /// Example: the bytes 0x41 and 0x42 give 0x41 ^ 0x42 = 0x03. The caller must make sure len
        /// bytes can be read from data.
        /// </summary>
        private unsafe byte ComputeChkSum(byte* data, uint len)  
        {
            byte chkSumVal = 0;
            uint i;

            if (data != null && len > 0U)
            {
                i = 0U;
                if (0U < len)
                {

                    do
                    {
                        chkSumVal = (byte)(data[i] ^ chkSumVal);
                        i += 1U;
                    } while (i < len);
                }
            }

            return (chkSumVal);
        }

        /// <summary>
        /// Sleeps through m_DelayWork. When that field is null it returns at once, with no delay.
        /// </summary>
        private void MyDelayInMs(uint delayMs)
        {
            DelayWork tmpDelay = m_DelayWork;
            if (tmpDelay != null)
            {
                tmpDelay.DelayInMs(delayMs);
            }
        }

        /// <summary>
        /// Aborts a live auto-baud thread and waits for it to end, then clears the field; a thread
        /// that has already finished is just dropped. Because of the Join, callers such as
        /// OpenEngFilesEventFeature only continue once the thread has stopped.
        /// </summary>
        private void KillAutoBaudThread()
        {
            if (m_autoBaudThrd != null)
            {
                if (m_autoBaudThrd.IsAlive) 
                {
                    m_autoBaudThrd.Abort();
                    m_autoBaudThrd.Join();
                }
                m_autoBaudThrd = null;
            }
        }

        /// <summary>
        /// Creates the map window once and records it in WindowOpenStatus; later calls activate it.
        /// Errors are shown in a message box, so mapWnd stays null if creation fails.
        /// </summary>
        private void LaunchMapWnd()
        {
            try
            {
                MapWnd tmpMapWindow = this.mapWnd;
                if (tmpMapWindow == null)
                {
                    MapWnd mapW = new MapWnd();
                    mapWnd = mapW;
                    mapW.MdiParent = this;
                    mapWnd.MapWndClosingEvent += new MapWnd.MapWndClosingEvHandler(CloseForm);
                    mapWnd.Show();
                    WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MAP] = WND_ON;
                }
                else
                {
                    tmpMapWindow.Activate();
                }

            }
            catch (Exception exception)
            {
                MessageBox.Show("LunchMapWnd error:\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void DisAutoChangeBaud(IntTypeEventArgs e)      
        {
            // Param1 equal to 1 sets m_AutoChangeBaudDis; any other value clears it. This method
            // is handed to the settings window as a delegate.
            m_AutoChangeBaudDis = (e.Param1 == 1);
        }

        private void ConnSelectProduct(object sender)
        {
            // Opens product selection with argument 0; SessSelectProduct below passes 2.
            LaunchProductSelWnd(0);
        }

        private void SessSelectProduct(object sender)
        {
            LaunchProductSelWnd(2);
        }

        public void SetDisMtkEASY(IntTypeEventArgs e)
        {
            // Called through the settings window's delegate. Param1 equal to 1 makes each later
            // $PMTK010 reboot report send DisableMTKEasy before EPO aiding.
            m_DisMtkEASY = (e.Param1 == 1);
        }

        /// <summary>
        /// Sends the fixed command "$PMTK869,1,0" and mirrors it to the NMEA monitor and the logs
        /// the same way BuildSendLogCommand does, but without calling RestartModuleClearViewPlots.
        /// </summary>
        private void DisableMTKEasy()
        {
            String cmdDisMtkEasy = "$PMTK869,1,0";

            if (cmdDisMtkEasy != null)
            {
                string commandStrCtSumAdded = BuildCmdAndSend(cmdDisMtkEasy, false);

                if ((commandStrCtSumAdded != null) && (nmeaMonitorWnd != null))
                {
                    StringTypeEventArgs myStrObj = new StringTypeEventArgs(commandStrCtSumAdded, commandStrCtSumAdded.Length);
                    NMEAMonitorWnd tmpNmeaMonitorWnd = nmeaMonitorWnd;
                    string loggedText = (string)tmpNmeaMonitorWnd.Invoke(tmpNmeaMonitorWnd.PostRcTBoxTxRxEvent, new object[] { myStrObj });
                    dataSrc.LogCmdToFiles(loggedText);
                }
            }
        }

        #region BasicCmdOperate

        /// <summary>
        /// Pairs each of the twenty Basic command menu items with its NMEA item, at indexes 0 to 19
        /// in order, so a list index equals the item number. This must run before
        /// SetBasicCmdItemByIndex, which does nothing while the list is null.
        /// </summary>
        private void InitializeBasicCmdList()
        {
            m_BasicCmdItemList = new List<MenuNmeaCmdItem>();

            MenuNmeaCmdItem myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem0;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem0;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem1;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem1;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem2;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem2;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem3;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem3;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem4;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem4;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem5;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem5;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem6;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem6;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem7;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem7;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem8;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem8;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem9;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem9;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem10;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem10;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem11;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem11;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem12;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem12;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem13;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem13;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem14;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem14;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem15;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem15;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem16;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem16;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem17;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem17;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem18;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem18;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = BasicCmdDescrItem19;
            myMenuNmeaCmdItem.CmdNmea = BasicCmdNMEAItem19;
            m_BasicCmdItemList.Add(myMenuNmeaCmdItem);
        }

        /// <summary>
        /// Fills one Basic command slot: it sets the description and NMEA text, makes the
        /// description visible and enables both items. Nothing happens when the list is missing or
        /// empty, when indx is not below the count, or when either string is null. With twenty
        /// entries, indx 20 is ignored.
        /// </summary>
        private void SetBasicCmdItemByIndex(string sDesc, string sCmd, int indx)
        {

            if ((m_BasicCmdItemList != null) && m_BasicCmdItemList.Count > 0 && indx < m_BasicCmdItemList.Count
                && sDesc != null && sCmd != null)
            {
                m_BasicCmdItemList[indx].CmdDesc.Text = sDesc;
                m_BasicCmdItemList[indx].CmdNmea.Text = sCmd;
                m_BasicCmdItemList[indx].CmdDesc.Visible = true;
                m_BasicCmdItemList[indx].CmdDesc.Enabled = true;
                m_BasicCmdItemList[indx].CmdNmea.Enabled = true;
            }
        }
        #endregion

        #region UserCmdOperate

        /// <summary>
        /// Uses the same index pairing as InitializeBasicCmdList, applied to the twenty User
        /// command items.
        /// </summary>
        private void InitializeUserCmdList()
        {
            m_UserCmdItemList = new List<MenuNmeaCmdItem>();

            MenuNmeaCmdItem myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem0;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem0;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem1;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem1;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem2;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem2;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem3;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem3;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem4;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem4;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem5;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem5;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem6;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem6;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem7;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem7;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem8;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem8;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem9;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem9;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem10;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem10;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem11;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem11;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem12;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem12;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem13;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem13;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem14;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem14;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem15;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem15;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem16;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem16;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem17;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem17;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem18;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem18;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);

            myMenuNmeaCmdItem = new MenuNmeaCmdItem();
            myMenuNmeaCmdItem.CmdDesc = UserCmdDescrItem19;
            myMenuNmeaCmdItem.CmdNmea = UserCmdNMEAItem19;
            m_UserCmdItemList.Add(myMenuNmeaCmdItem);
        }

        /// <summary>
        /// Keeps the same rules as SetBasicCmdItemByIndex, applied to the User command list.
        /// </summary>
        private void SetUserCmdItemByIndex(string sDesc, string sCmd, int indx)
        {
            if ((m_UserCmdItemList != null) && m_UserCmdItemList.Count > 0 && indx < m_UserCmdItemList.Count 
                && sDesc != null && sCmd != null)
            {
                m_UserCmdItemList[indx].CmdDesc.Text = sDesc;
                m_UserCmdItemList[indx].CmdNmea.Text = sCmd;

                m_UserCmdItemList[indx].CmdDesc.Visible = true;
                m_UserCmdItemList[indx].CmdDesc.Enabled = true;
                m_UserCmdItemList[indx].CmdNmea.Enabled = true;
            }
        }
        #endregion

        #region Window events handlers
        /// <summary>
        /// Opens the settings window once and gives it the two delegates that set
        /// m_AutoChangeBaudDis and m_DisMtkEASY. Later clicks only activate the existing window, so
        /// its delegates stay as first assigned.
        /// </summary>
        private void speSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsWnd tmpSettingsWnd = this.settingsWnd;

                if (tmpSettingsWnd == null)
                {
                    SettingsWnd settingsW = new SettingsWnd();
                    settingsWnd = settingsW;
                    settingsW.MdiParent = this;
                    settingsW.DisAutoChangeBaudEvent = new SettingsWnd.DisAutoChangeBaudDel(DisAutoChangeBaud);
                    settingsW.SetDisMtkEASYEvent = new SettingsWnd.SetDisMtkEASYDel(SetDisMtkEASY);
                    settingsW.SettingsWndClosingEvent += new SettingsWnd.SettingsWndClosingEventHandler(CloseForm);
                    settingsW.Show();
                }
                else
                {
                    tmpSettingsWnd.Activate();
                }

            }
            catch (Exception exception)
            {
                MessageBox.Show("settingsWnd Error:\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Marks both the COM port and the replay source closed after a replay ends. Param1 of 1
        /// adds a notice that the file held no NMEA position sentences.
        /// </summary>
        private void ReplayFileClosed(object sender, IntTypeEventArgs e)
        {
            bool bsOpen;
            string msgStrReplayFileName;

            bsOpen = false;
            this.currentDataSrcState(DATA_SRC_TYPE.COMPORT, bsOpen); 
            this.currentDataSrcState(DATA_SRC_TYPE.REPLAY, bsOpen);

            // An empty replay status stays empty, so a closed message only replaces a status that
            // was already set.
            if (m_ReplayStatusStr.Length > 0)
            {
                msgStrReplayFileName = m_ReplayFileName;
                m_ReplayStatusStr = "[Replay File Closed: " + msgStrReplayFileName + "]";
            }

            if (e.Param1 == 1)
            {
                MessageBox.Show("Replay file does not contain NMEA position sentences.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion
        #region Handle processSelWnd events
        /// <summary>
        /// Switches to engineering file processing. It stops auto-baud and the loop test, closes
        /// the port and replay file, resets the title and pause state, and then starts the
        /// engineering tool's processing thread on the chosen file.
        /// </summary>
        private void OpenEngFilesEventFeature(object sender, StringTypeEventArgs e)
        {
            DataSrc tmpDataSrc;
            string strEngFileName;
            LoopItWnd tmpLoopItWnd;

            strEngFileName = e.StrStr;
            m_LogEngPosStatsFileName = strEngFileName;

            // 1. kill auto baud, need to do this before closing engine output file, won't need to close engine input file
            KillAutoBaudThread();

            // 2. killing running commands thread for loop it. Must kill after killing auto baud
            tmpLoopItWnd = loopItWnd;
            if (tmpLoopItWnd != null)
            {
                tmpLoopItWnd.StopTheTest();
            }

            // 3. close comm port & replay files
            tmpDataSrc = dataSrc;
            if (tmpDataSrc != null)
            {
                tmpDataSrc.CloseCommPort();
                currentDataSrcState(DATA_SRC_TYPE.COMPORT, false);

                tmpDataSrc.CloseReplayFile();
                currentDataSrcState(DATA_SRC_TYPE.REPLAY, false);
            }

            // 4. main window title
            ResetMainFormTitle();
            // Set active after the close above set it false, so the final state is replay source
            // on and COM port off.
            currentDataSrcState(DATA_SRC_TYPE.REPLAY, true);
            ReleaseAllViewPause();
            pauseContinueStripButton.Checked = false;
            m_StopPlayState = STOP_PLAY_STATE.PLAY;
            m_ModSelectStr = "";
            m_ReplayStatusStr = "[Eng Files Open: " + strEngFileName + "]";
            UpdateMainFormTitle();

            // 5. start the thread for execute process for engineering files
            try
            {
                // Any failure to start the thread is shown in a message box, and the state changes
                // made above stay in place.
                this.jalvemexEngToolWnd.StartEngProcThread(strEngFileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show("OpenEngFilesEventFeature Error: \r\n" + this.GetType().FullName + exception.Message);
            }
        }

        private void AbortEngFilesEventFeature(object sender, StringTypeEventArgs e)
        {
            // Asks the engineering tool window, if one exists, to abort its processing.
            JalvemexEngToolWnd tmpJalvemexEngToolWnd = jalvemexEngToolWnd;
            if (tmpJalvemexEngToolWnd != null)
            {
                tmpJalvemexEngToolWnd.AbortEngProcess();
            }
        }

        /// <summary>
        /// Ends an engineering run. Both sources are marked closed, the play state becomes STOP and
        /// the status names the engineering file. Param1 of 1 reports success; any other value
        /// reports that processing stopped, with an error icon.
        /// </summary>
        private void CloseEngFilesFeature(IntTypeEventArgs e)
        {
            bool finishSucc;
            string msgStrEngPosFileName;

            finishSucc = (e.Param1 == 1);

            currentDataSrcState(DATA_SRC_TYPE.COMPORT, false);
            currentDataSrcState(DATA_SRC_TYPE.REPLAY, false);

            m_StopPlayState = STOP_PLAY_STATE.STOP;
            msgStrEngPosFileName = m_LogEngPosStatsFileName;
            m_ReplayStatusStr = "[Replay File Closed: " + msgStrEngPosFileName + "]";

            if (m_ReplayStatusStr.Length > 0)
            {
                
                if (finishSucc == true) 
                {
                    MessageBox.Show("Processing for engineering files complete!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else 
                {
                    MessageBox.Show("Processing for engineering files stopped.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

        }

        /// <summary>
        /// Opens the map if it is not open yet and passes the position as "lat,lon" to the map's
        /// browser thread. For example, lat "25.03" and lon "121.56" give "25.03,121.56".
        /// </summary>
        private void LaunchMapwithInitPos(object sender, ReferencePosEventArgs e)
        {
            string latStr = e.Lat;
            string lonStr = e.Lon;

            if (mapWnd == null)
            {
                LaunchMapWnd();
            }

            string myGeoPosStr = latStr + "," + lonStr;
            mapWnd.LaunchWebBrowsThread(myGeoPosStr);
        }

        private void moDDRControlPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LaunchMODRControlWnd();
        }
        #endregion

    }

    /// <summary>
    /// One command of the Commands menus: the description item and the item holding its NMEA text.
    /// </summary>
    public class MenuNmeaCmdItem
    {
        /// <summary>
        /// Menu item that shows the command description; the SetXxxCmdItemByIndex methods write its
        /// text and make it visible.
        /// </summary>
        public ToolStripMenuItem CmdDesc;
        /// <summary>
        /// Menu item that holds the command's NMEA text; it is enabled together with the
        /// description item.
        /// </summary>
        public ToolStripMenuItem CmdNmea;
    }

    /// <summary>
    /// Waits on the calling thread.
    /// </summary>
    public class DelayWork
    {
        /// <summary>
        /// Blocks the calling thread for delayMs milliseconds, so calling it on the UI thread
        /// freezes the windows for that whole time.
        /// </summary>
        public void DelayInMs(uint delayMs)
        {
            System.Threading.Thread.Sleep((int)delayMs);
        }
    }
}
