/*
 * Keeps a rolling history of fix samples read from the shared NMEA parser and draws it as four
 * stacked time-series strips. UpdateDataPlots_Vs_Data reads the latest GGA and GSA data and turns
 * the position into metres from an origin fix. It then adds one sample per UTC second, or replaces
 * that second's sample. Plot_Paint splits the picture box into equal strips, and DrawStrip scales
 * each strip to the range of its own series. ClearDataPlot empties the history, so the next valid
 * fix becomes the new origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Data charts over UTC time, one strip each: East/North offset from the first fix since
    /// the last clear, altitude, satellites used and DOP. One sample per second with a fix; a
    /// gap of more than two seconds breaks the lines.
    /// </summary>
    public class DataPlots : Form
    {
        public delegate void DataPlotsClosingEvHandler(object sender, FormClosingEventArgs e);
        public event DataPlotsClosingEvHandler DataPlotsClosingEvent;

        private CNMEAParserWin32 m_NMEAParser;

        // One sample: UTC seconds of day, East and North offsets (m), altitude (m), satellites
        // used, HDOP and PDOP.
        private List<double[]> m_Samples;
        /// <summary>
        /// The position of the first sample after a clear. Every East/North offset is measured from
        /// this point.
        /// </summary>
        private double m_OriginLat;
        private double m_OriginLon;
        private PictureBox m_Plot;
        private WindowPlacement m_RestoreWindow;
        /// <summary>
        /// The order of these titles must match the series table in Plot_Paint, which indexes both
        /// with the same strip number.
        /// </summary>
        private static readonly string[] m_StripTitles = { "East / North offset (m)", "Altitude (m)", "Satellites used", "HDOP / PDOP" };

        public DataPlots(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            m_Samples = new List<double[]>();
            Text = "Data Charts";
            ClientSize = new Size(600, 520);
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "DataPlots";
            m_RestoreWindow.Parent = this;
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
            m_Plot = new PictureBox();
            m_Plot.Dock = DockStyle.Fill;
            m_Plot.BackColor = Color.White;
            m_Plot.Paint += new PaintEventHandler(Plot_Paint);
            m_Plot.Resize += new EventHandler(Plot_Resize);
            Controls.Add(m_Plot);
            FormClosing += new FormClosingEventHandler(DataPlots_FormClosing);
        }

        private void Plot_Resize(object sender, EventArgs e)
        {
            m_Plot.Invalidate();
        }

        private void DataPlots_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DataPlotsClosingEvent != null)
                DataPlotsClosingEvent(this, e);
        }

        /// <summary>
        /// The out parameter only returns the parser this form was built with.
        /// </summary>
        public void UpdateDataPlots_Vs_Data(out CNMEAParserWin32 nmeaParser)
        {
            NP_DATA_GGA gga;
            NP_DATA_GSA gsa;
            nmeaParser = m_NMEAParser;
            m_NMEAParser.GetGGAData(out gga);
            m_NMEAParser.GetGSAData(out gsa);
            // A fix of invalid quality adds no sample, so that stretch shows as a break on the
            // time axis.
            if (gga.nGPSQuality == (int)NMEA_GGA_FIXTYPE.FIXTYPE_INVALID)
                return;
            // The origin is set only when the list is empty. Dropping the oldest sample at the cap
            // leaves it in place, so offsets stay relative to the same point.
            if (m_Samples.Count == 0)
            {
                m_OriginLat = gga.dLatitude;
                m_OriginLon = gga.dLongitude;
            }
            // Uses a flat-earth approximation with this radius, which gives about 111319 m per
            // degree. East distance is scaled by the cosine of the origin's latitude. For example,
            // 0.001 degrees of longitude at latitude 60 gives about 111.3 m x 0.5 = 55.7 m.
            const double earthRadius = 6378137.0;
            double east = (gga.dLongitude - m_OriginLon) * Math.PI / 180 * earthRadius * Math.Cos(m_OriginLat * Math.PI / 180);
            double north = (gga.dLatitude - m_OriginLat) * Math.PI / 180 * earthRadius;
            // Element 0, the UTC second of day, is the key for the same-second check below and the
            // x value in DrawStrip. The other elements follow the order given at m_Samples.
            double[] sample = { gga.nHour * 3600 + gga.nMinute * 60 + gga.nSecond, east, north,
                gga.dAltitudeEllipsoid, gga.nNumOfSatsInUse, gsa.dHDOP, gsa.dPDOP };
            // Later sentences of the same second replace its sample, so the DOPs of the GSA that
            // follows the GGA are the ones kept.
            if (m_Samples.Count > 0 && m_Samples[m_Samples.Count - 1][0] == sample[0])
                m_Samples[m_Samples.Count - 1] = sample;
            else
                m_Samples.Add(sample);
            // The history is capped at 3600 samples, about an hour at one fix per second; beyond
            // that the oldest sample is dropped.
            if (m_Samples.Count > 3600)
                m_Samples.RemoveAt(0);
            m_Plot.Invalidate();
        }

        public void ClearDataPlot()
        {
            m_Samples.Clear();
            m_Plot.Invalidate();
        }

        private void Plot_Paint(object sender, PaintEventArgs e)
        {
            // Each strip gets an equal share of the height. Inside it, the plot box leaves 50
            // pixels on the left for the min/max labels, 18 at the top for the title and 12 at the
            // bottom.
            int height = m_Plot.ClientSize.Height / m_StripTitles.Length;
            // Series per strip, as indexes into a sample, each with its colour.
            int[][] series = { new[] { 1, 2 }, new[] { 3 }, new[] { 4 }, new[] { 5, 6 } };
            // Two colours are enough because no strip has more than two series. The first series
            // of a strip is blue and the second is red.
            Color[] colors = { Color.RoyalBlue, Color.Firebrick };
            for (int s = 0; s < m_StripTitles.Length; s++)
            {
                Rectangle strip = new Rectangle(50, s * height + 18, Math.Max(m_Plot.ClientSize.Width - 60, 10), Math.Max(height - 30, 10));
                DrawStrip(e.Graphics, strip, m_StripTitles[s], series[s], colors);
            }
        }

        private void DrawStrip(Graphics g, Rectangle strip, string title, int[] series, Color[] colors)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5F))
            {
                g.DrawRectangle(Pens.Gray, strip);
                g.DrawString(title, font, Brushes.Black, strip.Left, strip.Top - 14);
                if (m_Samples.Count == 0)
                    return;
                // The time span is at least 60 seconds, so a short history starts at the left and
                // grows to the right. For example, samples from 100 to 130 s are placed across
                // 100..160 s.
                double t0 = m_Samples[0][0], t1 = Math.Max(m_Samples[m_Samples.Count - 1][0], t0 + 60);
                // Min and max are taken over every series of the strip, so East and North, or HDOP
                // and PDOP, share one y scale.
                double min = double.MaxValue, max = double.MinValue;
                foreach (double[] sample in m_Samples)
                    foreach (int v in series)
                    {
                        min = Math.Min(min, sample[v]);
                        max = Math.Max(max, sample[v]);
                    }
                // A range under 1 is widened by 0.5 on each side. This also keeps the division
                // below from being by zero when all values are equal; for example, 12 satellites
                // throughout are plotted on 11.5..12.5.
                if (max - min < 1)
                {
                    min -= 0.5;
                    max += 0.5;
                }
                g.DrawString(max.ToString("G4"), font, Brushes.Black, 2, strip.Top);
                g.DrawString(min.ToString("G4"), font, Brushes.Black, 2, strip.Bottom - 12);
                for (int k = 0; k < series.Length; k++)
                {
                    using (Pen pen = new Pen(colors[k], 1.5F))
                    using (SolidBrush brush = new SolidBrush(colors[k]))
                    {
                        PointF? last = null;
                        double lastT = t0;
                        foreach (double[] sample in m_Samples)
                        {
                            PointF p = new PointF((float)(strip.Left + (sample[0] - t0) / (t1 - t0) * strip.Width),
                                (float)(strip.Bottom - (sample[series[k]] - min) / (max - min) * strip.Height));
                            // Consecutive samples at most 2 seconds apart are joined by a line.
                            // Otherwise the point is drawn as a 3x3 square, which is also how the
                            // first sample of each series appears.
                            if (last != null && sample[0] - lastT <= 2)
                                g.DrawLine(pen, last.Value, p);
                            else
                                g.FillRectangle(brush, p.X - 1, p.Y - 1, 3, 3);
                            last = p;
                            lastT = sample[0];
                        }
                    }
                }
            }
        }
    }
}
