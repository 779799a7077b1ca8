/*
 * Handles the main window's menu commands for child MDI windows, replay speed and disconnecting,
 * and keeps the child windows in step with the data source. Each child window lives in its own
 * field. The launch code shown here builds a window only when that field is null. CloseForm sets
 * the field back to null when the window closes and, for a user close, marks the window's slot in
 * WindowOpenStatus as closed. SaveState writes those 15 slots as a text string, and LoadState
 * reads it back and reopens the windows marked open. InitModules must run first, since it creates
 * dataSrc, binds the update delegates and timers and seeds the status strings; UpdateAllWindows
 * then routes each numbered data update to whichever windows are open.
 */
namespace PriraLor {
    using Microsoft.Win32;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Timers;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the data charts window through the same launcher that LoadState uses for the
        /// WND_DATA_PLOTS slot.
        /// </summary>
        private void DataChartsMenuItem_Click(object sender, EventArgs e)
        {
            LaunchDataChartsWnd();
        }

        /// <summary>
        /// The three layout handlers rearrange the open MDI children with Form.LayoutMdi; they
        /// change only positions and sizes, not which windows are open or their saved slots.
        /// </summary>
        private void CascadeMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void TitleHorizontalMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void TitleVerticalMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Tears down the current data source in a fixed order: the auto-baud thread and any loop
        /// test are stopped before the port, replay file and nav state log are closed. An exception
        /// at any step skips every later step, including the menu clearing and
        /// KeepSystemAwake(false), and is reported in a message box instead.
        /// </summary>
        private void disconnectStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                KillAutoBaudThread();
                if (loopItWnd != null)
                {
                    loopItWnd.StopTheTest();
                }
                // Nothing in this block runs when no data source exists, so the status bar is then
                // left as it was, while the command menus below are still cleared.
                DataSrc src = dataSrc;
                if (src != null)
                {
                    src.CloseCommPort();
                    // Clearing both source types in turn: the sensor call re-enables connect,
                    // port, play/stop and rewind and disables disconnect, then the replay call
                    // also re-enables the two replay-file controls, leaving the toolbar ready for
                    // either kind of source.
                    this.currentDataSrcState(DATA_SRC_TYPE.DATA_SRC_REAL_SENSOR, false);
                    dataSrc.CloseReplayFile();
                    this.currentDataSrcState(DATA_SRC_TYPE.DATA_SRC_REPLAY_FILE, false);
                    // Length counts characters, not visible text, so the 160 NUL characters that
                    // InitModules stores here count as non-empty and are still replaced by the
                    // closed-file message.
                    if (0 < m_ReplayStatusStr.Length)
                    {
                        m_ReplayStatusStr = "[Replay File Closed: " + m_ReplayFileName + "]";
                    }
                    dataSrc.CloseNavTestSvc();
                    this.navStateTestToolStripMenuItem.Checked = false;
                    m_NavStateTestOn = false;
                    // Same rule as for the replay string: m_StatusInfoStr starts as 80 NUL
                    // characters, so it is replaced here as well.
                    if (0 < m_StatusInfoStr.Length)
                    {
                        m_StatusInfoStr = "[Nav State Log Closed: " + m_NavTestFileName + "]";
                    }
                    this.UpdateMainFormTitle();
                    string strStr = m_StatusBarHeadStr + "State: " + "Data source disconnected";
                    mainWndStatusLabel.Text = strStr;
                }
                ClearBasicCmdsMenu();
                ClearUserCmdsMenu();
                UserCmdsLoad.Enabled = false;
                KeepSystemAwake(false);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Disconnect Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Slows replay by doubling the per-record interval, starting from at least 1000 ms and
        /// stopping at 4000 ms. From the values the speed handlers produce, the steps are 1000 to
        /// 2000 to 4000, and at 4000 a click changes nothing. From 100 or 500, the clamp to 1000
        /// followed by doubling lands on 2000 in one click.
        /// </summary>
        private void slowPlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The GSV timer is stopped on every click, before any new interval is handed to
                // playBackFeature.
                TID_GSV_TIMEOUT.Stop();
                if (m_ReplayIntvInMs < 1000)
                {
                    m_ReplayIntvInMs = 1000;
                }
                int uiRecLenInMs = m_ReplayIntvInMs;
                if (uiRecLenInMs < 4000)
                {
                    uiRecLenInMs = uiRecLenInMs * 2;
                    m_ReplayIntvInMs = uiRecLenInMs;
                    playBackFeature(uiRecLenInMs);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Play Slow Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the logging configuration window once and reuses it, so a second click only
        /// activates it. The window is given dataSrc when it is built. Its closing event goes to
        /// CloseForm, which nulls logDataConfigWnd so that the next click builds a fresh window.
        /// </summary>
        private void logFileRecordStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (logDataConfigWnd == null)
                {
                    LogDataConfigWnd wnd = new LogDataConfigWnd(dataSrc);
                    logDataConfigWnd = wnd;
                    wnd.MdiParent = this;
                    logDataConfigWnd.LogDataCfgWndClosingEvent += new LogDataConfigWnd.LogDataCfgWndClosingEventHandler(this.CloseForm);
                    logDataConfigWnd.OpenRawDataFileEvent += new LogDataConfigWnd.OpenRawDataFileEventHandler(this.OpenRawDataFileFeature);
                    logDataConfigWnd.OpenMsgFileEvent += new LogDataConfigWnd.OpenMsgFileEventHandler(this.OpenMsgFileFeature);
                    logDataConfigWnd.Show();
                }
                else
                {
                    logDataConfigWnd.Activate();
                }
                this.ClearLogFileNamesStatusStrs();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Recording Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs after the catch as well, so the log file status strings are cleared even when
            // opening the window throws; on success they are cleared twice.
            this.ClearLogFileNamesStatusStrs();
        }

        /// <summary>
        /// Stops file playback when a file reader exists, and resets the play state to IDLE either
        /// way. It reads dataSrc.fileIo without checking dataSrc, so it depends on InitModules
        /// having created the data source.
        /// </summary>
        private void stopReplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Fio fileIo = dataSrc.fileIo;
            if (fileIo != null)
            {
                fileIo.StopPlayFile();
            }
            m_StopPlayState = STOP_PLAY_STATE.IDLE;
        }

        /// <summary>
        /// Returns replay to the 1000 ms per-record interval that the slow and fast handlers step
        /// away from.
        /// </summary>
        private void normalPlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TID_GSV_TIMEOUT.Stop();
                int uiRecLenInMs = 1000;
                m_ReplayIntvInMs = uiRecLenInMs;
                playBackFeature(uiRecLenInMs);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Play Normal Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Speeds replay up by halving the interval, down to a floor of 100 ms. Each call to
        /// playBackFeature is given the same value just stored in m_ReplayIntvInMs.
        /// </summary>
        private void fastPlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TID_GSV_TIMEOUT.Stop();
                // An interval above 1000 is first reset to 1000 and played, then the code falls
                // through and halves it. From 2000 or 4000, one click therefore ends at 500 after
                // two playBackFeature calls.
                if (m_ReplayIntvInMs > 1000)
                {
                    m_ReplayIntvInMs = 1000;
                    playBackFeature(1000);
                }
                int uiRecLenInMs = m_ReplayIntvInMs;
                // 500 goes straight to 100 rather than 250. From 1000 the halving branch gives
                // 500, and at 100 the check against 0x7d (125) fails, so nothing changes.
                if (uiRecLenInMs == 500)
                {
                    m_ReplayIntvInMs = 100;
                    playBackFeature(100);
                }
                else if (uiRecLenInMs >= 0x7d)
                {
                    uiRecLenInMs = uiRecLenInMs / 2;
                    m_ReplayIntvInMs = uiRecLenInMs;
                    playBackFeature(uiRecLenInMs);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Play Fast Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pauseContinueFeature();
        }

        /// <summary>
        /// Opens the product selection window once, passing callerId and this form to its
        /// constructor. A later call while it is open only activates it, and that call's callerId
        /// is ignored. Confirming in the window raises ProductSelOKEvent, which loads the receiver
        /// command menu.
        /// </summary>
        private void LaunchProductSelWnd(int callerId)
        {
            ProductSelWnd wnd;
            try
            {
                if (productSelWnd == null)
                {
                    wnd = new ProductSelWnd(callerId, this);
                    productSelWnd = wnd;
                    wnd.MdiParent = this;
                    productSelWnd.ProductSelClosingEvent += new ProductSelWnd.ProductSelClosingEventHandler(this.CloseForm);
                    productSelWnd.ProductSelOKEvent += new ProductSelWnd.ProductSelOKEventHandler(this.LoadReceiverCmdsMenu);
                    productSelWnd.Show();
                }
                else
                {
                    productSelWnd.Activate();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Product Selection Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shared closing handler for the child windows. It nulls the field that held the sender,
        /// so that window's launcher creates a fresh one, and for windows with a persisted slot it
        /// records WND_CLOSED only when the user closed the window. When the main form closes,
        /// WinForms reports CloseReason.MdiFormClosing to the children, so their slots keep the
        /// open value that SaveState writes and LoadState later acts on. A sender of any other type
        /// changes nothing.
        /// </summary>
        private void CloseForm(object myObject, FormClosingEventArgs e)
        {
            try
            {
                // Comparison is by exact runtime type, so a subclass of one of these windows would
                // fall through every branch.
                Type type = myObject.GetType();
                if (type == typeof(NMEAMonitorWnd))
                {
                    nmeaMonitorWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_NMEA_MONITOR] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(PanelStatusWnd))
                {
                    panelStatusWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_PANEL_STATUS] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(SignalQuality))
                {
                    signalQualityWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_SIGNAL_QUALITY] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(AzimuthElevation))
                {
                    azimuthElevation = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_AZIM_ELEV] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(ScatterPlot))
                {
                    scatterPlot = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_SCATTER_PLOT] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(AboutPriraLorWnd))
                {
                    // Windows without a slot in WindowOpenStatus, like this one, are only
                    // forgotten here and are never reopened by LoadState.
                    aboutJalvemexWnd = null;
                }
                else if (type == typeof(UserCommandsWnd))
                {
                    userCommandsWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_USER_CMD_BAR] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(DataOverviewWnd))
                {
                    dataOverviewWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_DATA_OVERVIEW] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(DataPlots))
                {
                    dataPlots = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_DATA_PLOTS] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(STMDRControlWnd))
                {
                    stmDRControlWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_STM_DR] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(CustomMonitorWnd))
                {
                    customMonitorWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_CUSTOM_MON] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(ProductSelWnd))
                {
                    productSelWnd = null;
                }
                else if (type == typeof(ReferencePosWnd))
                {
                    referencePosWnd = null;
                }
                else if (type == typeof(LoopItWnd))
                {
                    // The loop test also unchecks its menu item, so the menu matches the closed
                    // window.
                    loopItWnd = null;
                    loopItTestToolStripMenuItem.Checked = false;
                }
                else if (type == typeof(MTKHostMgrWnd))
                {
                    mtkHostMgrWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MTK_HOST_MGR] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(NavStatesMonitorWnd))
                {
                    navStatesMonitorWnd = null;
                }
                else if (type == typeof(STMDR3DGyroDataView))
                {
                    stmDRGyroDataView = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_STM_GYRO_VIEW] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(SessionSelWnd))
                {
                    sessionSelWnd = null;
                }
                else if (type == typeof(LogDataConfigWnd))
                {
                    logDataConfigWnd = null;
                }
                else if (type == typeof(FileConvWnd))
                {
                    fileConvWnd = null;
                }
                else if (type == typeof(SettingsWnd))
                {
                    settingsWnd = null;
                }
                else if (type == typeof(MapWnd))
                {
                    mapWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MAP] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(MODRControlWnd))
                {
                    moDRControlWnd = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MODR_CONTROL] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(MODRImuGyroDataView))
                {
                    moDRImuGyroDataView = null;
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MO_IMU_VIEW] = (byte)WND_STATUS.WND_CLOSED;
                    }
                }
                else if (type == typeof(JalvemexEngToolWnd))
                {
                    jalvemexEngToolWnd = null;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Closing Error Error:\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Passes caller id 1; LaunchProductSelWnd only uses it when it actually creates the
        /// window.
        /// </summary>
        private void productsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchProductSelWnd(1);
        }

        /// <summary>
        /// Restores which child windows were open. It reads the saved status bytes from the
        /// registry or from the XML settings file, copies them into the 15 WindowOpenStatus slots,
        /// and launches each window whose slot equals WND_ON. WND_STATUS values are the ASCII
        /// digits '0' (0x30) and '1' (0x31), so the XML text and the byte array map one character
        /// to one byte.
        /// </summary>
        private void LoadState(object sender, RegistryKey key)
        {
            // Default used when the registry holds no value: 50 zero bytes rather than '0'
            // characters, so they match neither WND_STATUS value.
            byte[] buffer = new byte[50];
            if (SettingConfig.UseRegistry)
            {
                buffer = (byte[]) key.GetValue("WndOpenStates", buffer);
            }
            else
            {
                string configFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                XmlDocument doc = SettingConfig.GetXMLDocument(configFileName);
                if (doc != null)
                {
                    doc.Load(configFileName);
                    string valueRead = XMLConfig.ReadFromConfigFile(doc, "WndOpenStates");
                    buffer = Encoding.UTF8.GetBytes(valueRead);
                    SettingConfig.CloseXMLDocument(doc);
                }
            }
            // Copies at most 15 bytes and pads the rest with WND_CLOSED. For example, the text
            // "11" sets slots 0 and 1 (panel status and NMEA monitor) to '1' and marks the other
            // 13 closed, while bytes past the 15th are ignored.
            int length = buffer.Length;
            int stored = (length < 15) ? length : 15;
            int index = 0;
            while (index < stored)
            {
                WindowOpenStatus[index] = buffer[index];
                index++;
            }
            while (index < 15)
            {
                WindowOpenStatus[index] = (byte)WND_STATUS.WND_CLOSED;
                index++;
            }
            // Slot numbers are PRIRALOR_WND_TYPES values, so each case launches the same window
            // whose closing CloseForm records in that slot.
            for (int slot = 0; slot < 15; slot++)
            {
                if (WindowOpenStatus[slot] == WND_ON)
                {
                    switch (slot)
                    {
                        case (int)PRIRALOR_WND_TYPES.WND_PANEL_STATUS:
                            LaunchPanelStatusWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_NMEA_MONITOR:
                            LaunchNMEAMonitorWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_SIGNAL_QUALITY:
                            LaunchSignalQualityWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_AZIM_ELEV:
                            LaunchAzimuthElevationWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_SCATTER_PLOT:
                            LaunchScatterPlotWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_DATA_OVERVIEW:
                            LaunchDataOverviewWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_DATA_PLOTS:
                            LaunchDataChartsWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_USER_CMD_BAR:
                            LaunchUserCmdsWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_STM_DR:
                            LaunchDRControlWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_STM_GYRO_VIEW:
                            LaunchGyroDataView();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_CUSTOM_MON:
                            LaunchCustomMonitorWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_MTK_HOST_MGR:
                            LaunchMTKHostMgrWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_MAP:
                            LaunchMapWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_MODR_CONTROL:
                            LaunchMODRControlWnd();
                            break;

                        case (int)PRIRALOR_WND_TYPES.WND_MO_IMU_VIEW:
                            this.LaunchImuGyroDataView();
                            break;
                    }
                }
            }
            // Once the window states are restored, a settings file that exists or can be created
            // switches SettingConfig.UseRegistry off, so later loads take the XML branch;
            // SaveState writes only to that file.
            string settingFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            if (System.IO.File.Exists(settingFile) || this.CreateXMLFileNew(settingFile))
            {
                SettingConfig.UseRegistry = false;
            }
        }

        /// <summary>
        /// Releases this session's busy mark, stores the 15 slot bytes as text under WndOpenStates
        /// in the XML settings file, then calls ResetIEEmulation with the module name. The write is
        /// skipped when no settings document is returned, but the other two steps still run.
        /// </summary>
        private void SaveState(object sender, RegistryKey key)
        {
            RegiControl.SetSessionIDBusy(RegiControl.m_SessionID, false);
            // UTF8 decoding gives one character per byte as long as the slots hold the ASCII
            // values of WND_STATUS; LoadState reverses this step.
            string openStates = Encoding.UTF8.GetString(WindowOpenStatus);
            string configFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument document = SettingConfig.GetXMLDocument(configFileName);
            if (document != null)
            {
                document.Load(configFileName);
                XMLConfig.WriteToConfigFile(document, "WndOpenStates", openStates);
                document.Save(configFileName);
                SettingConfig.CloseXMLDocument(document);
            }
            RegiControl.ResetIEEmulation(m_ModuleFullName);
        }

        /// <summary>
        /// Prepares the form before any data flows. It sets the title and engineering menus from
        /// m_EngConfigRun, creates a DataSrc with its three events, binds the delegate fields, and
        /// creates the two timers. It then loads reference position defaults and the two settings
        /// flags and fills the status strings. Handlers in this file rely on it having run;
        /// stopReplayToolStripMenuItem_Click, for instance, reads dataSrc without a null check.
        /// </summary>
        private void InitModules()
        {
            bool @do = true;
            if (m_EngConfigRun == @do)
            {
                this.navStateTestToolStripMenuItem.Visible = true;
                this.navStateTestToolStripMenuItem.Enabled = true;
                this.engineeringToolsToolStripMenuItem.Visible = true;
                this.engineeringToolsToolStripMenuItem.Enabled = true;
                string astrStr = "PriraLor 2.1.4";
                // Drops a trailing dot before appending _Eng; the literal has none, so the title
                // becomes the literal followed by _Eng.
                string str = (astrStr[astrStr.Length - 1] == '.') ? astrStr.Substring(0, astrStr.Length - 1) : "PriraLor 2.1.4";
                base.Text = str + "_Eng";
            }
            else
            {
                base.Text = "PriraLor 2.1.4";
                this.engineeringToolsToolStripMenuItem.Visible = false;
            }
            m_AppTitleStr = base.Text;
            // InitDataSrc gets the engineering flag before the three events are attached, so
            // anything DataSrc raises during InitDataSrc reaches no handler here.
            DataSrc src = new DataSrc(this);
            dataSrc = src;
            src.InitDataSrc(m_EngConfigRun);
            dataSrc.ConnectToGPSOKEvent += new DataSrc.ConnectToGPSOKEventHandler(this.StartFeatures);
            dataSrc.SelProductEvent += new DataSrc.SelProductEvHandler(this.ConnSelectProduct);
            dataSrc.ReplayFileCloseEvent += new DataSrc.ReplayFileCloseEvHandler(this.ReplayFileClosed);
            // Each delegate field is bound to its handler of the same name and stays null until
            // this runs; UpdateAllWindowsEvent and SetAutoModuleDetEvent, for instance, lead to
            // the methods further down.
            this.WriteRcTBoxRxEvent = new WriteRcTBoxRxDel(this.WriteRcTBoxRx);
            this.WriteRcTBoxCustomEvent = new WriteRcTBoxCustomDel(this.WriteRcTBoxCustom);
            this.UpdateAllWindowsEvent = new UpdateAllWindowsDel(this.UpdateAllWindows);
            this.SetAutoModuleDetEvent = new SetAutoModuleDetDel(this.SetAutoModuleDet);
            this.PostNavStatesEvent = new PostNavStatesDel(this.PostNavStates);
            this.PostNavInfoEvent = new PostNavInfoDel(this.PostNavInfo);
            this.PostTrkInfoEvent = new PostTrkInfoDel(this.PostTrkInfo);
            this.PosFixTTFFEvent = new PosFixTTFFDel(this.SetPosFixTTFF);
            this.ImportMessageEvent = new ImportMessageDel(this.ImportMessage);
            this.DllOutputDbgEvent = new DllOutputDbgMsgDel(this.DllOutputDbg);
            this.EpoProgBrStepEvent = new EpoProgBrStepDel(this.EpoProgBrUpdateStep);
            this.ClearEpoStatusDispEvent = new ClearEpoStatusDispDel(this.ClearEpoStatusDisp);
            this.SetFileDLProtoEvent = new SetFileDLProtoDel(this.SetFileDLProtocol);
            this.QueryEPOStatusEvent = new QueryEPOStatusDel(this.QueryEPOStatus);
            this.SetAutoDetBaudEvent = new SetAutoDetBaudDel(this.SetAutoDetBaud);
            this.CloseEngFilesEvent = new CloseEngFilesDel(this.CloseEngFilesFeature);
            this.ConfigureSigMuteEvent = new ConfigureSigMuteDel(this.ConfigureSigMute);
            // Stores the static parser from DataSrc. UpdateAllWindows passes this field to the
            // windows by out, and to the scatter plot and the data overview by ref.
            this.m_NMEAParser32 = DataSrc.m_NMEAParser32;
            PriraLorFuncs.InitStartCommands();
            // Both timers send Tick to the same OnTimer handler; no interval is set and neither
            // timer is started here.
            TID_GSV_TIMEOUT = new System.Windows.Forms.Timer();
            TID_GSV_TIMEOUT.Tick += new EventHandler(this.OnTimer);
            TID_SEC_TIMEOUT = new System.Windows.Forms.Timer();
            TID_SEC_TIMEOUT.Tick += new EventHandler(this.OnTimer);
            this.productSelWnd = null;
            this.setAutoDet = false;
            // The module name starts as 32 NUL characters, which has a nonzero Length like the
            // other status strings below.
            this.m_ModNameSelOrDetected = new string('\0', 0x20);
            this.m_ModSelOrDetected = false;
            LoadRefPosDefaults(out m_RefLat, out m_RefLon, out m_RefAsDef);
            // The special settings that SettingsWnd stored, read as it reads them.
            string userFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument userDoc = SettingConfig.GetXMLDocument(userFile);
            if (userDoc != null)
            {
                userDoc.Load(userFile);
                // Each flag is true only when the stored text is exactly "1"; any other text,
                // including the "0" passed as the default, leaves it false.
                m_AutoChangeBaudDis = XMLConfig.ReadFromConfigFile(userDoc, "AutoChangeBaudDis", "0") == "1";
                m_DisMtkEASY = XMLConfig.ReadFromConfigFile(userDoc, "DisMtkEASY", "0") == "1";
                SettingConfig.CloseXMLDocument(userDoc);
            }
            m_StopPlayState = STOP_PLAY_STATE.IDLE;
            m_NewTTFFTime = 0;
            m_FixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
            m_NavStateTestOn = false;
            // These strings start as fixed-length runs of NUL characters rather than empty
            // strings, so Length checks such as those in disconnectStripMenuItem_Click treat them
            // as non-empty.
            m_ModSelectStr = new string('\0', 80);
            m_StatusInfoStr = new string('\0', 80);
            m_LogMsgFileName = new string('\0', 80);
            m_LogMsgStatusStr = new string('\0', 160);
            m_LogRawDataFileName = new string('\0', 80);
            m_LogRawDataStatusStr = new string('\0', 160);
            m_LogEngSatsInfoFileName = new string('\0', 80);
            m_LogEngSatsInfoStatusStr = new string('\0', 160);
            m_LogEngPosStatsFileName = new string('\0', 80);
            m_ReplayFileName = new string('\0', 80);
            m_ReplayStatusStr = new string('\0', 160);
            m_NavTestFileName = new string('\0', 80);
        }

        /// <summary>
        /// Dispatches a numbered data update to the windows that show that kind of data, and drops
        /// every update while isPaused is set. Codes 1 and 8 reach panel status, scatter plot, data
        /// overview and data plots, while 2 and 9 to 12 add signal quality. Codes 3, 4 and 13 to 16
        /// reach panel status, signal quality, azimuth/elevation and data overview; 5 and 18 reach
        /// only panel status and data overview. Codes with an empty branch, and any code not
        /// listed, do nothing.
        /// </summary>
        public void UpdateAllWindows(IntTypeEventArgs e)
        {
            // Which windows are open is read once, before the switch, and the panel status window
            // is also copied to a local.
            PanelStatusWnd panelStatus = panelStatusWnd;
            bool panelStatusOpen = panelStatus != null;
            bool signalQualityOpen = (signalQualityWnd != null);
            bool azimElevOpen = (azimuthElevation != null);
            bool scatterPlotOpen = (scatterPlot != null);
            bool dataOverviewOpen = (dataOverviewWnd != null);
            bool dataPlotsOpen = (dataPlots != null);
            if (!isPaused)
            {
                switch (e.Param1)
                {
                    // Parser updates are passed as out arguments, and as ref arguments to the
                    // scatter plot and the data overview, so each window can replace
                    // m_NMEAParser32. Later windows in the same case see that replaced value.
                    case 1:
                    case 8:
                        if (panelStatusOpen)
                            panelStatus.UpdatePanelStatus(out m_NMEAParser32, m_NewTTFFTime, m_FixType);
                        if (scatterPlotOpen)
                            scatterPlot.UpdateScatterPlot(ref m_NMEAParser32);
                        if (dataOverviewOpen)
                            dataOverviewWnd.UpdateDataOverview(ref m_NMEAParser32);
                        if (dataPlotsOpen)
                            dataPlots.UpdateDataPlots_Vs_Data(out m_NMEAParser32);
                        break;

                    case 2:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                        if (panelStatusOpen)
                            panelStatus.UpdatePanelStatus(out m_NMEAParser32, m_NewTTFFTime, m_FixType);
                        if (signalQualityOpen)
                            signalQualityWnd.UpdateSignalQuality(out m_NMEAParser32);
                        if (scatterPlotOpen)
                            scatterPlot.UpdateScatterPlot(ref m_NMEAParser32);
                        if (dataOverviewOpen)
                            dataOverviewWnd.UpdateDataOverview(ref m_NMEAParser32);
                        if (dataPlotsOpen)
                            dataPlots.UpdateDataPlots_Vs_Data(out m_NMEAParser32);
                        break;

                    case 3:
                    case 4:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                        if (panelStatusOpen)
                            panelStatus.UpdatePanelStatus(out m_NMEAParser32, m_NewTTFFTime, m_FixType);
                        if (signalQualityOpen)
                            signalQualityWnd.UpdateSignalQuality(out m_NMEAParser32);
                        if (azimElevOpen)
                            azimuthElevation.UpdateAzimuthElevation(out m_NMEAParser32);
                        if (dataOverviewOpen)
                            dataOverviewWnd.UpdateDataOverview(ref m_NMEAParser32);
                        break;
                    case 5:
                    case 18:
                        if (panelStatusOpen)
                            panelStatus.UpdatePanelStatus(out m_NMEAParser32, m_NewTTFFTime, m_FixType);
                        if (dataOverviewOpen)
                            dataOverviewWnd.UpdateDataOverview(ref m_NMEAParser32);
                        break;
                    case 6:
                    case 7:
                    case 17:
                    case 19:
                        break;
                    // Codes 20 and 21 update the DR control window's state and step views from
                    // DataSrc.m_NMEAStm. Code 23 updates its calibration and also the gyro view's
                    // gyro and odometry data. Code 24 updates only the gyro view's accelerometer
                    // data, and 25 only the calibration.
                    case 20:
                        if (stmDRControlWnd != null)
                            stmDRControlWnd.UpdateSTMDRState(DataSrc.m_NMEAStm);
                        break;
                    case 21:
                        if(stmDRControlWnd!=null)
                            stmDRControlWnd.UpdateSTMDRStep(DataSrc.m_NMEAStm);
                        break;
                    case 22:
                        break;
                    case 23:
                        if(stmDRControlWnd!=null)
                            stmDRControlWnd.UpdateSTMDRCal(DataSrc.m_NMEAStm);
                        if(stmDRGyroDataView!=null)
                            stmDRGyroDataView.UpdateSTM3DGyro(DataSrc.m_NMEAStm);
                        if(stmDRGyroDataView!=null)
                            stmDRGyroDataView.UpdateSTMOdoData(DataSrc.m_NMEAStm);
                        break;
                    case 24:
                        if (stmDRGyroDataView != null)
                            stmDRGyroDataView.UpdateSTM3DAcc(DataSrc.m_NMEAStm);
                        break;
                    case 25:
                        if (stmDRControlWnd != null)
                            stmDRControlWnd.UpdateSTMDRCal(DataSrc.m_NMEAStm);
                        break;
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                    case 58:
                    case 59:
                    case 60:
                    case 61:
                    case 62:
                    case 63:
                    case 64:
                    case 65:
                    case 66:
                    case 67:
                    case 68:
                    case 69:
                    case 70:
                    case 71:
                    case 72:
                    case 73:
                    case 74:
                    case 75:
                    case 76:
                    case 77:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 89:
                    case 90:
                    case 91:
                    case 92:
                    case 93:
                    case 94:
                    case 95:
                    case 96:
                    case 97:
                    case 98:
                    case 99:
                        break;
                    // Codes 100 and 101 feed the MO DR views from DataSrc.m_NMEAJalvemex. Code 100
                    // also updates the raw IMU view.
                    case 100:
                        if(moDRImuGyroDataView!=null)
                            moDRImuGyroDataView.UpdateMOImuRaw(DataSrc.m_NMEAJalvemex);
                        if(moDRControlWnd!=null)
                            moDRControlWnd.UpdateMOImu1T(DataSrc.m_NMEAJalvemex);
                        break;
                    case 101:
                        if(moDRControlWnd!=null)
                            moDRControlWnd.UpdateMOImu1T(DataSrc.m_NMEAJalvemex);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the detected module name as "Last JalvemexModule" in the config file, then loads
        /// the command menus for it. The menus still load when the config file cannot be opened.
        /// </summary>
        public void SetAutoModuleDet(DialogBoxEventArgs e)
        {
            string param2 = e.StrStr;
            string configFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument document = SettingConfig.GetXMLDocument(configFileName);
            if (document != null)
            {
                document.Load(configFileName);
                XMLConfig.WriteToConfigFile(document, "Last JalvemexModule", param2);
                document.Save(configFileName);
                SettingConfig.CloseXMLDocument(document);
            }
            this.LoadReceiverCmdsFeature(e);
        }

        /// <summary>
        /// Shows received text in the NMEA monitor in blue, tagged as received data; text that
        /// arrives while paused or with the monitor closed is dropped, not queued.
        /// </summary>
        public void WriteRcTBoxRx(StringTypeEventArgs e)
        {
            if (!isPaused && (nmeaMonitorWnd != null))
            {
                nmeaMonitorWnd.WriteRcTBoxRx(e.StrStr, Color.Blue, DATA_DIRECTION.DATA_RX);
            }
        }

        /// <summary>
        /// Same rule for the custom monitor: nothing is shown while paused or while that window is
        /// closed.
        /// </summary>
        public void WriteRcTBoxCustom(StringTypeEventArgs e)
        {
            if (!isPaused && (customMonitorWnd != null))
            {
                customMonitorWnd.WriteRcTBoxCustom(e.StrStr, Color.Blue);
            }
        }

        /// <summary>
        /// Enables and disables toolbar and menu controls for a data source type being opened (set
        /// true) or closed (set false). Opening a replay file turns off the connect, port and
        /// replay-file controls and turns on disconnect, rewind and play/stop. Closing one turns
        /// connect, port and the replay-file controls back on and disconnect off, leaving rewind
        /// and play/stop as they were.
        /// </summary>
        private void currentDataSrcState(DATA_SRC_TYPE type, [MarshalAs(UnmanagedType.U1)] bool set)
        {
            if (type == DATA_SRC_TYPE.DATA_SRC_REPLAY_FILE)
            {
                if (set)
                {
                    this.connectToGPSStripButton.Enabled = false;
                    this.commPortStripMenuItem.Enabled = false;
                    this.disconnectFromGPSStripButton.Enabled = true;
                    this.disconnectStripMenuItem.Enabled = true;
                    this.rewindStripButton.Enabled = true;
                    this.PlayStopStripButton.Enabled = true;
                    this.replayFileStripButton.Enabled = false;
                    this.replayFileStripMenuItem.Enabled = false;
                }
                else
                {
                    this.connectToGPSStripButton.Enabled = true;
                    this.commPortStripMenuItem.Enabled = true;
                    this.replayFileStripButton.Enabled = true;
                    this.replayFileStripMenuItem.Enabled = true;
                    this.disconnectFromGPSStripButton.Enabled = false;
                    this.disconnectStripMenuItem.Enabled = false;
                }
            }
            else if (type == DATA_SRC_TYPE.DATA_SRC_REAL_SENSOR)
            {
                // Opening a sensor connection also turns off play/stop, rewind and the replay-file
                // controls and turns on pause. Closing it restores connect, port, play/stop and
                // rewind but leaves the replay-file controls and pause unchanged;
                // disconnectStripMenuItem_Click follows it with the replay-file call, which turns
                // those controls back on.
                if (set)
                {
                    this.connectToGPSStripButton.Enabled = false;
                    this.commPortStripMenuItem.Enabled = false;
                    this.replayFileStripButton.Enabled = false;
                    this.replayFileStripMenuItem.Enabled = false;
                    this.PlayStopStripButton.Enabled = false;
                    this.rewindStripButton.Enabled = false;
                    this.disconnectFromGPSStripButton.Enabled = true;
                    this.disconnectStripMenuItem.Enabled = true;
                    this.pauseContinueStripButton.Enabled = true;
                }
                else
                {
                    this.connectToGPSStripButton.Enabled = true;
                    this.commPortStripMenuItem.Enabled = true;
                    this.disconnectFromGPSStripButton.Enabled = false;
                    this.disconnectStripMenuItem.Enabled = false;
                    this.PlayStopStripButton.Enabled = true;
                    this.rewindStripButton.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// The 15 slots of MainForm.WindowOpenStatus, numbered as LoadState and CloseForm use them.
    /// </summary>
    public enum PRIRALOR_WND_TYPES
    {
        /// <summary>
        /// Values run 0 to 14 and index both WindowOpenStatus and the saved WndOpenStates string,
        /// so reordering or inserting members would attach saved states to other windows; LoadState
        /// handles exactly 15 slots.
        /// </summary>
        WND_PANEL_STATUS = 0,
        WND_NMEA_MONITOR,
        WND_SIGNAL_QUALITY,
        WND_AZIM_ELEV,
        WND_SCATTER_PLOT,
        WND_DATA_OVERVIEW,
        WND_DATA_PLOTS,
        WND_USER_CMD_BAR,
        WND_STM_DR,
        WND_STM_GYRO_VIEW,
        WND_CUSTOM_MON,
        WND_MTK_HOST_MGR,
        WND_MAP,
        WND_MODR_CONTROL,
        WND_MO_IMU_VIEW
    }

    /// <summary>
    /// Gives two slot numbers a second name: WND_STM_DR is 8 and WND_CUSTOM_MON is 10, the same
    /// values as in PRIRALOR_WND_TYPES.
    /// </summary>
    public enum WindowId
    {
        WND_STM_DR = PRIRALOR_WND_TYPES.WND_STM_DR,
        WND_CUSTOM_MON = PRIRALOR_WND_TYPES.WND_CUSTOM_MON
    }

    /// <summary>
    /// Slot byte values equal to the ASCII digits '0' and '1', which lets SaveState and LoadState
    /// keep the slots as text in the settings file. WND_ON is another name for WND_OPEN.
    /// </summary>
    public enum WND_STATUS
    {
        WND_CLOSED = 0x30,
        WND_OPEN = 0x31,

        WND_ON = WND_OPEN
    }

    /// <summary>
    /// Replay stop state: IDLE (0) is what InitModules and stopReplayToolStripMenuItem_Click set.
    /// PLAY and STOP are aliases of STATE_RUNNING (1) and STATE_STOP (2), so a comparison cannot
    /// tell an alias from its target.
    /// </summary>
    public enum STOP_PLAY_STATE
    {
        IDLE = 0,
        STATE_RUNNING,
        STATE_STOP,

        PLAY = STATE_RUNNING,
        STOP = STATE_STOP
    }

    /// <summary>
    /// COMPORT, REALTIME_DATA_SRC and DATA_SRC_REAL_SENSOR are all 0, and REPLAY and
    /// DATA_SRC_REPLAY_FILE are both 1, so currentDataSrcState treats each group as a single type.
    /// </summary>
    public enum DATA_SRC_TYPE
    {
        REALTIME_DATA_SRC = 0,
        REPLAY,

        COMPORT = REALTIME_DATA_SRC,
        DATA_SRC_REAL_SENSOR = REALTIME_DATA_SRC,
        DATA_SRC_REPLAY_FILE = REPLAY
    }

    /// <summary>
    /// Index of an EPO command in PriraLorFuncs.MTKHostCmdList.
    /// </summary>
    public enum MTK_EPO_CMD_TYPE
    {
        /// <summary>
        /// Values 0 to 3 are positions in that list, so the member order must match the order of
        /// its entries.
        /// </summary>
        EPO_ONETIME_DOWNLOAD = 0,
        EPO_SET_AUTO_DOWNLOAD,
        EPO_QUERY_STATUS,
        EPO_ORE_CFG
    }
}
