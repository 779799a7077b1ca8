/*
 * Draws a polar sky plot of the satellites that the shared NMEA parser reports in view, for four
 * constellations at once. UpdateAzimuthElevation copies the GSV data for GPS, GLONASS, Galileo and
 * BeiDou into one list per constellation and then invalidates the picture box. Plot_Paint redraws
 * everything from those lists alone, so painting never calls the parser. The lists, the colours
 * and the GSV slots share one index: 0 is GPS, 1 GLONASS, 2 Galileo and 3 BeiDou.
 * ClearAzimElevPlot empties every list and leaves only the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Sky plot: north up, east right, the horizon on the outer ring and the zenith in the
    /// centre. Each satellite in view is a circle labelled with its PRN, filled when it is used
    /// in the fix.
    /// </summary>
    public class AzimuthElevation : Form
    {
        public delegate void AzimuthElevationClosingEvHandler(object sender, FormClosingEventArgs e);
        public event AzimuthElevationClosingEvHandler AzimuthElevationClosingEvent;

        private CNMEAParserWin32 m_NMEAParser;

        /// <summary>
        /// One colour per constellation slot. The length of this array also sets how many satellite
        /// lists the constructor creates, so the array and the four GSV reads must stay the same
        /// size.
        /// </summary>
        private static readonly Color[] m_SrcColors = { Color.RoyalBlue, Color.Firebrick, Color.SeaGreen, Color.DarkOrange };
        private List<CAzimuthElevationWndSatData>[] m_Sats;
        private PictureBox m_Plot;
        private WindowPlacement m_RestoreWindow;

        public AzimuthElevation(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            m_Sats = new List<CAzimuthElevationWndSatData>[m_SrcColors.Length];
            for (int c = 0; c < m_Sats.Length; c++)
                m_Sats[c] = new List<CAzimuthElevationWndSatData>();
            Text = "Azimuth / Elevation";
            ClientSize = new Size(400, 400);
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "AzimuthElevation";
            m_RestoreWindow.Parent = this;
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
            m_Plot = new PictureBox();
            m_Plot.Dock = DockStyle.Fill;
            m_Plot.BackColor = Color.White;
            m_Plot.Paint += new PaintEventHandler(Plot_Paint);
            m_Plot.Resize += new EventHandler(Plot_Resize);
            Controls.Add(m_Plot);
            FormClosing += new FormClosingEventHandler(AzimuthElevation_FormClosing);
        }

        /// <summary>
        /// Every radius is derived from the client size, so a resize must repaint the whole plot.
        /// </summary>
        private void Plot_Resize(object sender, EventArgs e)
        {
            m_Plot.Invalidate();
        }

        private void AzimuthElevation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AzimuthElevationClosingEvent != null)
                AzimuthElevationClosingEvent(this, e);
        }

        /// <summary>
        /// The out parameter only hands back the parser this form was built with. The method does
        /// not change the parser.
        /// </summary>
        public void UpdateAzimuthElevation(out CNMEAParserWin32 nmeaParser)
        {
            // The slot each read fills decides the constellation's colour in Plot_Paint, through
            // m_SrcColors.
            NP_DATA_GSV[] gsv = new NP_DATA_GSV[4];
            nmeaParser = m_NMEAParser;
            m_NMEAParser.GetGPGSVData(out gsv[0]);
            m_NMEAParser.GetGLGSVData(out gsv[1]);
            m_NMEAParser.GetGAGSVData(out gsv[2]);
            m_NMEAParser.GetBDGSVData(out gsv[3]);
            for (int c = 0; c < gsv.Length; c++)
            {
                // Each list is rebuilt from scratch on every update, so a satellite that leaves
                // view disappears on the next repaint.
                m_Sats[c].Clear();
                // Stops at the smaller of the reported count and the array size, so a count larger
                // than the SatInfo array can't index past its end.
                for (int i = 0; i < gsv[c].nTotalNumSatsInView && i < gsv[c].SatInfo.Length; i++)
                {
                    NP_SAT_INFO sat = gsv[c].SatInfo[i];
                    // A PRN of 0 marks an empty slot and gets no circle.
                    if (sat.nPRN == 0)
                        continue;
                    CAzimuthElevationWndSatData data = new CAzimuthElevationWndSatData();
                    data.m_nPRN = sat.nPRN;
                    data.m_dAzimuth = sat.nAzimuth;
                    data.m_dElevation = sat.nElevation;
                    data.m_bUsedInSolution = sat.bUsedInSolution;
                    m_Sats[c].Add(data);
                }
            }
            m_Plot.Invalidate();
        }

        public void ClearAzimElevPlot()
        {
            foreach (List<CAzimuthElevationWndSatData> sats in m_Sats)
                sats.Clear();
            m_Plot.Invalidate();
        }

        private void Plot_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The radius is half the shorter side less a 24-pixel margin for the compass letters,
            // and never less than 10. For example, a 400x376 area gives 376/2 - 24 = 164.
            float radius = Math.Max(Math.Min(m_Plot.ClientSize.Width, m_Plot.ClientSize.Height) / 2F - 24, 10);
            PointF centre = new PointF(m_Plot.ClientSize.Width / 2F, m_Plot.ClientSize.Height / 2F);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5F))
            using (StringFormat centred = new StringFormat())
            {
                centred.Alignment = StringAlignment.Center;
                centred.LineAlignment = StringAlignment.Center;
                // Rings at 0, 30 and 60 degrees of elevation.
                for (int el = 0; el < 90; el += 30)
                {
                    // Elevations 0, 30 and 60 give rings at the full radius, two thirds of it and
                    // one third of it; with a radius of 164 that is 164, about 109.3 and about
                    // 54.7. The zenith is the centre point and gets no ring.
                    float r = radius * (90 - el) / 90F;
                    g.DrawEllipse(Pens.Gray, centre.X - r, centre.Y - r, 2 * r, 2 * r);
                    g.DrawString(el.ToString(), font, Brushes.Gray, centre.X + 2, centre.Y - r);
                }
                g.DrawLine(Pens.Gray, centre.X - radius, centre.Y, centre.X + radius, centre.Y);
                g.DrawLine(Pens.Gray, centre.X, centre.Y - radius, centre.X, centre.Y + radius);
                g.DrawString("N", font, Brushes.Black, centre.X - 4, centre.Y - radius - 16);
                g.DrawString("S", font, Brushes.Black, centre.X - 4, centre.Y + radius + 3);
                g.DrawString("E", font, Brushes.Black, centre.X + radius + 4, centre.Y - 6);
                g.DrawString("W", font, Brushes.Black, centre.X - radius - 16, centre.Y - 6);
                for (int c = 0; c < m_Sats.Length; c++)
                {
                    using (SolidBrush brush = new SolidBrush(m_SrcColors[c]))
                    using (Pen pen = new Pen(m_SrcColors[c], 2))
                    {
                        // Below, elevation is clamped to 0..90, so a negative value sits on the
                        // horizon ring and not outside it. The distance from the centre is linear
                        // in elevation, so 45 degrees lands halfway out.
                        foreach (CAzimuthElevationWndSatData sat in m_Sats[c])
                        {
                            // Azimuth runs clockwise from north.
                            double r = radius * (90 - Math.Min(Math.Max(sat.m_dElevation, 0), 90)) / 90;
                            double az = sat.m_dAzimuth * Math.PI / 180;
                            // Screen y grows downward, so x uses sine and y uses minus cosine.
                            // Azimuth 90 lands at (centre.X + r, centre.Y), on the east side, and
                            // azimuth 0 lands straight above the centre. The 18x18 circle is
                            // centred on that point by subtracting 9.
                            RectangleF dot = new RectangleF((float)(centre.X + r * Math.Sin(az)) - 9, (float)(centre.Y - r * Math.Cos(az)) - 9, 18, 18);
                            // Only a flag equal to exactly 1 counts as used. A used satellite is
                            // filled in its colour with a white label; any other is filled white
                            // with a coloured label.
                            bool used = sat.m_bUsedInSolution == 1;
                            g.FillEllipse(used ? brush : Brushes.White, dot);
                            g.DrawEllipse(pen, dot);
                            g.DrawString(sat.m_nPRN.ToString(), font, used ? Brushes.White : brush, dot, centred);
                        }
                    }
                }
            }
        }
    }
}
