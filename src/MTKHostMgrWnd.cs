using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class MTKHostMgrWnd : Form
    {
        public delegate void MTKHostMgrClosingEventHandler(object sender, FormClosingEventArgs e);
        public event MTKHostMgrClosingEventHandler MTKHostMgrClosingEvent;

        public delegate bool FileDLCtrlCmdEventHandler(object sender, SysAidCmdArgs e);
        public event FileDLCtrlCmdEventHandler FileDLCtrlCmdEvent;
        public delegate void MTKHostMgrCmdEventHandler(object sender, IntTypeEventArgs e);
        public event MTKHostMgrCmdEventHandler MTKHostMgrCmdEvent;
        public MTKHostMgrWnd(DataSrc data)
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (MTKHostMgrClosingEvent != null)
                    MTKHostMgrClosingEvent(this, e);
            };
        }

        public void MessagePanelUpdate(int seq, int result)
        {
        }

        public void MessagePanelUpdate(string msg)
        {
        }

        public void MTKHostDisUpdate(string str)
        {
        }

        public void HostEPOAiding()
        {
        }

        public void EpoProgBrUpdateStep()
        {
        }

        public void ClearEpoStatusDisplay()
        {
        }

        public void SetFileDLProtocol(int proto)
        {
        }

        public void QueryEPOStatus()
        {
        }
    }
}
