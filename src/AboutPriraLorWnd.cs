using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class AboutPriraLorWnd : Form
    {
        public delegate void AboutPriraLorWndClosingEvHandler(object sender, FormClosingEventArgs e);
        public event AboutPriraLorWndClosingEvHandler AboutPriraLorWndClosingEvent;

        public AboutPriraLorWnd()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (AboutPriraLorWndClosingEvent != null)
                    AboutPriraLorWndClosingEvent(this, e);
            };
        }
    }
}
