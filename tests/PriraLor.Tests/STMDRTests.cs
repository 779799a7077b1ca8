/*
 * Checks the ST dead-reckoning sentences end to end. They are replayed through the main form into
 * the DR control panel and the 3D gyro view, and fed raw into a bare DataSrc to confirm that
 * malformed ones are rejected. Boxes reads the texts of one of the panel's TextBox array fields by
 * reflection, in array order.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class STMDRTests
    {
        public STMDRTests()
        {
            TestEnv.Init();
        }

        private static string[] Boxes(STMDRControlWnd wnd, string field)
        {
            return TestEnv.Field<TextBox[]>(wnd, field).Select(b => b.Text).ToArray();
        }

        [Fact]
        public void ReplayedDRSentencesShowInThePanelAndGyroView()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The panel is opened as the menu does it, then the gyro view is opened from the
                // panel's button.
                TestEnv.Call(form, "LaunchDRControlWnd");
                STMDRControlWnd panel = TestEnv.Field<STMDRControlWnd>(form, "stmDRControlWnd");
                ((Button)panel.Controls.Find("btnGyroView", false)[0]).PerformClick();
                STMDR3DGyroDataView view = TestEnv.Field<STMDR3DGyroDataView>(form, "stmDRGyroDataView");
                Assert.NotNull(view);

                string path = Path.Combine(TestEnv.SettingsDir, "dr_replay.txt");
                File.WriteAllLines(path, new[] {
                    TestEnv.Nmea("GPGGA,100000.00,4500.0000,N,00900.0000,E,1,08,0.9,120.5,M,47.0,M,,"),
                    TestEnv.Nmea("PSTMDRSTATE,1000.0,45.000000,9.000000,120.5,87.5,6.30"),
                    TestEnv.Nmea("PSTMDRSTEP,1000.0,6.30,0.250"),
                    TestEnv.Nmea("PSTMDRUPD,1000.0,1,2,3"),
                    TestEnv.Nmea("PSTM3DGYRO,1000.0,0.010,-0.020,1.500,107,0"),
                    TestEnv.Nmea("PSTM3DACC,1000.0,0.100,-0.050,9.810"),
                    TestEnv.Nmea("PSTM3DGYRO,1001.0,0.5,0.6"),           // dropped: adds no row
                    TestEnv.Nmea("PSTMDRCAL,1,0,1"),
                    TestEnv.Nmea("GPRMC,100000.00,A,4500.0000,N,00900.0000,E,12.3,87.5,141226,,,A"),
                });
                DataSrc ds = TestEnv.Field<DataSrc>(form, "dataSrc");
                ds.fileIo.OpenReplayFile(path);
                // Four ticks are allowed for the nine-line file.
                for (int i = 0; i < 4; i++)
                    ds.fileIo.ReadLog();

                // Values are shown without trailing zeros: 45.000000 appears as 45 and 6.30 as
                // 6.3.
                Assert.Equal(new[] { "1000", "45", "9", "120.5", "87.5", "6.3" }, Boxes(panel, "m_StateBoxes"));
                Assert.Equal(new[] { "1000", "6.3", "0.25" }, Boxes(panel, "m_StepBoxes"));
                Assert.Equal(new[] { "1", "0", "1" }, Boxes(panel, "m_CalBoxes"));
                DataGridView grid = TestEnv.Field<DataGridView>(view, "dgGyroDataView");
                // The single row joins the gyro fields (time, three axes, odometer count, reverse
                // flag) with the three PSTM3DACC axes.
                Assert.Equal(new[] { "1000", "0.01", "-0.02", "1.5", "107", "0", "0.1", "-0.05", "9.81" },
                             grid.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray());
                form.Close();
            }
        }

        [Fact]
        public void MalformedDRSentencesKeepTheLastValues()
        {
            // This DataSrc has no form; parsed values land in the static DataSrc.m_NMEAStm.
            DataSrc ds = new DataSrc(null);
            ds.InitDataSrc(false);
            string[] lines = {
                TestEnv.Nmea("PSTM3DGYRO,1000.0,0.010,-0.020,1.500,107,0"),
                TestEnv.Nmea("PSTM3DGYRO,1001.0,0.5,0.6"),                 // too few fields
                TestEnv.Nmea("PSTM3DGYRO,1002.0,x,0.6,0.7,108,0"),         // not a number
                "$PSTM3DGYRO,1003.0,0.5,0.6,0.7,109,0*00",          // wrong checksum
                TestEnv.Nmea("PSTMDRCAL"),                                  // no data at all
            };
            foreach (string line in lines)
            {
                // Each line is given a CRLF and passed to ReadNMEA as one read.
                byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
                ds.ReadNMEA(data, (uint)data.Length);
            }
            NMEASTM stm = DataSrc.m_NMEAStm;
            // Only the first gyro sentence is accepted, and the three after it must leave its
            // values unchanged.
            Assert.Equal(new[] { 1000.0, 0.01, -0.02, 1.5, 107, 0 }, new[] { stm.GyroTime, stm.GyroX, stm.GyroY, stm.GyroZ, stm.OdoCount, stm.OdoReverse });
            // CalOdo stays 0 because no PSTMDRCAL with data was ever fed.
            Assert.Equal(0.0, stm.CalOdo);
        }
    }
}
