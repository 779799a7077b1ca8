using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class EngineeringModeTests
    {
        public EngineeringModeTests()
        {
            TestEnv.Init();
        }

        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        [Fact]
        public void SpaceTogglesPauseAndTypedEntryNeverEnablesEngineeringMode()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.True((bool)Field(form, "isPaused"));
                Call(form, "MainForm_KeyUp", form, new KeyEventArgs(Keys.Space));
                Assert.False((bool)Field(form, "isPaused"));

                // Typing without an open entry collects nothing.
                Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('E'));
                Assert.Equal("", Field(form, "m_EEntryPW"));

                // An open entry collects up to the password length, then closes without success.
                SetField(form, "m_EngConfigEntryOn", true);
                foreach (char c in "ENGPW")
                    Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs(c));
                Assert.Equal("ENGPW", Field(form, "m_EEntryPW"));
                Call(form, "MainForm_KeyPress", form, new KeyPressEventArgs('1'));
                Assert.False((bool)Field(form, "m_EngConfigEntryOn"));
                Assert.False((bool)Field(form, "m_EngConfigRun"));
                Assert.False(((ToolStripMenuItem)Field(form, "engineeringToolsToolStripMenuItem")).Enabled);

                // The timeout closes an entry that is left open.
                SetField(form, "m_EngConfigEntryOn", true);
                for (int i = 0; i < 17; i++)
                    Call(form, "OnTimer", Field(form, "TID_SEC_TIMEOUT"), EventArgs.Empty);
                Assert.False((bool)Field(form, "m_EngConfigEntryOn"));
                form.Close();
            }
        }

        [Fact]
        public void PosStatsRowHoldsTheDistanceBetweenRmcAndImuPositions()
        {
            using (MainForm form = new MainForm())
            {
                DataSrc ds = (DataSrc)Field(form, "dataSrc");
                string file = Path.Combine(TestEnv.SettingsDir, "dist_PosStats.csv");
                ds.OpenEngPosStatsRecord(file);
                ds.PostForEngProcessing("100001", ENG_SRCDATA_TYPE.UTC_TIME);   // header, then the row starts
                ds.PostForEngProcessing(new NP_DATA_RMC { nDataValid = 'A', dLatitude = 45.001, dLongitude = 9.0 }, ENG_SRCDATA_TYPE.RMC_DATA);
                ds.PostForEngProcessing(new DATA_MODRIMU1T { dLatitude = 45.0, dLongitude = 9.0 }, ENG_SRCDATA_TYPE.IMU1T_DATA);
                ds.PostForEngProcessing("100002", ENG_SRCDATA_TYPE.UTC_TIME);   // writes the row
                ds.CloseEngPosStatsRecord();

                string[] row = File.ReadAllLines(file)[1].Split(',');
                Assert.Equal("100001", row[0]);
                Assert.Equal("111.2", row[30]);   // 0.001 degree of latitude
                Assert.Equal("0", row[29]);
            }
        }
    }
}
