/*
 * Holds the LoopIt window's controls and settings, and the shared state that LoopItTestHandle
 * reads on each tick. StartButton opens the CSV record. StartTheTest then copies the boxes into
 * LoopItControl, turns on nav/track monitoring for the loss modes, restores the simulator levels
 * and hands a new LoopItTestHandle to TestModeCtrl. Reports arrive through UpdatePosFixTTFF,
 * UpdateNavInfo and UpdateTrkInfo as fields with time stamps, which the handle compares with its
 * own state time. The handle calls back into ArmRestart, MuteSignal, CycleTTFF, CycleTimeout and
 * LogCycle. Simulator levels are kept per signal type and are always sent with InputSigLossComp
 * added.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    /// The LoopIt! test: restart cycles on the connected receiver, each cycle's TTFF with the
    /// statistics in LoopItControl, and a CSV log through DataSrc. It also drives the signal
    /// simulator (stubs/GnssSimulator.cs) for the simulator control panel (SpGenWnd), which it
    /// hosts. The settings live in the SigGen file.
    /// </summary>
    public class LoopItWnd : Form
    {
        public delegate void LoopItClosingEvHandler(object sender, FormClosingEventArgs e);
        public event LoopItClosingEvHandler LoopItClosingEvent;
        public delegate void SendTestCmdEventHandler(object sender, SendTestCmdEventArgs e);
        /// <summary>
        /// Raised by ArmRestart with the restart index chosen for the current test type.
        /// </summary>
        public event SendTestCmdEventHandler SendTestCmdEvent;

        public TestModeCtrl testModeCtrl;
        public TEST_MODE_TYPE nTestModeType;

        /// <summary>
        /// Holds the cycle count, the delay, timeout and total settings, and the TTFF statistics.
        /// LoopItTestHandle reads and updates the same object.
        /// </summary>
        internal LoopItControl loopItCtrl = new LoopItControl();
        // One instrument, whichever window drives it.
        internal static readonly GnssSimulator m_Sim = new GnssSimulator();
        /// <summary>
        /// Opens and closes the test's CSV record, writes its rows and switches TTFF and nav/track
        /// reporting.
        /// </summary>
        private DataSrc dataSrc;
        private string m_DefaultPath;
        private SpGenWnd spGenWnd;
        /// <summary>
        /// The minimum TTFF is kept here and not in LoopItControl. A value of 0 means there is no
        /// minimum yet.
        /// </summary>
        private double m_MinTTFFSecond;

        // Posted by MainForm; the FSM picks them up on its next tick.
        internal bool m_FixArrived;
        internal double m_FixTTFFSec;
        internal int m_NavState;
        internal DateTime m_NavTime;
        internal DateTime m_TrkTime;
        internal bool m_SigMuted;
        /// <summary>
        /// The latest tracking report per source, indexed by SatSrc. StartTheTest replaces the
        /// array, so reports from an earlier run are not counted.
        /// </summary>
        private SatTrkInfoEventArgs[] m_TrkInfo = new SatTrkInfoEventArgs[8];

        // Simulator levels in dB, indexed by GNSS_SIM_SIGTYPE. A stop level never sent is NaN.
        private float[] m_SigStart = new float[4];
        private float[] m_SigStop = { float.NaN, float.NaN, float.NaN, float.NaN };
        private float[] m_SigCurr = new float[4];
        private int m_ScenRwMode;
        private DateTime m_LastRewind;

        /// <summary>
        /// The position in this list is the test type: StartTheTest casts the combo index to
        /// TEST_MODE_TYPE. So this list also names the CSV rows, the log file and the header.
        /// </summary>
        private static readonly string[] m_ModeNames = { "Cold Start", "Warm Start", "Hot Start", "Factory Start",
            "Signal Step Cold Start", "Nav Loss", "Tracking Loss", "Re-acquisition", "Nav/Trk Monitor" };

        internal ComboBox cmbTestType;
        internal NumericUpDown numCycles, numDelay, numTimeout;
        private Button btnStart, btnStop, btnSimPanel;
        private Label lblCycle, lblLast, lblMin, lblMax, lblAvg, lblTimeouts, lblState;

        public LoopItWnd(bool engRun, MODULE_SEL_TYPE modType, DataSrc data, string defaultPath)
        {
            dataSrc = data;
            m_DefaultPath = defaultPath;
            Text = "LoopIt! Test";
            ClientSize = new Size(420, 250);

            cmbTestType = new ComboBox();
            cmbTestType.DropDownStyle = ComboBoxStyle.DropDownList;
            numCycles = NewNumber(1, 100000);
            numDelay = NewNumber(0, 3600);
            numTimeout = NewNumber(1, 3600);
            AddRow(0, "Test type:", cmbTestType, 260);
            AddRow(1, "Cycles:", numCycles, 80);
            AddRow(2, "Delay (s):", numDelay, 80);
            AddRow(3, "Timeout (s):", numTimeout, 80);

            btnStart = NewButton("Start", 300, 40);
            btnStop = NewButton("Stop", 300, 70);
            btnSimPanel = NewButton("Simulator...", 300, 100);
            btnStop.Enabled = false;
            btnStart.Click += new EventHandler(btnStart_Click);
            btnStop.Click += new EventHandler(btnStop_Click);
            btnSimPanel.Click += new EventHandler(btnSimPanel_Click);

            lblCycle = AddResult(0, "Cycle:");
            lblLast = AddResult(1, "Last TTFF (s):");
            lblMin = AddResult(2, "Min TTFF (s):");
            lblMax = AddResult(3, "Max TTFF (s):");
            lblAvg = AddResult(4, "Avg TTFF (s):");
            lblTimeouts = AddResult(5, "Timeouts:");
            lblState = new Label();
            lblState.SetBounds(10, 225, 400, 20);
            Controls.Add(lblState);

            // The type list is filled before LoadSettings chooses an entry by index, and the
            // controller is created after the boxes hold their values.
            UpdateResetTypePerModule(modType);
            LoadSettings();
            testModeCtrl = new TestModeCtrl(this);

            FormClosing += new FormClosingEventHandler(LoopItWnd_FormClosing);
        }

        private void LoopItWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The run is stopped first, so the log is closed and a muted signal restored before
            // the settings are saved.
            StopTheTest();
            if (spGenWnd != null)
                spGenWnd.Close();
            SaveSettings();
            if (LoopItClosingEvent != null)
                LoopItClosingEvent(this, e);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            StartButton();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopTheTest();
        }

        private void btnSimPanel_Click(object sender, EventArgs e)
        {
            OpenSimPanel();
        }

        #region Window layout
        private NumericUpDown NewNumber(int min, int max)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = min;
            num.Maximum = max;
            return num;
        }

        /// <summary>
        /// The number the box shows. Under Mono a box whose text is typed over a second time keeps
        /// its old Value, so the text is read again, within the box's range.
        /// </summary>
        private static uint ShownValue(NumericUpDown num)
        {
            decimal val;
            if (decimal.TryParse(num.Text, out val))
                num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, val));
            // Every box here has a minimum of 0 or more, so the cast to uint keeps the shown
            // value.
            return (uint)num.Value;
        }

        private Button NewButton(string text, int x, int y)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.SetBounds(x, y, 100, 25);
            Controls.Add(btn);
            return btn;
        }

        private void AddRow(int row, string text, Control ctl, int width)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.SetBounds(10, 12 + row * 28, 80, 20);
            // Rows are 28 pixels apart; the control sits 2 pixels above its caption so the text
            // lines up.
            ctl.SetBounds(95, 10 + row * 28, width, 22);
            Controls.Add(lbl);
            Controls.Add(ctl);
        }

        private Label AddResult(int row, string text)
        {
            Label lbl = new Label();
            lbl.Text = text;
            // Results fill a grid of three columns. Rows 0 to 2 are on the first line and 3 to 5
            // on the second; for example, row 4 puts its caption at x 145, y 175 and its value 18
            // pixels lower.
            lbl.SetBounds(10 + (row % 3) * 135, 130 + (row / 3) * 45, 130, 18);
            Label val = new Label();
            val.Text = "-";
            val.Font = new Font(Font, FontStyle.Bold);
            val.SetBounds(10 + (row % 3) * 135, 148 + (row / 3) * 45, 130, 18);
            Controls.Add(lbl);
            Controls.Add(val);
            return val;
        }
        #endregion

        #region Settings (SigGen file)
        private void LoadSettings()
        {
            // When no document is returned, the defaults stand: the first type, 10 cycles, a 5 s
            // delay and a 120 s timeout.
            string cFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(cFilePath);
            int type = 0, cycles = 10, delay = 5, timeout = 120;
            if (xmlDoc != null)
            {
                xmlDoc.Load(cFilePath);
                // int.TryParse sets the value to 0 when the stored text is not a number, and the
                // clamping below then raises it to the box minimum. For example, a bad cycle count
                // becomes 1.
                int.TryParse(XMLConfig.ReadFromConfigFile(xmlDoc, "LoopIt_TestType", "0"), out type);
                int.TryParse(XMLConfig.ReadFromConfigFile(xmlDoc, "LoopIt_Cycles", "10"), out cycles);
                int.TryParse(XMLConfig.ReadFromConfigFile(xmlDoc, "LoopIt_DelaySec", "5"), out delay);
                int.TryParse(XMLConfig.ReadFromConfigFile(xmlDoc, "LoopIt_TimeoutSec", "120"), out timeout);
                SettingConfig.CloseXMLDocument(xmlDoc);
            }
            // Values out of range are clamped and not refused. A stored type outside the list
            // falls back to the first entry.
            cmbTestType.SelectedIndex = (type >= 0 && type < cmbTestType.Items.Count) ? type : 0;
            numCycles.Value = Math.Max(numCycles.Minimum, Math.Min(numCycles.Maximum, cycles));
            numDelay.Value = Math.Max(numDelay.Minimum, Math.Min(numDelay.Maximum, delay));
            numTimeout.Value = Math.Max(numTimeout.Minimum, Math.Min(numTimeout.Maximum, timeout));
        }

        private void SaveSettings()
        {
            string cFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(cFilePath);
            // Nothing is saved when no document is returned.
            if (xmlDoc != null)
            {
                xmlDoc.Load(cFilePath);
                XMLConfig.WriteToConfigFile(xmlDoc, "LoopIt_TestType", cmbTestType.SelectedIndex.ToString());
                XMLConfig.WriteToConfigFile(xmlDoc, "LoopIt_Cycles", numCycles.Value.ToString());
                XMLConfig.WriteToConfigFile(xmlDoc, "LoopIt_DelaySec", numDelay.Value.ToString());
                XMLConfig.WriteToConfigFile(xmlDoc, "LoopIt_TimeoutSec", numTimeout.Value.ToString());
                xmlDoc.Save(cFilePath);
                SettingConfig.CloseXMLDocument(xmlDoc);
            }
        }
        #endregion

        #region Test control
        private void StartButton()
        {
            // The file name is the mode name with spaces and slashes removed, plus a local date
            // and time stamp; for example, Nav/Trk Monitor gives LoopIt_NavTrkMonitor_ followed by
            // the stamp.
            string name = "LoopIt_" + m_ModeNames[cmbTestType.SelectedIndex].Replace(" ", "").Replace("/", "") +
                          DateTime.Now.ToString("_yyyyMMdd_HHmmss");
            // The run starts only when the record opened. A null result leaves the window idle
            // with Start still enabled.
            if (dataSrc.OpenTestModeFileRecord(m_DefaultPath, name) != null)
                StartTheTest();
        }

        /// <summary>
        /// Starts the cycles with the window's settings; the CSV file is already open.
        /// </summary>
        internal void StartTheTest()
        {
            nTestModeType = (TEST_MODE_TYPE)cmbTestType.SelectedIndex;
            // The boxes are read through ShownValue, so the number the operator typed counts even
            // if the box has not taken it as its Value.
            loopItCtrl.InitializeTest(PriraLorFuncs.GetSystemTimeStr(), (uint)nTestModeType, ShownValue(numCycles),
                                      0, ShownValue(numDelay), ShownValue(numTimeout));
            loopItCtrl.SetLoopItInProgress();
            // These are reset for each run. m_FixArrived is cleared later by ArmRestart, at each
            // cycle's restart.
            m_MinTTFFSecond = 0;
            m_NavState = 0;
            m_TrkInfo = new SatTrkInfoEventArgs[8];
            m_LastRewind = DateTime.Now;

            // The header states the mode, the counts and the simulator settings. The loss
            // compensation always carries its sign, as in +1.5 or -2.0.
            dataSrc.SimSetup(m_ModeNames[(int)nTestModeType] + "; Cycles " + loopItCtrl.m_TotalCount +
                             "; Delay " + loopItCtrl.m_DelaySec + " s; Timeout " + loopItCtrl.m_TimeoutSec +
                             " s; Simulator " + (m_Sim.Running ? m_Sim.Scenario + ", rewind mode " + m_ScenRwMode +
                             ", loss comp " + InputSigLossComp.ToString("+0.0;-0.0") : "not running"));
            // Nav Loss and the modes after it depend on nav and tracking reports, so the monitor
            // is turned on with immediate updates.
            if (nTestModeType >= TEST_MODE_TYPE.TMODE_NAV_LOSS)
            {
                dataSrc.StartNavTestSvc();
                dataSrc.TurnOnNavTrkMonitor(NAV_TRK_UPDATE_TYPE.UPDATE_IMMEDIATE);
            }
            // Each run starts from the start levels, so a previous signal-step run does not carry
            // its lowered levels over.
            if (m_Sim.Running)
            {
                ResetCurrPwrLevel();
                SetGSimWithCurrPwrLevel();
            }

            LoopItTestHandle handle = new LoopItTestHandle(this);
            // The handle is installed before the worker is set up and started, so the first tick
            // services this run's handle.
            testModeCtrl.SetNewTestHandle(handle, handle);
            testModeCtrl.InitializeTModeFSMWorker();
            testModeCtrl.StartTModeService();

            ShowStats();
            lblState.Text = "Started";
            btnStart.Enabled = false;
            cmbTestType.Enabled = false;
            numCycles.Enabled = false;
            numDelay.Enabled = false;
            numTimeout.Enabled = false;
            btnStop.Enabled = true;
        }

        public void StopTheTest()
        {
            // This return lets the Stop button, closing the window and TEST_DONE all call the
            // method without a second teardown.
            if (loopItCtrl.m_LoopItInProgress == false)
                return;
            loopItCtrl.m_LoopItInProgress = false;
            testModeCtrl.StopTModeService();
            testModeCtrl.SetNewTestHandle(null, new TestHandleCtrl(this));
            dataSrc.StopTTFFProc();
            dataSrc.TurnOffNavTrkMonitor();
            dataSrc.CloseTestModeLogFile();
            // A stop during a muted phase restores the signal, through the simulator or by asking
            // the operator.
            if (m_SigMuted)
                MuteSignal(false);

            // The label shows Done only when the count has reached the total; a stop during cycle
            // 3 of 10 shows "Stopped: 3 of 10 cycles".
            lblState.Text = (loopItCtrl.m_CountNumb >= loopItCtrl.m_TotalCount ? "Done: " : "Stopped: ") +
                            loopItCtrl.m_CountNumb + " of " + loopItCtrl.m_TotalCount + " cycles";
            btnStart.Enabled = true;
            cmbTestType.Enabled = true;
            numCycles.Enabled = true;
            numDelay.Enabled = true;
            numTimeout.Enabled = true;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// Rewinds the simulator when its rewind mode says so, and sends the restart with the TTFF
        /// armed.
        /// </summary>
        internal void ArmRestart()
        {
            // The restart index for each test type up to Tracking Loss, by list position. Cold
            // Start, Signal Step Cold Start, Nav Loss and Tracking Loss all use index 2. The FSM
            // arms no restart for Re-acquisition or the monitor.
            int[] startTypes = { 2, 1, 0, 3, 2, 2, 2 };
            int startType = startTypes[(int)nTestModeType];
            bool rewind = false;
            if (m_Sim.Running)
            {
                // In RW_COLD_START mode the simulator rewinds only before a restart of index 2.
                // The higher modes rewind once the time since the last rewind reaches the mode's
                // number of minutes.
                if (m_ScenRwMode == (int)SIM_SCENREW_MODE.RW_COLD_START)
                    rewind = (startType == 2);
                else if (m_ScenRwMode > (int)SIM_SCENREW_MODE.RW_COLD_START)
                {
                    // Modes below RW_MINUTES count in hours from mode 1, so mode 3 waits (3-1) x
                    // 60 = 120 minutes. From RW_MINUTES upward the mode value itself is the number
                    // of minutes.
                    int minutes = (m_ScenRwMode < (int)SIM_SCENREW_MODE.RW_MINUTES) ? (m_ScenRwMode - 1) * 60 : m_ScenRwMode;
                    rewind = (DateTime.Now - m_LastRewind).TotalMinutes >= minutes;
                }
            }
            if (rewind)
            {
                m_Sim.Rewind();
                m_LastRewind = DateTime.Now;
            }

            // The flag is cleared before the restart goes out, so a fix reported before this cycle
            // can't end it.
            m_FixArrived = false;
            if (SendTestCmdEvent != null)
                SendTestCmdEvent(this, new SendTestCmdEventArgs(startType, true, true));
        }

        internal void CycleTTFF(double ttff)
        {
            loopItCtrl.m_TTFFSecond = ttff;
            loopItCtrl.UpdateMaxTTFF(ttff);
            loopItCtrl.UpdateAveTTFF(ttff);
            // Because 0 also means there is no minimum yet, the first TTFF of a run always becomes
            // the minimum.
            if (m_MinTTFFSecond == 0 || ttff < m_MinTTFFSecond)
                m_MinTTFFSecond = ttff;
            ShowStats();
        }

        internal void CycleTimeout()
        {
            // Stops the TTFF measurement of the timed-out cycle before counting the timeout.
            dataSrc.StopTTFFProc();
            loopItCtrl.m_TimeoutCounts++;
            ShowStats();
        }

        internal void LogCycle(string row)
        {
            // Each row starts with the mode name and ends with a newline. The current cycle number
            // and the mode are passed along with it.
            dataSrc.LogTestModeData(m_ModeNames[(int)nTestModeType] + "," + row + "\n", (int)loopItCtrl.m_CountNumb, (int)nTestModeType);
        }

        internal void ShowTestState(TMODE_FSM_STATE state, double sec)
        {
            lblCycle.Text = loopItCtrl.m_CountNumb + " / " + loopItCtrl.m_TotalCount;
            lblState.Text = state + " " + sec.ToString("F0") + " s";
        }

        private void ShowStats()
        {
            lblCycle.Text = loopItCtrl.m_CountNumb + " / " + loopItCtrl.m_TotalCount;
            // A maximum of 0 means no TTFF has been counted this run, so the TTFF labels show a
            // dash while the timeout count still shows.
            bool any = loopItCtrl.m_MaxTTFFSecond > 0;
            lblLast.Text = any ? loopItCtrl.m_TTFFSecond.ToString("F1") : "-";
            lblMin.Text = any ? m_MinTTFFSecond.ToString("F1") : "-";
            lblMax.Text = any ? loopItCtrl.m_MaxTTFFSecond.ToString("F1") : "-";
            lblAvg.Text = any ? loopItCtrl.m_AveTTFFSecond.ToString("F2") : "-";
            lblTimeouts.Text = loopItCtrl.m_TimeoutCounts.ToString();
        }

        public void UpdatePosFixTTFF(IntTypeEventArgs e)
        {
            // Param1 is in milliseconds, so 32500 becomes 32.5 s.
            m_FixTTFFSec = e.Param1 / 1000.0;
            m_FixArrived = true;
        }

        public void UpdateNavInfo(int navState)
        {
            m_NavState = navState;
            // The time stamp lets the FSM tell reports that arrived after a mute from older ones.
            m_NavTime = DateTime.Now;
        }

        public void UpdateTrkInfo(SatTrkInfoEventArgs e)
        {
            // A report whose source is outside the table is dropped, but it still updates the
            // tracking time.
            if (e.SatSrc >= 0 && e.SatSrc < m_TrkInfo.Length)
                m_TrkInfo[e.SatSrc] = e;
            m_TrkTime = DateTime.Now;
        }

        internal bool NavOn
        {
            // Any non-zero nav state counts as nav on.
            get { return m_NavState != 0; }
        }

        internal bool TrkOn
        {
            // Tracking is on when any source reports at least one tracked satellite.
            get { return Array.Exists(m_TrkInfo, new Predicate<SatTrkInfoEventArgs>(IsTracking)); }
        }

        private static bool IsTracking(SatTrkInfoEventArgs t)
        {
            return t != null && t.SatTrkCount > 0;
        }

        /// <summary>
        /// Count, C/N0 min and max of GPS, GLONASS and BEIDOU, as the monitor mode's CSV columns.
        /// </summary>
        internal string TrkInfoCsv()
        {
            string csv = "";
            foreach (SAT_SRC_TYPE src in new[] { SAT_SRC_TYPE.SRC_GPS, SAT_SRC_TYPE.SRC_GLONASS, SAT_SRC_TYPE.SRC_BDS })
            {
                SatTrkInfoEventArgs t = m_TrkInfo[(int)src];
                // A source with no report gives three empty columns, so the columns line up. For
                // example, only GPS reporting 8 satellites at 30 to 45 gives 8,30,45 followed by
                // six commas.
                csv += (csv.Length > 0 ? "," : "") + (t == null ? ",," : t.SatTrkCount + "," + t.CnoMin + "," + t.CnoMax);
            }
            return csv;
        }

        /// <summary>
        /// Lists the restart commands of the module's chipset with the test types.
        /// </summary>
        public void UpdateResetTypePerModule(MODULE_SEL_TYPE modType)
        {
            // Only the first five test types have a restart index here. The other types, and
            // module types with no command list, show the plain name.
            int[] startTypes = { 2, 1, 0, 3, 2 };
            System.Collections.Generic.List<string> cmds = null;
            if (modType == MODULE_SEL_TYPE.TYPE_SIRF)
                cmds = PriraLorFuncs.SiRFStartCmdList;
            else if (modType == MODULE_SEL_TYPE.TYPE_STM)
                cmds = PriraLorFuncs.STMStartCmdList;
            else if (modType == MODULE_SEL_TYPE.TYPE_MTK)
                cmds = PriraLorFuncs.MTKStartCmdList;

            // The selection is kept across the rebuild. Before any selection the index is -1,
            // which becomes 0.
            int sel = cmbTestType.SelectedIndex;
            cmbTestType.Items.Clear();
            for (int i = 0; i < m_ModeNames.Length; i++)
            {
                bool hasCmd = (cmds != null && i < startTypes.Length && startTypes[i] < cmds.Count);
                cmbTestType.Items.Add(m_ModeNames[i] + (hasCmd ? "  (" + cmds[startTypes[i]] + ")" : ""));
            }
            cmbTestType.SelectedIndex = (sel >= 0) ? sel : 0;
        }
        #endregion

        #region Simulator
        public int ScenRwMode
        {
            get { return m_ScenRwMode; }
            set
            {
                m_ScenRwMode = value;
                // The simulator also gets the new mode, and ArmRestart reads the stored value on
                // each cycle.
                m_Sim.SetRewindMode(value);
            }
        }
        public float InputSigLossComp;
        public SIM_SIGSTEP_SIZE SigStepSize;
        public bool AllChnlSigEn;
        public bool GPSSigEn;
        public bool GLOSigEn;
        public bool BDSSigEn;

        private bool SigEnabled(GNSS_SIM_SIGTYPE sigType)
        {
            switch (sigType)
            {
                case GNSS_SIM_SIGTYPE.GNSS_SIM_GPS: return GPSSigEn;
                case GNSS_SIM_SIGTYPE.GNSS_SIM_GLO: return GLOSigEn;
                case GNSS_SIM_SIGTYPE.GNSS_SIM_BDS: return BDSSigEn;
                default: return AllChnlSigEn;
            }
        }

        /// <summary>
        /// The GPS, GLONASS and BEIDOU levels sent while the simulator runs, as CSV columns.
        /// </summary>
        internal string SimLevelsCsv()
        {
            string csv = "";
            for (int t = (int)GNSS_SIM_SIGTYPE.GNSS_SIM_GPS; t <= (int)GNSS_SIM_SIGTYPE.GNSS_SIM_BDS; t++)
            {
                // With all channels enabled, each column reports the ALL level. Otherwise each
                // column reports its own signal type.
                int src = AllChnlSigEn ? (int)GNSS_SIM_SIGTYPE.GNSS_SIM_ALL : t;
                bool used = m_Sim.Running && (AllChnlSigEn || SigEnabled((GNSS_SIM_SIGTYPE)t));
                // Logged levels include the loss compensation; for example, a current -130 with
                // +2.0 gives -128.0. A column that is not in use stays empty but keeps its comma.
                csv += (t > 1 ? "," : "") + (used ? (m_SigCurr[src] + InputSigLossComp).ToString("+0.0;-0.0") : "");
            }
            return csv;
        }

        public void SetNewSimScen(string scenName)
        {
            m_Sim.SelectScenario(scenName);
        }

        public void StartGSimRun()
        {
            m_Sim.Run();
        }

        public void StopGSimRun()
        {
            m_Sim.Stop();
        }

        public void RewindGSim()
        {
            m_Sim.Rewind();
            m_LastRewind = DateTime.Now;
        }

        public void ResetCurrPwrLevel()
        {
            // Copies the start levels over the current ones, undoing any signal steps.
            Array.Copy(m_SigStart, m_SigCurr, m_SigCurr.Length);
        }

        /// <summary>
        /// Sends the current level plus the loss compensation of every enabled signal to the
        /// simulator, and shows it on the panel.
        /// </summary>
        public void SetGSimWithCurrPwrLevel()
        {
            for (int t = 0; t < m_SigCurr.Length; t++)
            {
                // Only enabled signal types are sent; disabled ones keep their stored level and
                // are not touched.
                if (SigEnabled((GNSS_SIM_SIGTYPE)t))
                    SendLevel((GNSS_SIM_SIGTYPE)t, m_SigCurr[t] + InputSigLossComp);
            }
        }

        private void SendLevel(GNSS_SIM_SIGTYPE sigType, float level)
        {
            m_Sim.SetLevel(sigType, level);
            // The panel's level fields are updated only while the panel is open; the simulator
            // gets the level either way.
            if (spGenWnd == null)
                return;
            StringTypeEventArgs e = new StringTypeEventArgs(level.ToString("+0.0;-0.0"), 0);
            switch (sigType)
            {
                case GNSS_SIM_SIGTYPE.GNSS_SIM_GPS: spGenWnd.UpdateGpsPwrEvent(e); break;
                case GNSS_SIM_SIGTYPE.GNSS_SIM_GLO: spGenWnd.UpdateGloPwrEvent(e); break;
                case GNSS_SIM_SIGTYPE.GNSS_SIM_BDS: spGenWnd.UpdateBdsPwrEvent(e); break;
                default: spGenWnd.UpdateAllChlPwrEvent(e); break;
            }
        }

        /// <summary>
        /// Mutes or restores the signal: through the simulator when it runs, else the operator is
        /// asked to do it.
        /// </summary>
        internal void MuteSignal(bool mute)
        {
            m_SigMuted = mute;
            // Without a running simulator, the operator is prompted through the data source and
            // the flag is set just the same.
            if (m_Sim.Running == false)
            {
                dataSrc.ConfigureSigMute(mute ? "Signal mute: turn the GNSS signal OFF now." : "Signal mute: turn the GNSS signal back ON now.");
            }
            else if (mute)
            {
                // A mute sends negative infinity to each enabled signal and leaves m_SigCurr as it
                // is, so unmuting sends the same levels again.
                for (int t = 0; t < m_SigCurr.Length; t++)
                {
                    if (SigEnabled((GNSS_SIM_SIGTYPE)t))
                        m_Sim.SetLevel((GNSS_SIM_SIGTYPE)t, float.NegativeInfinity);
                }
            }
            else
            {
                SetGSimWithCurrPwrLevel();
            }
        }

        /// <summary>
        /// Lowers the current levels by the step size; below its stop level a signal starts again
        /// at its start level.
        /// </summary>
        internal void StepDownPwrLevel()
        {
            // The step is 0.5 dB for HALF_DB and 1 dB for any other step size.
            float step = (SigStepSize == SIM_SIGSTEP_SIZE.HALF_DB) ? 0.5f : 1.0f;
            for (int t = 0; t < m_SigCurr.Length; t++)
            {
                m_SigCurr[t] -= step;
                // A NaN stop level never compares as less, so a signal with no stop level keeps
                // stepping down. For example, with start -130, stop -140 and a 1 dB step, the
                // level goes from -140 to -141 and is then reset to -130.
                if (m_SigCurr[t] < m_SigStop[t])
                    m_SigCurr[t] = m_SigStart[t];
            }
            if (m_Sim.Running)
                SetGSimWithCurrPwrLevel();
        }

        private static bool ParseLevel(string level, out float val)
        {
            // The invariant culture makes the dot the decimal separator whatever the system
            // locale, so "-130.5" always parses.
            return float.TryParse(level, NumberStyles.Float, CultureInfo.InvariantCulture, out val);
        }

        public bool SetSigStartLevel(string level, GNSS_SIM_SIGTYPE sigType)
        {
            float val;
            if (ParseLevel(level, out val) == false)
                return false;
            // Setting the start level also resets the current level and sends it at once with the
            // compensation, even for a signal type that is not enabled. Text that does not parse
            // changes nothing and returns false.
            m_SigStart[(int)sigType] = val;
            m_SigCurr[(int)sigType] = val;
            SendLevel(sigType, val + InputSigLossComp);
            return true;
        }

        public void SetSigStopLevel(string level, GNSS_SIM_SIGTYPE sigType)
        {
            float val;
            if (ParseLevel(level, out val))
                m_SigStop[(int)sigType] = val;
        }

        public void SetStartStopSigLevels(string stopLevel, string startLevel, GNSS_SIM_SIGTYPE sigType)
        {
            SetSigStopLevel(stopLevel, sigType);
            SetSigStartLevel(startLevel, sigType);
        }

        public void UpdatePwrLevelSigComp(string lossComp)
        {
            float val;
            // Text that does not parse leaves the compensation unchanged.
            if (ParseLevel(lossComp, out val))
                SetSigCompLevel(val);
        }

        public void SetSigCompLevel(float val)
        {
            InputSigLossComp = val;
            // A new compensation is applied at once to every enabled signal.
            SetGSimWithCurrPwrLevel();
        }

        public string GetSimGENScnFilePath(string scnPath)
        {
            // The scenario's folder is used when it exists. Otherwise, including for a null or
            // empty path, the default folder is used.
            string dir = string.IsNullOrEmpty(scnPath) ? null : Path.GetDirectoryName(scnPath);
            return dataSrc.GetSimGENScnFilePath(Directory.Exists(dir) ? dir : m_DefaultPath);
        }

        private void OpenSimPanel()
        {
            // Only one panel exists at a time; a second click brings the open panel to the front.
            if (spGenWnd == null)
            {
                spGenWnd = new SpGenWnd(this);
                spGenWnd.MdiParent = MdiParent;
                spGenWnd.SpGenWndClosingEvent += new SpGenWnd.SpGenWndClosingEventHandler(SpGenWnd_Closing);
                spGenWnd.Show();
            }
            else
            {
                spGenWnd.Activate();
            }
        }

        private void SpGenWnd_Closing(object sender, FormClosingEventArgs e)
        {
            // Clearing the reference on close lets the next click create a new panel and stops
            // SendLevel from updating a closed one.
            spGenWnd = null;
        }
        #endregion
    }
}
