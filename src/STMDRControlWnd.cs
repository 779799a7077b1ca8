using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class STMDRControlWnd : Form
    {
        public delegate void STMDRControlWndClosingEvHandler(object sender, FormClosingEventArgs e);
        public event STMDRControlWndClosingEvHandler STMDRControlWndClosingEvent;

        public delegate void STMDRGyroViewEventHandler(object sender, DialogBoxEventArgs e);
        public event STMDRGyroViewEventHandler STMDRGyroViewEvent;
        public delegate void STMDRClearCalCmdEventHandler(object sender, EventArgs e);
        public event STMDRClearCalCmdEventHandler STMDRClearCalCmdEvent;
        public STMDRControlWnd()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (STMDRControlWndClosingEvent != null)
                    STMDRControlWndClosingEvent(this, e);
            };
        }

        public void UpdateSTMDRState(NMEASTM stm)
        {
        }

        public void UpdateSTMDRStep(NMEASTM stm)
        {
        }

        public void UpdateSTMDRCal(NMEASTM stm)
        {
        }
    }
}
