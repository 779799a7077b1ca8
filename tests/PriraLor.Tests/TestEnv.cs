using System;
using System.IO;
using System.Reflection;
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

        /// <summary>Calls a private member of the program, as its own event would.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return m.Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>"$body*CS": the sentence with its checksum, without a line end.</summary>
        public static string Nmea(string body)
        {
            int cs = 0;
            foreach (char c in body)
                cs ^= c;
            return "$" + body + "*" + cs.ToString("X2");
        }
    }
}
