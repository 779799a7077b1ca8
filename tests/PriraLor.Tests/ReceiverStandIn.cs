using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PriraLor.Tests
{
    /// <summary>
    /// Runs the receiver stand-in (stubs/receiver.py) on a pty linked at a path of this test's
    /// own, until disposed. Mono opens the pty only with stubs/bin/ptyfix.so in LD_PRELOAD, as
    /// test.sh runs the tests.
    /// </summary>
    public sealed class ReceiverStandIn : IDisposable
    {
        public readonly string PortName = Path.Combine(Path.GetTempPath(), "priralor-rx-" + Guid.NewGuid().ToString("N"));
        private readonly Process proc;

        public ReceiverStandIn(double coldTtffSeconds = 12, int baud = 0, string simSettingsDir = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "receiver.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            proc = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "receiver.py") + "\" \"" + PortName + "\" --ttff " + coldTtffSeconds + " --baud " + baud +
                (simSettingsDir == null ? "" : " --sim \"" + simSettingsDir + "\""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            proc.StandardOutput.ReadLine();  // the link path, once the link exists
        }

        /// <summary>Pumps the UI message loop (the serial timer) until done() or the timeout.</summary>
        public static bool PumpUntil(Func<bool> done, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        public void Dispose()
        {
            if (!proc.HasExited)
                proc.Kill();
            proc.WaitForExit();
            File.Delete(PortName);
        }
    }
}
