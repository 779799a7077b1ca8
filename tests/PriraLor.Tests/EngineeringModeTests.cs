using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class EngineeringModeTests
    {
        public EngineeringModeTests()
        {
            TestEnv.Init();
        }

        /// <summary>One epoch: GGA (with the fix quality given), GSA, GSV and RMC.</summary>
        private static IEnumerable<string> Epoch(int sec, string fix)
        {
            string utc = "1000" + sec.ToString("00") + ".00";
            string lat = "4500." + sec.ToString("0000"), lon = "00900." + sec.ToString("0000");
            yield return TestEnv.Nmea("GPGGA," + utc + "," + lat + ",N," + lon + ",E," + fix + ",04,0.9,120.5,M,47.0,M,,");
            yield return TestEnv.Nmea("GPGSA,A,3,01,03,06,11,,,,,,,,,1.6,0.9,1.3");
            yield return TestEnv.Nmea("GPGSV,1,1,04,01,45,030,42,03,60,120,40,06,30,200,38,11,20,270,35");
            yield return TestEnv.Nmea("GPRMC," + utc + ",A," + lat + ",N," + lon + ",E,12.3,87.5,141226,,,A");
        }

        /// <summary>Opens Engineering Tools as the menu item does, behind the check, for a log.</summary>
        private static JalvemexEngToolWnd OpenEngTool(MainForm form, string log)
        {
            TestEnv.SetField(form, "m_EngConfigRun", true);   // as a successful entry would
            TestEnv.Call(form, "engineeringToolStripMenuItem_Click", form, EventArgs.Empty);
            JalvemexEngToolWnd wnd = TestEnv.Field<JalvemexEngToolWnd>(form, "jalvemexEngToolWnd");
            TestEnv.Field<TextBox>(wnd, "tbxEngBaseFilePath").Text = log;
            TestEnv.Field<CheckBox>(wnd, "chbEngPosStats").Checked = true;
            TestEnv.Field<CheckBox>(wnd, "chbEngSatsInfo").Checked = true;
            TestEnv.Field<ComboBox>(wnd, "cmbModuleType").SelectedIndex = 3;   // STMicro
            TestEnv.Field<Button>(wnd, "btnStartProcess").PerformClick();
            return wnd;
        }

        /// <summary>The program has ended the engineering run (and shown its message box).</summary>
        private static bool RunEnded(MainForm form)
        {
            return TestEnv.Field<string>(form, "m_ReplayStatusStr").StartsWith("[Replay File Closed");
        }

        [Fact]
        public void EngineeringToolsProcessALogIntoPosStatsAndSatsInfo()
        {
            string log = Path.Combine(TestEnv.SettingsDir, "englog.txt");
            string second = Path.Combine(TestEnv.SettingsDir, "englog2.txt");
            File.WriteAllLines(log, Enumerable.Range(0, 4).SelectMany(i => Epoch(i, "1")));
            using (MainForm form = new MainForm())
            {
                form.Show();
                JalvemexEngToolWnd wnd = OpenEngTool(form, log);
                List<string> boxes = MessageBoxes.During(() => Assert.True(ReceiverStandIn.PumpUntil(() => RunEnded(form), 10000)));
                Assert.Equal(new[] { "Processing for engineering files complete!" }, boxes);
                // The button now closes the window; a second log in the same run of the program
                // starts again from TimeStep 0. Its first epoch has no RMC and only GLONASS.
                TestEnv.Field<Button>(wnd, "btnStartProcess").PerformClick();
                File.WriteAllLines(second, Epoch(0, "1").Where(l => !l.Contains("RMC") && !l.Contains("GSV"))
                    .Concat(new[] { TestEnv.Nmea("GLGSV,1,1,02,65,40,030,41,72,30,120,39") }).Concat(Epoch(1, "1")));
                // A log picked by browsing before a module is chosen does not enable Start.
                TestEnv.Call(form, "engineeringToolStripMenuItem_Click", form, EventArgs.Empty);
                wnd = TestEnv.Field<JalvemexEngToolWnd>(form, "jalvemexEngToolWnd");
                TestEnv.Field<CheckBox>(wnd, "chbEngPosStats").Checked = true;
                MessageBoxes.During(() => TestEnv.Field<Button>(wnd, "btnBrowseEngFilePath").PerformClick(), second);
                Assert.False(TestEnv.Field<Button>(wnd, "btnStartProcess").Enabled);
                OpenEngTool(form, second);
                MessageBoxes.During(() => Assert.True(ReceiverStandIn.PumpUntil(() => RunEnded(form), 10000)));
                form.Close();
            }
            Assert.StartsWith("100000,0,", File.ReadAllLines(Path.Combine(TestEnv.SettingsDir, "englog2_PosStats.csv"))[1]);
            // Missing values keep their columns: GLONASS comes under its own block, after GPS's 29.
            string[] row = File.ReadAllLines(Path.Combine(TestEnv.SettingsDir, "englog2_SatsInfo.csv"))[1].Split(',');
            Assert.Equal(new[] { "100000", "", "1", "120.5", "" }, new[] { row[0], row[5], row[6], row[7], row[8] });
            Assert.Equal("GLO,65,41,72,39", string.Join(",", row.Skip(8 + 29)));
            // A row is written when the next epoch starts: four epochs give three rows.
            string[] pos = File.ReadAllLines(Path.Combine(TestEnv.SettingsDir, "englog_PosStats.csv"));
            Assert.Equal(4, pos.Length);
            Assert.Equal("100001,1,1,1,4,4,42,38.8,35", string.Join(",", pos[2].Split(',').Take(9)));
            Assert.Equal(new[] { "45.00000167", "9.00000167", "", "", "", "1.6", "0.9", "1.3" }, pos[2].Split(',').Skip(26));
            string[] sats = File.ReadAllLines(Path.Combine(TestEnv.SettingsDir, "englog_SatsInfo.csv"));
            Assert.Equal("100002,1,45.00000333,9.00000333,12.300,87.500,1,120.5,GPS,1,42,3,40,6,38,11,35", sats[3]);
        }

        [Fact]
        public void AbortedEngineeringRunEndsOnceAndClosesItsWindow()
        {
            string log = Path.Combine(TestEnv.SettingsDir, "engbig.txt");
            File.WriteAllLines(log, Enumerable.Range(0, 2000).SelectMany(i => Epoch(i % 60, "1")));
            using (MainForm form = new MainForm())
            {
                form.Show();
                JalvemexEngToolWnd wnd = OpenEngTool(form, log);
                List<string> boxes = MessageBoxes.During(delegate
                {
                    // The worker waits on the form to size its progress bar, so this abort comes first.
                    TestEnv.Field<Button>(wnd, "btnStartProcess").PerformClick();
                    Assert.True(ReceiverStandIn.PumpUntil(() => RunEnded(form), 10000));
                    wnd.Close();
                    Application.DoEvents();
                });
                Assert.Equal(new[] { "Processing for engineering files stopped." }, boxes);
                Assert.Null(TestEnv.Field<JalvemexEngToolWnd>(form, "jalvemexEngToolWnd"));

                // Closed mid-run, the window stops its worker without an error box.
                wnd = OpenEngTool(form, log);
                Assert.Empty(MessageBoxes.During(() => wnd.Close()));
                Assert.Null(TestEnv.Field<JalvemexEngToolWnd>(form, "jalvemexEngToolWnd"));
                form.Close();
            }
            Assert.Empty(File.ReadAllLines(Path.Combine(TestEnv.SettingsDir, "engbig_PosStats.csv")));
        }

        [Fact]
        public void NavStateMonitoringPostsLossAndRegainOfTheFix()
        {
            string csv = Path.Combine(TestEnv.SettingsDir, "NavStateTest.csv");
            using (MainForm form = new MainForm())
            {
                form.Show();
                TestEnv.SetField(form, "m_EngConfigRun", true);   // as a successful entry would
                DataSrc ds = TestEnv.Field<DataSrc>(form, "dataSrc");
                // The menu item asks for the log file, opens it and the monitor window.
                Assert.Empty(MessageBoxes.During(() => TestEnv.Call(form, "navStateTestToolStripMenuItem_Click", form, EventArgs.Empty), csv));
                NavStatesMonitorWnd wnd = TestEnv.Field<NavStatesMonitorWnd>(form, "navStatesMonitorWnd");

                string[] fixes = { "1", "1", "1", "1", "1", "1", "1", "0", "0", "1" };
                for (int i = 0; i < fixes.Length; i++)
                    foreach (string line in Epoch(i, fixes[i]))
                    {
                        byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
                        ds.ReadNMEA(data, (uint)data.Length);
                    }
                // Clicked again, it asks whether to close the log; Yes closes it.
                List<string> boxes = MessageBoxes.During(() => TestEnv.Call(form, "navStateTestToolStripMenuItem_Click", form, EventArgs.Empty));
                Assert.Single(boxes);
                Assert.StartsWith("Do you want to close the log file", boxes[0]);

                DataGridView grid = TestEnv.Field<DataGridView>(wnd, "dgNavStates");
                Assert.Equal(new[] { "1|1|$GPGGA|100007.00|0", "2|2|$GPGGA|100009.00|1" },
                             grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { 0, 2, 3, 4, 7 }.Select(c => r.Cells[c].Value))));
                form.Close();
            }
            string[] rows = File.ReadAllLines(csv);
            Assert.Equal(4, rows.Length);
            Assert.StartsWith("Seq#, PC Time, Trigger", rows[0]);
            Assert.EndsWith(",1,$GPGGA,100007.00,4500.0007,00900.0007,0", rows[1]);
            Assert.StartsWith("Log file closed at:", rows[3]);
        }

        [Fact]
        public void SpaceTogglesPauseAndTypedEntryNeverEnablesEngineeringMode()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The NMEA Monitor's focused command box is read-only, so Space pauses there.
                TestEnv.Call(form, "LaunchNMEAMonitorWnd");
                Application.DoEvents();
                TestEnv.Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.True(TestEnv.Field<bool>(form, "isPaused"));
                TestEnv.Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.False(TestEnv.Field<bool>(form, "isPaused"));

                // The Space that pauses and continues does not also press a view's focused button.
                TestEnv.Call(form, "LaunchScatterPlotWnd");
                Button set = TestEnv.Field<Button>(TestEnv.Field<ScatterPlot>(form, "scatterPlot"), "btnSetCurrPosAsRef");
                int clicks = 0;
                set.Click += (s, a) => clicks++;
                set.Focus();
                Application.DoEvents();
                Message keyUp = Message.Create(set.Handle, 0x0101, (IntPtr)Keys.Space, IntPtr.Zero);   // WM_KEYUP, as the button gets it
                MessageBoxes.During(() => TestEnv.Call(set, "ProcessKeyMessage", keyUp));   // a press would show one
                Assert.True(TestEnv.Field<bool>(form, "isPaused"));
                MessageBoxes.During(() => TestEnv.Call(set, "ProcessKeyMessage", keyUp));
                Assert.False(TestEnv.Field<bool>(form, "isPaused"));
                Assert.Equal(0, clicks);

                // A space typed into a child window's grid cell only goes into the cell.
                TestEnv.Call(form, "LaunchUserCmdsWnd");
                DataGridView grid = TestEnv.Field<DataGridView>(TestEnv.Field<UserCommandsWnd>(form, "userCommandsWnd"), "dgvUserCmds");
                grid.Focus();
                grid.CurrentCell = grid[0, 0];
                grid.BeginEdit(true);
                Application.DoEvents();
                TestEnv.Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.False(TestEnv.Field<bool>(form, "isPaused"));

                // Typing without an open entry collects nothing.
                TestEnv.Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('E'));
                Assert.Equal("", TestEnv.Field<string>(form, "m_EEntryPW"));

                // An open entry collects up to the password length, then closes without success.
                TestEnv.SetField(form, "m_EngConfigEntryOn", true);
                foreach (char c in "ENGPW")
                    TestEnv.Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs(c));
                Assert.Equal("ENGPW", TestEnv.Field<string>(form, "m_EEntryPW"));
                TestEnv.Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('1'));
                Assert.False(TestEnv.Field<bool>(form, "m_EngConfigEntryOn"));
                Assert.False(TestEnv.Field<bool>(form, "m_EngConfigRun"));
                Assert.False(TestEnv.Field<ToolStripMenuItem>(form, "engineeringToolsToolStripMenuItem").Enabled);

                // The timeout closes an entry that is left open.
                TestEnv.SetField(form, "m_EngConfigEntryOn", true);
                for (int i = 0; i < 17; i++)
                    TestEnv.Call(form, "OnTimer", TestEnv.Field<object>(form, "TID_SEC_TIMEOUT"), EventArgs.Empty);
                Assert.False(TestEnv.Field<bool>(form, "m_EngConfigEntryOn"));
                form.Close();
            }
        }

        [Fact]
        public void PosStatsRowHoldsTheDistanceBetweenRmcAndImuPositions()
        {
            using (MainForm form = new MainForm())
            {
                DataSrc ds = TestEnv.Field<DataSrc>(form, "dataSrc");
                string file = Path.Combine(TestEnv.SettingsDir, "dist_PosStats.csv");
                ds.OpenEngPosStatsRecord(file);
                ds.PostForEngProcessing("100001", ENG_SRCDATA_TYPE.UTC_TIME);   // header, then the row starts
                ds.PostForEngProcessing(new NP_DATA_RMC { nDataValid = 'A', dLatitude = 45.001, dLongitude = 9.0 }, ENG_SRCDATA_TYPE.RMC_DATA);
                ds.PostForEngProcessing(new DATA_MODRIMU1T { dLatitude = 45.0, dLongitude = 9.0 }, ENG_SRCDATA_TYPE.IMU1T_DATA);
                ds.PostForEngProcessing("100002", ENG_SRCDATA_TYPE.UTC_TIME);   // writes the row
                ds.CloseEngPosStatsRecord();

                string[] row = File.ReadAllLines(file)[1].Split(',');
                Assert.Equal("100001", row[0]);
                Assert.Equal("111.2", row[30]);   // 0.001 degree of latitude
                Assert.Equal("0", row[29]);
            }
        }
    }
}
