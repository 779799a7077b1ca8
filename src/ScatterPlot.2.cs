using System;
using System.Windows.Forms;

namespace PriraLor
{
    public partial class ScatterPlot
    {
        private void ScatterPlot_DrawAxesRings()
        {
        }

        private void ScatterPlot_DrawData()
        {
        }

        private void ScatterPlot_UpdatePanel()
        {
        }

        private void SetRefPosUTM(double dLon, double dLat)
        {
        }

        private CScatterPlotPosition CVGPSGetLatLonFromDistance(CScatterPlotPosition position, double metres, double bearingDeg)
        {
            return position;
        }

        private void pictureScatterPlot_MouseWheel(object sender, MouseEventArgs e)
        {
        }
    }
}
