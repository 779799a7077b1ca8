/*
 * Handles the form's test, tool-window and session menu actions: opening replay and nav-state log
 * files, opening tool windows as MDI children, applying a reference position, and creating or
 * loading sessions. Each tool window has one field. A launch creates the window and subscribes its
 * events only while that field is null; otherwise it just activates the existing window. Settings
 * live in XML files that are loaded, edited through XMLConfig and saved on each change, and
 * m_DefaultUserPath is written back whenever a file dialog picks a new folder. Status fragments
 * such as m_ModSelectStr and m_ReplayStatusStr are joined into the title bar by
 * UpdateMainFormTitle. A new data source or session resets m_NewTTFFTime and m_FixType and calls
 * ClearAllDisplayPanels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.InteropServices; 
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Xml;

namespace PriraLor
{
	public partial class MainForm : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Switches between the idle and recording states of the log controls. The two record
		/// controls always get the opposite state of the close and stop controls, so set=true
		/// enables recording and disables closing, and set=false does the reverse.
		/// </summary>
		private void logFileRecordSet([MarshalAs(UnmanagedType.U1)] bool set)
		{
			logFileRecordStripButton.Enabled = set;
			logFileRecordStripMenuItem.Enabled = set;
			fileCloseStripMenuItem.Enabled = !set;
			logFileStopStripButton.Enabled = !set;
		}

		private void fileCloseStripMenuItem_Click(object sender, System.EventArgs e)
		{
			stopLogFileFeature();
		}

        
		/// <summary>
		/// Opens a replay file chosen through dataSrc and makes it the current data source. Nothing
		/// changes beyond the title reset when dataSrc is null or no file is chosen. Any exception
		/// is caught and shown in a message box.
		/// </summary>
		private void replayFileStripButton_Click(object sender, System.EventArgs e)
		{
            try
            {
				// Clears every title status fragment first, so a cancelled open still leaves only
				// the bare application title.
				ResetMainFormTitle();
                if (dataSrc != null)
                {
                    // A null return means no file was chosen, and every later step is skipped.
                    m_ReplayFileName = dataSrc.OpenReplayFile(m_DefaultUserPath);
                    if (m_ReplayFileName != null)
                    {
                        // Aborts any running engineering-file work before the source switches to
                        // replay, so the two do not run against the same views.
                        AbortEngFilesEventFeature(null, null);
                        currentDataSrcState(DATA_SRC_TYPE.DATA_SRC_REPLAY_FILE, true);
                        ReleaseAllViewPause();
                        pauseContinueStripButton.Checked = false;
                        // Replay starts stopped, with a 1000 ms interval, and no view is left
                        // paused from earlier use.
                        m_ReplayIntvInMs = 1000;
                        m_StopPlayState = STOP_PLAY_STATE.STATE_STOP;

                        // Remembers the folder of the chosen file and saves it as DefaultUserPath,
                        // so the next file dialog opens there.
                        m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(m_ReplayFileName);
                        string sName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                        XmlDocument doc = SettingConfig.GetXMLDocument(sName);
                        if (doc != null)
                        {
                            doc.Load(sName);
                            XMLConfig.WriteToConfigFile(doc, "DefaultUserPath", m_DefaultUserPath);
                            doc.Save(sName);
                            SettingConfig.CloseXMLDocument(doc);
                        }
                        m_ModSelectStr = "";
                        // For a file named a.txt the title fragment becomes "[Replay File Open:
                        // a.txt]".
                        m_ReplayStatusStr = "[Replay File Open: " + m_ReplayFileName + "]";
                        UpdateMainFormTitle();

                        ResetNMEAMonTitleState();
                        // Resets the time to first fix and the fix type, so values from the old
                        // source are not shown against the replay.
                        m_NewTTFFTime = 0.0;
                        m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
                        ClearAllDisplayPanels();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("replayFileStripButton_Click Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

       
		private void logFileStopStripButton_Click(object sender, System.EventArgs e)
		{
            stopLogFileFeature();
		}

		/// <summary>
		/// Reports whether the serial port held by dataSrc is open. It expects dataSrc to be set
		/// and returns false when dataSrc has no serial port object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsComPortOpen()
		{
            SerialIO serialIO;
            bool isOpen = false;
            serialIO = dataSrc.serialIO;
            if (serialIO != null)
            {
                isOpen = serialIO.IsSerialPortOpen();
            }
            return isOpen;
		}

		/// <summary>
		/// Opens the custom monitor window once as an MDI child, or brings the existing one to the
		/// front. The closing event goes to CloseForm, and the window is marked WND_ON in
		/// WindowOpenStatus.
		/// </summary>
		private void LaunchCustomMonitorWnd()
		{
			try
			{
                CustomMonitorWnd customMonWnd;
				if (customMonitorWnd == null)
				{
                    customMonWnd = new CustomMonitorWnd(this);
                    customMonitorWnd = customMonWnd;
                    customMonWnd.MdiParent = this;
                    customMonitorWnd.CustomMonitorClosingEvent += new CustomMonitorWnd.CustomMonitorClosingEvHandler(this.CloseForm);
                    customMonitorWnd.Show();
                    WindowOpenStatus[(int)WindowId.WND_CUSTOM_MON] = WND_ON;
				}
                else
                {
                    customMonitorWnd.Activate();
                }
			}
			catch(Exception ex) 
			{
				MessageBox.Show("customMonitorWnd Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	
		private void customMessageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			LaunchCustomMonitorWnd();
		}

		/// <summary>
		/// Opens the DR control window once as an MDI child, or activates it. Its gyro-view and
		/// clear-calibration requests go to LaunchGyroDataViewSTM and DRClearCalCmdSTM, and its
		/// slot in WindowOpenStatus is set to WND_ON.
		/// </summary>
		private void LaunchDRControlWnd()
		{
			try
			{
                STMDRControlWnd dRCtrlWnd;
				if (stmDRControlWnd == null)
				{
                    dRCtrlWnd = new STMDRControlWnd();
                    stmDRControlWnd = dRCtrlWnd;
                    dRCtrlWnd.MdiParent = this;
                    stmDRControlWnd.STMDRControlWndClosingEvent += new STMDRControlWnd.STMDRControlWndClosingEvHandler(this.CloseForm);
                    stmDRControlWnd.STMDRGyroViewEvent += new STMDRControlWnd.STMDRGyroViewEventHandler(this.LaunchGyroDataViewSTM);
                    stmDRControlWnd.STMDRClearCalCmdEvent += new STMDRControlWnd.STMDRClearCalCmdEventHandler(this.DRClearCalCmdSTM);
                    stmDRControlWnd.Show();
                    WindowOpenStatus[(int)WindowId.WND_STM_DR] = WND_ON;
				}
                else
                {
                    stmDRControlWnd.Activate();
                }
			}
			catch(Exception ex) 
			{
				MessageBox.Show("LaunchDRControlWnd Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	
		/// <summary>
		/// Opens the reference position window with empty latitude and longitude.
		/// SetCurrPosAsReference uses the same launcher with the current position instead.
		/// </summary>
		private void referencePositionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            string strLat = "";
            string strLon = "";

            LaunchReferencePositionWnd(strLat, strLon);
		}

        /// <summary>
        /// Opens the reference position window once, passing the starting latitude and longitude.
        /// When the window is already open it is only activated, and the lat and lon passed in are
        /// not applied. The OK event goes to RefPosFeature. Unlike the other launchers, it sets no
        /// WindowOpenStatus entry.
        /// </summary>
        private void LaunchReferencePositionWnd(string lat, string lon)
        {
            ReferencePosWnd refPosWnd;
            try
            {
                if (referencePosWnd == null)
                {
                    refPosWnd = new ReferencePosWnd(this, lat, lon);
                    referencePosWnd = refPosWnd;
                    refPosWnd.MdiParent = this;
                    refPosWnd.ReferencePosClosingEvent += new ReferencePosWnd.ReferencePosClosingEvHandler(this.CloseForm);
                    refPosWnd.ReferencePosOKEvent += new ReferencePosWnd.ReferencePosOKEventHandler(this.RefPosFeature);
                    refPosWnd.Show();
                }
                else
                {
                    referencePosWnd.Activate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("setReferencePosition Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Stores the reference latitude, longitude, enabled flag and as-default flag from the
        /// window's OK event. It then clears the scatter plot and gives it the new reference, and
        /// clears the data plots, so no earlier points are drawn against the new reference.
        /// </summary>
        private void RefPosFeature(object sender, ReferencePosEventArgs e)
        {
            m_RefLat = e.Lat;
            m_RefLon = e.Lon;
            m_RefPosUsed = e.Enb;
            m_RefAsDef = e.Def;
            var plots = dataPlots;

            if (scatterPlot != null)
            {
                scatterPlot.ResetData(0);
                scatterPlot.SetReferencePos(m_RefLat, m_RefLon, m_RefPosUsed);
            }
            if (plots != null)
            {
                plots.ClearDataPlot();
            }

        }

		/// <summary>
		/// Opens the LoopIt test window once a module has been selected or auto-detected, and
		/// otherwise shows an information message. The window gets the engineering config, module
		/// type, dataSrc and default path. Its SendTestCmdEvent goes to SendTestCommand.
		/// </summary>
		private void loopItTestToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (m_ModSelOrDetected)
                {
                    String fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);

                    // Makes sure the SigGen XML file exists before the window is built, creating
                    // it with an empty ParameterSettings root if needed.
                    if (File.Exists(fileName) == false)
                    {
                        CreateXMLFileNew(fileName);
                    }

                    LoopItWnd loopItwnd;
                    if (loopItWnd == null)
                    {
                        loopItwnd = new LoopItWnd(m_EngConfigRun, m_ModuleSelType, dataSrc, m_DefaultUserPath);
                        loopItWnd = loopItwnd;
                        loopItwnd.MdiParent = this;
                        loopItWnd.LoopItClosingEvent += new LoopItWnd.LoopItClosingEvHandler(this.CloseForm);
                        loopItWnd.SendTestCmdEvent += new LoopItWnd.SendTestCmdEventHandler(this.SendTestCommand);
                        loopItWnd.Show();
                        // The menu item is ticked only when a new window is created, not when an
                        // existing one is activated.
                        loopItTestToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        loopItWnd.Activate();
                    }
                }
                else
                {
                    MessageBox.Show("Module has not been selected or auto detected.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

			}
			catch(Exception ex) 
			{
				MessageBox.Show("loopItTest Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}


		}

		/// <summary>
		/// Param1 holds the time to first fix in milliseconds and is stored in seconds, so 12345
		/// becomes 12.345. Param2 is cast to the GGA fix type. The event is also passed on to the
		/// LoopIt window when it is open.
		/// </summary>
		private void SetPosFixTTFF(IntTypeEventArgs e)
		{
            m_NewTTFFTime = e.Param1 / 1000.0;
            m_FixType = (NMEA_GGA_FIXTYPE)e.Param2;
            if (loopItWnd != null)
			{
				loopItWnd.UpdatePosFixTTFF(e);
			}
		}

		/// <summary>
		/// Reads the saved reference latitude, longitude and as-default flag from the Settings XML.
		/// The outputs start as null, null and false, and stay that way when the document cannot be
		/// obtained, in which case the method returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
        public bool LoadRefPosDefaults(out String refLat, out String refLon, out bool asDef)
		{
            XmlDocument doc;
            String sName;
			bool rtn = false;

			refLat = null;
			refLon = null;
			asDef = false;

			sName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            doc = SettingConfig.GetXMLDocument(sName);
            if (doc != null)
            {
                doc.Load(sName);
                refLat = XMLConfig.ReadFromConfigFile(doc, "RefLat", "");
                refLon = XMLConfig.ReadFromConfigFile(doc, "RefLon", "");
                // The flag is true only when the stored text is exactly "True". A missing key
                // gives the default "0", which reads as false.
                asDef = XMLConfig.ReadFromConfigFile(doc, "RefAsDefault", "0") == "True";
                SettingConfig.CloseXMLDocument(doc);
                rtn = true;
            }

			return rtn;
		}

        /// <summary>
        /// Copies the header of a message, the text before its first comma, into the custom
        /// monitor's filter. "$GPGGA,1,2" gives "$GPGGA". A message without a comma, or a closed
        /// custom monitor, does nothing.
        /// </summary>
        private void CopyMsgToCustomFilter(object sender, StringTypeEventArgs e)
        {
            if (e != null && customMonitorWnd != null)
            {
                int poscomma;
                String cmd = e.StrStr;
                poscomma = cmd.IndexOf(',');
                if (poscomma > -1)
                {
                    String NMEACmdHeader = cmd.Substring(0, poscomma);
                    customMonitorWnd.CopyMsgToFilter(NMEACmdHeader);
                }
            }
        }

        /// <summary>
        /// Sets DefaultStartup to "1" in the Settings XML so that default window placement is used
        /// at the next launch. The current layout is left as it is. SaveSessionSettings writes "0"
        /// to the same key.
        /// </summary>
        private void factoryDefaultLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("The windows default playcement will take effect on re-launch the program.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            XmlDocument doc;
            String sName;
            sName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            doc = SettingConfig.GetXMLDocument(sName);
            if (doc != null)
            {
                doc.Load(sName);
                XMLConfig.WriteToConfigFile(doc, "DefaultStartup", "1");
                doc.Save(sName);
                SettingConfig.CloseXMLDocument(doc);
            }

        }

        /// <summary>
        /// Resets the fix state and clears every display panel when the outgoing command contains
        /// any of the listed substrings. The check uses Contains, so a match anywhere in the
        /// command counts, including a trailing checksum or text before the "$".
        /// </summary>
        private void RestartModuleClearViewPlots(string sCommand)
        {
            if (sCommand.Contains("$PMTK101") == true ||
                sCommand.Contains("$PMTK102") == true ||
                sCommand.Contains("$PMTK103") == true ||
                sCommand.Contains("$PMTK104") == true ||
                sCommand.Contains("$PMTK353") == true ||
                sCommand.Contains("$PSRF101,0,0,0,0,0,0,12,1") == true ||
                sCommand.Contains("$PSRF101,0,0,0,0,0,0,12,2") == true ||
                sCommand.Contains("$PSRF101,0,0,0,0,0,0,12,4") == true ||
                sCommand.Contains("$PSRF101,0,0,0,0,0,0,12,8") == true ||
                sCommand.Contains("PSTMHOT") == true ||
                sCommand.Contains("PSTMWARM") == true ||
                sCommand.Contains("$PSTMCOLD") == true ||
                sCommand.Contains("$PSTMSRR") == true ||
                sCommand.Contains("$PSTMGPSRESET") == true
               )
            {
                m_NewTTFFTime = 0.0;
                m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
                ClearAllDisplayPanels();
            }
        }

        private void usersManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadUsersManual();
        }

        /// <summary>
        /// Restores the NMEA monitor's saved background colour and plain title, undoing
        /// SetNMEAMonTitleState. Nothing happens when the monitor is not open.
        /// </summary>
        private void ResetNMEAMonTitleState()
        {
            var nMEAMon = nmeaMonitorWnd;
            if (nMEAMon != null)
            {
                nMEAMon.BackColor = m_NmeaMonWndBackColor;
                nmeaMonitorWnd.Text = "NMEA Monitor";
            }
        }

        /// <summary>
        /// Marks the NMEA monitor with a DarkCyan background and appends str to its title. For "X"
        /// the title becomes "NMEA Monitor X".
        /// </summary>
        private void SetNMEAMonTitleState(string str)
        {
            if (nmeaMonitorWnd != null)
            {
                Color color;
                color = Color.DarkCyan;
                nmeaMonitorWnd.BackColor = color;
                nmeaMonitorWnd.Text = "NMEA Monitor" + " " + str;
            }

        }

        /// <summary>
        /// Empties all six status fragments and shows only the application title. Leaving the
        /// fragments as "" rather than null is what lets UpdateMainFormTitle read their Length
        /// safely.
        /// </summary>
        private void ResetMainFormTitle()
        {
            m_ModSelectStr = "";
            m_StatusInfoStr = "";
            m_ReplayStatusStr = "";
            m_LogMsgStatusStr = "";
            m_LogRawDataStatusStr = "";
            m_LogEngSatsInfoStatusStr = "";

            this.Text = m_AppTitleStr;
        }

        /// <summary>
        /// Builds the title from the app title plus five fragments, in the order module select,
        /// status, replay, log message and raw log. Each non-empty fragment gets one leading space.
        /// With a title "T", module "M" and replay "[R]", the result is "T M [R]".
        /// m_LogEngSatsInfoStatusStr is not part of the title. Each fragment must be non-null.
        /// </summary>
        private void UpdateMainFormTitle()
        {
            string sRaw, sLogMsg, sReplay, sStatus, sModSelect;
            if (m_ModSelectStr.Length > 0)
            {
                sModSelect = " " + m_ModSelectStr;
            }
            else
            {
                sModSelect = "";
            }

            if (m_StatusInfoStr.Length > 0)
            {
                sStatus = " " + m_StatusInfoStr;
            }
            else
            {
                sStatus = "";
            }
             
            if (m_ReplayStatusStr.Length > 0)
            {
                sReplay = " " + m_ReplayStatusStr;
            }
            else
            {
                sReplay = "";
            }
 
            if (m_LogMsgStatusStr.Length > 0)
            {
                sLogMsg = " " + m_LogMsgStatusStr;
            }
            else
            {
                sLogMsg = "";
            }
          
            if (m_LogRawDataStatusStr.Length > 0)
            {
                sRaw = " " + m_LogRawDataStatusStr;
            }
            else
            {
                sRaw = "";
            }

            this.Text = m_AppTitleStr + sModSelect + sStatus + sReplay + sLogMsg + sRaw;
        }

        private void SetCurrPosAsReference(object sender, ReferencePosEventArgs e)
        {
            LaunchReferencePositionWnd(e.Lat, e.Lon);
        } 

        /// <summary>
        /// Toggles nav-state logging. When logging is off, it opens a log file, rebuilds the
        /// monitor window and starts the service in dataSrc. When logging is on, it shows the
        /// monitor and, after a Yes answer, closes the service.
        /// </summary>
        private void navStateTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_NavStateTestOn == false)
                {
                    if (dataSrc != null)
                    {
                        m_NavTestFileName = dataSrc.OpenNavTestFileRecord(m_DefaultUserPath);
                        if (m_NavTestFileName != null)
                        {
                            // A monitor left from an earlier run is disposed and replaced, so each
                            // log file starts with a fresh window.
                            if (navStatesMonitorWnd != null)
                            {
                                NavStatesMonitorWnd nsw = navStatesMonitorWnd;
                                nsw.Dispose();
                                navStatesMonitorWnd = null;
                            }

                            m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(m_NavTestFileName);
                            String sName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                            XmlDocument doc = SettingConfig.GetXMLDocument(sName);
                            if (doc != null)
                            {
                                doc.Load(sName);
                                XMLConfig.WriteToConfigFile(doc, "DefaultUserPath", m_DefaultUserPath);
                                doc.Save(sName);
                                SettingConfig.CloseXMLDocument(doc);
                            }

                            NavStatesMonitorWnd navWndTmp = new NavStatesMonitorWnd();
                            navStatesMonitorWnd = navWndTmp;
                            navWndTmp.MdiParent = this;

                            var navWnd = navStatesMonitorWnd;
                            navWnd.NavStatesMonitorClosingEvent += new NavStatesMonitorWnd.NavStatesMonitorClosingEvHandler(this.CloseForm);

                            navWnd.Show();
                            navStateTestToolStripMenuItem.Checked = true;
                            m_NavStateTestOn = true;
                            m_StatusInfoStr = "[Nav State Log File Open: " + m_NavTestFileName + "]";

                            UpdateMainFormTitle();
                            // The service starts only after the window and flags are set up, so
                            // posted nav states have somewhere to go.
                            dataSrc.StartNavTestSvc();
                        }
                    }
                }
                else
                {
                    var navWnd = navStatesMonitorWnd;
                    if (navWnd != null)
                    {
                        // Brings the monitor into view before asking, so the user can see what
                        // would be closed.
                        navWnd.Show();
                    }
                    if (MessageBox.Show("Do you want to close the log file \nfor Nav state & NMEA continuity monitoring?", "Log file is ON", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        dataSrc.CloseNavTestSvc();
                        navStateTestToolStripMenuItem.Checked = false;
                        m_NavStateTestOn = false;
                        // The title changes to "Closed" only when a status fragment is still
                        // shown, so a cleared title stays empty.
                        if (m_StatusInfoStr.Length > 0)
                        {
                            m_StatusInfoStr = "[Nav State Log Closed: " + m_NavTestFileName + "]";
                        }
                        UpdateMainFormTitle();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nav state testing Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Forwards nav states to the monitor window when it is open. Otherwise they are dropped.
        /// </summary>
        public void PostNavStates(PostNavStatesEventArgs e)
        {
            var navTestWnd = navStatesMonitorWnd;
            if (navTestWnd != null)
            {
                navTestWnd.PostNavStates(e);
            }
        }

        /// <summary>
        /// Closing the main form exits the whole application, which ends every MDI child and
        /// message loop with it.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Stops the auto-baud thread, then opens the session selection window once, or activates
        /// it. It also clears the module-select text and the NMEA monitor marking, because a
        /// session choice replaces the current module.
        /// </summary>
        private void sessionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                KillAutoBaudThread();

                SessionSelWnd sessWnd;
                if (sessionSelWnd == null)
                {
                    // The window is given dataSrc, the session controller and the registry's
                    // current session ID.
                    sessWnd = new SessionSelWnd(dataSrc, m_SessControl, RegiControl.m_SessionID);
                    sessionSelWnd = sessWnd;
                    sessWnd.MdiParent = this;
                    sessWnd.SessionSelClosingEvent += new SessionSelWnd.SessionSelClosingEventHandler(this.CloseForm);
                    sessWnd.SessionSelRunEvent += new SessionSelWnd.SessionSelRunEventHandler(this.SessionSelRunFeature);
                    sessWnd.SelProductEvent += new SessionSelWnd.SelProductEvHandler(this.SessSelectProduct);
                    sessWnd.Show();
                }
                else
                {
                    sessionSelWnd.Activate();
                }
                ResetNMEAMonTitleState();
                m_ModSelectStr = "";
                UpdateMainFormTitle();
             }
            catch (Exception ex)
            {
                MessageBox.Show("Session Selection error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Applies a session chosen in the selection window. It records the module and makes the
        /// chosen session ID current. SelOption 1 creates the session files and settings, and any
        /// other option loads the session. It then reads the default paths and marks the session
        /// busy in the status bar. There is no try/catch here, so exceptions reach whoever raised
        /// the event.
        /// </summary>
        private void SessionSelRunFeature(object sender, SessionSelRunEventArgs e)
        {
			int sessionId;
			string portName, baudRate;
			bool newSessionDir = false;

            m_ModSelOrDetected = true;
            m_ModNameSelOrDetected = e.ModuleType;
            m_ModuleSelType = dataSrc.GetChipsetVendor(e.ModuleType);

            sessionId = e.SessionID;

            portName = e.PortName;
            baudRate = e.BaudRate;

            // The current session ID is set before any session directory or config path below is
            // resolved.
            RegiControl.SetSessionIDCurrent(sessionId);

            String newSessDir = SettingConfig.GetSessionDirNameWithPath();
            bool createSession = (e.SelOption == 1);
            if (createSession)
            {
                if (Directory.Exists(newSessDir))
                {
                    // Declining to overwrite an existing directory turns the create request into a
                    // load.
                    if (MessageBox.Show("A session configuration directory with the same name already exits.\n\nDo you want to overwrite it?", "Session configuration storage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        createSession = false;
                    }
                }
                else
                {
                    // newSessionDir is true only when the directory did not exist before. Only
                    // then are the "Last" keys seeded by the create branch.
                    newSessionDir = true;
                }
            }

            if (createSession) //Create
            {
                // CreateDirectory returns the directory info even when the directory already
                // exists, so the overwrite case also continues here. Existing files are kept
                // because CreateXMLFileNew skips them.
                if (Directory.CreateDirectory(newSessDir) != null)
                {
                    if (CreateSessionFiles() == true)
                    {
                        // A failed save is reported, but the port, baud and module keys below are
                        // still written.
                        if (SaveSessionSettings(e) == false)
                        {
                            MessageBox.Show("SaveSessionSettings error.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        string fileName;

                        XmlDocument doc;
                        fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                        doc = SettingConfig.GetXMLDocument(fileName);
                        if (doc != null)
                        {
                            doc.Load(fileName);
                            XMLConfig.WriteToConfigFile(doc, "Comm Port", portName);
                            XMLConfig.WriteToConfigFile(doc, "Baud", baudRate);
                            XMLConfig.WriteToConfigFile(doc, "JalvemexModule", e.ModuleType);
                            if (newSessionDir)
                            {
                                XMLConfig.WriteToConfigFile(doc, "Last Comm Port", portName);
                                XMLConfig.WriteToConfigFile(doc, "Last Baud", baudRate);
                                XMLConfig.WriteToConfigFile(doc, "Last JalvemexModule", e.ModuleType);
                            }
                            doc.Save(fileName);
                            SettingConfig.CloseXMLDocument(doc);
                        }
                        // An existing Window_States file turns off registry use for window state.
                        if (File.Exists(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States)) == true)
                        {
                            SettingConfig.UseRegistry = false;
                        }

                        //====Build name list of sessions  in Option Drop-down menu
                        SessionControl sessControl = m_SessControl;
                        if (sessControl != null)
                        {
                            sessControl.PopulateSessList();
                        }
                    }
                }
            }
            else  //Load
            {
                string fileName;
                XmlDocument doc;
                fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                doc = SettingConfig.GetXMLDocument(fileName);
                if (doc != null)
                {
                    doc.Load(fileName);

                    // Loading records the chosen port, baud and module as the "Last" values in
                    // that session's settings.
                    XMLConfig.WriteToConfigFile(doc, "Last Comm Port", portName);
                    XMLConfig.WriteToConfigFile(doc, "Last Baud", baudRate);
                    XMLConfig.WriteToConfigFile(doc, "Last JalvemexModule", e.ModuleType);
                    doc.Save(fileName);
                    SettingConfig.CloseXMLDocument(doc);

                }
            }


            string defFile;
            XmlDocument fdoc;
            defFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            fdoc = SettingConfig.GetXMLDocument(defFile);
            if (fdoc != null)
            {
                fdoc.Load(defFile);
                // Both paths fall back to "C:\" when the keys are absent.
                m_DefaultUserPath = XMLConfig.ReadFromConfigFile(fdoc, "DefaultUserPath", "C:\\");
                m_DefaultCmdsPath = XMLConfig.ReadFromConfigFile(fdoc, "DefaultCmdsPath", "C:\\");
                SettingConfig.CloseXMLDocument(fdoc);
            }

            RegiControl.SetSessionIDBusy(sessionId, true);
            string sLabelCurrentSess = "[Session ID: " + sessionId.ToString() + "] ";
            m_StatusBarHeadStr = sLabelCurrentSess;
            // Session 3 on COM4 at 9600 gives "[Session ID: 3] State: Connected [COM4, Baud
            // 9600]". The "[Session ID: n] " part is also kept in m_StatusBarHeadStr.
            string sStatusStr = sLabelCurrentSess + "State: " + "Connected [" + e.PortName + ", Baud " + e.BaudRate + "]";
            mainWndStatusLabel.Text = sStatusStr;

            var parserMod = m_NMEAParser32;
            // Auto-detect counting is turned off because the module is now known from the session.
            parserMod.SetAutoDetCount(false);

            KeepSystemAwake(true);
            m_NewTTFFTime = 0.0;
            m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
            ClearAllDisplayPanels();
       }
 
        /// <summary>
        /// Creates an XML file holding only a declaration and an empty ParameterSettings root, when
        /// no file exists at that path. An existing file is left unchanged. The method returns true
        /// when it does not throw, and a failure to create the file comes out as an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CreateXMLFileNew(string fileWithPath)
        {
            StreamWriter sw;
            if (File.Exists(fileWithPath) == false)
            {
                sw = new StreamWriter(fileWithPath);
                if (sw != null)
                {
                    sw.AutoFlush = true;
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    sw.WriteLine("<ParameterSettings></ParameterSettings>");
                    sw.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the description, port, baud and module from the event into the Settings XML,
        /// along with the form's current default paths, and sets DefaultStartup to "0". It returns
        /// false when the document or the event is null, or when an exception occurs, which is also
        /// shown in a message box.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveSessionSettings(SessionSelRunEventArgs e)
        {
            XmlDocument doc;
            String fileName;
            bool rtn = false;

            try
            {

                fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                doc = SettingConfig.GetXMLDocument(fileName);
                if (((doc != null) && (e != null)))
                {
                    string sName, sPortName, sBauRate, sModType;
                    sName = e.SessionDesc;
                    sPortName = e.PortName;
                    sBauRate = e.BaudRate;
                    sModType = e.ModuleType;

                    doc.Load(fileName);
                    XMLConfig.WriteToConfigFile(doc, "Description", sName);
                    XMLConfig.WriteToConfigFile(doc, "DefaultStartup", "0");
                    XMLConfig.WriteToConfigFile(doc, "Comm Port", sPortName);
                    XMLConfig.WriteToConfigFile(doc, "Baud", sBauRate);
                    XMLConfig.WriteToConfigFile(doc, "JalvemexModule", sModType);
                    XMLConfig.WriteToConfigFile(doc, "DefaultUserPath", m_DefaultUserPath);
                    XMLConfig.WriteToConfigFile(doc, "DefaultCmdsPath", m_DefaultCmdsPath);

                    doc.Save(fileName);
                    SettingConfig.CloseXMLDocument(doc);
                    rtn = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("SaveSessionConfig error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rtn;
        }

        /// <summary>
        /// Writes a default session into the Settings XML: a placeholder description, baud "4800",
        /// module "NON-SPECIFIC" and the form's default paths. The port is the first entry of
        /// m_OpenComPortList, or "COM1" when the list is empty.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveSessionSettings()
        {
            XmlDocument doc;
            String fileName;
            bool rtn = false;
            string tmpComm = "COM1";

            try
            {
                const string sDefSessDesc = "Add description ...";
                fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                doc = SettingConfig.GetXMLDocument(fileName);
                if (doc != null)
                {
                    doc.Load(fileName);
                    XMLConfig.WriteToConfigFile(doc, "Description", sDefSessDesc);
                    XMLConfig.WriteToConfigFile(doc, "DefaultStartup", "0");
                    if (m_OpenComPortList.Count > 0)
                    {
                        tmpComm = m_OpenComPortList.ToArray()[0];
                    }
                    XMLConfig.WriteToConfigFile(doc, "Comm Port", tmpComm);
                    XMLConfig.WriteToConfigFile(doc, "Baud", "4800");
                    XMLConfig.WriteToConfigFile(doc, "JalvemexModule", "NON-SPECIFIC");
                    XMLConfig.WriteToConfigFile(doc, "DefaultUserPath", m_DefaultUserPath);
                    XMLConfig.WriteToConfigFile(doc, "DefaultCmdsPath", m_DefaultCmdsPath);

                    doc.Save(fileName);
                    SettingConfig.CloseXMLDocument(doc);
                    rtn = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("SaveSessionConfig error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rtn;
        }



 
        /// <summary>
        /// Makes sure the seven per-session XML files exist. The &amp;&amp; chain stops at the
        /// first false result. It returns true only when every call succeeds, and false after an
        /// exception, which is shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CreateSessionFiles()
        {
            bool rtn = false;
            try
            {
                string fConfig, fReg, fHistory, fCmds, fMsgFilter, fMtkConfig, fLoopIt;

                fConfig = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                fReg = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States);
                fHistory = SettingConfig.GetConfigFileNameWithPath(XMLFileType.TL1_History);
                fCmds = SettingConfig.GetConfigFileNameWithPath(XMLFileType.User_Cmd);
                fMsgFilter = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Cst_Msg_Filter);
                fMtkConfig = SettingConfig.GetConfigFileNameWithPath(XMLFileType.MTKConfig);
                fLoopIt = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
                if (
                    CreateXMLFileNew(fConfig) &&
                    CreateXMLFileNew(fReg) &&
                    CreateXMLFileNew(fHistory) &&
                    CreateXMLFileNew(fCmds) &&
                    CreateXMLFileNew(fMsgFilter) &&
                    CreateXMLFileNew(fMtkConfig) &&
                    CreateXMLFileNew(fLoopIt)
                    )
                {
                    rtn = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CreateSessionFiles error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rtn;

        }

        /// <summary>
        /// Clears each display window that is currently open: scatter plot, signal quality, azimuth
        /// and elevation, data plots, panel status and DR panes. Windows that are not open are
        /// skipped.
        /// </summary>
        private void ClearAllDisplayPanels()
        {
            if (scatterPlot != null)
            {
                scatterPlot.ResetData(0);
            }
            if (signalQualityWnd != null)
            {
                signalQualityWnd.ClearSignalQualityPlot();
            }
            if (azimuthElevation != null)
            {
                azimuthElevation.ClearAzimElevPlot();
            }
            if (dataPlots != null)
            {
                dataPlots.ClearDataPlot();
            }
            if (panelStatusWnd != null)
            {
                panelStatusWnd.ClearPanelStatusData();
            }
            if (moDRControlWnd != null)
            {
                moDRControlWnd.ClearIMU1TPanes();
            }


        }

        /// <summary>
        /// Uses a new SystemSleepCtrl on each call. true keeps the system awake, and false lets
        /// sleep mode resume.
        /// </summary>
        private void KeepSystemAwake([MarshalAs(UnmanagedType.U1)] bool set)
        {
            SystemSleepCtrl sysSleep = new SystemSleepCtrl();
            if (sysSleep != null)
            {
                if (set)
                {
                    sysSleep.KeepSystemAwake();
                }
                else
                {
                    sysSleep.ResumeSystemSleepMode();
                }
            }
        }

        /// <summary>
        /// Passes Param1 to the LoopIt window when it is open. Otherwise the value is dropped.
        /// </summary>
        private void PostNavInfo(IntTypeEventArgs e)
        {
            if (loopItWnd != null)
            {
                loopItWnd.UpdateNavInfo(e.Param1);
            }
        }

        /// <summary>
        /// Forwards satellite tracking info to the LoopIt window when it is open.
        /// </summary>
        private void PostTrkInfo(SatTrkInfoEventArgs e)
        {
            if (loopItWnd != null)
            {
                loopItWnd.UpdateTrkInfo(e);
            }
        }

        /// <summary>
        /// Asks the operator to mute or restore the signal when no simulator does it.
        /// </summary>
        private void ConfigureSigMute(DialogBoxEventArgs e)
        {
            // MessageBox.Show is modal, so the calling thread waits here until the operator
            // presses OK.
            MessageBox.Show(e.StrStr, "LoopIt! Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ePOHostManagerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LaunchMTKHostMgrWnd();
        }

        /// <summary>
        /// Sends the host command for this EPO request. It acts on a one-time download, or on a
        /// type after EPO_SET_AUTO_DOWNLOAD up to and including EPO_ORE_CFG in enum order, so
        /// EPO_SET_AUTO_DOWNLOAD itself and anything outside that range send nothing.
        /// </summary>
        private void MTKHostMgrCmdFeature(object sender, IntTypeEventArgs e)
        {
            if (((MTK_EPO_CMD_TYPE)(e.Param1) == MTK_EPO_CMD_TYPE.EPO_ONETIME_DOWNLOAD) ||
                (((MTK_EPO_CMD_TYPE)(e.Param1) > MTK_EPO_CMD_TYPE.EPO_SET_AUTO_DOWNLOAD) && ((MTK_EPO_CMD_TYPE)e.Param1 <= MTK_EPO_CMD_TYPE.EPO_ORE_CFG))
                )
            {
                string cmdHex = GetHostCmdPerModule(e.Param1, MODULE_SEL_TYPE.TYPE_MTK);
                BuildSendLogCommand(cmdHex);
            }
        }


        /// <summary>
        /// Updates the host manager's message panel with the EPO sequence and result from
        /// dataSrc.EpoAcq. It does so only when Param1 is 3, Param2 is 2, and the host manager
        /// window exists and is not disposed.
        /// </summary>
        private void ImportMessage(IntTypeEventArgs e)
        {
            if (e.Param1 == 3)
            {
                EpoAcqStruct epoAcq;
                MTKHostMgrWnd mtkHostMgrWndTmp = mtkHostMgrWnd;
                if (mtkHostMgrWndTmp != null)
                {
                    if (mtkHostMgrWndTmp.IsDisposed == false)
                    {
                        if (e.Param2 == 2)
                        {
                            epoAcq = dataSrc.EpoAcq;
                            mtkHostMgrWnd.MessagePanelUpdate(epoAcq.epoSeq, epoAcq.result);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Passes a message through to the host manager display when the part before its first
        /// comma contains "PMTK" and the window exists and is not disposed. Split always returns at
        /// least one element, so for "$PMTK1,2" the first field is "$PMTK1", and a string with no
        /// comma is checked whole.
        /// </summary>
        public void PassThruProcessing(string str)
        {
            var hostMgrWnd = mtkHostMgrWnd;
            System.String[] sSltAry;
            char[] delimiter = new Char[] { ',' };
            sSltAry = str.Split(delimiter);
            if ((sSltAry != null) && sSltAry[0].Contains("PMTK"))
            {
                if (hostMgrWnd != null)
                {
                    if (hostMgrWnd.IsDisposed == false)
                    {
                        mtkHostMgrWnd.MTKHostDisUpdate(str);
                    }
                }
            }
        }

    }


}
