using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    /// <summary>
    /// The Views windows opened from their menu items and fed by a replayed file through
    /// DataSrc (Fio.ReadLog is what the replay timer runs once per tick).
    /// </summary>
    public class ViewWindowTests
    {
        public ViewWindowTests()
        {
            TestEnv.Init();
        }

        static string Dm(double deg, int width)
        {
            int d = (int)deg;
            return d.ToString("D" + width) + ((deg - d) * 60).ToString("00.000000", CultureInfo.InvariantCulture);
        }

        internal static double Lat(int t) { return 47.5 + t * 1e-5; }
        internal static double Lon(int t) { return 8.5 + t * 2e-5; }

        /// <summary>
        /// One epoch a second from 10:00:00: GGA, GSA and GSV of GPS, GLONASS, Galileo and BeiDou,
        /// RMC. The fix moves north-east; epochs from noFix on have no fix.
        /// </summary>
        internal static string ReplayFile(int seconds, int noFix)
        {
            StringBuilder sb = new StringBuilder();
            string[] gsa = { "GPGSA,A,3,03,07,11,", "GLGSA,A,3,65,,,", "GAGSA,A,3,05,,,", "BDGSA,A,3,09,,," };
            string[] gsv = { "GPGSV,1,1,04,03,40,045,41,07,20,135,35,11,60,225,30,16,10,315,25", "GLGSV,1,1,02,65,50,090,38,66,30,270,28",
                "GAGSV,1,1,02,05,45,180,36,12,15,000,22", "BDGSV,1,1,02,09,70,300,40,14,25,120,31" };
            for (int t = 0; t < seconds; t++)
            {
                bool fix = t < noFix;
                string tm = "1000" + t.ToString("D2") + ".00";
                string pos = fix ? Dm(Lat(t), 2) + ",N," + Dm(Lon(t), 3) + ",E" : ",,,";
                sb.Append(TestEnv.Nmea("GPGGA," + tm + "," + pos + (fix ? ",1,06,0.9,420.0,M,47.5,M,," : ",0,00,99.9,,M,,M,,")) + "\r\n");
                foreach (string s in gsa)
                    sb.Append(TestEnv.Nmea(fix ? s + ",,,,,,,,,1.6,0.9,1.3" : s.Substring(0, 8) + "1,,,,,,,,,,,,,99.9,99.9,99.9") + "\r\n");
                foreach (string s in gsv)
                    sb.Append(TestEnv.Nmea(s) + "\r\n");
                sb.Append(TestEnv.Nmea("GPRMC," + tm + "," + (fix ? "A," : "V,") + pos + ",1.9,45.0,141226,,,A") + "\r\n");
            }
            string path = Path.Combine(TestEnv.SettingsDir, "replay" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        internal static MainForm OpenWithView(string menuText)
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            ToolStripMenuItem views = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == "Views");
            views.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == menuText).PerformClick();
            Application.DoEvents();
            return form;
        }

        internal static void Replay(MainForm form, string file, int epochs)
        {
            form.dataSrc.fileIo.OpenReplayFile(file);
            form.dataSrc.fileIo.StopPlayFile();
            for (int i = 0; i < epochs; i++)
            {
                form.dataSrc.fileIo.ReadLog();
                Application.DoEvents();
            }
        }

        static T Child<T>(MainForm form) where T : Form
        {
            return form.MdiChildren.OfType<T>().Single();
        }

        static string Text(Control c, string name)
        {
            return c.Controls.Find(name, true).Single().Text;
        }

        [Fact]
        public void NavigationStatesShowTheLastFix()
        {
            using (MainForm form = OpenWithView("Navigation States"))
            {
                Replay(form, ReplayFile(3, 99), 3);
                PanelStatusWnd wnd = Child<PanelStatusWnd>(form);
                Assert.Equal("10:00:02", Text(wnd, "lblUTCTime"));
                Assert.Equal(Lat(2).ToString("F7"), Text(wnd, "lblLatitude"));
                Assert.Equal(Lon(2).ToString("F7"), Text(wnd, "lblLongitude"));
                Assert.Equal("3D", Text(wnd, "lblFixMode"));
                Assert.Equal("6", Text(wnd, "lblSatsUsed"));
                Assert.Equal("0.9", Text(wnd, "lblHDOP"));
                form.Close();
            }
        }

        [Fact]
        public void SignalQualityKeepsBarsPerConstellation()
        {
            using (MainForm form = OpenWithView("Signal Quality"))
            {
                Replay(form, ReplayFile(2, 99), 2);
                List<NP_SAT_INFO>[] sats = TestEnv.Field<List<NP_SAT_INFO>[]>(Child<SignalQuality>(form), "m_Sats");
                Assert.Equal(new[] { 4, 2, 2, 2 }, sats.Select(s => s.Count).ToArray());
                Assert.Equal(new[] { 41, 35, 30, 25 }, sats[0].Select(s => s.nSignalQuality).ToArray());
                Assert.Equal(new[] { 1, 1, 1, 0 }, sats[0].Select(s => s.bUsedInSolution).ToArray());
                Assert.Equal(40, sats[3][0].nSignalQuality);
                form.Close();
            }
        }

        [Fact]
        public void ViewWindowsComeBackWhereTheyWereLeft()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                ToolStripMenuItem views = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == "Views");
                Type[] types = { typeof(PanelStatusWnd), typeof(SignalQuality), typeof(AzimuthElevation), typeof(DataPlots) };
                string[] items = { "Navigation States", "Signal Quality", "Azimuth Elevation", "Data Charts" };
                for (int v = 0; v < types.Length; v++)
                {
                    ToolStripItem item = views.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == items[v]);
                    item.PerformClick();
                    Form wnd = form.MdiChildren.Single(f => f.GetType() == types[v]);
                    wnd.Bounds = new System.Drawing.Rectangle(37, 41, 333, 222);
                    wnd.Close();
                    item.PerformClick();
                    wnd = form.MdiChildren.Single(f => f.GetType() == types[v]);
                    Assert.Equal(new System.Drawing.Rectangle(37, 41, 333, 222), wnd.Bounds);
                    wnd.Close();
                }
                form.Close();
            }
        }

        [Fact]
        public void SkyPlotKeepsAzimuthAndElevation()
        {
            using (MainForm form = OpenWithView("Azimuth Elevation"))
            {
                Replay(form, ReplayFile(2, 99), 2);
                List<CAzimuthElevationWndSatData>[] sats = TestEnv.Field<List<CAzimuthElevationWndSatData>[]>(Child<AzimuthElevation>(form), "m_Sats");
                CAzimuthElevationWndSatData glo = sats[1].Single(s => s.m_nPRN == 66);
                Assert.Equal(270, glo.m_dAzimuth);
                Assert.Equal(30, glo.m_dElevation);
                Assert.Equal(0, glo.m_bUsedInSolution);
                Assert.Equal(1, sats[2].Single(s => s.m_nPRN == 5).m_bUsedInSolution);
                form.Close();
            }
        }

        [Fact]
        public void DataChartsSampleFixesOnlyAndClearOnNewReference()
        {
            using (MainForm form = OpenWithView("Data Charts"))
            {
                Replay(form, ReplayFile(6, 4), 6);
                DataPlots wnd = Child<DataPlots>(form);
                List<double[]> samples = TestEnv.Field<List<double[]>>(wnd, "m_Samples");
                Assert.Equal(4, samples.Count);
                // Sample 3: 3e-5 degrees north (3.3 m) and 6e-5 degrees east (4.5 m at 47.5 N).
                Assert.Equal(3.34, samples[3][2], 1);
                Assert.Equal(4.52, samples[3][1], 1);
                Assert.Equal(6, samples[3][4]);
                // The DOPs are those of the GSA that follows the GGA of the same second.
                Assert.Equal(0.9, samples[0][5]);
                wnd.ClearDataPlot();
                Assert.Empty(samples);
                form.Close();
            }
        }

        [Fact]
        public void DataOverviewAddsOneRowPerSecond()
        {
            using (MainForm form = OpenWithView("Data Overview"))
            {
                Replay(form, ReplayFile(3, 99), 3);
                DataGridView grid = (DataGridView)Child<DataOverviewWnd>(form).Controls.Find("dgDataOverview", true).Single();
                Func<string, DataGridViewRow> second = tm => grid.Rows.Cast<DataGridViewRow>().Single(r => tm.Equals(r.Cells["TimeColumn"].Value));
                Assert.Equal(Lat(1).ToString("F7"), second("10:00:01").Cells["LatitudeColumn"].Value);
                Assert.Equal("3D", second("10:00:01").Cells["ModeColumn"].Value);
                Assert.Equal(Lon(2).ToString("F7"), second("10:00:02").Cells["LongitudeColumn"].Value);
                Assert.Null(grid.Rows[grid.Rows.Count - 1].Cells["TimeColumn"].Value);
                form.Close();
            }
        }

        [Fact]
        public void ScatterPlotOffsetsFollowANewReference()
        {
            using (MainForm form = OpenWithView("Scatter Plot"))
            {
                ScatterPlot wnd = Child<ScatterPlot>(form);
                // An epoch without a fix first, as after a cold start: it is no position.
                string file = ReplayFile(4, 99);
                File.WriteAllText(file, File.ReadAllText(ReplayFile(1, 0)) + File.ReadAllText(file));
                Replay(form, file, 3);
                Assert.Equal("2", Text(wnd, "lblSamples"));
                // Averaged mode: the first fix is the reference, so the second is 1.1 m north.
                Assert.Equal(1.11, double.Parse(Text(wnd, "lblDeltaN")), 1);
                // A reference 1e-4 degrees (11.1 m) south of the first fix, as RefPosFeature sets it.
                wnd.ResetData(0);
                wnd.SetReferencePos((Lat(0) - 1e-4).ToString("F6", CultureInfo.InvariantCulture), Lon(0).ToString("F6", CultureInfo.InvariantCulture), true);
                // Unchecking and checking "use reference" again must keep the new reference.
                CheckBox used = (CheckBox)wnd.Controls.Find("cbRefPosUsed", true).Single();
                used.Checked = false;
                used.Checked = true;
                Assert.True(used.Checked);
                Assert.Equal(SPW_REF_POS_MODE.SPW_REF_POS_FIXED, wnd.m_nReferencePositionMode);
                form.dataSrc.fileIo.ReadLog();
                form.dataSrc.fileIo.ReadLog();
                Application.DoEvents();
                Assert.Equal("2", Text(wnd, "lblSamples"));
                Assert.Equal(Lat(3).ToString("F6"), Text(wnd, "lblLatitude"));
                Assert.InRange(double.Parse(Text(wnd, "lblDeltaN")), 14.3, 14.5);
                form.Close();
            }
        }
    
        /// <summary>
        /// A double-click on a received line in the NMEA monitor puts its header, without the
        /// "Recv <<<: " tag, into the custom monitor's filter; once added, the custom monitor
        /// shows only those sentences.
        /// </summary>
        [Fact]
        public void CustomMonitorFiltersTheHeaderCopiedFromTheNmeaMonitor()
        {
            using (MainForm form = OpenWithView("NMEA Monitor"))
            {
                ToolStripMenuItem views = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == "Views");
                views.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.Replace("&", "") == "Custom Messages").PerformClick();
                string file = ReplayFile(3, 99);
                Replay(form, file, 1);
                NMEAMonitorWnd monitor = Child<NMEAMonitorWnd>(form);
                ListBox rx = (ListBox)monitor.Controls.Find("lbRx", true).Single();
                rx.SelectedIndex = rx.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains("$GPGGA"));
                typeof(NMEAMonitorWnd).GetMethod("lbRx_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor, new object[] { rx, EventArgs.Empty });
                CustomMonitorWnd custom = Child<CustomMonitorWnd>(form);
                ComboBox filter = (ComboBox)custom.Controls.Find("cbCustomMsgFilter", true).Single();
                Assert.Equal("$GPGGA", filter.Items[0]);
                filter.Text = "$GPGGA";
                ((Button)custom.Controls.Find("btAdd", true).Single()).PerformClick();
                form.dataSrc.fileIo.ReadLog();
                Application.DoEvents();
                ListBox shown = (ListBox)custom.Controls.Find("lbCustomRx", true).Single();
                Assert.NotEmpty(shown.Items);
                Assert.All(shown.Items.Cast<object>(), i => Assert.StartsWith("$GPGGA,100001", i.ToString()));
                // Added a second time, the filter still goes with one Remove.
                ((Button)custom.Controls.Find("btAdd", true).Single()).PerformClick();
                ((Button)custom.Controls.Find("btRemove", true).Single()).PerformClick();
                shown.Items.Clear();
                form.dataSrc.fileIo.ReadLog();
                Application.DoEvents();
                Assert.Empty(shown.Items);
                form.Close();
            }
        }

        static void SetConfig(string key, string value)
        {
            string cfg = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            System.Xml.XmlDocument doc = SettingConfig.GetXMLDocument(cfg);
            doc.Load(cfg);
            XMLConfig.WriteToConfigFile(doc, key, value);
            doc.Save(cfg);
            SettingConfig.CloseXMLDocument(doc);
        }

        /// <summary>
        /// With a raw-data setting that is no number, and the view paused, the NMEA monitor still
        /// sends a typed command and logs it; Copy in the TX box with nothing selected copies nothing.
        /// </summary>
        [Fact]
        public void NmeaMonitorSendsAndLogsATypedCommandWhilePaused()
        {
            using (ReceiverStandIn rx = new ReceiverStandIn())
            using (MainForm form = new MainForm())
            {
                form.Show();
                SetConfig("CmdRawData", "x");
                string msgLog = Path.Combine(TestEnv.SettingsDir, "monitor_msg.txt");
                Assert.True(form.dataSrc.OpenCommPort(rx.PortName, "9600", "SL869-V2", System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One));
                form.dataSrc.OpenLogMsgFileRecord(msgLog);
                List<string> boxes = MessageBoxes.During(() =>
                {
                    TestEnv.Call(form, "LaunchNMEAMonitorWnd");
                    NMEAMonitorWnd monitor = Child<NMEAMonitorWnd>(form);
                    TestEnv.Call(monitor, "toolStripPause_Click", null, EventArgs.Empty);
                    TestEnv.Field<ComboBox>(monitor, "cbComboSend").Text = "PMTK000";
                    TestEnv.Call(monitor, "bSend_Click", null, EventArgs.Empty);
                    TestEnv.Call(monitor, "toolStripMenuItemCopyTx_Click", null, EventArgs.Empty);
                });
                form.dataSrc.CloseMsgRecordFile();
                form.dataSrc.CloseCommPort();
                SetConfig("CmdRawData", "0");
                Assert.Empty(boxes);
                Assert.Contains("Sent >>>: $PMTK000*32", File.ReadAllText(msgLog));
                form.Close();
            }
        }

        /// <summary>
        /// Known points around a reference (averaged mode: the first fix): 10 m east, west,
        /// north and south. Each fix is the parser's live GGA/GSA data with a new-GGA flag, as
        /// the parser leaves it.
        /// </summary>
        [Fact]
        public void ScatterStatisticsOnKnownPoints()
        {
            CNMEAParserWin32 parser = new CNMEAParserWin32(new DataSrc(null));
            using (ScatterPlot wnd = new ScatterPlot(parser, "", "", false))
            {
                wnd.Show();
                NP_DATA_GGA gga;
                NP_DATA_GSA gsa;
                parser.GetGGAData(out gga);
                parser.GetGSAData(out gsa);
                // The reference's half microdegree keeps the truncation to whole microdegrees exact: +-90
                // microdegrees of latitude and +-133 of longitude are 10.0 m at 47.5 N.
                double[,] points = { { 0, 0 }, { 0, 133 }, { 0, -133 }, { 90, 0 }, { -90, 0 }, { 30, 0 } };
                for (int i = 0; i < points.GetLength(0); i++)
                {
                    gga.dLatitude = 47.5000005 + points[i, 0] * 1e-6;
                    gga.dLongitude = 8.5000005 + points[i, 1] * 1e-6;
                    gga.nNumOfSatsInUse = 8;
                    gsa.dHDOP = (i == 5) ? 5.0 : 0.9;
                    gga.bNewGGA = 1;
                    wnd.UpdateScatterPlot(ref parser);
                }
                // The last fix is above the HDOP threshold: a sample, but not in the statistics.
                Assert.Equal("6", Text(wnd, "lblSamples"));
                Assert.Equal("5", Text(wnd, "lblAvgCount"));
                Assert.InRange(double.Parse(Text(wnd, "lbl2DRMSError")), 17.85, 17.95);
                Assert.InRange(double.Parse(Text(wnd, "lblCEPError")), 7.42, 7.52);
                Assert.InRange(double.Parse(Text(wnd, "lblDeltaN")), -10.05, -9.95);
                Assert.InRange(double.Parse(Text(wnd, "lblDeltaE")), -0.1, 0.1);
                // A fixed reference just north of 8 S (band M) and a fix 10 m south of it (band L):
                // both southern, both with the false northing.
                wnd.SetReferencePos("-7.999955", "8.500000", true);
                gga.dLatitude = -8.000045;
                gga.dLongitude = 8.5;
                gsa.dHDOP = 0.9;
                gga.bNewGGA = 1;
                wnd.UpdateScatterPlot(ref parser);
                Assert.InRange(double.Parse(Text(wnd, "lblDeltaN")), -10.5, -9.5);
            }
            // The designer's constructor too gives a form that disposes, and one that shows.
            new ScatterPlot().Dispose();
            using (ScatterPlot wnd = new ScatterPlot())
                wnd.Show();
        }

        /// <summary>
        /// Stands between the map's browser control and Mono's browser engine (a null engine
        /// here, which drops the address): passes every call on, and keeps the address of each
        /// navigation.
        /// </summary>
        private class NavigationRecorder : RealProxy
        {
            private readonly object m_Target;
            private readonly NavigationRecorder m_Owner;
            public volatile string m_Address;
            public volatile int m_Thread;

            public NavigationRecorder(Type iface, object target, NavigationRecorder owner) : base(iface)
            {
                m_Target = target;
                m_Owner = owner ?? this;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                MethodInfo method = (MethodInfo)call.MethodBase;
                if (method.Name == "Go" && call.ArgCount > 0 && call.Args[0] is string)
                {
                    m_Owner.m_Thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    m_Owner.m_Address = (string)call.Args[0];
                }
                object ret = method.Invoke(m_Target, call.Args);
                if (method.Name == "get_Navigation")
                    ret = new NavigationRecorder(method.ReturnType, ret, m_Owner).GetTransparentProxy();
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void MapButtonShowsTheReplayedPositionInTheMapWindow()
        {
            using (MainForm form = OpenWithView("Scatter Plot"))
            {
                Replay(form, ReplayFile(4, 99), 4);
                // The map window as the program opens it; its browser engine then goes through the recorder.
                TestEnv.Call(form, "LaunchMapWnd");
                WebBrowser browser = TestEnv.Field<WebBrowser>(TestEnv.Field<MapWnd>(form, "mapWnd"), "wBrowsMap");
                FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.NonPublic | BindingFlags.Instance);
                NavigationRecorder recorder = new NavigationRecorder(host.FieldType, host.GetValue(browser), null);
                host.SetValue(browser, recorder.GetTransparentProxy());

                // The scatter plot's Map button hands on the last fix it shows, that of 10:00:03.
                TestEnv.Call(Child<ScatterPlot>(form), "btnMap_Click", null, EventArgs.Empty);
                Assert.True(ReceiverStandIn.PumpUntil(() => recorder.m_Address != null, 5000));
                Assert.Equal("http://maps.google.com/maps?q=" + Lat(3).ToString("F6") + "," + Lon(3).ToString("F6"), recorder.m_Address);
                // The browser control is driven from the UI thread, where it was made.
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, recorder.m_Thread);
                form.Close();
            }
        }
    }
}
