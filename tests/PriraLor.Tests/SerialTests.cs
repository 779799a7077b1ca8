/*
 * Runs the main form against a ReceiverStandIn serial port and checks the status text, parsed
 * fixes, command menus, logs, baud search and failure handling. GGA reads the static parser's GGA
 * data and Status reads the main status label. Most waits go through ReceiverStandIn.PumpUntil
 * with a time limit in milliseconds.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    /// <summary>
    /// The serial link to the receiver stand-in: connect, commands, restart and TTFF, logs,
    /// auto-baud, disconnect, and the failure paths.
    /// </summary>
    public class SerialTests
    {
        public SerialTests()
        {
            TestEnv.Init();
        }

        private static NP_DATA_GGA GGA()
        {
            NP_DATA_GGA gga;
            DataSrc.m_NMEAParser32.GetGGAData(out gga);
            return gga;
        }

        private static string Status(MainForm form)
        {
            return TestEnv.Field<ToolStripStatusLabel>(form, "mainWndStatusLabel").Text;
        }

        [Fact]
        public void ConnectSendBasicCommandColdStartTTFFAndDisconnect()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(2))
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataSrc ds = form.dataSrc;
                string msgLog = Path.Combine(TestEnv.SettingsDir, "serial_msg.txt");
                // The status label must name both the port and the 9600 rate.
                Assert.True(ds.OpenCommPort(rx.PortName, "9600", "SL869-V2", Parity.None, 8, StopBits.One));
                Assert.Contains("Connected [" + rx.PortName + ", Baud 9600]", Status(form));
                Assert.True(ReceiverStandIn.PumpUntil(() => GGA().nGPSQuality == 1, 8000));
                // Both values are rounded to one decimal, so 24.78 and the parsed value must both
                // come out as 24.8.
                Assert.Equal(24.78, GGA().dLatitude, 1);

                // The MTK chipset's Basic Commands file filled the menu; its first item is $PMTK000.
                TestEnv.Call(form, "LaunchNMEAMonitorWnd");
                ds.OpenLogMsgFileRecord(msgLog);
                ToolStripMenuItem item0 = TestEnv.Field<ToolStripMenuItem>(form, "BasicCmdDescrItem0");
                Assert.Equal("Test (ack)", item0.Text);
                item0.PerformClick();
                // The click sends the command, and the log must show its acknowledgement within 4
                // s.
                Assert.True(ReceiverStandIn.PumpUntil(() => File.ReadAllText(msgLog).Contains("$PMTK001,0,3*30"), 4000));

                // Cold start: the fix drops, and the next fix carries a TTFF of about 2 s.
                TestEnv.Call(form, "PerformBuiltInTests", 2, true, true);
                // The fix must drop within 3 s, and m_NewTTFFTime must turn positive within 6 s
                // and land between 1 and 4 s.
                Assert.True(ReceiverStandIn.PumpUntil(() => GGA().nGPSQuality == 0, 3000));
                Assert.True(ReceiverStandIn.PumpUntil(() => TestEnv.Field<double>(form, "m_NewTTFFTime") > 0, 6000));
                Assert.InRange(TestEnv.Field<double>(form, "m_NewTTFFTime"), 1.0, 4.0);
                // The log is closed before it is read in full.
                ds.CloseMsgRecordFile();
                string log = File.ReadAllText(msgLog);
                Assert.Contains("$PMTK000*32", log);
                Assert.Contains("$PMTK103*30", log);
                Assert.Contains("$PMTK001,103,3*32", log);

                // Disconnecting must close the port, report it in the status label and hide the
                // basic command items.
                TestEnv.Call(form, "disconnectStripMenuItem_Click", null, EventArgs.Empty);
                Assert.False(ds.IsSerialPortOpen());
                Assert.EndsWith("Data source disconnected", Status(form));
                Assert.False(item0.Visible);
                form.Close();
            }
        }

        [Fact]
        public void RawLogHoldsReceivedAndSentBytesAndMessageLogTimestampedLines()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn())
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataSrc ds = form.dataSrc;
                string raw = Path.Combine(TestEnv.SettingsDir, "raw.txt");
                string msg = Path.Combine(TestEnv.SettingsDir, "msg.txt");
                Assert.True(ds.OpenCommPort(rx.PortName, "9600", "NON-SPECIFIC", Parity.None, 8, StopBits.One));
                // Timestamps are switched on before the logs open, so every message line carries
                // one.
                ds.LogTimestamp = true;
                ds.OpenLogRawDataRecord(raw);
                ds.OpenLogMsgFileRecord(msg);
                // The sent command goes into both logs ahead of the received data, so it is the
                // first message line.
                ds.LogCmdToFiles("$PMTK000*32");
                // Two GGA sentences received means both logs also hold incoming data.
                Assert.True(ReceiverStandIn.PumpUntil(() => GGA().uRxCount >= 2, 4000));
                ds.CloseCommPort();
                // Fio.Close ends both logs; the raw writer was left open before.
                ds.fileIo.Close();
                Assert.False(ds.fileIo.IsRawDataRecordFileOpened());

                string rawText = File.ReadAllText(raw);
                Assert.Contains("$PMTK000*32", rawText);
                Assert.Contains("$GNGGA,", rawText);
                // The raw log's second line must carry a checksum marker.
                Assert.Contains("*", rawText.Split('\n')[1]);
                string[] msgLines = File.ReadAllLines(msg);
                // Message lines must start with HH:MM:SS:mmm followed by a comma.
                Assert.Matches(@"^\d\d:\d\d:\d\d:\d{3},\$PMTK000\*32$", msgLines[0]);
                Assert.Contains(msgLines, l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\d\d:\d\d:\d\d:\d{3},\$GNGGA,"));
            }
        }

        [Fact]
        public void AutoBaudFindsTheReceiversRate()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(12, 38400))
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The port is opened at 19200, and the NMEA mode handler must end up connected at
                // 38400.
                Assert.True(form.dataSrc.OpenCommPort(rx.PortName, "19200", "NON-SPECIFIC", Parity.None, 8, StopBits.One));
                TestEnv.Call(form, "setToNMEAModeToolStripMenuItem_Click", null, EventArgs.Empty);
                // The wait result is not asserted; the EndsWith check after it fails with the
                // label's actual text instead.
                ReceiverStandIn.PumpUntil(() => Status(form).Contains("Connected [" + rx.PortName + ", Baud 38400]"), 20000);
                Assert.EndsWith("Connected [" + rx.PortName + ", Baud 38400]", Status(form));
                Assert.Equal("38400", form.dataSrc.CurrBaud);
                form.dataSrc.CloseCommPort();
                form.Close();
            }
        }

        /// <summary>The pixels of a part of a control, as the screen shows them.</summary>
        private static int[] OnScreen(Control c, Rectangle part)
        {
            // The 300 ms pump comes first so the control can paint.
            ReceiverStandIn.PumpUntil(() => false, 300);
            // part is given in client coordinates and turned into a screen rectangle.
            Rectangle r = c.RectangleToScreen(part);
            using (Bitmap bmp = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                int[] px = new int[r.Width * r.Height];
                for (int i = 0; i < px.Length; i++)
                    px[i] = bmp.GetPixel(i % r.Width, i / r.Width).ToArgb();
                return px;
            }
        }

        [Fact]
        public void ConnectDialogConnectsAndComesBackOnTopOfTheMonitor()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn(2))
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.Location = Point.Empty;  // on the screen, whatever placement was saved
                ToolStripMenuItem commPort = TestEnv.Field<ToolStripMenuItem>(form, "commPortStripMenuItem");
                commPort.PerformClick();
                // The dialog belongs to the DataSrc and is fetched by reflection.
                ConnectDlg dlg = TestEnv.Field<ConnectDlg>(form.dataSrc, "connectToGPSWnd");
                TestEnv.Field<ComboBox>(dlg, "cbCOMPort").Text = rx.PortName;
                // A 100 by 80 area at client point (12, 15), captured while the dialog shows for
                // the first time.
                Rectangle labels = new Rectangle(12, 15, 100, 80);
                int[] shown = OnScreen(dlg, labels);
                TestEnv.Field<Button>(dlg, "btnConnect").PerformClick();
                Assert.Contains("Connected [" + rx.PortName, Status(form));
                // A successful connect must hide the dialog.
                Assert.False(dlg.Visible);

                TestEnv.Field<ToolStripMenuItem>(form, "disconnectStripMenuItem").PerformClick();
                TestEnv.Call(form, "LaunchNMEAMonitorWnd");
                // The monitor is moved to where the dialog stands, so the reopened dialog has to
                // draw over it.
                TestEnv.Field<NMEAMonitorWnd>(form, "nmeaMonitorWnd").Location = dlg.Location;
                commPort.PerformClick();
                // Identical pixels mean the dialog is once more on top of the monitor.
                Assert.Equal(shown, OnScreen(dlg, labels));
                // The pty is not among the ports listed again, so it is typed again.
                TestEnv.Field<ComboBox>(dlg, "cbCOMPort").Text = rx.PortName;
                TestEnv.Field<Button>(dlg, "btnConnect").PerformClick();
                Assert.Contains("Connected [" + rx.PortName, Status(form));
                form.dataSrc.CloseCommPort();
                form.Close();
            }
        }

        [Fact]
        public void PortThatDoesNotExistIsRefusedWithoutConnecting()
        {
            using (MainForm form = new MainForm())
            {
                // connected records whether ConnectToGPSOKEvent fires.
                bool connected = false;
                form.dataSrc.ConnectToGPSOKEvent += delegate { connected = true; };
                string before = form.dataSrc.CurrPort;
                // A nonexistent path must return false, raise no event, leave the port closed and
                // keep CurrPort as it was.
                Assert.False(form.dataSrc.OpenCommPort("/dev/ttyNoSuchPort", "9600", "SL869-V2", Parity.None, 8, StopBits.One));
                Assert.False(connected);
                Assert.False(form.dataSrc.IsSerialPortOpen());
                Assert.Equal(before, form.dataSrc.CurrPort);
            }
        }
    }
}
