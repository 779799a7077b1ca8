using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class SignalQuality : Form
    {
        public delegate void SignalQualityClosingEvHandler(object sender, FormClosingEventArgs e);
        public event SignalQualityClosingEvHandler SignalQualityClosingEvent;

        public delegate void ClearGSVSatInfoEventHandler(object sender, IntTypeEventArgs e);
        public ClearGSVSatInfoEventHandler ClearGSVSatInfoDataEvent;
        private CNMEAParserWin32 m_NMEAParser;

        public SignalQuality(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (SignalQualityClosingEvent != null)
                    SignalQualityClosingEvent(this, e);
            };
        }

        public void UpdateSignalQuality(out CNMEAParserWin32 nmeaParser)
        {
            nmeaParser = m_NMEAParser;
        }

        public void ClearSignalQualityPlot()
        {
        }
    }
}
