using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class ConnectDlg : Form
    {
        public ConnectDlg(DataSrc data)
        {
        }

        public void LoadComPortList()
        {
        }

        public void SetNewProductSel(string product)
        {
        }
    }
}
