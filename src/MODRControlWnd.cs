using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class MODRControlWnd : Form
    {
        public delegate void MODRControlClosingEvHandler(object sender, FormClosingEventArgs e);
        public event MODRControlClosingEvHandler MODRControlClosingEvent;

        public MODRControlWnd()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (MODRControlClosingEvent != null)
                    MODRControlClosingEvent(this, e);
            };
        }

        public void UpdateMOImu1T(NMEATELIT telit)
        {
        }

        public void ClearIMU1TPanes()
        {
        }

        public void ReleaseViewPause()
        {
        }
    }
}
