using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class NavStatesMonitorWnd : Form
    {
        public delegate void NavStatesMonitorClosingEvHandler(object sender, FormClosingEventArgs e);
        public event NavStatesMonitorClosingEvHandler NavStatesMonitorClosingEvent;

        public NavStatesMonitorWnd()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (NavStatesMonitorClosingEvent != null)
                    NavStatesMonitorClosingEvent(this, e);
            };
        }

        public void PostNavStates(PostNavStatesEventArgs e)
        {
        }
    }
}
