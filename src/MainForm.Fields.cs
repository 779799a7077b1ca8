/*
 * Holds the main MDI window's state and its start-up. The constructor takes the start session from
 * the registry and creates its folder and files on first use. It then chooses WindowStates.xml or
 * the registry for the window layout, applies a pending default-placement reset, builds the
 * command lists and modules, and hooks the window-placement load and save. Child windows are
 * created on demand, one instance each, with their WindowOpenStatus slot marked and their closing
 * routed to CloseForm. Other threads reach the form through the Invoke delegate fields, as the
 * auto-baud thread does when it steps through baud rates and reports each try.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    public partial class MainForm : Form
    {
        #region Delegates raised from DataSrc and the EPO module through Invoke
        /// <summary>
        /// Each delegate type takes at most one event-args object, so a caller on another thread
        /// can pass the matching field below to Invoke with a one-element argument array, as
        /// AutoBaudThread does with SetAutoDetBaudEvent.
        /// </summary>
        public delegate void WriteRcTBoxRxDel(StringTypeEventArgs e);
        public delegate void WriteRcTBoxCustomDel(StringTypeEventArgs e);
        public delegate void UpdateAllWindowsDel(IntTypeEventArgs e);
        public delegate void SetAutoModuleDetDel(DialogBoxEventArgs e);
        public delegate void PostNavStatesDel(PostNavStatesEventArgs e);
        public delegate void PostNavInfoDel(IntTypeEventArgs e);
        public delegate void PostTrkInfoDel(SatTrkInfoEventArgs e);
        public delegate void PosFixTTFFDel(IntTypeEventArgs e);
        public delegate void ImportMessageDel(IntTypeEventArgs e);
        public delegate void DllOutputDbgMsgDel(StringTypeEventArgs e);
        public delegate void EpoProgBrStepDel();
        public delegate void ClearEpoStatusDispDel();
        public delegate void SetFileDLProtoDel(IntTypeEventArgs e);
        public delegate void QueryEPOStatusDel();
        public delegate void SetAutoDetBaudDel(IntTypeEventArgs e);
        public delegate void CloseEngFilesDel(IntTypeEventArgs e);
        public delegate void ConfigureSigMuteDel(DialogBoxEventArgs e);

        /// <summary>
        /// These are public fields rather than events, so any code holding the form can assign or
        /// replace the target. Each must be set before other code passes it to Invoke.
        /// </summary>
        public WriteRcTBoxRxDel WriteRcTBoxRxEvent;
        public WriteRcTBoxCustomDel WriteRcTBoxCustomEvent;
        public UpdateAllWindowsDel UpdateAllWindowsEvent;
        public SetAutoModuleDetDel SetAutoModuleDetEvent;
        public PostNavStatesDel PostNavStatesEvent;
        public PostNavInfoDel PostNavInfoEvent;
        public PostTrkInfoDel PostTrkInfoEvent;
        public PosFixTTFFDel PosFixTTFFEvent;
        public ImportMessageDel ImportMessageEvent;
        public DllOutputDbgMsgDel DllOutputDbgEvent;
        public EpoProgBrStepDel EpoProgBrStepEvent;
        public ClearEpoStatusDispDel ClearEpoStatusDispEvent;
        public SetFileDLProtoDel SetFileDLProtoEvent;
        public QueryEPOStatusDel QueryEPOStatusEvent;
        public SetAutoDetBaudDel SetAutoDetBaudEvent;
        public CloseEngFilesDel CloseEngFilesEvent;
        public ConfigureSigMuteDel ConfigureSigMuteEvent;
        #endregion

        #region Child windows
        /// <summary>
        /// One field per child window. The launchers below create a window only while its field is
        /// null and otherwise bring it to the front, so at most one of each is open.
        /// </summary>
        private NMEAMonitorWnd nmeaMonitorWnd;
        private PanelStatusWnd panelStatusWnd;
        private SignalQuality signalQualityWnd;
        private AzimuthElevation azimuthElevation;
        private ScatterPlot scatterPlot;
        private DataOverviewWnd dataOverviewWnd;
        private DataPlots dataPlots;
        private UserCommandsWnd userCommandsWnd;
        private AboutPriraLorWnd aboutJalvemexWnd;
        private LoopItWnd loopItWnd;
        private NavStatesMonitorWnd navStatesMonitorWnd;
        private CustomMonitorWnd customMonitorWnd;
        private STMDRControlWnd stmDRControlWnd;
        private STMDR3DGyroDataView stmDRGyroDataView;
        private MTKHostMgrWnd mtkHostMgrWnd;
        private SessionSelWnd sessionSelWnd;
        private ReferencePosWnd referencePosWnd;
        private MODRControlWnd moDRControlWnd;
        private MODRImuGyroDataView moDRImuGyroDataView;
        private LogDataConfigWnd logDataConfigWnd;
        private ProductSelWnd productSelWnd;
        private FileConvWnd fileConvWnd;
        private JalvemexEngToolWnd jalvemexEngToolWnd;
        private MapWnd mapWnd;
        private SettingsWnd settingsWnd;
        private FileDLCtrl fileDLCtrl;
        #endregion

        /// <summary>
        /// The open flag of each child window slot, '1' (WND_ON) or '0'.
        /// </summary>
        private byte[] WindowOpenStatus;
        /// <summary>
        /// The enum's value as a byte, so it can be stored straight into WindowOpenStatus.
        /// </summary>
        private const byte WND_ON = (byte)WND_STATUS.WND_ON;

        /// <summary>
        /// Owns the serial port: commands go out through WriteSerialPortText, and baud changes go
        /// through ReConnectPortNewBaud.
        /// </summary>
        public DataSrc dataSrc;
        /// <summary>
        /// The parser whose GGA data AutoBaudThread polls to tell whether NMEA is arriving at the
        /// rate being tried.
        /// </summary>
        private CNMEAParserWin32 m_NMEAParser32;
        private SessionControl m_SessControl;
        private WindowPlacement m_RestoreWindow;
        private List<MenuNmeaCmdItem> m_BasicCmdItemList;
        private List<MenuNmeaCmdItem> m_UserCmdItemList;
        private List<string> m_OpenComPortList;
        private DelayWork m_DelayWork;
        /// <summary>
        /// Thread for AutoBaudThread; that method blocks in Sleep and reaches the UI only through
        /// Invoke.
        /// </summary>
        private Thread m_autoBaudThrd;
        /// <summary>
        /// Windows Forms timers, so their ticks run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer TID_GSV_TIMEOUT;
        private System.Windows.Forms.Timer TID_SEC_TIMEOUT;

        private MODULE_SEL_TYPE m_ModuleSelType;
        private NMEA_VER_STD m_NmeaVer;
        private STOP_PLAY_STATE m_StopPlayState;
        private NMEA_GGA_FIXTYPE m_FixType;
        private double m_NewTTFFTime;
        private int m_ReplayIntvInMs;
        private bool isPaused;
        private bool setAutoDet;
        private bool m_EngConfigRun;
        private bool m_EngConfigEntryOn;
        private int m_EngConfigSecCount;
        private int m_EngPWLen;
        private string m_EEntryPW;
        private bool m_NavStateTestOn;
        private bool m_ModSelOrDetected;
        private bool m_AutoChangeBaudDis;
        private bool m_DisMtkEASY;
        private string m_RefLat;
        private string m_RefLon;
        private bool m_RefPosUsed;
        private bool m_RefAsDef;
        private uint m_uGPGSVRxTimeout;
        private uint m_uGLGSVRxTimeout;
        private uint m_uGAGSVRxTimeout;
        private uint m_uOldGPGSVRxCount;
        private uint m_uOldGLGSVRxCount;
        private uint m_uOldGAGSVRxCount;
        private Color m_NmeaMonWndBackColor;
        private Image m_PlaybackBmp;
        private Image m_PlayStopBmp;

        private string m_DefaultUserPath;
        private string m_DefaultCmdsPath;
        private string m_AppTitleStr;
        private string m_StatusBarHeadStr;
        private string m_StatusInfoStr;
        private string m_ModSelectStr;
        private string m_ModNameSelOrDetected;
        private string m_ModuleFullName;
        private string m_ReplayFileName;
        private string m_ReplayStatusStr;
        private string m_NavTestFileName;
        private string m_LogMsgFileName;
        private string m_LogMsgStatusStr;
        private string m_LogRawDataFileName;
        private string m_LogRawDataStatusStr;
        private string m_LogEngSatsInfoFileName;
        private string m_LogEngSatsInfoStatusStr;
        private string m_LogEngPosStatsFileName;

        public MainForm()
        {
            InitializeComponent();
            // This must be set before any child window is given this form as MdiParent, which the
            // launchers do.
            IsMdiContainer = true;
            // Fifteen slots indexed by PRIRALOR_WND_TYPES values, so every value used as an index
            // must stay below 15.
            WindowOpenStatus = new byte[15];
            // A snapshot of the serial port names present at start; ports added later are not in
            // it at this point.
            m_OpenComPortList = new List<string>(SerialPort.GetPortNames());
            m_DelayWork = new DelayWork();
            // Keeps the play/stop button's designer image, which exists only once
            // InitializeComponent has created the button.
            m_PlayStopBmp = PlayStopStripButton.Image;
            m_ModuleFullName = Path.GetFileName(Application.ExecutablePath);
            m_DefaultUserPath = "C:\\";
            m_DefaultCmdsPath = "C:\\";

            // The start session is the one the registry names, or session 0. Its folder and its
            // seven files are made the first time it is used.
            int startSessID;
            // TryParse leaves 0 when the stored text is not a number, so a bad registry value also
            // starts session 0.
            int.TryParse(RegiControl.GetRegValueStr("Settings", "StartupSessID", "0"), out startSessID);
            RegiControl.SetSessionIDCurrent(startSessID);
            // Only the folder is checked, so a session whose folder already exists is taken as
            // having its files.
            if (!Directory.Exists(SettingConfig.GetSessionDirNameWithPath()))
            {
                Directory.CreateDirectory(SettingConfig.GetSessionDirNameWithPath());
                CreateSessionFiles();
                SaveSessionSettings();
            }
            // Prefixes the designer's status text; for example, session 3 puts "[Session ID: 3] "
            // before it.
            m_StatusBarHeadStr = "[Session ID: " + startSessID.ToString() + "] ";
            mainWndStatusLabel.Text = m_StatusBarHeadStr + mainWndStatusLabel.Text;
            // The list is read once the start session is marked in the registry.
            m_SessControl = new SessionControl();
            // As when a session is run: a session with WindowStates.xml keeps its layout there,
            // one without it in the registry.
            SettingConfig.UseRegistry = !File.Exists(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States));
            // Runs after UseRegistry is chosen. When it resets the layout it recreates an existing
            // WindowStates.xml empty instead of leaving it deleted, so the choice just made still
            // matches the files on disk.
            ApplyDefaultStartup();

            InitializeBasicCmdList();
            InitializeUserCmdList();
            InitModules();

            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "MainForm";
            // Points the setting path at this session's key under WindowStates. SettingPath is
            // read back right after, and PanelStatusWnd reads the same path when it is built.
            RegiControl.SetSettingPath(RegiControl.RegAppKey + "WindowStates", SettingConfig.GetSessionName());
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
            m_RestoreWindow.LoadStateEvent += new WindowPlacement.WindowStateDelegate(LoadState);
            m_RestoreWindow.SaveStateEvent += new WindowPlacement.WindowStateDelegate(SaveState);
            m_RestoreWindow.Parent = this;
        }
    

        /// <summary>
        /// Read-only to other classes; only code in this class can set the field behind it.
        /// </summary>
        public bool AutoChangeBaudDis
        {
            get { return m_AutoChangeBaudDis; }
        }

        /// <summary>
        /// Adds "*hh", the XOR of the bytes between '$' and '*', sends the command with CR LF and
        /// returns the text sent without the CR LF. Returns null when the port is not open or the
        /// command is empty.
        /// </summary>
        private unsafe string BuildCmdAndSend(string cmd, bool armTime)
        {
            // Nothing is built or written for an empty command or a closed port, so callers must
            // treat null as not sent.
            if (string.IsNullOrEmpty(cmd) || !IsComPortOpen())
                return null;
            // Any text from the first '*' on is dropped, so a checksum already on the command is
            // replaced. For example, "$ABC,1*FF" is sent as "$ABC,1*" plus the newly computed two
            // digits.
            int star = cmd.IndexOf('*');
            string body = (star >= 0) ? cmd.Substring(0, star) : cmd;
            // TrimStart removes every leading '$', so the sum covers only the text after it, while
            // the sent text keeps the '$'.
            byte[] data = System.Text.Encoding.ASCII.GetBytes(body.TrimStart('$'));
            byte chkSum;
            // fixed pins the array so the pointer stays valid for the whole ComputeChkSum call.
            fixed (byte* pData = data)
            {
                chkSum = ComputeChkSum(pData, (uint)data.Length);
            }
            // X2 gives two uppercase hex digits with a leading zero below 0x10; for example, 10
            // becomes "0A".
            string sent = body + "*" + chkSum.ToString("X2");
            dataSrc.WriteSerialPortText(sent + "\r\n", armTime);
            return sent;
        }

        /// <summary>
        /// Shows a line sent by DataSrc in the NMEA monitor and returns the text to log.
        /// </summary>
        public string PostStrToNMEAMonit(string str)
        {
            // Reads the field once, so the null check and the Invoke use the same window even if
            // the field changes in between.
            NMEAMonitorWnd tmpNmeaMonitorWnd = nmeaMonitorWnd;
            if (tmpNmeaMonitorWnd == null)
                return str;
            StringTypeEventArgs myStrObj = new StringTypeEventArgs(str, str.Length);
            // Invoke waits until the UI thread has run the monitor's handler and returns its
            // result as the text to log. With no monitor, the line is logged as given.
            return (string)tmpNmeaMonitorWnd.Invoke(tmpNmeaMonitorWnd.PostRcTBoxTxRxEvent, new object[] { myStrObj });
        }

        public void SetNMEAVersion(NMEA_VER_STD ver)
        {
            m_NmeaVer = ver;
        }

        private void LaunchMODRControlWnd()
        {
            // Only a call made while the field is null builds the window; calls made while it is
            // set just activate the existing one.
            if (moDRControlWnd == null)
            {
                moDRControlWnd = new MODRControlWnd();
                moDRControlWnd.MdiParent = this;
                // Closing goes to CloseForm and the gyro-view request goes to
                // MODRImuGyroViewFeature. Both are hooked before Show, so the window raises
                // nothing unhandled.
                moDRControlWnd.MODRControlClosingEvent += new MODRControlWnd.MODRControlClosingEvHandler(CloseForm);
                moDRControlWnd.MODRImuGyroViewEvent += new MODRControlWnd.MODRImuGyroViewEventHandler(MODRImuGyroViewFeature);
                moDRControlWnd.Show();
                // The slot is marked only when the window is newly opened; activating an open
                // window leaves WindowOpenStatus as it is.
                WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MODR_CONTROL] = WND_ON;
            }
            else
            {
                moDRControlWnd.Activate();
            }
        }

        /// <summary>
        /// Opens or activates the IMU gyro view when the MO DR control window raises its view
        /// event.
        /// </summary>
        private void MODRImuGyroViewFeature(object sender, EventArgs e)
        {
            LaunchImuGyroDataView();
        }

        private void LaunchImuGyroDataView()
        {
            // Same single-instance pattern as LaunchMODRControlWnd, with its own slot
            // WND_MO_IMU_VIEW.
            if (moDRImuGyroDataView == null)
            {
                moDRImuGyroDataView = new MODRImuGyroDataView();
                moDRImuGyroDataView.MdiParent = this;
                moDRImuGyroDataView.MODRImuGyroViewClosingEvent += new MODRImuGyroDataView.MODRImuGyroViewClosingEventHandler(CloseForm);
                moDRImuGyroDataView.Show();
                WindowOpenStatus[(int)PRIRALOR_WND_TYPES.WND_MO_IMU_VIEW] = WND_ON;
            }
            else
            {
                moDRImuGyroDataView.Activate();
            }
        }

        /// <summary>
        /// While the engineering entry is open (OnTimer closes it after its timeout), typed
        /// characters are collected up to the password length. The code holds no value to compare
        /// them with, so a full entry is only cleared and the entry closed.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Outside the entry window, keys pass through untouched.
            if (m_EngConfigEntryOn == true)
            {
                m_EEntryPW += e.KeyChar;
                // The test uses >=, so an m_EngPWLen of 0 or 1 ends the entry on the first key: a
                // length of 1 already meets either value.
                if (m_EEntryPW.Length >= m_EngPWLen)
                {
                    m_EEntryPW = "";
                    m_EngConfigEntryOn = false;
                    // The seconds count is zeroed as well, so the next entry starts its timeout
                    // from zero.
                    m_EngConfigSecCount = 0;
                }
            }
        }

        // [Space] is the toolbar's Pause/Continue button, unless a text entry has the focus.
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Starts at the active MDI child, or at the form when none is open, and follows
            // ActiveControl down through nested containers to the control that has focus. For
            // example, it goes child form, then user control, then text box.
            Control focused = ActiveMdiChild ?? (Control)this;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
            {
                focused = ((ContainerControl)focused).ActiveControl;
            }
            // A read-only box or grid cell of a view takes no space, so there Space still pauses.
            TextBoxBase box = focused as TextBoxBase;
            DataGridView grid = focused as DataGridView;
            // Editable text, combo boxes, numeric up-downs and editable grid cells count as
            // entries, where Space must type a character instead of pausing.
            bool entry = (box != null && !box.ReadOnly) || focused is ComboBox || focused is UpDownBase
                || (grid != null && grid.CurrentCell != null && !grid.CurrentCell.ReadOnly);
            if (e.KeyCode == Keys.Space && !entry)
            {
                pauseContinueStripButton.PerformClick();
                e.Handled = true;   // so the focused button or check box does not take it too
            }
        }

        private void engineeringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the constructor throws, the field stays null and the message box reports the
            // error, so the next click tries to build the window again.
            try
            {
                if (jalvemexEngToolWnd == null)
                {
                    jalvemexEngToolWnd = new JalvemexEngToolWnd(dataSrc);
                    jalvemexEngToolWnd.MdiParent = this;
                    jalvemexEngToolWnd.EngToolWndClosingEvent += new JalvemexEngToolWnd.EngToolWndClosingEventHandler(this.CloseForm);
                    jalvemexEngToolWnd.OpenEngFilesEvent += new JalvemexEngToolWnd.OpenEngFilesEventHandler(this.OpenEngFilesEventFeature);
                    jalvemexEngToolWnd.AbortEngFilesEvent += new JalvemexEngToolWnd.AbortEngFilesEventHandler(this.AbortEngFilesEventFeature);
                    jalvemexEngToolWnd.Show();
                }
                else
                {
                    jalvemexEngToolWnd.Activate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Engineering Tools Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restore Default Placement wrote DefaultStartup = 1: this start drops the session's saved
        /// placement and open windows once, so every window opens where it opens by default.
        /// </summary>
        private void ApplyDefaultStartup()
        {
            // A null document means there are no settings to read, and then nothing is reset.
            string fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument doc = SettingConfig.GetXMLDocument(fileName);
            if (doc == null)
                return;
            // The document is loaded from the file here, before its DefaultStartup value is read.
            doc.Load(fileName);
            if (XMLConfig.ReadFromConfigFile(doc, "DefaultStartup", "0") == "1")
            {
                // The flag is written back to 0 first, so the reset happens on this start only.
                XMLConfig.WriteToConfigFile(doc, "DefaultStartup", "0");
                // An empty WndOpenStates leaves no windows to reopen.
                XMLConfig.WriteToConfigFile(doc, "WndOpenStates", "");
                doc.Save(fileName);
                string fReg = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States);
                // An existing WindowStates.xml is replaced by a new empty one, so a session that
                // keeps its layout in the file still does, with nothing saved yet. A session
                // without the file is not given one.
                if (File.Exists(fReg))
                {
                    File.Delete(fReg);
                    CreateXMLFileNew(fReg);
                }
                // With false, a session that has no saved key is not an error.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(RegiControl.RegAppKey + "WindowStates\\" + SettingConfig.GetSessionName(), false);
            }
            // Reached whether or not the reset ran, so the document is closed on both paths.
            SettingConfig.CloseXMLDocument(doc);
        }

        /// <summary>
        /// Opens the user's manual shipped beside the program with the system's viewer.
        /// </summary>
        private void LoadUsersManual()
        {
            // The manual is looked up beside the running assembly rather than in the working
            // directory, so a start from another folder still finds it.
            string manual = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PriraLor_Users_Manual.html");
            if (!File.Exists(manual))
            {
                MessageBox.Show("The user's manual is missing:\n" + manual, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // On Unix, xdg-open is run with the path in quotes so spaces stay in one argument.
                // Elsewhere the path itself is started, and the system chooses the viewer.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + manual + "\"");
                else
                    System.Diagnostics.Process.Start(manual);
            }
            catch (Exception)
            {
                // Any failure to start a viewer ends here, and the message shows the path so the
                // user can open the manual by hand.
                MessageBox.Show("No viewer is installed for the user's manual.\nOpen it yourself:\n" + manual, "User's Manual", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Tools > Auto-baud to NMEA protocol: reopens the port at each baud rate, the current one
        /// first, until GGA sentences arrive within 2.5 s. Each try and the rate found go to the
        /// status bar through SetAutoDetBaudEvent. When no rate gives NMEA the user is told and
        /// the port is reopened at the rate it had.
        /// </summary>
        private void AutoBaudThread()
        {
            // The standard rates, tried in this order after the current one.
            List<string> bauds = new List<string>(new string[] { "4800", "9600", "19200", "38400", "57600", "115200", "230400" });
            string startBaud = dataSrc.CurrBaud;
            // Remove then Insert puts the current rate first without repeating it. For example,
            // 57600 gives 57600, 4800, 9600, 19200, 38400, 115200, 230400. A current rate not in
            // the list is still tried first, followed by all seven.
            bauds.Remove(startBaud);
            bauds.Insert(0, startBaud);
            foreach (string baud in bauds)
            {
                // A failed reopen has already told the user.
                if (!dataSrc.ReConnectPortNewBaud(baud))
                    return;
                // IntTypeEventArgs 0 reports a try and 1 the rate settled on. Invoke runs the
                // handler on the UI thread and waits for it to finish.
                Invoke(SetAutoDetBaudEvent, new object[] { new IntTypeEventArgs(0, 0) });
                // Twenty-five polls 100 ms apart give each rate 2.5 s. The first GGA counted ends
                // the search at once and leaves the port at that rate.
                for (int i = 0; i < 25; i++)
                {
                    Thread.Sleep(100);
                    NP_DATA_GGA gga;
                    m_NMEAParser32.GetGGAData(out gga);
                    if (gga.uRxCount > 0)
                    {
                        Invoke(SetAutoDetBaudEvent, new object[] { new IntTypeEventArgs(1, 0) });
                        return;
                    }
                }
            }
            // The message box runs on the UI thread, and this thread waits until the user closes
            // it before reopening the port.
            Invoke(new MethodInvoker(ShowNoNmeaBaudMessage));
            // The starting rate is restored only after every rate has been tried; if this reopen
            // fails, no status is posted.
            if (dataSrc.ReConnectPortNewBaud(startBaud))
                Invoke(SetAutoDetBaudEvent, new object[] { new IntTypeEventArgs(1, 0) });
        }

        private void ShowNoNmeaBaudMessage()
        {
            MessageBox.Show("No NMEA data was found at any baud rate.", "Auto-baud", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
