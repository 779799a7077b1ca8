/*
 * Shows the signal strength of every satellite in view as a bar chart. The owner calls
 * UpdateSignalQuality, which reads the GSV data of four constellations from the shared parser and
 * copies each listed satellite into m_Sats. It then invalidates the plot, so Plot_Paint draws the
 * legend, grid and bars only from those copies and never reads the parser while painting.
 * ClearSignalQualityPlot empties the copies. Index c means the same constellation in m_SrcNames,
 * m_SrcColors, m_Sats and the gsv array, so those four orders must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// One C/N0 bar per satellite in view, grouped by constellation (GPS, GLONASS, Galileo,
    /// BeiDou). Satellites used in the fix have filled bars, the others only an outline.
    /// </summary>
    public class SignalQuality : Form
    {
        public delegate void SignalQualityClosingEvHandler(object sender, FormClosingEventArgs e);
        /// <summary>
        /// Raised from FormClosing with the same FormClosingEventArgs, so a subscriber that sets
        /// e.Cancel keeps the window open.
        /// </summary>
        public event SignalQualityClosingEvHandler SignalQualityClosingEvent;

        public delegate void ClearGSVSatInfoEventHandler(object sender, IntTypeEventArgs e);
        public ClearGSVSatInfoEventHandler ClearGSVSatInfoDataEvent;
        private CNMEAParserWin32 m_NMEAParser;

        /// <summary>
        /// m_Sats is sized from this array, but UpdateSignalQuality always fills four slots, so
        /// fewer than four names would make it index past the end of m_Sats.
        /// </summary>
        private static readonly string[] m_SrcNames = { "GPS", "GLONASS", "Galileo", "BeiDou" };
        private static readonly Color[] m_SrcColors = { Color.RoyalBlue, Color.Firebrick, Color.SeaGreen, Color.DarkOrange };
        // Copies of the satellites in view per constellation, so a paused view keeps its bars.
        private List<NP_SAT_INFO>[] m_Sats;
        private PictureBox m_Plot;
        private WindowPlacement m_RestoreWindow;

        public SignalQuality(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            m_Sats = new List<NP_SAT_INFO>[m_SrcNames.Length];
            for (int c = 0; c < m_Sats.Length; c++)
                m_Sats[c] = new List<NP_SAT_INFO>();
            Text = "Signal Quality";
            ClientSize = new Size(640, 300);
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "SignalQuality";
            m_RestoreWindow.Parent = this;
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
            m_Plot = new PictureBox();
            m_Plot.Dock = DockStyle.Fill;
            m_Plot.BackColor = Color.White;
            m_Plot.Paint += new PaintEventHandler(Plot_Paint);
            // The bar widths and heights come from the client size, so every resize forces a full
            // repaint.
            m_Plot.Resize += new EventHandler(Plot_Resize);
            Controls.Add(m_Plot);
            FormClosing += new FormClosingEventHandler(SignalQuality_FormClosing);
        }

        private void Plot_Resize(object sender, EventArgs e)
        {
            m_Plot.Invalidate();
        }

        private void SignalQuality_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SignalQualityClosingEvent != null)
                SignalQualityClosingEvent(this, e);
        }

        /// <summary>
        /// The out parameter hands back the parser given to the constructor; the caller gets the
        /// same instance, not a new one.
        /// </summary>
        public void UpdateSignalQuality(out CNMEAParserWin32 nmeaParser)
        {
            // The slot order is GPS, GLONASS, Galileo, BeiDou, which matches m_SrcNames and
            // m_SrcColors.
            NP_DATA_GSV[] gsv = new NP_DATA_GSV[4];
            nmeaParser = m_NMEAParser;
            m_NMEAParser.GetGPGSVData(out gsv[0]);
            m_NMEAParser.GetGLGSVData(out gsv[1]);
            m_NMEAParser.GetGAGSVData(out gsv[2]);
            m_NMEAParser.GetBDGSVData(out gsv[3]);
            for (int c = 0; c < gsv.Length; c++)
            {
                // Rebuilt from scratch on each call, so a satellite missing from the new GSV data
                // loses its bar.
                m_Sats[c].Clear();
                // Bounded by both the reported count and the array length: a count of 14 against a
                // 12-entry array reads only 12 entries.
                for (int i = 0; i < gsv[c].nTotalNumSatsInView && i < gsv[c].SatInfo.Length; i++)
                {
                    NP_SAT_INFO sat = gsv[c].SatInfo[i];
                    // A zero PRN gets no bar and is not counted in the legend.
                    if (sat.nPRN == 0)
                        continue;
                    NP_SAT_INFO copy = new NP_SAT_INFO();
                    copy.nPRN = sat.nPRN;
                    copy.nElevation = sat.nElevation;
                    copy.nAzimuth = sat.nAzimuth;
                    copy.nSignalQuality = sat.nSignalQuality;
                    copy.bUsedInSolution = sat.bUsedInSolution;
                    m_Sats[c].Add(copy);
                }
            }
            m_Plot.Invalidate();
        }

        /// <summary>
        /// After this the legend shows 0/0 for every constellation and Plot_Paint returns before
        /// drawing bars.
        /// </summary>
        public void ClearSignalQualityPlot()
        {
            foreach (List<NP_SAT_INFO> sats in m_Sats)
                sats.Clear();
            m_Plot.Invalidate();
        }

        private static bool IsUsedInSolution(NP_SAT_INFO sat)
        {
            // Only exactly 1 counts as used; any other value is drawn as an outline.
            return sat.bUsedInSolution == 1;
        }

        private void Plot_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // This is the top of the scale. Higher readings are drawn as full-height bars but
            // labelled with their real value.
            const int maxCNo = 60;
            int count = 0, groups = 0;
            foreach (List<NP_SAT_INFO> sats in m_Sats)
            {
                count += sats.Count;
                if (sats.Count > 0)
                    groups++;
            }
            // Margins: 36 px on the left for the scale, 26 px on top for the legend, 10 px on the
            // right and 24 px below for the PRNs. A 640×300 client gives an area of 594×250 at
            // (36,26). The 10 px minimum keeps a tiny window from producing a negative size.
            Rectangle area = new Rectangle(36, 26, Math.Max(m_Plot.ClientSize.Width - 46, 10), Math.Max(m_Plot.ClientSize.Height - 50, 10));
            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5F))
            {
                // Grid every 10 dB-Hz, from 0 to 60.
                for (int db = 0; db <= maxCNo; db += 10)
                {
                    // Integer division: with a height of 250, 10 dB-Hz gives 2500/60 = 41 px above
                    // the bottom.
                    int y = area.Bottom - area.Height * db / maxCNo;
                    g.DrawLine(Pens.LightGray, area.Left, y, area.Right, y);
                    g.DrawString(db.ToString(), font, Brushes.Black, 4, y - 6);
                }
                float legendX = area.Left;
                for (int c = 0; c < m_Sats.Length; c++)
                {
                    // Every constellation gets a legend entry, even an empty one, so the legend
                    // always has four entries.
                    int used = m_Sats[c].FindAll(new Predicate<NP_SAT_INFO>(IsUsedInSolution)).Count;
                    string legend = m_SrcNames[c] + " " + used + "/" + m_Sats[c].Count;
                    using (SolidBrush brush = new SolidBrush(m_SrcColors[c]))
                        g.DrawString(legend, font, brush, legendX, 4);
                    legendX += g.MeasureString(legend, font).Width + 16;
                }
                // Returning here keeps the slot width from being divided by zero.
                if (count == 0)
                    return;
                // Each group keeps one empty slot between itself and the next.
                float slot = (float)area.Width / (count + groups);
                float x = area.Left;
                for (int c = 0; c < m_Sats.Length; c++)
                {
                    if (m_Sats[c].Count == 0)
                        continue;
                    using (SolidBrush brush = new SolidBrush(m_SrcColors[c]))
                    using (Pen pen = new Pen(m_SrcColors[c], 2))
                    {
                        foreach (NP_SAT_INFO sat in m_Sats[c])
                        {
                            int cno = Math.Min(Math.Max(sat.nSignalQuality, 0), maxCNo);
                            // The bar takes the middle 70% of its slot. Its height is
                            // proportional: 30 dB-Hz on a 250 px area is 125 px.
                            RectangleF bar = new RectangleF(x + slot * 0.15F, area.Bottom - (float)area.Height * cno / maxCNo, slot * 0.7F, (float)area.Height * cno / maxCNo);
                            if (sat.bUsedInSolution == 1)
                                g.FillRectangle(brush, bar);
                            else
                                g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
                            g.DrawString(sat.nSignalQuality.ToString(), font, Brushes.Black, bar.X, bar.Y - 13);
                            // The PRN is written under the axis in the constellation colour.
                            g.DrawString(sat.nPRN.ToString(), font, brush, bar.X, area.Bottom + 3);
                            x += slot;
                        }
                    }
                    // This extra slot is the gap after each non-empty group.
                    x += slot;
                }
            }
        }
    }
}
