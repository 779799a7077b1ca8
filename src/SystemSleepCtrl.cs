using System;
using System.Runtime.InteropServices;

namespace PriraLor
{
    /// <summary>
    /// Keeps the system from sleeping while a receiver is connected. Where the Windows call is
    /// missing (Mono on Linux) it does nothing.
    /// </summary>
    public class SystemSleepCtrl
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        public void KeepSystemAwake()
        {
            SetState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
        }

        public void ResumeSystemSleepMode()
        {
            SetState(ES_CONTINUOUS);
        }

        private static void SetState(uint flags)
        {
            try
            {
                SetThreadExecutionState(flags);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
