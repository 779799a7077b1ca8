using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class STMDR3DGyroDataView : Form
    {
        public delegate void STMDRGyroViewClosingEventHandler(object sender, FormClosingEventArgs e);
        public event STMDRGyroViewClosingEventHandler STMDRGyroViewClosingEvent;

        public STMDR3DGyroDataView()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (STMDRGyroViewClosingEvent != null)
                    STMDRGyroViewClosingEvent(this, e);
            };
        }

        public void UpdateSTM3DGyro(NMEASTM stm)
        {
        }

        public void UpdateSTM3DAcc(NMEASTM stm)
        {
        }

        public void UpdateSTMOdoData(NMEASTM stm)
        {
        }

        public void ReleaseViewPause()
        {
        }
    }
}
