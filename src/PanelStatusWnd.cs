using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class PanelStatusWnd : Form
    {
        public delegate void PanelStatusClosingEvHandler(object sender, FormClosingEventArgs e);
        public event PanelStatusClosingEvHandler PanelStatusClosingEvent;

        private CNMEAParserWin32 m_NMEAParser;

        public PanelStatusWnd(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (PanelStatusClosingEvent != null)
                    PanelStatusClosingEvent(this, e);
            };
        }

        public void UpdatePanelStatus(out CNMEAParserWin32 nmeaParser, double ttff, NMEA_GGA_FIXTYPE fixType)
        {
            nmeaParser = m_NMEAParser;
        }

        public void ClearPanelStatusData()
        {
        }
    }
}
