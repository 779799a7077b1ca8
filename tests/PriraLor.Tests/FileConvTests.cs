/*
 * Drives the file conversion window through the main form the way its menu does, feeding it a
 * mixed NMEA log and checking the file it writes. The test writes the source under
 * TestEnv.SettingsDir, opens the window through the private menu handler, fills both path boxes by
 * reflection, runs the convert handler and reads the output once both windows are closed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class FileConvTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so TestEnv.Init runs before each one.
        /// </summary>
        public FileConvTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void LogConvertsToStandardRmcAndGgaWithTwoDigitChecksums()
        {
            string src = Path.Combine(TestEnv.SettingsDir, "conv.txt");
            string outFile = Path.Combine(TestEnv.SettingsDir, "conv.nmea");
            // The first two sentences have no fix (GGA quality 0, RMC status V) and must not
            // appear in the output. The last line carries a PC time prefix that the conversion
            // must strip.
            File.WriteAllLines(src, new[] {
                "$GNGGA,102856.516,,,,,0,00,99.9,,M,,M,,*7B",
                "$GNRMC,102856.516,V,,,,,,,141226,,,N*5B",
                "$GNGGA,102800.516,2446.9561,N,12100.2760,W,1,08,0.9,95.12,M,,,,*0A",
                "$GPRMC,102800.000,A,2446.9561,N,12100.2760,W,0.1,31.66,141226,,*15",
                "$GNRMC,102857.516,A,2446.9561,N,12100.2760,E,0.02,31.66,141226,,,A*47",
                // As the message log writes it with PC time stamps.
                "10:28:58:516,$GNRMC,102858.516,A,2446.9561,N,12100.2760,E,0.02,31.66,141226,,,A*48" });
            using (MainForm form = new MainForm())
            {
                form.Show();
                TestEnv.Call(form, "convertToolStripMenuItem_Click", null, EventArgs.Empty);
                FileConvWnd wnd = TestEnv.Field<FileConvWnd>(form, "fileConvWnd");
                TestEnv.Field<TextBox>(wnd, "tbxSrcFilePath").Text = src;
                TestEnv.Field<TextBox>(wnd, "txbOutputFilePath").Text = outFile;
                // Worked example: 102800.516 becomes 102800, 2446.9561 becomes 2446.956100, and
                // both GN and GP talkers come out as GP.
                TestEnv.Call(wnd, "btnConvert_Click", null, EventArgs.Empty);
                // The assert comes straight after the call, so the conversion is expected to
                // finish inside btnConvert_Click.
                Assert.Equal("Done", TestEnv.Field<Button>(wnd, "btnCancelDone").Text);
                wnd.Close();
                form.Close();
            }
            // No-fix lines are dropped; RMC 2.00 and 2.30 keep their fields and get a checksum.
            Assert.Equal(new[] {
                "$GPGGA,102800,2446.956100,N,12100.276000,W,1,08,0.9,95.12,M,,,,*08",
                "$GPRMC,102800,A,2446.956100,N,12100.276000,W,0.1,31.66,141226,,*0B",
                "$GPRMC,102857,A,2446.956100,N,12100.276000,E,0.02,31.66,141226,,,A*45",
                "$GPRMC,102858,A,2446.956100,N,12100.276000,E,0.02,31.66,141226,,,A*4A" }, File.ReadAllLines(outFile));
        }
    }
}
