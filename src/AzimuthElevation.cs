using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class AzimuthElevation : Form
    {
        public delegate void AzimuthElevationClosingEvHandler(object sender, FormClosingEventArgs e);
        public event AzimuthElevationClosingEvHandler AzimuthElevationClosingEvent;

        private CNMEAParserWin32 m_NMEAParser;

        public AzimuthElevation(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (AzimuthElevationClosingEvent != null)
                    AzimuthElevationClosingEvent(this, e);
            };
        }

        public void UpdateAzimuthElevation(out CNMEAParserWin32 nmeaParser)
        {
            nmeaParser = m_NMEAParser;
        }

        public void ClearAzimElevPlot()
        {
        }
    }
}
