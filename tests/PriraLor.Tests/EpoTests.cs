using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class EpoTests
    {
        public EpoTests()
        {
            TestEnv.Init();
        }

        /// <summary>70 EPO records of 60 bytes, the first 32 starting at GPS hour 411432.</summary>
        private static string WriteEpoFile()
        {
            string path = Path.Combine(TestEnv.SettingsDir, "test.epo");
            byte[] epo = new byte[70 * 60];
            for (int i = 0; i < 70; i++)
            {
                // Records 0–31 share the first hour, 32–63 are 6 hours later and 64–69 are 12
                // hours later, which gives the three sets asserted below.
                int hour = 411432 + 6 * (i / 32);
                // The hour is stored in the first three bytes, low byte first.
                epo[i * 60] = (byte)hour;
                epo[i * 60 + 1] = (byte)(hour >> 8);
                epo[i * 60 + 2] = (byte)(hour >> 16);
                // Each record is tagged with its 1-based number.
                epo[i * 60 + 3] = (byte)(i + 1);
            }
            File.WriteAllBytes(path, epo);
            return path;
        }

        [Fact]
        public void ToolUpdateSendsTheFileAndSwitchesBack()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn())
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataSrc data = form.dataSrc;
                Assert.True(data.OpenCommPort(rx.PortName, "9600", "SL869-V2", Parity.None, 8, StopBits.One));
                typeof(MainForm).GetMethod("LaunchMTKHostMgrWnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                FileDLCtrl ctrl = TestEnv.Field<FileDLCtrl>(form, "fileDLCtrl");
                MTKHostMgrWnd wnd = TestEnv.Field<MTKHostMgrWnd>(form, "mtkHostMgrWnd");
                TextBox status = TestEnv.Field<TextBox>(wnd, "tbStatus");
                TextBox messages = TestEnv.Field<TextBox>(wnd, "tbMessages");

                // The command codes are passed through unchanged, and each call must report
                // success before the next is sent.
                Assert.True(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(0, rx.PortName, 0, 0)));
                Assert.True(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(6, "9600", 0, 0)));
                Assert.True(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(2, WriteEpoFile(), 9600, 10)));

                // After the last packet the port is reopened and the status is queried; the
                // stand-in answers with what it received: 70 records = 3 sets from week 2449.
                ReceiverStandIn.PumpUntil(() => status.Text != "", 15000);
                // Read before CloseCommPort, which would otherwise make the check meaningless.
                bool reopened = data.IsSerialPortOpen();
                data.CloseCommPort();
                form.Close();
                // The asserts come after cleanup, so a failing assert still leaves the port
                // closed.
                Assert.Equal("Sets: 3  From: 2026-12-13 00:00  To: 2026-12-13 18:00", status.Text);
                Assert.Contains("EPO packet 23 ack: OK", messages.Text);
                // The packet counts agree with three records per packet: 70 records need 24
                // packets and 32 need 11. The last ack is numbered 23, so packet numbers start at
                // 0.
                Assert.Contains("All 24 EPO packets have been sent!", messages.Text);
                Assert.True(reopened);
            }
        }

        [Fact]
        public void RestartReportRunsTimeAidingAndHostUpdateWhileTheWindowIsOpen()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(2))
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataSrc data = form.dataSrc;
                Assert.True(data.OpenCommPort(rx.PortName, "9600", "SL869-V2", Parity.None, 8, StopBits.One));
                typeof(MainForm).GetMethod("LaunchMTKHostMgrWnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                MTKHostMgrWnd wnd = TestEnv.Field<MTKHostMgrWnd>(form, "mtkHostMgrWnd");
                TextBox status = TestEnv.Field<TextBox>(wnd, "tbStatus");
                TextBox messages = TestEnv.Field<TextBox>(wnd, "tbMessages");
                TestEnv.Field<TextBox>(wnd, "tbEpoFile").Text = WriteEpoFile();

                // A hot start: the stand-in reports $PMTK010,001, on which the window aids the
                // receiver with the time and sends it the file's first segment (32 records).
                typeof(MainForm).GetMethod("PerformBuiltInTests", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { 0, true, true });
                ReceiverStandIn.PumpUntil(() => status.Text != "", 15000);
                data.CloseCommPort();
                form.Close();
                Assert.Contains("SysTime aiding sent: $PMTK740,", messages.Text);
                Assert.Contains("All 11 EPO packets have been sent!", messages.Text);
                Assert.Equal("Sets: 1  From: 2026-12-13 00:00  To: 2026-12-13 06:00", status.Text);
            }
        }

        [Fact]
        public void UnknownCommandReturnsFalseAndANonNumericRateThrows()
        {
            using (MainForm form = new MainForm())
            using (FileDLCtrl ctrl = new FileDLCtrl(form.dataSrc, form))
            {
                form.Show();
                // Success for code 0 shows that the command parses even with an unopenable port
                // name.
                Assert.True(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(0, "none", 0, 0)));
                // Codes 8 and -1 return false rather than throwing.
                Assert.False(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(8, null, 0, 0)));
                Assert.False(ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(-1, null, 0, 0)));
                // A non-numeric argument for code 7 surfaces as FormatException instead of false.
                Assert.Throws<FormatException>(() => ctrl.FileDLCtrlCmdFeature(this, new SysAidCmdArgs(7, "fast", 0, 0)));
            }
        }
    }
}
