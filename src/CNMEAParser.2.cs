using System;

namespace PriraLor
{
    public partial class CNMEAParser
    {
        public unsafe void ProcessNMEA(byte* pBuff, uint dwLen, bool bFromFile)
        {
        }

        public unsafe void PumpProtocol(byte[] data, uint len)
        {
        }
    }
}
