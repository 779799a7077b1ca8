using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class DataPlots : Form
    {
        public delegate void DataPlotsClosingEvHandler(object sender, FormClosingEventArgs e);
        public event DataPlotsClosingEvHandler DataPlotsClosingEvent;

        private CNMEAParserWin32 m_NMEAParser;

        public DataPlots(CNMEAParserWin32 nmeaParser)
        {
            m_NMEAParser = nmeaParser;
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (DataPlotsClosingEvent != null)
                    DataPlotsClosingEvent(this, e);
            };
        }

        public void UpdateDataPlots_Vs_Data(out CNMEAParserWin32 nmeaParser)
        {
            nmeaParser = m_NMEAParser;
        }

        public void ClearDataPlot()
        {
        }
    }
}
