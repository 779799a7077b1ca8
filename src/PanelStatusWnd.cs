/*
 * Shows the latest navigation values as fourteen caption and value label pairs built in code.
 * UpdatePanelStatus reads GGA, GSA and RMC data from the parser given at construction and formats
 * them together with the TTFF and fix type its caller passes. It writes them to the value labels
 * by position, and ClearPanelStatusData empties them. Closing is passed on through
 * PanelStatusClosingEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Navigation states: UTC time and date, position, fix, satellites used, DOPs, speed,
    /// course and TTFF, one labelled value per row. Each value label is named "lbl" plus its
    /// caption without spaces, for example lblLatitude.
    /// </summary>
    public class PanelStatusWnd : Form
    {
        public delegate void PanelStatusClosingEvHandler(object sender, FormClosingEventArgs e);
        public event PanelStatusClosingEvHandler PanelStatusClosingEvent;

        /// <summary>
        /// Row order here fixes where each value in UpdatePanelStatus lands, so both lists must
        /// keep the same length and order.
        /// </summary>
        private static readonly string[] m_Captions = { "UTC Time", "UTC Date", "Latitude", "Longitude", "Altitude",
            "Fix Type", "Fix Mode", "Sats Used", "PDOP", "HDOP", "VDOP", "Speed", "Course", "TTFF" };
        private Label[] m_Values;
        private CNMEAParserWin32 m_NMEAParser;
        private WindowPlacement m_RestoreWindow;

        public PanelStatusWnd(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            Text = "Navigation States";
            // Rows are 22 px apart starting at 8, so 14 rows need 22 × 14 + 10 = 318 px.
            ClientSize = new Size(260, 22 * m_Captions.Length + 10);
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "PanelStatus";
            m_RestoreWindow.Parent = this;
            // Reads the setting path last set through RegiControl, which MainForm's constructor
            // points at the current session's WindowStates key.
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
            m_Values = new Label[m_Captions.Length];
            for (int i = 0; i < m_Captions.Length; i++)
            {
                Label caption = new Label();
                caption.Text = m_Captions[i] + ":";
                caption.Location = new Point(8, 8 + 22 * i);
                caption.Size = new Size(80, 18);
                m_Values[i] = new Label();
                m_Values[i].Name = "lbl" + m_Captions[i].Replace(" ", "");
                m_Values[i].BorderStyle = BorderStyle.FixedSingle;
                // Anchored left and right, the value labels widen with the window while the
                // captions stay 80 px wide.
                m_Values[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                m_Values[i].Location = new Point(92, 8 + 22 * i);
                m_Values[i].Size = new Size(158, 18);
                Controls.Add(caption);
                Controls.Add(m_Values[i]);
            }
            FormClosing += new FormClosingEventHandler(PanelStatusWnd_FormClosing);
        }

        private void PanelStatusWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PanelStatusClosingEvent != null)
                PanelStatusClosingEvent(this, e);
        }

        /// <summary>
        /// The out parameter only hands back the parser this window reads from.
        /// </summary>
        public void UpdatePanelStatus(out CNMEAParserWin32 nmeaParser, double ttff, NMEA_GGA_FIXTYPE fixType)
        {
            NP_DATA_GGA gga;
            NP_DATA_GSA gsa;
            NP_DATA_RMC rmc;
            nmeaParser = m_NMEAParser;
            m_NMEAParser.GetGGAData(out gga);
            m_NMEAParser.GetGSAData(out gsa);
            m_NMEAParser.GetGPRMCData(out rmc);
            // Indexes 0 and 1 both show "No Fix", and any nFixMode outside 0 to 3 falls back to
            // index 0 instead of going out of range.
            string[] mode = { "No Fix", "No Fix", "2D", "3D" };
            // One string per caption, in caption order. D2 pads to two digits, so 9:5:3 shows as
            // 09:05:03. Latitude and longitude keep 7 decimals, and the fix type drops the
            // FIXTYPE_ prefix from its enum name.
            string[] values = {
                gga.nHour.ToString("D2") + ":" + gga.nMinute.ToString("D2") + ":" + gga.nSecond.ToString("D2"),
                rmc.nMonth.ToString("D2") + "/" + rmc.nDay.ToString("D2") + "/" + rmc.nYear.ToString("D4"),
                gga.dLatitude.ToString("F7"),
                gga.dLongitude.ToString("F7"),
                gga.dAltitudeEllipsoid.ToString("F3") + " m",
                fixType.ToString().Replace("FIXTYPE_", ""),
                (gsa.nFixMode >= 0 && gsa.nFixMode <= 3) ? mode[gsa.nFixMode] : mode[0],
                gga.nNumOfSatsInUse.ToString(),
                gsa.dPDOP.ToString("F1"),
                gsa.dHDOP.ToString("F1"),
                gsa.dVDOP.ToString("F1"),
                rmc.dGroundSpeed.ToString("F1") + " kn",
                rmc.dCourse.ToString("F1") + " deg",
                ttff.ToString("F1") + " s" };
            for (int i = 0; i < values.Length; i++)
                m_Values[i].Text = values[i];
        }

        /// <summary>
        /// Empties only the value labels; the captions stay.
        /// </summary>
        public void ClearPanelStatusData()
        {
            foreach (Label value in m_Values)
                value.Text = "";
        }
    }
}
