/*
 * Runs LoopIt! restart cycles end to end and checks the CSV record each run writes, along with the
 * test-mode controller's timer and worker. OpenLoopIt connects the main form to a ReceiverStandIn
 * port, sets the module selection fields by reflection, opens the window from its menu item and
 * waits for a fix. RunTest then types the cycle settings, opens a fresh record file, starts the
 * test and waits until the controller clears m_LoopItInProgress. The assertions read the CSV by
 * position: a parameter line, the header, one row per cycle and a closing line.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class LoopItTests
    {
        public LoopItTests()
        {
            TestEnv.Init();
        }

        private static string[] RunTest(LoopItWnd wnd, DataSrc data, TEST_MODE_TYPE mode, int cycles, int timeoutSec)
        {
            // A new GUID for every run keeps two runs in one test from writing to the same CSV.
            string csv = Path.Combine(TestEnv.SettingsDir, "loopit-" + Guid.NewGuid().ToString("N") + ".csv");
            // The combo index is taken from the enum value, so the order of TEST_MODE_TYPE must
            // match the order of the combo items.
            wnd.cmbTestType.SelectedIndex = (int)mode;
            // Typed, as a user does.
            wnd.numCycles.Text = cycles.ToString();
            // A delay of 0 between cycles keeps the run short.
            wnd.numDelay.Text = "0";
            wnd.numTimeout.Text = timeoutSec.ToString();
            data.fileIo.OpenTestModeRecordFile(csv);
            wnd.StartTheTest();
            // PumpUntil must return true once the flag clears, within 40000 ms for the whole run;
            // a false return fails the test before the CSV is read.
            Assert.True(ReceiverStandIn.PumpUntil(() => !wnd.loopItCtrl.m_LoopItInProgress, 40000));
            return File.ReadAllLines(csv);
        }

        /// <summary>
        /// Connects to the stand-in as an MTK module, opens LoopIt! from its menu item and, as a
        /// user does, waits for the receiver's fix.
        /// </summary>
        private static LoopItWnd OpenLoopIt(MainForm form, ReceiverStandIn rx)
        {
            form.Show();
            // The port is opened at 9600 baud, 8 data bits, no parity and one stop bit, with
            // NON-SPECIFIC passed as the chipset name.
            Assert.True(form.dataSrc.OpenCommPort(rx.PortName, "9600", "NON-SPECIFIC", Parity.None, 8, StopBits.One));
            // The module as a product selection leaves it (its command menus are not needed).
            TestEnv.SetField(form, "m_ModSelOrDetected", true);
            TestEnv.SetField(form, "m_ModNameSelOrDetected", "SL871");
            TestEnv.SetField(form, "m_ModuleSelType", MODULE_SEL_TYPE.TYPE_MTK);
            // PerformClick goes through the menu item's own handler, so the window is created the
            // way a user would create it.
            TestEnv.Field<ToolStripMenuItem>(form, "loopItTestToolStripMenuItem").PerformClick();
            // The window is handed back only after the parser's GGA shows a nonzero quality, so
            // the first cycle starts from a fix.
            Assert.True(ReceiverStandIn.PumpUntil(() =>
            {
                NP_DATA_GGA gga;
                DataSrc.m_NMEAParser32.GetGGAData(out gga);
                return gga.nGPSQuality > 0;
            }, 10000));
            return TestEnv.Field<LoopItWnd>(form, "loopItWnd");
        }

        [Fact]
        public void TwoColdStartCyclesAgainstTheReceiverStandInLogTheirTTFFAndAverage()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(2))
            using (MainForm form = new MainForm())
            {
                LoopItWnd wnd = OpenLoopIt(form, rx);
                DataSrc data = form.dataSrc;

                // Two cold start cycles, each with a 15 s timeout.
                string[] lines = RunTest(wnd, data, TEST_MODE_TYPE.TMODE_COLD_START, 2, 15);

                Assert.StartsWith("Cycle Params: Cold Start; Cycles 2", lines[0]);
                Assert.Equal("Seq#, PC Time, Type, Data Tag, TTFF Second, GPS dBm, GLONASS dBm, BEIDOU dBm", lines[1]);
                // Rows 2 and 3 are the two cycles. Column 3 is the data tag and column 4 the TTFF,
                // which is parsed with the invariant culture because the CSV uses a dot.
                string[][] rows = lines.Skip(2).Take(2).Select(l => l.Split(',')).ToArray();
                Assert.Equal(new[] { "1", "2" }, rows.Select(r => r[0]));
                Assert.All(rows, r => Assert.Equal("FIX", r[3]));
                double[] ttff = rows.Select(r => double.Parse(r[4], CultureInfo.InvariantCulture)).ToArray();
                Assert.All(ttff, t => Assert.InRange(t, 1.5, 6));
                // The controller's average and maximum must match the logged TTFFs within 0.06 s;
                // for example, 2.1 and 2.3 give an average of 2.2 and a maximum of 2.3.
                Assert.Equal(ttff.Average(), wnd.loopItCtrl.m_AveTTFFSecond, 0.06);
                Assert.Equal(ttff.Max(), wnd.loopItCtrl.m_MaxTTFFSecond, 0.06);
                // The closing line sits at index 4, so exactly two cycle rows were written.
                Assert.StartsWith("Log file closed at:", lines[4]);
                data.CloseCommPort();
                form.Close();
            }
        }

        [Fact]
        public void ACycleWithoutAFixTimesOutAndIsLoggedAsTimeout()
        {
            using (MainForm form = new MainForm())
            {
                DataSrc data = form.dataSrc;
                // No receiver: the restart goes nowhere, so no fix arrives.
                LoopItWnd wnd = new LoopItWnd(false, MODULE_SEL_TYPE.TYPE_MTK, data, TestEnv.SettingsDir);
                wnd.Show();

                // One cycle with a 1 s timeout.
                string[] lines = RunTest(wnd, data, TEST_MODE_TYPE.TMODE_COLD_START, 1, 1);

                // In order: the type, the TIMEOUT tag, 1 in the TTFF column (the timeout used) and
                // three empty dBm columns.
                Assert.EndsWith(",Cold Start,TIMEOUT,1,,,", lines[2]);
                Assert.Equal(1u, wnd.loopItCtrl.m_TimeoutCounts);
                // With no fix in the run, the average TTFF stays 0.
                Assert.Equal(0, wnd.loopItCtrl.m_AveTTFFSecond);

                // Typed over again for a second run, which takes the numbers the window shows.
                lines = RunTest(wnd, data, TEST_MODE_TYPE.TMODE_COLD_START, 2, 1);
                // The second cycle's row is lines[3], so the cycle count for this run comes from
                // the retyped box and both cycles time out.
                Assert.StartsWith("Cycle Params: Cold Start; Cycles 2;", lines[0]);
                Assert.EndsWith(",Cold Start,TIMEOUT,1,,,", lines[3]);
                wnd.Close();
            }
        }

        /// <summary>
        /// The receiver stand-in cabled to the simulator stand-in: each cycle's muted signal takes
        /// the receiver's fix, and the cycle ends with the time that took.
        /// </summary>
        [Fact]
        public void NavLossCyclesEndWhenTheMutedSignalTakesTheFix()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(2, 0, TestEnv.SettingsDir))
            using (MainForm form = new MainForm())
            {
                LoopItWnd wnd = OpenLoopIt(form, rx);
                // The simulator is given its scenario, started, has all channels enabled and gets
                // a start level of -130.0 for every system before the run begins.
                wnd.SetNewSimScen("open sky");
                wnd.StartGSimRun();
                wnd.AllChnlSigEn = true;
                wnd.SetSigStartLevel("-130.0", GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);

                string[] lines = RunTest(wnd, form.dataSrc, TEST_MODE_TYPE.TMODE_NAV_LOSS, 2, 15);

                wnd.StopGSimRun();
                Assert.StartsWith("Cycle Params: Nav Loss; Cycles 2", lines[0]);
                string[][] rows = lines.Skip(2).Take(2).Select(l => l.Split(',')).ToArray();
                // Column 5 holds the tag and column 6 the seconds from the muted signal to the
                // lost fix, which must fall in 0.1 to 3 s.
                Assert.All(rows, r => Assert.Equal("NAV LOST", r[5]));
                Assert.All(rows, r => Assert.InRange(double.Parse(r[6], CultureInfo.InvariantCulture), 0.1, 3));
                // Disconnect also stops the nav-state service that the mode started.
                TestEnv.Field<ToolStripMenuItem>(form, "disconnectStripMenuItem").PerformClick();
                form.Close();
            }
        }

        [Fact]
        public void SimulatorPanelsAllChannelBoxUncheckedWithNoSystemLeavesNoSignalOn()
        {
            // A null DataSrc is passed because the panel is exercised without any connection.
            LoopItWnd wnd = new LoopItWnd(false, MODULE_SEL_TYPE.TYPE_MTK, null, TestEnv.SettingsDir);
            wnd.Show();
            TestEnv.Call(wnd, "btnSimPanel_Click", wnd, EventArgs.Empty);
            SpGenWnd panel = TestEnv.Field<SpGenWnd>(wnd, "spGenWnd");
            // With no system checked, switching the all-channel box on and then off must leave
            // AllChnlSigEn false.
            foreach (string box in new[] { "chbGPSEn", "chbGLOEn", "chbBDSEn" })
                TestEnv.Field<CheckBox>(panel, box).Checked = false;
            CheckBox all = TestEnv.Field<CheckBox>(panel, "chbAllChnlEn");
            all.Checked = true;
            all.Checked = false;
            Assert.False(wnd.AllChnlSigEn);
            wnd.Close();
        }

        [Fact]
        public void TheTimerMovesOnlyWaitingStatesAndEachWaitCountsAnew()
        {
            LoopItWnd wnd = new LoopItWnd(false, MODULE_SEL_TYPE.TYPE_MTK, null, TestEnv.SettingsDir);
            TestModeCtrl ctrl = wnd.testModeCtrl;
            // The controller is driven directly through a TestHandleCtrl, with no test running.
            TestHandleCtrl handle = new TestHandleCtrl(wnd);
            ctrl.SetNewTestHandle(null, handle);
            // afterTimeout sets a state, starts a 1 s timer, waits 1.3 s with a condition that
            // never ends the wait early, and returns the state the timer left.
            Func<TMODE_FSM_STATE, TMODE_FSM_STATE> afterTimeout = state =>
            {
                ctrl.SetFSMState((int)state);
                ctrl.StartTMDTimerInSec(1);
                ReceiverStandIn.PumpUntil(() => false, 1300);
                return (TMODE_FSM_STATE)ctrl.GetFSMState();
            };

            Assert.Equal(TMODE_FSM_STATE.GNSS_ARMED_TIMEOUT, afterTimeout(TMODE_FSM_STATE.GNSS_ARMED));
            Assert.Equal(TMODE_FSM_STATE.READ_MEASPOS_TIMEOUT, afterTimeout(TMODE_FSM_STATE.READ_MEASPOS_RESP));
            // TEST_DELAY is not one of the waiting states, so the timer leaves it unchanged.
            Assert.Equal(TMODE_FSM_STATE.TEST_DELAY, afterTimeout(TMODE_FSM_STATE.TEST_DELAY));

            // A wait started again before the timeout counts from its own start.
            ctrl.SetFSMState((int)TMODE_FSM_STATE.GNSS_ARMED);
            ctrl.StartTMDTimerInSec(1);
            ReceiverStandIn.PumpUntil(() => false, 700);
            // Worked example: the restart at 700 ms counts anew, so at 1300 ms only 600 ms of the
            // new 1 s wait have passed and the state must still be GNSS_ARMED.
            ctrl.StartTMDTimerInSec(1);
            ReceiverStandIn.PumpUntil(() => false, 600);
            Assert.Equal(TMODE_FSM_STATE.GNSS_ARMED, (TMODE_FSM_STATE)ctrl.GetFSMState());

            // Disposed while its tick worker runs, the controller still ends that worker.
            ctrl.InitializeTModeFSMWorker();
            ctrl.StartTModeService();
            // The worker is fetched by reflection before Dispose so that its IsBusy can still be
            // polled afterwards.
            System.ComponentModel.BackgroundWorker worker = TestEnv.Field<System.ComponentModel.BackgroundWorker>(ctrl, "m_TModeFSMBW");
            ctrl.Dispose();
            Assert.True(ReceiverStandIn.PumpUntil(() => !worker.IsBusy, 2000));
            wnd.Dispose();
        }
    }
}
