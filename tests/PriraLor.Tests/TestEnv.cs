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

        public static void Init()
        {
        }
    }
}
