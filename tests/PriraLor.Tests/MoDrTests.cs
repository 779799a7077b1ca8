/*
 * Replays MO-DR logs through the main form and checks what the IMU/Gyro data view and the MO-DR
 * control panel show. Replay writes the lines to a file, opens the panel through the non-public
 * LaunchMODRControlWnd by reflection and clicks its view button. It then calls ReadLog at most
 * once per line, stopping as soon as Fio._logReplayFileData is null. Parsed data lands in the
 * static DataSrc.m_NMEAJalvemex, which the tests also read directly.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class MoDrTests
    {
        public MoDrTests()
        {
            TestEnv.Init();
        }

        /// <summary>
        /// Opens the MO-DR panel as Tools does, the IMU view from its button, and replays the file
        /// one RMC group at a time, as the replay timer does.
        /// </summary>
        private static MODRImuGyroDataView Replay(MainForm form, string[] lines)
        {
            string file = Path.Combine(TestEnv.SettingsDir, "modr.txt");
            File.WriteAllLines(file, lines);
            form.Show();
            typeof(MainForm).GetMethod("LaunchMODRControlWnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            MODRControlWnd panel = TestEnv.Field<MODRControlWnd>(form, "moDRControlWnd");
            // The view button is found by its caption, so changing that text breaks this lookup.
            panel.Controls.OfType<Button>().First(b => b.Text == "IMU/Gyro Data View").PerformClick();
            form.dataSrc.fileIo.OpenReplayFile(file);
            // lines.Length bounds the number of calls, and the null check stops the loop once the
            // replay data is gone.
            for (int i = 0; i < lines.Length && Fio._logReplayFileData != null; i++)
                form.dataSrc.fileIo.ReadLog();
            // DoEvents lets queued UI work run before the controls are read.
            Application.DoEvents();
            return TestEnv.Field<MODRImuGyroDataView>(form, "moDRImuGyroDataView");
        }

        [Fact]
        public void ReplayedImuSentencesFillTheViewGridChartsAndPanel()
        {
            using (MainForm form = new MainForm())
            {
                MODRImuGyroDataView view = Replay(form, new[] {
                    TestEnv.Nmea("GPGGA,103000.00,4527.8520,N,00911.4060,E,1,08,0.9,120.0,M,47.0,M,,"),
                    TestEnv.Nmea("GPRMC,103000.00,A,4527.8520,N,00911.4060,E,0.5,54.7,141226,,,A"),
                    TestEnv.Nmea("PTWSIMURAW,103001.00,9,27,4149555,161,128,596,59,249,1479,1698"),
                    TestEnv.Nmea("PTWSIMURAW,103001.00,10,26,4150272,160,1000,-500,20,1000,-2000,16393"),
                    TestEnv.Nmea("PTWSIMU1T,103001.00,45.4642000,9.1901000,120.0,0.50,54.7"),
                    TestEnv.Nmea("GPRMC,103001.00,A,4527.8520,N,00911.4060,E,0.5,54.7,141226,,,A") });

                DataGridView grid = TestEnv.Field<DataGridView>(view, "dgGyroDataView");
                // Three rows are expected: the two PTWSIMURAW samples and the grid's empty new
                // row, whose first cell is null.
                Assert.Equal(3, grid.Rows.Count);
                string[] row = grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                // Every cell holds a string, and the time 103001.00 is shown as 103001.
                Assert.Equal(new[] { "103001", "10", "26", "4150272", "160", "1000", "-500", "20", "1000", "-2000", "16393" }, row);
                Assert.Equal("9", grid.Rows[0].Cells[1].Value);
                Assert.Null(grid.Rows[2].Cells[0].Value);

                // Only the sample with count 10 reaches the charts: barometer 4150272 >> 12.
                var barom = TestEnv.Field<System.Windows.Forms.DataVisualization.Charting.Series>(view, "m_BaromData");
                // Worked example: 1013 × 4096 = 4149248, so 4150272 >> 12 drops the remaining 1024
                // and gives 1013.
                Assert.Equal(1013, barom.Points.Last().YValue);
                Assert.Equal(2, barom.Points.Count);
                var gyro = TestEnv.Field<System.Windows.Forms.DataVisualization.Charting.Series>(view, "m_GyroSeries");
                // The gyro value is compared to five decimals.
                Assert.Equal(8.7, gyro.Points[0].YValue, 5);
                // Past 30 chart updates the acceleration keeps its scale: 16393 counts are 1 G.
                for (int i = 0; i < 30; i++)
                    view.UpdateMOImuRaw(DataSrc.m_NMEAJalvemex);
                var acc = TestEnv.Field<System.Windows.Forms.DataVisualization.Charting.Series>(view, "m_AccSeries");
                Assert.Equal(1.0, acc.Points[2].YValue, 2);

                MODRControlWnd panel = TestEnv.Field<MODRControlWnd>(form, "moDRControlWnd");
                Label[] panes = TestEnv.Field<Label[]>(panel, "m_Imu1TPanes");
                // The expected text uses ToString("F6") in the current culture, so the decimal
                // separator follows the machine's settings.
                Assert.Equal(45.4642.ToString("F6"), panes[1].Text);
                Assert.Equal(9.1901.ToString("F6"), panes[2].Text);
                form.Close();
            }
        }

        [Fact]
        public void RawSentenceWithTooFewFieldsLeavesTheLastSample()
        {
            using (MainForm form = new MainForm())
            {
                MODRImuGyroDataView view = Replay(form, new[] {
                    TestEnv.Nmea("PTWSIMURAW,103001.00,10,26,4150272,160,1000,-500,20,1000,-2000,16393"),
                    TestEnv.Nmea("GPRMC,103001.00,A,4527.8520,N,00911.4060,E,0.5,54.7,141226,,,A"),
                    TestEnv.Nmea("PTWSIMURAW,103002.00,3,27,4149248"),
                    TestEnv.Nmea("GPRMC,103002.00,A,4527.8520,N,00911.4060,E,0.5,54.7,141226,,,A") });

                // The parser is read directly: the sample with count 10 must survive the
                // four-field sentence that follows it.
                DATA_MODRIMURAW raw = DataSrc.m_NMEAJalvemex.GetMODRImuRawData();
                Assert.Equal(103001.0, raw.dUTC);
                Assert.Equal(10u, raw.uSensCount);
                Assert.Equal(16393, raw.iAccZ);
                // The dropped sentence adds no row: one sample and the grid's new row.
                Assert.Equal(2, TestEnv.Field<DataGridView>(view, "dgGyroDataView").Rows.Count);
                form.Close();
            }
        }
    }
}
