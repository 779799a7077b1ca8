using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class LoopItWnd : Form
    {
        public delegate void LoopItClosingEvHandler(object sender, FormClosingEventArgs e);
        public event LoopItClosingEvHandler LoopItClosingEvent;
        public delegate void SendTestCmdEventHandler(object sender, SendTestCmdEventArgs e);
        public event SendTestCmdEventHandler SendTestCmdEvent;

        public TestModeCtrl testModeCtrl;
        public TEST_MODE_TYPE nTestModeType;

        public LoopItWnd(bool engRun, MODULE_SEL_TYPE modType, DataSrc data, string defaultPath)
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (LoopItClosingEvent != null)
                    LoopItClosingEvent(this, e);
            };
        }

        public int ScenRwMode { get; set; }
        public float InputSigLossComp { get; set; }
        public SIM_SIGSTEP_SIZE SigStepSize { get; set; }
        public bool AllChnlSigEn { get; set; }
        public bool GPSSigEn { get; set; }
        public bool GLOSigEn { get; set; }
        public bool BDSSigEn { get; set; }

        public void StopTheTest()
        {
        }

        public void UpdatePosFixTTFF(IntTypeEventArgs e)
        {
        }

        public void UpdateNavInfo(int navState)
        {
        }

        public void UpdateTrkInfo(SatTrkInfoEventArgs e)
        {
        }

        public void UpdateResetTypePerModule(MODULE_SEL_TYPE modType)
        {
        }

        public void SetNewSimScen(string scenName)
        {
        }

        public void StartGSimRun()
        {
        }

        public void StopGSimRun()
        {
        }

        public void RewindGSim()
        {
        }

        public void ResetCurrPwrLevel()
        {
        }

        public void SetGSimWithCurrPwrLevel()
        {
        }

        public bool SetSigStartLevel(string level, GNSS_SIM_SIGTYPE sigType)
        {
            return false;
        }

        public void SetSigStopLevel(string level, GNSS_SIM_SIGTYPE sigType)
        {
        }

        public void SetStartStopSigLevels(string stopLevel, string startLevel, GNSS_SIM_SIGTYPE sigType)
        {
        }

        public void UpdatePwrLevelSigComp(string lossComp)
        {
        }

        public void SetSigCompLevel(float val)
        {
        }

        public string GetSimGENScnFilePath(string scnPath)
        {
            return null;
        }
    }
}
