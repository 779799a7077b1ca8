/*
 * Routes numbered aiding commands, carried in SysAidCmdArgs, to the static functions of Module1
 * and reports the outcome as a bool. Each command code selects one native call. String parameters
 * are copied into unmanaged ANSI memory just for that call and freed right after it. The
 * constructor builds a DllIOHandler from the form and data source. Dispose releases that handler
 * and nulls the field, so a second Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Dispatches assisted-GPS commands to the native module.
    /// </summary>
    public partial class FileDLCtrl : IDisposable
    {
        /// <summary>
        /// Command codes matched against SysAidCmdArgs.Cmd; any code outside 0 to 7 falls to the
        /// default branch and makes FileDLCtrlCmdFeature return false.
        /// </summary>
        internal const int CmdStartDll = 0;
        internal const int CmdAbortUpdate = 1;
        internal const int CmdToolUpdateEpo = 2;
        internal const int CmdTimeAiding = 3;
        internal const int CmdRefPosAiding = 4;
        internal const int CmdHostUpdateEpo = 5;
        internal const int CmdSetProtoBinary = 6;
        internal const int CmdSetProtoAscii = 7;

        /// <summary>
        /// Unsafe callback shapes: ASCII and debug output receive a signed-byte pointer, while
        /// binary output receives a byte pointer together with its length.
        /// </summary>
        private unsafe delegate void OutputAsciiForDllDel(sbyte* data);
        private unsafe delegate void OutputBinForDllDel(byte* data, int size);
        private unsafe delegate void OutputDbgForDllDel(sbyte* data);

        private OutputAsciiForDllDel fpAscii;
        private OutputBinForDllDel fpBin;
        private OutputDbgForDllDel fpDbg;
        private DataSrc theData;
        public DllIOHandler dllIoHdlr;

        public FileDLCtrl(DataSrc data, Form form)
        {
            theData = data;
            dllIoHdlr = new DllIOHandler(form, data);
        }

        /// <summary>
        /// Returns false only for an unknown code, a failed StartAndInitDll, or a protocol setter
        /// returning 0. Abort, both EPO updates and both aiding calls have no result to check, so
        /// they always count as success.
        /// </summary>
        public unsafe bool FileDLCtrlCmdFeature(object sender, SysAidCmdArgs e)
        {
            bool result = true;

            switch (e.Cmd)
            {
                case CmdStartDll:
                    if (!StartAndInitDll(e.StrParam))
                        result = false;
                    break;
                case CmdAbortUpdate:
                    Module1.EPOMod_AbortUpdate();
                    break;
                case CmdToolUpdateEpo:
                    {
                        // StringToHGlobalAnsi allocates a null-terminated ANSI copy that the
                        // native call reads through the pointer. The pointer is valid only until
                        // FreeHGlobal releases it on the following lines.
                        IntPtr fileName = Marshal.StringToHGlobalAnsi(e.StrParam);
                        Module1.EPOMod_ToolUpdateEPO((sbyte*)fileName.ToPointer(), e.Param1, e.Param2, true);
                        Marshal.FreeHGlobal(fileName);
                    }
                    break;
                case CmdTimeAiding:
                    Module1.EPOMod_TimeAiding();
                    break;
                case CmdRefPosAiding:
                    {
                        IntPtr refPos = Marshal.StringToHGlobalAnsi(e.StrParam);
                        Module1.EPOMod_RefPosAiding((sbyte*)refPos.ToPointer());
                        Marshal.FreeHGlobal(refPos);
                    }
                    break;
                case CmdHostUpdateEpo:
                    {
                        IntPtr fileName = Marshal.StringToHGlobalAnsi(e.StrParam);
                        Module1.EPOMod_HostUpdateEPO((sbyte*)fileName.ToPointer(), e.Param1);
                        Marshal.FreeHGlobal(fileName);
                    }
                    break;
                case CmdSetProtoBinary:
                    // StrParam must be a decimal number within UInt32 range; "5" becomes 5u.
                    // Convert.ToUInt32 throws on text that is not a number or is out of range, and
                    // treats a null string as 0.
                    if (Module1.EPOMod_SetProtoBinary(Convert.ToUInt32(e.StrParam)) == 0)
                        result = false;
                    break;
                case CmdSetProtoAscii:
                    if (Module1.EPOMod_SetProtoAscii(Convert.ToUInt32(e.StrParam)) == 0)
                        result = false;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// disposing is false when reached from a finalizer, and then the managed handler is not
        /// touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dllIoHdlr != null)
                {
                    dllIoHdlr.Dispose();
                    dllIoHdlr = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
