using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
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

        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        private static string Nmea(string body)
        {
            int cs = body.Aggregate(0, (c, ch) => c ^ ch);
            return "$" + body + "*" + cs.ToString("X2");
        }

        /// <summary>One epoch: GGA (with the fix quality given), GSA, GSV and RMC.</summary>
        private static IEnumerable<string> Epoch(int sec, string fix)
        {
            string utc = "1000" + sec.ToString("00") + ".00";
            string lat = "4500." + sec.ToString("0000"), lon = "00900." + sec.ToString("0000");
            yield return Nmea("GPGGA," + utc + "," + lat + ",N," + lon + ",E," + fix + ",04,0.9,120.5,M,47.0,M,,");
            yield return Nmea("GPGSA,A,3,01,03,06,11,,,,,,,,,1.6,0.9,1.3");
            yield return Nmea("GPGSV,1,1,04,01,45,030,42,03,60,120,40,06,30,200,38,11,20,270,35");
            yield return Nmea("GPRMC," + utc + ",A," + lat + ",N," + lon + ",E,12.3,87.5,141226,,,A");
        }

        /// <summary>Opens Engineering Tools as the menu item does, behind the check, for a log.</summary>
        private static JalvemexEngToolWnd OpenEngTool(MainForm form, string log, List<int> closed)
        {
            SetField(form, "m_EngConfigRun", true);   // as a successful entry would
            form.CloseEngFilesEvent = e => closed.Add(e.Param1);   // instead of its message box
            Call(form, "engineeringToolStripMenuItem_Click", form, EventArgs.Empty);
            JalvemexEngToolWnd wnd = (JalvemexEngToolWnd)Field(form, "jalvemexEngToolWnd");
            ((TextBox)Field(wnd, "tbxEngBaseFilePath")).Text = log;
            ((CheckBox)Field(wnd, "chbEngPosStats")).Checked = true;
            ((CheckBox)Field(wnd, "chbEngSatsInfo")).Checked = true;
            ((ComboBox)Field(wnd, "cmbModuleType")).SelectedIndex = 3;   // STMicro
            ((Button)Field(wnd, "btnStartProcess")).PerformClick();
            return wnd;
        }

        [Fact]
        public void EngineeringToolsProcessALogIntoPosStatsAndSatsInfo()
        {
            string log = Path.Combine(TestEnv.SettingsDir, "englog.txt");
            File.WriteAllLines(log, Enumerable.Range(0, 4).SelectMany(i => Epoch(i, "1")));
            List<int> closed = new List<int>();
            using (MainForm form = new MainForm())
            {
                form.Show();
                OpenEngTool(form, log, closed);
                Assert.True(ReceiverStandIn.PumpUntil(() => closed.Count > 0, 10000));
                Assert.Equal(new[] { 1 }, closed);
                form.Close();
            }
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
            List<int> closed = new List<int>();
            using (MainForm form = new MainForm())
            {
                form.Show();
                JalvemexEngToolWnd wnd = OpenEngTool(form, log, closed);
                // The worker waits on the form to size its progress bar, so this abort comes first.
                ((Button)Field(wnd, "btnStartProcess")).PerformClick();
                Assert.True(ReceiverStandIn.PumpUntil(() => closed.Count > 0, 10000));
                wnd.Close();
                Application.DoEvents();
                Assert.Equal(new[] { 0 }, closed);
                Assert.Null(Field(form, "jalvemexEngToolWnd"));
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
                SetField(form, "m_EngConfigRun", true);
                DataSrc ds = (DataSrc)Field(form, "dataSrc");
                // What the menu item does once its file dialog gives the CSV name.
                ds.fileIo.OpenNavStateRecordFile(csv);
                NavStatesMonitorWnd wnd = new NavStatesMonitorWnd();
                wnd.MdiParent = form;
                SetField(form, "navStatesMonitorWnd", wnd);
                wnd.Show();
                ds.StartNavTestSvc();

                string[] fixes = { "1", "1", "1", "1", "1", "1", "1", "0", "0", "1" };
                for (int i = 0; i < fixes.Length; i++)
                    foreach (string line in Epoch(i, fixes[i]))
                    {
                        byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
                        ds.ReadNMEA(data, (uint)data.Length);
                    }
                ds.CloseNavTestSvc();

                DataGridView grid = (DataGridView)Field(wnd, "dgNavStates");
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
                Application.DoEvents();
                Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.True((bool)Field(form, "isPaused"));
                Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.False((bool)Field(form, "isPaused"));

                // Typing without an open entry collects nothing.
                Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('E'));
                Assert.Equal("", Field(form, "m_EEntryPW"));

                // An open entry collects up to the password length, then closes without success.
                SetField(form, "m_EngConfigEntryOn", true);
                foreach (char c in "ENGPW")
                    Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs(c));
                Assert.Equal("ENGPW", Field(form, "m_EEntryPW"));
                Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('1'));
                Assert.False((bool)Field(form, "m_EngConfigEntryOn"));
                Assert.False((bool)Field(form, "m_EngConfigRun"));
                Assert.False(((ToolStripMenuItem)Field(form, "engineeringToolsToolStripMenuItem")).Enabled);

                // The timeout closes an entry that is left open.
                SetField(form, "m_EngConfigEntryOn", true);
                for (int i = 0; i < 17; i++)
                    Call(form, "OnTimer", Field(form, "TID_SEC_TIMEOUT"), EventArgs.Empty);
                Assert.False((bool)Field(form, "m_EngConfigEntryOn"));
                form.Close();
            }
        }

        [Fact]
        public void PosStatsRowHoldsTheDistanceBetweenRmcAndImuPositions()
        {
            using (MainForm form = new MainForm())
            {
                DataSrc ds = (DataSrc)Field(form, "dataSrc");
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
