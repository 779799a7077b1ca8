using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    public partial class ScatterPlot
    {
        /// <summary>
        /// Redraws the empty plot: axes through the reference and four rings at a quarter of the
        /// scale apart, each labelled in metres. All positions are then drawn again from the
        /// first.
        /// </summary>
        private void ScatterPlot_DrawAxesRings()
        {
            plotImage.Clear();
            using (Pen pen = new Pen(Color.Gray))
            {
                plotImage.DrawAxes(pictureScatterPlot, pen);
                // The view square is as wide, in metres, as the longitude span at the reference.
                double widthM = VGPSDistance(m_posReferencePosition.m_lLatitude / 1e6, 0, (m_lMaxLon - m_lMinLon) / 1e6) * 1000;
                int nSize = Math.Min(pictureScatterPlot.Width, pictureScatterPlot.Height);
                for (int ring = 1; ring <= 4 && widthM > 0; ring++)
                {
                    double radiusM = m_dScaleM * ring / 4;
                    plotImage.DrawRing(pictureScatterPlot, (int)(radiusM * nSize / widthM), pen, radiusM.ToString("G4") + " m");
                }
            }
            m_TailPosIndx = 0;
        }

        /// <summary>
        /// Draws the positions from the tail index on: older ones blue, those above the HDOP
        /// threshold grey and the newest red.
        /// </summary>
        private void ScatterPlot_DrawData()
        {
            int last = m_listPosition.Count - 1;
            CalculateRatio(m_MapInfo, pictureScatterPlot, m_lMaxLat, m_lMaxLon, m_lMinLat, m_lMinLon);
            using (SolidBrush old = new SolidBrush(Color.RoyalBlue))
            using (SolidBrush weak = new SolidBrush(Color.DarkGray))
            using (SolidBrush newest = new SolidBrush(Color.Red))
            {
                for (int i = m_TailPosIndx; i <= last; i++)
                {
                    CScatterPlotPosition pos = m_listPosition[i];
                    int x = m_MapInfo.m_nXOffset + (int)((pos.m_lLongitude - m_MapInfo.m_lLonMin) * m_MapInfo.m_dXRatio);
                    int y = m_MapInfo.m_nYOffset + (int)((m_MapInfo.m_lLatMax - pos.m_lLatitude) * m_MapInfo.m_dYRatio);
                    plotImage.DrawData(pictureScatterPlot, x, y, (i == last) ? newest : (pos.m_lHDOP > m_lHDOPThreshold) ? weak : old);
                }
            }
            if (last > 0)
                m_TailPosIndx = last;
        }

        /// <summary>
        /// Shows the newest fix and the statistics. Fixes with an HDOP above the threshold count
        /// as samples but stay out of the average, the offsets, 2DRMS and CEP. Offsets are UTM
        /// easting and northing from the reference; 2DRMS is twice the root of the mean squared
        /// offsets and CEP is 0.59 times the sum of the two standard deviations.
        /// </summary>
        private void ScatterPlot_UpdatePanel()
        {
            CScatterPlotPanel panel = m_listPanel[m_listPanel.Count - 1];
            lblUTC.Text = panel.m_UTCHr.ToString("D2") + ":" + panel.m_UTCMin.ToString("D2") + ":" + panel.m_UTCSec.ToString("D2");
            lblSVTracked.Text = panel.m_SVTracked.ToString();
            lblLatitude.Text = m_sppCurrent.m_dLatitude.ToString("F6");
            lblLongitude.Text = m_sppCurrent.m_dLongitude.ToString("F6");
            lblAltitude.Text = m_sppCurrent.m_dAltitude.ToString("F2");
            lblDOP.Text = m_sppCurrent.m_dHDOP.ToString("F2");
            lblSamples.Text = m_nPositionCount.ToString();
            double north, east;
            GetUTMPosFromLLADeg(out north, out east, m_sppCurrent.m_dLongitude, m_sppCurrent.m_dLatitude);
            if (east != 0.0 && m_sppCurrent.m_dHDOP * 100 <= m_lHDOPThreshold)
            {
                m_AvgCount++;
                m_AvgLatitude += (m_sppCurrent.m_dLatitude - m_AvgLatitude) / m_AvgCount;
                m_AvgLongitude += (m_sppCurrent.m_dLongitude - m_AvgLongitude) / m_AvgCount;
                SetAvgPosition(m_AvgLatitude, m_AvgLongitude, 0, 0);
                double deltaE = east - m_dUtmRefEasting;
                double deltaN = north - m_dUtmRefNorthing;
                m_AvgSqrdDeltaX += (deltaE * deltaE - m_AvgSqrdDeltaX) / m_AvgCount;
                m_AvgSqrdDeltaY += (deltaN * deltaN - m_AvgSqrdDeltaY) / m_AvgCount;
                lblDeltaE.Text = deltaE.ToString("F2");
                lblDeltaN.Text = deltaN.ToString("F2");
                lbl2DRMSError.Text = (2 * Math.Sqrt(m_AvgSqrdDeltaX + m_AvgSqrdDeltaY)).ToString("F2");
                lblCEPError.Text = (0.59 * (Math.Sqrt(m_AvgSqrdDeltaX) + Math.Sqrt(m_AvgSqrdDeltaY))).ToString("F2");
            }
            lblAvgCount.Text = m_AvgCount.ToString();
        }

        private void SetRefPosUTM(double dLon, double dLat)
        {
            GetUTMPosFromLLADeg(out m_dUtmRefNorthing, out m_dUtmRefEasting, dLon, dLat);
        }

        private CScatterPlotPosition CVGPSGetLatLonFromDistance(CScatterPlotPosition position, double metres, double bearingDeg)
        {
            double lat, lon;
            CalculateEndingGlobalCoordinates(position.m_lLatitude / 1e6, position.m_lLongitude / 1e6, bearingDeg, metres, out lat, out lon);
            return new CScatterPlotPosition((int)(lat * 1000000), (int)(lon * 1000000), position.m_lAltitude, position.m_lHDOP, position.m_lVDOP);
        }

        /// <summary>
        /// Wheel up halves the scale (zoom in), wheel down doubles it, between 1 m and 100 km.
        /// </summary>
        private void pictureScatterPlot_MouseWheel(object sender, MouseEventArgs e)
        {
            double scale = (e.Delta > 0) ? m_dScaleM / 2 : m_dScaleM * 2;
            if (e.Delta != 0 && scale >= 1 && scale <= 100000)
            {
                SetScale(scale, 1);
                m_NewPlot = true;
                m_NewData = true;
                Refresh();
            }
        }
    }
}
