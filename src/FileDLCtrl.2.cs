using System;

namespace PriraLor
{
    public partial class FileDLCtrl
    {
        private bool StartAndInitDll(string strParam)
        {
            return false;
        }
    }
}
