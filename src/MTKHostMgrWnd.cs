/*
 * Builds a fixed layout of buttons and fields for EPO work. It restores the file path, packet
 * pause and aiding altitude from the config file when it is built, and writes them back on close
 * and before sends that use them. Every device action goes out through FileDLCtrlCmdEvent by way
 * of SendCmd, which first starts the download module once; status queries go out instead through
 * MTKHostMgrCmdEvent. The owner feeds results back by calling the public methods:
 * MessagePanelUpdate for acks and text, MTKHostDisUpdate for received sentences,
 * EpoProgBrUpdateStep once per packet, and SetFileDLProtocol when the protocol changes, which also
 * releases the guard against running updates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    /// EPO host manager for MTK modules: sends an EPO file (tool or host update), time aiding and
    /// reference-position aiding through FileDLCtrl, and queries the EPO status. Its settings are
    /// kept in MTKConfig.xml.
    /// </summary>
    public class MTKHostMgrWnd : Form
    {
        public delegate void MTKHostMgrClosingEventHandler(object sender, FormClosingEventArgs e);
        public event MTKHostMgrClosingEventHandler MTKHostMgrClosingEvent;

        /// <summary>
        /// The handler's bool return is taken as success; SendCmd relies on it both for the module
        /// start and for each command.
        /// </summary>
        public delegate bool FileDLCtrlCmdEventHandler(object sender, SysAidCmdArgs e);
        public event FileDLCtrlCmdEventHandler FileDLCtrlCmdEvent;
        public delegate void MTKHostMgrCmdEventHandler(object sender, IntTypeEventArgs e);
        /// <summary>
        /// In this class, QueryEPOStatus is the only sender of this event.
        /// </summary>
        public event MTKHostMgrCmdEventHandler MTKHostMgrCmdEvent;

        /// <summary>
        /// Passed to SetFileDLProtocol to mean the binary protocol; SetFileDLProtocol treats any
        /// other value as NMEA.
        /// </summary>
        private const int FILE_DL_BINARY = 1;
        // The EPO module sends 180 bytes of the file in each packet, then the set-NMEA packet.
        private const int EPO_PACKET_DATA = 180;
        /// <summary>
        /// Host updates count at most this many bytes of the file when the progress bar is sized;
        /// tool updates count the whole file.
        /// </summary>
        private const int EPO_HOST_UPDATE_BYTES = 1920;

        private DataSrc theData;
        /// <summary>
        /// Becomes true after the first successful module start and is never reset here, so
        /// CmdStartDll is sent only until it succeeds once.
        /// </summary>
        private bool m_DllStarted;
        /// <summary>
        /// True while an update runs in binary mode; StartUpdate refuses a second update until
        /// SetFileDLProtocol is called with a value other than FILE_DL_BINARY.
        /// </summary>
        private bool m_Binary;

        private TextBox tbEpoFile;
        private NumericUpDown nudPause;
        private ProgressBar pbEpo;
        private Label lbProto;
        private Label lbRefPos;
        private TextBox tbAlt;
        private TextBox tbStatus;
        private TextBox tbMessages;

        public MTKHostMgrWnd(DataSrc data)
        {
            theData = data;
            Text = "EPO Host Manager";
            ClientSize = new Size(560, 520);
            FormClosing += new FormClosingEventHandler(MTKHostMgrWnd_FormClosing);
            // The reference position lives in the main form and can change while this window is in
            // the background, so the label is refreshed on each activation.
            Activated += new EventHandler(MTKHostMgrWnd_Activated);

            GroupBox gbFile = AddGroup("EPO file", 8, 8, 544, 52);
            tbEpoFile = new TextBox();
            tbEpoFile.SetBounds(10, 20, 430, 22);
            gbFile.Controls.Add(tbEpoFile);
            AddButton(gbFile, "Browse...", 448, 18, 86, new EventHandler(btBrowse_Click));

            GroupBox gbUpdate = AddGroup("EPO update", 8, 64, 544, 110);
            AddButton(gbUpdate, "Tool Update", 10, 20, 100, new EventHandler(btToolUpdate_Click));
            AddButton(gbUpdate, "Host Update", 116, 20, 100, new EventHandler(btHostUpdate_Click));
            AddButton(gbUpdate, "Abort", 222, 20, 80, new EventHandler(btAbort_Click));
            AddLabel(gbUpdate, "Packet pause (ms)", 312, 24, 110);
            nudPause = new NumericUpDown();
            nudPause.SetBounds(424, 21, 60, 22);
            nudPause.Maximum = 2000;
            gbUpdate.Controls.Add(nudPause);
            pbEpo = new ProgressBar();
            pbEpo.SetBounds(10, 52, 524, 20);
            pbEpo.Step = 1;
            gbUpdate.Controls.Add(pbEpo);
            lbProto = AddLabel(gbUpdate, "Protocol: NMEA", 350, 84, 184);

            GroupBox gbAiding = AddGroup("Aiding", 8, 178, 544, 52);
            AddButton(gbAiding, "Time Aiding", 10, 18, 100, new EventHandler(btTimeAiding_Click));
            AddButton(gbAiding, "Position Aiding", 116, 18, 110, new EventHandler(btPosAiding_Click));
            lbRefPos = AddLabel(gbAiding, "", 232, 23, 210);
            AddLabel(gbAiding, "Alt (m)", 444, 23, 44);
            tbAlt = new TextBox();
            tbAlt.SetBounds(488, 20, 46, 22);
            gbAiding.Controls.Add(tbAlt);

            GroupBox gbStatus = AddGroup("EPO status", 8, 234, 544, 52);
            AddButton(gbStatus, "Query Status", 10, 18, 100, new EventHandler(btQueryStatus_Click));
            tbStatus = new TextBox();
            tbStatus.ReadOnly = true;
            tbStatus.SetBounds(116, 20, 418, 22);
            gbStatus.Controls.Add(tbStatus);

            tbMessages = new TextBox();
            tbMessages.Multiline = true;
            tbMessages.ReadOnly = true;
            tbMessages.ScrollBars = ScrollBars.Vertical;
            tbMessages.SetBounds(8, 292, 544, 190);
            tbMessages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(tbMessages);
            Button btClear = AddButton(this, "Clear", 472, 488, 80, new EventHandler(btClear_Click));
            btClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Must run after the controls exist, because it writes the loaded values straight into
            // them.
            LoadSettings();
        }

        private void MTKHostMgrWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written before the owner hears of the close.
            SaveSettings();
            if (MTKHostMgrClosingEvent != null)
                MTKHostMgrClosingEvent(this, e);
        }

        private void MTKHostMgrWnd_Activated(object sender, EventArgs e)
        {
            ShowRefPos();
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            string path = theData.GetMTKEpoFilePath();
            // A null path leaves the current text unchanged.
            if (path != null)
                tbEpoFile.Text = path;
        }

        private void btToolUpdate_Click(object sender, EventArgs e)
        {
            StartUpdate(FileDLCtrl.CmdToolUpdateEpo);
        }

        private void btHostUpdate_Click(object sender, EventArgs e)
        {
            StartUpdate(FileDLCtrl.CmdHostUpdateEpo);
        }

        private void btAbort_Click(object sender, EventArgs e)
        {
            // Abort skips the port check and the guard and is passed on as is.
            SendCmd(FileDLCtrl.CmdAbortUpdate, null, 0, 0);
        }

        private void btTimeAiding_Click(object sender, EventArgs e)
        {
            TimeAiding();
        }

        private void btPosAiding_Click(object sender, EventArgs e)
        {
            PosAiding();
        }

        private void btQueryStatus_Click(object sender, EventArgs e)
        {
            if (PortOpen())
                QueryEPOStatus();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            tbMessages.Clear();
        }

        private GroupBox AddGroup(string text, int x, int y, int w, int h)
        {
            GroupBox gb = new GroupBox();
            gb.Text = text;
            gb.SetBounds(x, y, w, h);
            Controls.Add(gb);
            return gb;
        }

        private Button AddButton(Control parent, string text, int x, int y, int w, EventHandler click)
        {
            Button bt = new Button();
            bt.Text = text;
            bt.SetBounds(x, y, w, 26);
            bt.Click += click;
            parent.Controls.Add(bt);
            return bt;
        }

        private Label AddLabel(Control parent, string text, int x, int y, int w)
        {
            Label lb = new Label();
            lb.Text = text;
            lb.SetBounds(x, y, w, 18);
            parent.Controls.Add(lb);
            return lb;
        }

        private void LoadSettings()
        {
            string xmlFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.MTKConfig);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(xmlFilePath);
            string file = "", pause = "50", alt = "0";
            // Without a config document the defaults are kept: an empty file path, a 50 ms pause
            // and an altitude of 0.
            if (xmlDoc != null)
            {
                xmlDoc.Load(xmlFilePath);
                file = XMLConfig.ReadFromConfigFile(xmlDoc, "EPO File", file);
                pause = XMLConfig.ReadFromConfigFile(xmlDoc, "EPO Packet Pause", pause);
                alt = XMLConfig.ReadFromConfigFile(xmlDoc, "EPO Aiding Alt", alt);
                SettingConfig.CloseXMLDocument(xmlDoc);
            }
            tbEpoFile.Text = file;
            decimal p;
            // Falls back to 50 when the stored text is not a number or lies outside 0 to 2000; for
            // example "3000" becomes 50, so assigning Value cannot throw.
            nudPause.Value = (decimal.TryParse(pause, out p) && p >= 0 && p <= nudPause.Maximum) ? p : 50;
            tbAlt.Text = alt;
        }

        private void SaveSettings()
        {
            string xmlFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.MTKConfig);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(xmlFilePath);
            if (xmlDoc != null)
            {
                xmlDoc.Load(xmlFilePath);
                XMLConfig.WriteToConfigFile(xmlDoc, "EPO File", tbEpoFile.Text);
                XMLConfig.WriteToConfigFile(xmlDoc, "EPO Packet Pause", nudPause.Value.ToString());
                XMLConfig.WriteToConfigFile(xmlDoc, "EPO Aiding Alt", tbAlt.Text);
                xmlDoc.Save(xmlFilePath);
                SettingConfig.CloseXMLDocument(xmlDoc);
            }
        }

        private bool SendCmd(int cmd, string strParam, int param1, int param2)
        {
            // With no subscriber, nothing is sent and the call counts as failed.
            if (FileDLCtrlCmdEvent == null)
                return false;
            if (!m_DllStarted)
            {
                // The start command carries the current port; on failure m_DllStarted stays false,
                // so the next SendCmd tries the start again.
                m_DllStarted = FileDLCtrlCmdEvent(this, new SysAidCmdArgs(FileDLCtrl.CmdStartDll, theData.CurrPort, 0, 0));
                if (!m_DllStarted)
                {
                    MessagePanelUpdate("EPO module could not be started.");
                    return false;
                }
            }
            // The command's own result is returned; the caller decides whether to report it.
            return FileDLCtrlCmdEvent(this, new SysAidCmdArgs(cmd, strParam, param1, param2));
        }

        private bool PortOpen()
        {
            if (theData.IsSerialPortOpen())
                return true;
            MessageBox.Show("COM port is not open.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        private bool EpoFileFound()
        {
            if (File.Exists(tbEpoFile.Text))
                return true;
            MessageBox.Show("EPO file not found:\n" + tbEpoFile.Text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// Switches the receiver to binary at the current baud and starts the update; the module
        /// switches it back to NMEA after the last packet.
        /// </summary>
        private void StartUpdate(int cmd)
        {
            // Checks the port first, so a closed port shows only one message and the file is not
            // checked.
            if (!PortOpen() || !EpoFileFound())
                return;
            if (m_Binary)
            {
                MessagePanelUpdate("An EPO update is running.");
                return;
            }
            // Persists the file path and pause before sending, so they survive even if the window
            // is not closed normally.
            SaveSettings();
            long bytes = new FileInfo(tbEpoFile.Text).Length;
            if (cmd == FileDLCtrl.CmdHostUpdateEpo)
                bytes = Math.Min(bytes, EPO_HOST_UPDATE_BYTES);
            pbEpo.Value = 0;
            // One step per 180-byte packet, rounded up, plus one for the set-NMEA packet that
            // follows; a 1920-byte host update gives (1920 + 179) / 180 = 11 packets and a maximum
            // of 12.
            pbEpo.Maximum = (int)((bytes + EPO_PACKET_DATA - 1) / EPO_PACKET_DATA) + 1;
            ClearEpoStatusDisplay();

            string baud = theData.InitBaud;
            // The update is sent only after the switch to binary succeeds; otherwise the protocol
            // label and the guard stay unchanged.
            if (!SendCmd(FileDLCtrl.CmdSetProtoBinary, baud, 0, 0))
            {
                MessagePanelUpdate("Switch to the binary protocol at " + baud + " baud failed.");
                return;
            }
            // Marks the update as running before it is sent, so a second click during the transfer
            // is refused.
            SetFileDLProtocol(FILE_DL_BINARY);
            // The update command carries the file path, the baud as an integer and the pause in
            // milliseconds taken from nudPause.
            SendCmd(cmd, tbEpoFile.Text, Convert.ToInt32(baud), (int)nudPause.Value);
        }

        private void TimeAiding()
        {
            if (PortOpen())
                SendCmd(FileDLCtrl.CmdTimeAiding, null, 0, 0);
        }

        private void PosAiding()
        {
            string lat, lon;
            if (!PortOpen())
                return;
            ((MainForm)MdiParent).GetReferencePos(out lat, out lon);
            if (string.IsNullOrEmpty(lat) || string.IsNullOrEmpty(lon))
            {
                MessageBox.Show("No reference position is set.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveSettings();
            // The aiding text is "lat,lon,alt", with the altitude taken as typed in the Alt box.
            SendCmd(FileDLCtrl.CmdRefPosAiding, lat + "," + lon + "," + tbAlt.Text, 0, 0);
        }

        private void ShowRefPos()
        {
            string lat, lon;
            MainForm main = MdiParent as MainForm;
            if (main == null)
                return;
            main.GetReferencePos(out lat, out lon);
            // Only lat is tested here; an empty lat shows the placeholder whatever lon holds.
            lbRefPos.Text = string.IsNullOrEmpty(lat) ? "No reference position" : "Ref: " + lat + ", " + lon;
        }

        public void MessagePanelUpdate(int seq, int result)
        {
            // A result of 3 is shown as OK; any other value is printed with its number, for
            // example "EPO packet 4 ack: failed (2)".
            MessagePanelUpdate("EPO packet " + seq + " ack: " + (result == 3 ? "OK" : "failed (" + result + ")"));
        }

        public void MessagePanelUpdate(string msg)
        {
            // Trailing CR/LF is trimmed before exactly one CRLF is added, so sentences that arrive
            // with their own line ends do not leave blank lines.
            tbMessages.AppendText(msg.TrimEnd('\r', '\n') + "\r\n");
        }

        /// <summary>
        /// $PMTK707 (EPO status) fills the status line; other $PMTK sentences go to the panel.
        /// </summary>
        public void MTKHostDisUpdate(string str)
        {
            // Splitting on '*' too puts the checksum in its own item, so the last field keeps no
            // checksum suffix.
            string[] items = str.Split(',', '*');
            // Needs six items: items[1] is the set count, items[2] and items[3] are the start week
            // and time of week, and items[4] and items[5] the end pair; every sentence is also
            // echoed to the panel below.
            if (items[0].Contains("PMTK707") && items.Length >= 6)
            {
                tbStatus.Text = "Sets: " + items[1] + "  From: " + GpsTimeText(items[2], items[3]) + "  To: " + GpsTimeText(items[4], items[5]);
            }
            MessagePanelUpdate(str);
        }

        private string GpsTimeText(string week, string tow)
        {
            int w, s;
            // If either part is not a whole number, the raw "week/tow" text is shown instead.
            if (!int.TryParse(week, out w) || !int.TryParse(tow, out s))
                return week + "/" + tow;
            // Counts from the GPS time origin: week 1 with 3600 seconds gives 1980-01-06 + 7 days
            // + 1 hour = 1980-01-13 01:00.
            return new DateTime(1980, 1, 6).AddDays(w * 7).AddSeconds(s).ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Called when the receiver reports a restart ($PMTK010,001).
        /// </summary>
        public void HostEPOAiding()
        {
            // Returns without any message box, unlike the button paths, because it runs on a
            // receiver report rather than a click.
            if (!theData.IsSerialPortOpen() || !File.Exists(tbEpoFile.Text))
                return;
            // Time aiding goes first, then position aiding if a reference is set, then the host
            // update; StartUpdate still refuses if an update is already running.
            SendCmd(FileDLCtrl.CmdTimeAiding, null, 0, 0);
            string lat, lon;
            ((MainForm)MdiParent).GetReferencePos(out lat, out lon);
            if (!string.IsNullOrEmpty(lat) && !string.IsNullOrEmpty(lon))
                SendCmd(FileDLCtrl.CmdRefPosAiding, lat + "," + lon + "," + tbAlt.Text, 0, 0);
            StartUpdate(FileDLCtrl.CmdHostUpdateEpo);
        }

        public void EpoProgBrUpdateStep()
        {
            // Advances by Step, which is 1, so the bar fills after as many calls as StartUpdate
            // counted in Maximum.
            pbEpo.PerformStep();
        }

        public void ClearEpoStatusDisplay()
        {
            tbStatus.Text = "";
        }

        public void SetFileDLProtocol(int proto)
        {
            // Any value other than FILE_DL_BINARY clears the guard that StartUpdate checks.
            m_Binary = (proto == FILE_DL_BINARY);
            lbProto.Text = m_Binary ? "Protocol: MTK binary" : "Protocol: NMEA";
        }

        public void QueryEPOStatus()
        {
            if (MTKHostMgrCmdEvent != null)
                MTKHostMgrCmdEvent(this, new IntTypeEventArgs((int)MTK_EPO_CMD_TYPE.EPO_QUERY_STATUS, 0));
        }
    }
}
