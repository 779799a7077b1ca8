// Stand-in for the GNSS signal simulator (an instrument) that LoopItWnd and SpGenWnd drive. The code
// does not show how the instrument was reached, so this is a plain object in the program. It keeps
// the scenario, the run state, the rewind mode and each constellation's signal level that it is
// sent, and after every command writes them to GnssSimulator.txt in the settings folder, so they
// can be watched while the program runs.
using System;
using System.IO;

namespace PriraLor
{
    public class GnssSimulator
    {
        public string Scenario { get; private set; }
        public bool Running { get; private set; }
        public int RewindMode { get; private set; }
        public int RewindCount { get; private set; }
        // Indexed by GNSS_SIM_SIGTYPE: ALL, GPS, GLO, BDS. NaN is a level never sent, -infinity
        // a muted signal.
        public readonly float[] Level = { float.NaN, float.NaN, float.NaN, float.NaN };

        public void SelectScenario(string name)
        {
            Scenario = name;
            Running = false;
            Save();
        }

        public void Run()
        {
            Running = (Scenario != null);
            Save();
        }

        public void Stop()
        {
            Running = false;
            Save();
        }

        public void Rewind()
        {
            RewindCount++;
            Save();
        }

        public void SetRewindMode(int mode)
        {
            RewindMode = mode;
            Save();
        }

        public void SetLevel(GNSS_SIM_SIGTYPE sigType, float dB)
        {
            Level[(int)sigType] = dB;
            Save();
        }

        private void Save()
        {
            string text = "Scenario: " + Scenario + "\nRunning: " + Running + "\nRewindMode: " + RewindMode +
                          "\nRewinds: " + RewindCount + "\nLevels (ALL GPS GLO BDS): " +
                          string.Join(" ", Array.ConvertAll(Level, l => float.IsNegativeInfinity(l) ? "off" : l.ToString("+0.0;-0.0"))) + "\n";
            try
            {
                File.WriteAllText(SettingConfig.GetSessionDirNameWithPath("GnssSimulator.txt"), text);
            }
            catch (IOException)
            {
            }
        }
    }
}
