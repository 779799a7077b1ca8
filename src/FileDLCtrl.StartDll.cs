using System;
using System.Runtime.InteropServices;

namespace PriraLor
{
    public partial class FileDLCtrl
    {
        /// <summary>
        /// The delegates are kept in fields so that they live as long as the module holds their
        /// function pointers. strParam is the port the module works on.
        /// </summary>
        private unsafe bool StartAndInitDll(string strParam)
        {
            fpAscii = new OutputAsciiForDllDel(dllIoHdlr.OutputAsciiForDll);
            fpBin = new OutputBinForDllDel(dllIoHdlr.OutputBinForDll);
            fpDbg = new OutputDbgForDllDel(dllIoHdlr.OutputDbgForDll);

            IntPtr portName = Marshal.StringToHGlobalAnsi(strParam);
            int ret = Module1.EPOMod_Init((sbyte*)portName.ToPointer(), Marshal.GetFunctionPointerForDelegate(fpAscii),
                Marshal.GetFunctionPointerForDelegate(fpBin), Marshal.GetFunctionPointerForDelegate(fpDbg));
            Marshal.FreeHGlobal(portName);
            return ret != 0;
        }
    }
}
