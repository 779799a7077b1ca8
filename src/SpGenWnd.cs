/*
 * Implements a control panel form that drives a GNSS signal simulator through a shared LoopItWnd
 * object (loopIt) and keeps its settings in the SigGen XML config file. The constructor builds the
 * rewind-mode list. Load reads the config (or falls back to built-in defaults), fills the combos
 * and check boxes, and pushes levels, enables and the input-loss value to loopIt. It sets
 * SpGenWndOpen last, and every UI handler that talks to loopIt checks that flag first, so the
 * selection changes made while loading are not sent twice. FormClosing writes the current choices
 * back to the same config keys and then raises SpGenWndClosingEvent. loopIt calls back through the
 * four public Update*PwrEvent delegates to show live power levels in the dBm labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace PriraLor
{
    public partial class SpGenWnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raised at the very end of FormClosing, after the settings have been saved, with the form
        /// as sender and the original closing arguments.
        /// </summary>
        public event SpGenWndClosingEventHandler SpGenWndClosingEvent;
        /// <summary>
        /// These four are public delegate fields, not events, so outside code can invoke or replace
        /// them directly. The constructor points each one at the matching Update*PwrDbm method,
        /// which writes the text it receives into that system's dBm label.
        /// </summary>
        public UpdateAllChlPwrEventHandler UpdateAllChlPwrEvent;
        public UpdateGpsPwrEventHandler UpdateGpsPwrEvent;
        public UpdateGloPwrEventHandler UpdateGloPwrEvent;
        public UpdateBdsPwrEventHandler UpdateBdsPwrEvent;

        /// <summary>
        /// Takes the LoopItWnd that every simulator command is forwarded to. It is stored before
        /// InitializeComponent, so handlers that fire during construction (such as cmbScenRewMode's
        /// SelectedIndexChanged at the end) already see it.
        /// </summary>
        public SpGenWnd(LoopItWnd lpIt)
            : base()
        {
            loopIt = lpIt;
            InitializeComponent();
            // This stays false until Load finishes. Handlers gated on it ignore the selection and
            // check changes that Load makes while restoring settings.
            SpGenWndOpen = false;

            UpdateAllChlPwrEvent = new UpdateAllChlPwrEventHandler(UpdateAllChlPwrDbm);
            UpdateGpsPwrEvent = new UpdateGpsPwrEventHandler(UpdateGpsPwrDbm);
            UpdateGloPwrEvent = new UpdateGloPwrEventHandler(UpdateGloPwrDbm);
            UpdateBdsPwrEvent = new UpdateBdsPwrEventHandler(UpdateBdsPwrDbm);

            // filling Rew_Mode combo///////////
            m_SimRewInfoList = new List<SimRewInfo>(7);
            // Clears the combo so that each combo index, each m_SimRewInfoList index and each
            // SIM_SCENREW_MODE value line up exactly (0 to 6).
            cmbScenRewMode.Items.Clear();

            SimRewInfo simRwInfo;

            // Builds one SimRewInfo per built-in mode, pairing the text shown in the combo with
            // the tag stored in the config file (for example index 2 shows "Every 60 min (1 Hr)"
            // and is saved as "RW_60").
            for (int i = 0; i < 7; i++)
            {
                simRwInfo = new SimRewInfo();
                switch (i)
                {
                    case 0:
                        cmbScenRewMode.Items.Add("NONE");
                        simRwInfo.modeTag = "RW_NONE";
                        break;
                    case 1:
                        cmbScenRewMode.Items.Add("Before Cold Start");
                        simRwInfo.modeTag = "RW_COLD_START";
                        break;
                    case 2:
                        cmbScenRewMode.Items.Add("Every 60 min (1 Hr)");
                        simRwInfo.modeTag = "RW_60";
                        break;
                    case 3:
                        cmbScenRewMode.Items.Add("Every 120 min (2 Hrs)");
                        simRwInfo.modeTag = "RW_120";
                        break;
                    case 4:
                        cmbScenRewMode.Items.Add("Every 180 min (3 Hrs)");
                        simRwInfo.modeTag = "RW_180";
                        break;
                    case 5:
                        cmbScenRewMode.Items.Add("Every 240 min (4 Hrs)");
                        simRwInfo.modeTag = "RW_240";
                        break;
                    case 6:
                        cmbScenRewMode.Items.Add("Enter minutes");
                        simRwInfo.modeTag = "RW_MINUTES";
                        break;
                    default:
                        break;
                }
                // Casts the loop counter to the mode, so entry i in the list always has mode value
                // i. Load and FormClosing depend on this to convert between index, enum and tag.
                simRwInfo.mode = (SIM_SCENREW_MODE)i;
                m_SimRewInfoList.Add(simRwInfo);
            }

            // The combo gets index 0 ("NONE") when it has items, and no selection (-1) when it is
            // empty.
            int retInt = 0;

            if (cmbScenRewMode.Items.Count <= 0)
                retInt = -1;

            cmbScenRewMode.SelectedIndex = retInt;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Restores the saved settings into the controls and then applies them to loopIt. Every
        /// SelectedIndex and Checked change made here fires its handler while SpGenWndOpen is still
        /// false. The values are therefore sent to loopIt explicitly further down, not through the
        /// handlers.
        /// </summary>
        private void SpGenWnd_Load(object sender, EventArgs e)
        {
            string sScenPath, sSimRewMode, sCompLevel, sStStpSize;
            string sAllChlEn, sGPSEn, sGLOEn, sBDSEn;
            string slAllChlStart, slAllChlStop, sGpsStart, sGpsStop;
            string sGloStart, sGloStop, sBdsStart, sBdsStop;

            // The document is fetched through SettingConfig, loaded from the same path, read key
            // by key with a fallback for each missing key, and then closed.
            string cFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(cFilePath);
            if (xmlDoc != null)
            {
                xmlDoc.Load(cFilePath);

                // Sim menu items
                sScenPath = XMLConfig.ReadFromConfigFile(xmlDoc, "SimGen_ScnPath", "C:\\NONE");
                sSimRewMode = XMLConfig.ReadFromConfigFile(xmlDoc, "SimGen_RewindMode", "RW_NONE");
                sCompLevel = XMLConfig.ReadFromConfigFile(xmlDoc, "InputSigLossComp", "+1.5");
                sStStpSize = XMLConfig.ReadFromConfigFile(xmlDoc, "StepSize", "1.0");
                sAllChlEn = XMLConfig.ReadFromConfigFile(xmlDoc, "AllChEn", "0");
                sGPSEn = XMLConfig.ReadFromConfigFile(xmlDoc, "GPSEn", "0");
                sGLOEn = XMLConfig.ReadFromConfigFile(xmlDoc, "GLOEn", "0");
                sBDSEn = XMLConfig.ReadFromConfigFile(xmlDoc, "BDSEn", "0");
                slAllChlStart = XMLConfig.ReadFromConfigFile(xmlDoc, "AllChlLevStart", "+0.0");
                slAllChlStop = XMLConfig.ReadFromConfigFile(xmlDoc, "AllChlLevStop", "-5.0");
                sGpsStart = XMLConfig.ReadFromConfigFile(xmlDoc, "GPSLevStart", "+0.0");
                sGpsStop = XMLConfig.ReadFromConfigFile(xmlDoc, "GPSLevStop", "-5.0");
                sGloStart = XMLConfig.ReadFromConfigFile(xmlDoc, "GLOLevStart", "+0.0");
                sGloStop = XMLConfig.ReadFromConfigFile(xmlDoc, "GLOLevStop", "-5.0");
                sBdsStart = XMLConfig.ReadFromConfigFile(xmlDoc, "BDSLevStart", "+0.0");
                sBdsStop = XMLConfig.ReadFromConfigFile(xmlDoc, "BDSLevStop", "-5.0");

                SettingConfig.CloseXMLDocument(xmlDoc);
            }
            else
            {
                // Used when no document is available. Some of these defaults differ from the
                // per-key fallbacks above: the path is "NONE" here but "C:\NONE" there, and the
                // loss compensation is "+0.0" here but "+1.5" there.
                sScenPath = "NONE";
                sSimRewMode = "RW_NONE";
                sCompLevel = "+0.0";
                sStStpSize = "1.0";
                slAllChlStart = "+0.0";
                slAllChlStop = "-5.0";
                sGpsStart = "+0.0";
                sGpsStop = "-5.0";
                sGloStart = "+0.0";
                sGloStop = "-5.0";
                sBdsStart = "+0.0";
                sBdsStop = "-5.0";
                sAllChlEn = "0";
                sGPSEn = "0";
                sGLOEn = "0";
                sBDSEn = "0";
            }

            // cmbScenSel is an editable combo with no items, so the saved path is shown as free
            // text.
            cmbScenSel.Text = sScenPath;
            int retInt = 0;

            int key = 0, i = 0;

            // The saved rewind value is either a built-in tag or a plain minute count. A minute
            // count replaces the "Enter minutes" item at index 6.
            if (m_SimRewInfoList.Count > 0)
            {
                // Check if ini value matches one in built-in options
                for (i = 0; i < 7; i++)
                {
                    // A tag match selects the built-in entry. For example, "RW_120" matches at i =
                    // 3, so index 3 is selected and the loop ends with i = 3.
                    if (m_SimRewInfoList[i].modeTag.Equals(sSimRewMode))
                    {
                        cmbScenRewMode.SelectedIndex = (int)m_SimRewInfoList[i].mode;
                        break;
                    }

                    // Check if ini value is digital format and in the minutes 
                    // range in need of adding a new entry
                    if (int.TryParse(sSimRewMode, out key) && (key >= 10 && key <= 1440))
                    {
                        // The numeric test does not depend on i, so for a number it succeeds on
                        // the first pass (i = 0). For example, "90" removes "Enter minutes",
                        // appends "90" at index 6, selects it, and leaves i = 0. A number outside
                        // 10 to 1440, such as "5", never matches and falls through to the default.
                        cmbScenRewMode.Items.RemoveAt((int)SIM_SCENREW_MODE.RW_MINUTES); //Cut last element 'enter Minutes'

                        //Add the configured minutes...
                        cmbScenRewMode.Items.Add(sSimRewMode);

                        //...and make it current
                        cmbScenRewMode.SelectedIndex = (int)SIM_SCENREW_MODE.RW_MINUTES;
                        break;
                    }
                }
                // Otherwise use the built-in value & make it current
                if (i == 7)
                {
                    retInt = 0;
                    if (cmbScenRewMode.Items.Count <= 0)
                        retInt = -1;

                    cmbScenRewMode.SelectedIndex = retInt;
                }

                // Update Input value for mode in use
                SIM_SCENREW_MODE modeToBeSet = 0;

                //If custom mode is selected use elapsed minutes
                if (cmbScenRewMode.SelectedIndex > -1)
                {
                    // loopIt.ScenRwMode carries either a mode code (0 to 5 for the built-in
                    // entries) or, for index 6, the minute count parsed from the combo text. For
                    // example, "90" sets it to 90.
                    modeToBeSet = (SIM_SCENREW_MODE)cmbScenRewMode.SelectedIndex;

                    if (modeToBeSet >= 0 && modeToBeSet < SIM_SCENREW_MODE.RW_MINUTES)
                    {
                        loopIt.ScenRwMode = (int)modeToBeSet;
                    }
                    else if (modeToBeSet >= SIM_SCENREW_MODE.RW_MINUTES)
                    {
                        loopIt.ScenRwMode = Convert.ToInt32(cmbScenRewMode.Text);
                    }
                }
            }

            // FindString returns the first item that starts with the text, ignoring case, or -1 if
            // none does. For example, "+1.5" finds index 3 in the loss list. A value that is not
            // in the list leaves the combo with no selection.
            retInt = cmbInputSigLoss.FindString(sCompLevel);

            if (retInt > -1)
                cmbInputSigLoss.SelectedIndex = retInt;
            else
                cmbInputSigLoss.SelectedIndex = -1;

            // In the level lists "+15.0" is index 0 and each item is 0.5 lower, so "+0.0" is index
            // 30 and "-5.0" is index 40. "-1.0" finds index 32 before "-10.0" at index 50, because
            // FindString returns the first item that begins with the text.
            retInt = cmbAllChlLevStart.FindString(slAllChlStart);

            if (retInt > -1)
                cmbAllChlLevStart.SelectedIndex = retInt;
            else
                cmbAllChlLevStart.SelectedIndex = -1;

            retInt = cmbGpsLevStart.FindString(sGpsStart);

            if (retInt > -1)
                cmbGpsLevStart.SelectedIndex = retInt;
            else
                cmbGpsLevStart.SelectedIndex = -1;

            retInt = cmbGloLevStart.FindString(sGloStart);

            if (retInt > -1)
                cmbGloLevStart.SelectedIndex = retInt;
            else
                cmbGloLevStart.SelectedIndex = -1;

            retInt = cmbBdsLevStart.FindString(sBdsStart);

            if (retInt > -1)
                cmbBdsLevStart.SelectedIndex = retInt;
            else
                cmbBdsLevStart.SelectedIndex = -1;

 
            // The stop lists extend past -25.0 with -30.0, -40.0 and -50.0, which the start lists
            // lack. A saved start level of "-30.0" would therefore find nothing and leave the
            // start combo unselected.
            retInt = cmbAllChlLevStop.FindString(slAllChlStop);

            if (retInt > -1)
                cmbAllChlLevStop.SelectedIndex = retInt;
            else
                cmbAllChlLevStop.SelectedIndex = -1;

            retInt = cmbGpsLevStop.FindString(sGpsStop);

            if (retInt > -1)
                cmbGpsLevStop.SelectedIndex = retInt;
            else
                cmbGpsLevStop.SelectedIndex = -1;

            retInt = cmbGloLevStop.FindString(sGloStop);

            if (retInt > -1)
                cmbGloLevStop.SelectedIndex = retInt;
            else
                cmbGloLevStop.SelectedIndex = -1;

            retInt = cmbBdsLevStop.FindString(sBdsStop);

            if (retInt > -1)
                cmbBdsLevStop.SelectedIndex = retInt;
            else
                cmbBdsLevStop.SelectedIndex = -1;

            // Only the exact string "1" counts as enabled. Any other stored value, including
            // "true", leaves the box unchecked.
            chbAllChnlEn.Checked = (sAllChlEn == "1") ? true : false;
            chbGPSEn.Checked = (sGPSEn == "1") ? true : false;
            chbGLOEn.Checked = (sGLOEn == "1") ? true : false;
            chbBDSEn.Checked = (sBDSEn == "1") ? true : false;

            // Sets which level controls are usable from the restored check boxes, since the
            // CheckedChanged handlers skipped that work while SpGenWndOpen was false.
            UpdateUIControls();

            // Parsed with the current culture, so "+1.5" becomes 1.5. A value that does not parse
            // throws here and stops the rest of Load.
            float fLossCompLevel = (float)Convert.ToDouble(sCompLevel);
            UpdateInputSigLoss(fLossCompLevel);


            // All Chan takes priority. When it is on, only the all-channel levels are applied and
            // the per-system flags are cleared. Otherwise each system's enable flag is set from
            // its box, and its levels are applied only if that box is checked. Note the argument
            // order: stop level first, then start level.
            if (chbAllChnlEn.Checked == true)
            {
                // All channel set to ON
                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);
                SetSpGenParams(slAllChlStop, slAllChlStart, GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);
            }
            else
            {
                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);
                SetSpGenParams(sGpsStop, sGpsStart, GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);

                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);
                SetSpGenParams(sGloStop, sGloStart, GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);

                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);
                SetSpGenParams(sBdsStop, sBdsStart, GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);
            }

            // radMinus05 has no handler of its own. loopIt.SigStepSize is set only by
            // radMinus10_CheckedChanged, which runs when radMinus10 changes state, including when
            // checking radMinus05 unchecks it.
            if (sStStpSize.Equals("0.5"))
            {
                radMinus05.Checked = true;
            }
            else
            {
                radMinus10.Checked = true;
            }

            // Clears the placeholder "dBm" text from the designer, so the labels stay blank until
            // loopIt reports a level through the Update*PwrDbm callbacks.
            lblAllChlPwrdBm.Text = "";
            lblGpsPwrdBm.Text = "";
            lblGloPwrdBm.Text = "";
            lblBdsPwrdBm.Text = "";

            // Set last, so the handlers start forwarding user changes to loopIt only after every
            // control holds its restored value.
            SpGenWndOpen = true;
        }


        /// <summary>
        /// Only touches the UI. With All Chan on, the per-system boxes and their combos are
        /// disabled but keep their checked state, so turning All Chan off brings back the earlier
        /// per-system choice. The highlight colour on the per-system boxes is updated only in the
        /// branch where All Chan is off.
        /// </summary>
        private void UpdateUIControls()
        {
            if (chbAllChnlEn.Checked == false)
            {
                cmbAllChlLevStart.Enabled = false;
                cmbAllChlLevStop.Enabled = false;
                lblAllChlPwrdBm.Enabled = false;

                chbGPSEn.Enabled = true;
                chbGLOEn.Enabled = true;
                chbBDSEn.Enabled = true;

                if (chbGPSEn.Checked == true)
                {
                    cmbGpsLevStart.Enabled = true;
                    cmbGpsLevStop.Enabled = true;
                    lblGpsPwrdBm.Enabled = true;

                    chbGPSEn.BackColor = SystemColors.GradientActiveCaption;
                }
                else
                {
                    cmbGpsLevStart.Enabled = false;
                    cmbGpsLevStop.Enabled = false;
                    lblGpsPwrdBm.Enabled = false;
                    chbGPSEn.BackColor = SystemColors.ControlLight;
                }

                if (chbGLOEn.Checked == true)
                {
                    cmbGloLevStart.Enabled = true;
                    cmbGloLevStop.Enabled = true;
                    lblGloPwrdBm.Enabled = true;
                    chbGLOEn.BackColor = SystemColors.GradientActiveCaption;
                }
                else
                {
                    cmbGloLevStart.Enabled = false;
                    cmbGloLevStop.Enabled = false;
                    lblGloPwrdBm.Enabled = false;
                    chbGLOEn.BackColor = SystemColors.ControlLight;
                }

                if (chbBDSEn.Checked == true)
                {
                    cmbBdsLevStart.Enabled = true;
                    cmbBdsLevStop.Enabled = true;
                    lblBdsPwrdBm.Enabled = true;
                    chbBDSEn.BackColor = SystemColors.GradientActiveCaption;
                }
                else
                {
                    cmbBdsLevStart.Enabled = false;
                    cmbBdsLevStop.Enabled = false;
                    lblBdsPwrdBm.Enabled = false;
                    chbBDSEn.BackColor = SystemColors.ControlLight;
                }
            }
            else
            {
                cmbAllChlLevStart.Enabled = true;
                cmbAllChlLevStop.Enabled = true;
                lblAllChlPwrdBm.Enabled = true;

                chbGPSEn.Enabled = false;
                chbGLOEn.Enabled = false;
                chbBDSEn.Enabled = false;

                cmbGpsLevStart.Enabled = false;
                cmbGpsLevStop.Enabled = false;
                lblGpsPwrdBm.Enabled = false;

                cmbGloLevStart.Enabled = false;
                cmbGloLevStop.Enabled = false;
                lblGloPwrdBm.Enabled = false;

                cmbBdsLevStart.Enabled = false;
                cmbBdsLevStop.Enabled = false;
                lblBdsPwrdBm.Enabled = false;
            }
        }

        /// <summary>
        /// Stores the compensation value on loopIt and also passes it to SetSigCompLevel. Nothing
        /// happens without a loopIt.
        /// </summary>
        private void UpdateInputSigLoss(float val)
        {
            if (loopIt != null)
            {
                loopIt.InputSigLossComp = val;
                loopIt.SetSigCompLevel(val);
            }
        }

        /// <summary>
        /// Keeps the all-channel flag and the per-system flags from being on together. Setting any
        /// single system clears AllChnlSigEn, and selecting GNSS_SIM_ALL clears all three system
        /// flags.
        /// </summary>
        private void UpdateSpGenEnable(GNSS_SIM_SIGTYPE sigType)
        {
            if (loopIt != null)
            {
                switch (sigType)
                {
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_GPS:
                        loopIt.GPSSigEn = chbGPSEn.Checked;
                        loopIt.AllChnlSigEn = false;
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_GLO:
                        loopIt.GLOSigEn = chbGLOEn.Checked;
                        loopIt.AllChnlSigEn = false;
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_BDS:
                        loopIt.BDSSigEn = chbBDSEn.Checked;
                        loopIt.AllChnlSigEn = false;
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_ALL:
                        loopIt.AllChnlSigEn = true;
                        loopIt.GPSSigEn = false;
                        loopIt.GLOSigEn = false;
                        loopIt.BDSSigEn = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Forwards the stop and start strings to loopIt only when the check box for that signal
        /// type is checked, so a disabled system's levels are never sent.
        /// </summary>
        private void SetSpGenParams(string sLevStop, string sLevStart, GNSS_SIM_SIGTYPE sigType)
        {
            if (loopIt != null)
            {
                switch (sigType)
                {
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_GPS:
                        if (chbGPSEn.Checked == true)
                            loopIt.SetStartStopSigLevels(sLevStop, sLevStart, GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_GLO:
                        if (chbGLOEn.Checked == true)
                            loopIt.SetStartStopSigLevels(sLevStop, sLevStart, GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_BDS:
                        if (chbBDSEn.Checked == true)
                            loopIt.SetStartStopSigLevels(sLevStop, sLevStart, GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);
                        break;
                    case GNSS_SIM_SIGTYPE.GNSS_SIM_ALL:
                        if (chbAllChnlEn.Checked == true)
                            loopIt.SetStartStopSigLevels(sLevStop, sLevStart, GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);
                        break;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// First detaches the four power callbacks. Removing with a new delegate to the same method
        /// and target removes the one added in the constructor. It then saves the settings and
        /// finally notifies listeners.
        /// </summary>
        private void SpGenWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateAllChlPwrEvent -= new UpdateAllChlPwrEventHandler(UpdateAllChlPwrDbm);
            UpdateGpsPwrEvent -= new UpdateGpsPwrEventHandler(UpdateGpsPwrDbm);
            UpdateGloPwrEvent -= new UpdateGloPwrEventHandler(UpdateGloPwrDbm);
            UpdateBdsPwrEvent -= new UpdateBdsPwrEventHandler(UpdateBdsPwrDbm);

            string cFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(cFilePath);
            if (xmlDoc != null)
            {
                xmlDoc.Load(cFilePath);

                // Sim menu items
                if (!String.IsNullOrWhiteSpace(cmbScenSel.Text))
                {
                    string sScenPath = cmbScenSel.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "SimGen_ScnPath", sScenPath);
                }

                if (!String.IsNullOrWhiteSpace(cmbScenRewMode.Text))
                {
                    // SelectedIndex is -1 when the user has typed text that matches no item. That
                    // case is handled like index 6, as a minute count.
                    int idx = cmbScenRewMode.SelectedIndex;

                    string sSimRewMode = "";

                    // Tag matching for builtin mode
                    if (idx >= 0 && idx != (int)SIM_SCENREW_MODE.RW_MINUTES)
                        sSimRewMode = m_SimRewInfoList[idx].modeTag;
                    else
                    {
                        int key = 0;

                        // Check digital value validity
                        if (int.TryParse(cmbScenRewMode.Text, out key))
                        {
                            // Only whole numbers from 10 to 1440 are saved as minutes. For
                            // example, "90" is stored as "90", while "5", "2000" or the "Enter
                            // minutes" placeholder are stored as "RW_NONE".
                            if (key >= 10 && key <= 1440)
                            {
                                // Convert to be stored string type
                                sSimRewMode = cmbScenRewMode.Text;
                            }
                            else
                            {
                                // set to default
                                sSimRewMode = "RW_NONE";
                            }
                        }
                        else
                        {
                            // set to default
                            sSimRewMode = "RW_NONE";
                        }
                    }
                    XMLConfig.WriteToConfigFile(xmlDoc, "SimGen_RewindMode", sSimRewMode);
                }

                if (!String.IsNullOrWhiteSpace(cmbInputSigLoss.Text))
                {
                    string sInputSigLoss = cmbInputSigLoss.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "InputSigLossComp", sInputSigLoss);
                }

                // The step size is saved from the radio state as "0.5" or "1.0", matching the
                // strings Load compares against.
                if (radMinus05.Checked == true)
                    XMLConfig.WriteToConfigFile(xmlDoc, "StepSize", "0.5");
                else
                    XMLConfig.WriteToConfigFile(xmlDoc, "StepSize", "1.0");

                string sAllChlEn = "0";
                if (chbAllChnlEn.Checked == true)
                    sAllChlEn = "1";
                XMLConfig.WriteToConfigFile(xmlDoc, "AllChEn", sAllChlEn);

                string sGPSEn = "0";
                if (chbGPSEn.Checked == true)
                    sGPSEn = "1";
                XMLConfig.WriteToConfigFile(xmlDoc, "GPSEn", sGPSEn);

                string sGLOEn = "0";
                if (chbGLOEn.Checked == true)
                    sGLOEn = "1";
                XMLConfig.WriteToConfigFile(xmlDoc, "GLOEn", sGLOEn);

                string sBDSEn = "0";
                if (chbBDSEn.Checked == true)
                    sBDSEn = "1";
                XMLConfig.WriteToConfigFile(xmlDoc, "BDSEn", sBDSEn);

                if (!String.IsNullOrWhiteSpace(cmbAllChlLevStart.Text))
                {
                    String sAllChlStart = cmbAllChlLevStart.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "AllChlLevStart", sAllChlStart);
                }

                if (!String.IsNullOrWhiteSpace(cmbAllChlLevStop.Text))
                {
                    String sAllChlStop = cmbAllChlLevStop.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "AllChlLevStop", sAllChlStop);
                }

                if (!String.IsNullOrWhiteSpace(cmbGpsLevStart.Text))
                {
                    String sGpsStart = cmbGpsLevStart.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "GPSLevStart", sGpsStart);
                }

                if (!String.IsNullOrWhiteSpace(cmbGpsLevStop.Text))
                {
                    String sGpsStop = cmbGpsLevStop.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "GPSLevStop", sGpsStop);
                }

                if (!String.IsNullOrWhiteSpace(cmbGloLevStart.Text))
                {
                    String sGloStart = cmbGloLevStart.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "GLOLevStart", sGloStart);
                }

                if (!String.IsNullOrWhiteSpace(cmbGloLevStop.Text))
                {
                    String sGloStop = cmbGloLevStop.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "GLOLevStop", sGloStop);
                }

                if (!String.IsNullOrWhiteSpace(cmbBdsLevStart.Text))
                {
                    String sBdsStart = cmbBdsLevStart.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "BDSLevStart", sBdsStart);
                }

                if (!String.IsNullOrWhiteSpace(cmbBdsLevStop.Text))
                {
                    String sBdsStop = cmbBdsLevStop.Text;
                    XMLConfig.WriteToConfigFile(xmlDoc, "BDSLevStop", sBdsStop);
                }
                // All keys are written to the in-memory document first, and the file is saved once
                // before the document is closed.
                xmlDoc.Save(cFilePath);

                SettingConfig.CloseXMLDocument(xmlDoc);
            }

            if (SpGenWndClosingEvent != null)
                SpGenWndClosingEvent(this, e);
        }

        /// <summary>
        /// Forwards the chosen compensation as its display text (for example "+2.0") to loopIt, but
        /// only after Load has finished and only when an item is selected.
        /// </summary>
        private void cmbInputSigLoss_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null && cmbInputSigLoss.SelectedIndex > -1)
            {
                string sLossComp = cmbInputSigLoss.Text;
                loopIt.UpdatePwrLevelSigComp(sLossComp);
            }
        }

        /// <summary>
        /// Sends whatever text is in the scenario combo as the scenario name, pauses with
        /// Module1.Sleep(100), and then starts the run. The scenario is always set before
        /// StartGSimRun is called.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null)
            {
                string sScenName = cmbScenSel.Text;

                loopIt.SetNewSimScen(sScenName);
                
                Module1.Sleep(100);

                loopIt.StartGSimRun();
            }
        }

        /// <summary>
        /// Order matters: the simulator is rewound, the tracked power level is reset, and then the
        /// reset level is sent to the simulator again.
        /// </summary>
        private void btnRewind_Click(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true)
            {
                if (loopIt != null)
                {
                    loopIt.RewindGSim();
                    loopIt.ResetCurrPwrLevel();
                    loopIt.SetGSimWithCurrPwrLevel();
                }
            }
        }

        private void chbAllChnlEn_CheckedChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null)
            {
                UpdateUIControls();

                // Turning All Chan off disables it, then re-enables only the systems that are
                // checked. Levels are applied again only if at least one system is on.
                if (chbAllChnlEn.Checked == true)
                {
                    UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);
                    loopIt.SetGSimWithCurrPwrLevel();
                }
                else
                {
                    // AllChnlSigEn is cleared here directly, because UpdateSpGenEnable clears it
                    // only for systems whose boxes are checked.
                    loopIt.AllChnlSigEn = false;

                    if (chbGPSEn.Checked == true)
                        UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);

                    if (chbGLOEn.Checked == true)
                        UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);

                    if (chbBDSEn.Checked == true)
                        UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);

                    if (chbGPSEn.Checked == true ||
                        chbGLOEn.Checked == true ||
                        chbBDSEn.Checked == true)
                        loopIt.SetGSimWithCurrPwrLevel();
                }
            }
        }

        /// <summary>
        /// Updates the controls and the GPS enable flag only. No level is sent here; the start
        /// level is applied only when the start combo changes while the box is checked.
        /// </summary>
        private void chbGPSEn_CheckedChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true)
            {
                UpdateUIControls();
                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);
            }
        }

        private void chbGLOEn_CheckedChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true)
            {
                UpdateUIControls();
                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);
            }
        }

        private void chbBDSEn_CheckedChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true)
            {
                UpdateUIControls();
                UpdateSpGenEnable(GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);
            }
        }

        /// <summary>
        /// Stop levels are forwarded whenever a valid item is selected, even if the system's box is
        /// unchecked. Start levels (below) also require the box to be checked.
        /// </summary>
        private void cmbGpsLevStop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null && cmbGpsLevStop.SelectedIndex >= 0)
            {
                string sStopLevel = cmbGpsLevStop.Text;
                loopIt.SetSigStopLevel(sStopLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_GPS);
            }
        }

        private void cmbGloLevStop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null && cmbGloLevStop.SelectedIndex >= 0)
            {
                string sStopLevel = cmbGloLevStop.Text;
                loopIt.SetSigStopLevel(sStopLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_GLO);
            }
        }

        private void cmbBdsLevStop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null && cmbBdsLevStop.SelectedIndex >= 0)
            {
                string sStopLevel = cmbBdsLevStop.Text;
                loopIt.SetSigStopLevel(sStopLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_BDS);
            }
        }

        /// <summary>
        /// SetSigStartLevel reports success as a bool. A false result is shown to the user, and the
        /// combo keeps the new selection.
        /// </summary>
        private void cmbGpsLevStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && chbGPSEn.Checked == true && loopIt != null && cmbGpsLevStart.SelectedIndex >= 0)
            {
                string sStartLevel = cmbGpsLevStart.Text;
                if (loopIt.SetSigStartLevel(sStartLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_GPS) == false)
                    MessageBox.Show("Error in setting Sim GEN GPS signal level");
            }
        }

        private void cmbGloLevStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && chbGLOEn.Checked == true && loopIt != null && cmbGloLevStart.SelectedIndex >= 0)
            {
                string sStartLevel = cmbGloLevStart.Text;
                if (loopIt.SetSigStartLevel(sStartLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_GLO) == false)
                    MessageBox.Show("Error in setting Sim GEN GLONASS signal level");
            }
        }

        private void cmbBdsLevStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && chbBDSEn.Checked == true && loopIt != null && cmbBdsLevStart.SelectedIndex >= 0)
            {
                string sStartLevel = cmbBdsLevStart.Text;
                if (loopIt.SetSigStartLevel(sStartLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_BDS) == false)
                    MessageBox.Show("Error in setting Sim GEN Beidou signal level");
            }
        }

        private void cmbAllChlLevStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && chbAllChnlEn.Checked == true && loopIt != null && cmbAllChlLevStart.SelectedIndex >= 0)
            {
                string sStartLevel = cmbAllChlLevStart.Text;
                if (loopIt.SetSigStartLevel(sStartLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_ALL) == false)
                    MessageBox.Show("Error in setting Sim GEN all channel signal level");
            }
        }

        private void cmbAllChlLevStop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SpGenWndOpen == true && loopIt != null && cmbAllChlLevStop.SelectedIndex >= 0)
            {
                string sStopLevel = cmbAllChlLevStop.Text;
                loopIt.SetSigStopLevel(sStopLevel, GNSS_SIM_SIGTYPE.GNSS_SIM_ALL);
            }
        }

        /// <summary>
        /// Checked maps to ONE_DB and unchecked to HALF_DB. Unchecking radMinus10, which happens
        /// when radMinus05 is chosen, therefore selects the half-dB step. This handler is not gated
        /// on SpGenWndOpen, so it also fires during Load.
        /// </summary>
        private void radMinus10_CheckedChanged(object sender, EventArgs e)
        {
            if (loopIt != null)
            {
                SIM_SIGSTEP_SIZE stepSize = (radMinus10.Checked == true) ? SIM_SIGSTEP_SIZE.ONE_DB : SIM_SIGSTEP_SIZE.HALF_DB;
                loopIt.SigStepSize = stepSize;
            }
        }

        /// <summary>
        /// Only checks the custom entry at index 6. The "Enter minutes" placeholder is ignored,
        /// non-digit text or values above 1440 bring up an error and return focus to the combo, and
        /// nothing is sent to loopIt. Applying the value is left to btnRwModeSet.
        /// </summary>
        private void cmbScenRewMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loopIt != null &&
                cmbScenRewMode.Items.Count > 0 &&
                cmbScenRewMode.SelectedIndex < 7 &&
                cmbScenRewMode.SelectedIndex == (int)SIM_SCENREW_MODE.RW_MINUTES)
            {
                if (cmbScenRewMode.Text.Equals("Enter minutes") == true)
                    return;

                if (PriraLorFuncs.IsDigitOnly(cmbScenRewMode.Text) != 1)
                {
                    MessageBox.Show("Enter digit value only for the input", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbScenRewMode.Focus();
                    return;
                }

                if (Convert.ToInt32(cmbScenRewMode.Text) > 1440)
                {
                    int maxInputVal = 1440;
                    MessageBox.Show("Input number out of range (" + maxInputVal + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbScenRewMode.Focus();
                }
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (loopIt != null)
                loopIt.StopGSimRun();
        }

        /// <summary>
        /// Typing is allowed only on the custom entry. A key press while a built-in mode (index 0
        /// to 5) is selected shows an error and moves the selection to index 6.
        /// </summary>
        private void cmbScenRewMode_KeyDown(object sender, KeyEventArgs e)
        {
            if (cmbScenRewMode.Items.Count > 0 &&
                cmbScenRewMode.SelectedIndex >= 0 &&
                cmbScenRewMode.SelectedIndex != (int)SIM_SCENREW_MODE.RW_MINUTES)
            {
                MessageBox.Show("Change on built-in option is not allowed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbScenRewMode.SelectedIndex = (int)SIM_SCENREW_MODE.RW_MINUTES;
                cmbScenRewMode.Focus();
            }
        }

        /// <summary>
        /// Applies the rewind choice to loopIt. Indexes 0 to 5 send their mode code. Index 6, or
        /// typed text with no selection, sends the minute count if the text passes IsDigitOnly and
        /// is at most 1440. For example, "300" sets ScenRwMode to 300. The placeholder and
        /// non-digit text do nothing.
        /// </summary>
        private void btnRwModeSet_Click(object sender, EventArgs e)
        {
            if (cmbScenRewMode.SelectedIndex > -1)
            {
                SIM_SCENREW_MODE modeToBeSet = (SIM_SCENREW_MODE)cmbScenRewMode.SelectedIndex;

                if (modeToBeSet >= 0 && modeToBeSet < SIM_SCENREW_MODE.RW_MINUTES)
                {
                    loopIt.ScenRwMode = (int)modeToBeSet;
                }
                else if (modeToBeSet >= SIM_SCENREW_MODE.RW_MINUTES)
                {
                    if (cmbScenRewMode.Text.Equals("Enter minutes") == true)
                        return;

                    if (PriraLorFuncs.IsDigitOnly(cmbScenRewMode.Text) == 1)
                    {
                        string convStr = cmbScenRewMode.Text;

                        if (Convert.ToInt32(convStr) > 1440)
                        {
                            int maxInputVal = 1440;
                            MessageBox.Show("Input number out of range (" + maxInputVal + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbScenRewMode.Focus();
                        }
                        else
                            loopIt.ScenRwMode = Convert.ToInt32(convStr);
                    }
                }
            }
            else
            {
                if (PriraLorFuncs.IsDigitOnly(cmbScenRewMode.Text) == 1)
                {
                    string convStr = cmbScenRewMode.Text;

                    if (Convert.ToInt32(convStr) > 1440)
                    {
                        int maxInputVal = 1440;
                        MessageBox.Show("Input number out of range (24 hrs: " + maxInputVal + " minutes)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cmbScenRewMode.Focus();
                    }
                    else
                        loopIt.ScenRwMode = Convert.ToInt32(convStr);
                }
            }
        }


        /// <summary>
        /// These four callbacks copy the string from the event arguments into the matching dBm
        /// label. The constructor wires them to the Update*PwrEvent delegate fields.
        /// </summary>
        public void UpdateAllChlPwrDbm(StringTypeEventArgs e)
        {
            lblAllChlPwrdBm.Text = e.StrStr;
        }
        public void UpdateGpsPwrDbm(StringTypeEventArgs e)
        {
            lblGpsPwrdBm.Text = e.StrStr;
        }
        public void UpdateGloPwrDbm(StringTypeEventArgs e)
        {
            lblGloPwrdBm.Text = e.StrStr;
        }

        public void UpdateBdsPwrDbm(StringTypeEventArgs e)
        {
            lblBdsPwrdBm.Text = e.StrStr;
        }

        /// <summary>
        /// Asks loopIt for a scenario file path, starting from the current combo text. A non-blank
        /// result is shown in the combo and written to the config file at once, without waiting for
        /// the form to close. Returns true only in that case. Any exception is shown in a message
        /// box and the method returns false.
        /// </summary>
        private Boolean GetSimGENScnPath()
        {
            bool result = false;
            string cFilePath = "";

            try
            {
                string sScnPath = cmbScenSel.Text;
                cFilePath = loopIt.GetSimGENScnFilePath(sScnPath);

                if (!String.IsNullOrWhiteSpace(cFilePath))
                {
                    cmbScenSel.Text = cFilePath;
                    string sCfgFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.SigGen);
                    XmlDocument xmlDoc = SettingConfig.GetXMLDocument(sCfgFilePath);
                    if (xmlDoc != null)
                    {
                        xmlDoc.Load(sCfgFilePath);

                        XMLConfig.WriteToConfigFile(xmlDoc, "SimGen_ScnPath", cFilePath);
                        xmlDoc.Save(sCfgFilePath);

                        SettingConfig.CloseXMLDocument(xmlDoc);
                    }
                    result = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + e.Message);
            }
            return result;
        }

        private void btnSimScenName_Click(object sender, EventArgs e)
        {
            GetSimGENScnPath();
        }

        /// <summary>
        /// Pairs a rewind mode with the tag string stored for it in the config file. Its position
        /// in m_SimRewInfoList equals its mode value.
        /// </summary>
        private class SimRewInfo
        {
            public SIM_SCENREW_MODE mode;
            public string modeTag;
        }

        public delegate void SpGenWndClosingEventHandler(object sender, FormClosingEventArgs e);
        public delegate void UpdateAllChlPwrEventHandler(StringTypeEventArgs e);
        public delegate void UpdateBdsPwrEventHandler(StringTypeEventArgs e);
        public delegate void UpdateGloPwrEventHandler(StringTypeEventArgs e);
        public delegate void UpdateGpsPwrEventHandler(StringTypeEventArgs e);
    }

    /// <summary>
    /// The values 0 to 6 double as indexes into cmbScenRewMode and m_SimRewInfoList. RW_MINUTES (6)
    /// is the slot that holds a custom minute count.
    /// </summary>
    public enum SIM_SCENREW_MODE
    {
        RW_NONE = 0,
        RW_COLD_START,
        RW_60,
        RW_120,
        RW_180,
        RW_240,
        RW_MINUTES
    }

    /// <summary>
    /// Selects whether a command targets all channels together or a single system.
    /// UpdateSpGenEnable and SetSpGenParams switch on it.
    /// </summary>
    public enum GNSS_SIM_SIGTYPE
    {
        GNSS_SIM_ALL = 0,
        GNSS_SIM_GPS,
        GNSS_SIM_GLO,
        GNSS_SIM_BDS
    }

    /// <summary>
    /// HALF_DB (0) and ONE_DB (1) match the two step-size radio buttons and the "0.5" and "1.0"
    /// config values.
    /// </summary>
    public enum SIM_SIGSTEP_SIZE
    {
        HALF_DB = 0,
        ONE_DB
    }
}
