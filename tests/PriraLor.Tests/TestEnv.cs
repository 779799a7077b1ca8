using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriraLor.Tests
{
    /// <summary>
    /// What the installer and run.sh do before the program starts: the registry keys and a
    /// settings folder of the tests' own.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string SettingsDir;

        static TestEnv()
        {
            SettingsDir = Path.Combine(Path.GetTempPath(), "priralor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SettingsDir);
            Environment.SetEnvironmentVariable("PRIRALOR_SETTINGS_DIR", SettingsDir);
            PriraLorInstaller.Install();
        }

        /// <summary>
        /// Each test starts with no replay file left open by another test's program: Fio keeps
        /// the replay reader in a static field, and a single program never has two of them.
        /// </summary>
        public static void Init()
        {
            if (Fio._logReplayFileData != null)
            {
                Fio._logReplayFileData.Close();
                Fio._logReplayFileData = null;
            }
        }
    }
}
