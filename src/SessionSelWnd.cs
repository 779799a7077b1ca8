/*
 * Lets the user pick, create or delete a saved serial session and then start it. The constructor
 * calls Initialization, which reads each session's Settings.xml into parallel lists (description,
 * port, baud, module). Sessions without that file are removed from the lists, from the shared
 * SessionControl and from the registry. The combo boxes are then rebuilt so that a combo box
 * index, a list index and an m_SessInfoList index all name the same session. UpdateControls uses
 * that index to show a session's values. Run opens the port through DataSrc and raises
 * SessionSelRunEvent; other events report closing, deletion and the Change product button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.IO.Ports;
using Microsoft.Win32;

namespace PriraLor
{
    public partial class SessionSelWnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only by btnOK_Click to open the serial port; when null, Run shows the "not ready"
        /// error instead.
        /// </summary>
        private DataSrc theData;

        public SessionSelWnd(DataSrc _dataSrc, SessionControl _sessCtrl, int _sessId)
        {
            // If anything below throws, the finally block disposes the base form before the
            // exception reaches the caller. It calls base.Dispose directly, so
            // SessionSelWndResource_Dispose does not run on that path.
            bool completed = false;
            try
            {
                InitializeComponent();
                theData = _dataSrc;
                m_SessCtrl = _sessCtrl;
                m_SessID = _sessId;
                m_SessCount = 0;
                // New stays disabled until a key is released in the session ID box
                // (cbSessionID_KeyUp).
                btnNew.Enabled = false;

                // Control is the normal color; btnNew_Click switches it to ActiveCaption to mark
                // an unsaved new session.
                chbUpdateExisting.BackColor = System.Drawing.SystemColors.Control;

                // The starting session is found by its exact ID text, for example m_SessID 5 looks
                // for "5". If that session was dropped because its settings file is missing, the
                // index is -1 and nothing is selected.
                if (this.Initialization())
                {
                    int indx;
                    string sessIDStr;
                    sessIDStr = m_SessID.ToString();
                    indx = cbSessionID.FindStringExact(sessIDStr);
                    if (indx >= 0)
                        UpdateControls(indx);
                }
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The base disposal sits in finally so that it still runs if disposing the components
            // container throws.
            if (disposing)
            {
                try
                {
                    this.SessionSelWndResource_Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        private void SessionSelWndResource_Dispose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private bool Initialization()
        {
            bool flag = false;
            try
            {
                cbSessionID.Items.Clear();
                cbSessionIDInUse.Items.Clear();
                cbSessionDesc.Items.Clear();
                cbCOMPort.Items.Clear();
                // The five lists are only created here. With no SessionControl or no sessions they
                // stay null, m_SessCount stays 0, and UpdateControls does nothing.
                if ((m_SessCtrl != null) && (m_SessCtrl.m_SessInfoList.Count > 0))
                {
                    m_SessCount = m_SessCtrl.m_SessInfoList.Count;
                    m_SessIDList = new List<string>();
                    m_SessTitleList = new List<string>();
                    m_SessPortList = new List<string>();
                    m_SessBaudList = new List<string>();
                    m_SessModuleList = new List<string>();

                    string tempStr;
                    for (int sessId = 0; sessId < m_SessCount; ++sessId)
                    {
                        // This first fill of cbSessionID is cleared and rebuilt by
                        // LoadSessionHeaders once sessions with missing files have been removed.
                        int id = m_SessCtrl.m_SessInfoList[sessId].sessIDNum;
                        tempStr = id.ToString();
                        cbSessionID.Items.Add(tempStr);

                        m_SessIDList.Add(tempStr);

                        if (m_SessCtrl.m_SessInfoList[sessId].inUse == 1)
                            cbSessionIDInUse.Items.Add(tempStr);
                    }
                    if (ReadXMLSettingstoLists(m_SessCount))
                    {
                        if (LoadSessionHeaders())
                        {
                            for (int n = 0; n < m_SessCount; n++)
                            {
                                // m_SessCount has been reset by LoadSessionHeaders after cleanup,
                                // so it matches the port list length. For example, 3 sessions with
                                // one file missing gives m_SessCount 2 and a port list of 2
                                // entries.
                                string commPortStr = m_SessPortList.ToArray()[n];
                                if (cbCOMPort.FindStringExact(commPortStr) < 0)
                                    cbCOMPort.Items.Add(m_SessPortList.ToArray()[n]);
                            }
                        }
                    }
                }
                // The system's port names are cached for UpdateControls. A port is offered only
                // when PriraLorFuncs.IsPortOpen returns true and the name is not already listed.
                m_openComPorts = SerialPort.GetPortNames();
                foreach (string openCom in m_openComPorts)
                {
                    if (PriraLorFuncs.IsPortOpen(openCom))
                        if(cbCOMPort.FindStringExact(openCom) < 0)
                            cbCOMPort.Items.Add(openCom);
                }
                // This is only a warning; Initialization still returns true, and UpdateControls
                // will then set index 0 on an empty port list.
                if (cbCOMPort.Items.Count == 0)
                {
                    MessageBox.Show("No Com port is found available", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                flag = true;
            }
            catch (Exception ex)
            {
                // On any exception the method returns false, so the constructor skips selecting a
                // session.
                MessageBox.Show("Initialiazation Error: " + "\r\n" + this.GetType().FullName + " " + ex.Message);
            }
            return flag;

        }

        /// <summary>
        /// Appends one entry to each of the four lists for every session whose Settings.xml exists,
        /// and records the other IDs for removal. Example: IDs 0, 3, 5 with no file for 3 gives two
        /// titles (for 0 and 5). Cleanup then removes "3" from the ID list, which leaves [0, 5]
        /// aligned with the titles.
        /// </summary>
        bool ReadXMLSettingstoLists(int sessCount)
        {
            bool loaded = false;
            XmlDocument xmlSetting;
            int x, np;
            int sessID;
            int[] sessRmList_arr;
            int rmCount = 0;

            np = 0;
            // There are 21 slots, one for each ID from 0 to 20, the range cbSessionID_Validating
            // accepts.
            sessRmList_arr = new int[21];

            for (x = 0; x < sessCount; ++x)
            {
                string filespec;
                sessID = Convert.ToInt32(m_SessIDList.ToArray()[x]);
                filespec = SettingConfig.GetSessionDirNameWithPath(SettingConfig.GetSessionName(sessID)) + "\\" + "Settings.xml";
                if (File.Exists(filespec))
                {
                    xmlSetting = new XmlDocument();

                    xmlSetting.Load(filespec);

                    string tmpVal = XMLConfig.ReadFromConfigFile(xmlSetting, "Description");
                    m_SessTitleList.Add(tmpVal);

                    tmpVal = XMLConfig.ReadFromConfigFile(xmlSetting, "Comm Port");
                    m_SessPortList.Add(tmpVal);

                    tmpVal = XMLConfig.ReadFromConfigFile(xmlSetting, "Baud");
                    m_SessBaudList.Add(tmpVal);

                    tmpVal = XMLConfig.ReadFromConfigFile(xmlSetting, "JalvemexModule");
                    m_SessModuleList.Add(tmpVal);

                    np++;

                    GC.Collect();
                }
                else
                {
                    // Nothing is appended for this session, so the value lists skip it until
                    // cleanup removes its ID too.
                    sessRmList_arr[rmCount] = sessID;
                    rmCount++;
                }
            }
            // When not a single file was found, nothing is cleaned up and false is returned.
            // Initialization then skips LoadSessionHeaders, and cbSessionID keeps every ID from
            // the first pass.
            if (np > 0)
            {
                CleanupSessIDList(sessRmList_arr, rmCount);
                loaded = true;
            }
            return loaded;
        }

        /// <summary>
        /// For each listed ID, removes the first matching entry from m_SessIDList and from the
        /// SessionControl's m_SessInfoList, then deletes the session's entry under "Settings" in
        /// the registry. The SessionControl object is shared with the caller, so the caller sees
        /// the removals. The checks before each do-while make them behave as while loops, so a
        /// delCount of 0 does nothing.
        /// </summary>
        void CleanupSessIDList(int[] ssIdRmList, int delCount)
        {
            int i, j;
            int n = 0;

            if (n < delCount)
            {
                do
                {
                    int sessID = ssIdRmList[n];
                    i = 0;
                    if (i < m_SessIDList.Count)
                    {
                        do
                        {
                            // The digit check keeps Convert.ToInt32 from being reached with
                            // non-numeric text.
                            if (PriraLorFuncs.IsDigitOnly(m_SessIDList.ToArray()[i]) == 1 &&
                                sessID == Convert.ToInt32(m_SessIDList.ToArray()[i]))
                            {
                                m_SessIDList.RemoveAt(i);
                                break;
                            }
                            i = i + 1;
                        } while (i < m_SessIDList.Count);
                    }
                    j = 0;
                    if (j < m_SessCtrl.m_SessInfoList.Count)
                    {
                        do
                        {
                            if (sessID == m_SessCtrl.m_SessInfoList[j].sessIDNum)
                            {
                                m_SessCtrl.m_SessInfoList.RemoveAt(j);
                                break;
                            }
                            j = j + 1;
                        } while (j < m_SessCtrl.m_SessInfoList.Count);
                    }

                    string sessName = SettingConfig.GetSessionName(sessID);
                    RegiControl.DeleteKey("Settings", sessName);
                    n = n + 1;
                } while (n < delCount);
            }
        }

        /// <summary>
        /// Shows the saved port, baud, module and in-use state of the session at indx. The index
        /// must be below m_SessCount and both combo boxes must have items. A row added by
        /// btnNew_Click sits at index m_SessCount, so it fails this check and leaves the controls
        /// as they are.
        /// </summary>
        void UpdateControls(int indx)
        {
            bool portFound = false;
            string[] sysPortNames;
            int iCount = m_SessCount;

            if (iCount != 0 && indx >= 0 && indx < iCount && cbSessionID.Items.Count > 0 && cbSessionDesc.Items.Count > 0)
            {
                int n;
                string commstr, speedstr, moduleStr;
                commstr = m_SessPortList.ToArray()[indx];
                speedstr = m_SessBaudList.ToArray()[indx];
                moduleStr = m_SessModuleList.ToArray()[indx];

                // Setting SelectedIndex raises SelectedIndexChanged when the index changes, so
                // this call, and the one for cbSessionDesc below, re-enter UpdateControls through
                // the handlers. The nested call finds the index already set, so it raises no
                // further event.
                cbSessionID.SelectedIndex = indx;

                n = cbSessionIDInUse.FindStringExact(cbSessionID.Text);
                if (n >= 0)
                {
                    cbSessionIDInUse.SelectedIndex = n;
                    // Light blue marks a session whose in-use flag (inUse == 1) was set when the
                    // dialog loaded.
                    cbSessionIDInUse.BackColor = Color.LightBlue;
                }
                else
                {
                    cbSessionIDInUse.SelectedIndex = -1;
                    cbSessionIDInUse.BackColor = Color.White;
                }
                cbSessionDesc.SelectedIndex = indx;

                portFound = false;
                // m_openComPorts holds every name from SerialPort.GetPortNames, not only those
                // passing IsPortOpen. So chPortOpen shows whether the saved port exists on this
                // machine.
                sysPortNames = m_openComPorts;
                int i = 0;
                if (i < sysPortNames.Length)
                {
                    do
                    {
                        if (commstr == sysPortNames[i])
                        {
                            portFound = true;
                            break;
                        }
                        i = i + 1;
                        sysPortNames = m_openComPorts;
                    } while (i < sysPortNames.Length);
                }

                n = cbCOMPort.FindStringExact(commstr);
                if (n >= 0)
                {
                    cbCOMPort.SelectedIndex = n;
                    chPortOpen.Checked = portFound;
                }
                else
                {
                    // If the saved port is not in the list, the first port is used instead. This
                    // assumes the list is not empty; Initialization only warns when it is.
                    cbCOMPort.SelectedIndex = 0;
                    chPortOpen.Checked = false;
                }

                n = cbBaudRate.FindStringExact(speedstr);
                // An unknown saved baud rate falls back to the first item, 4800.
                if (n < 0)
                    cbBaudRate.SelectedIndex = 0;
                else
                    cbBaudRate.SelectedIndex = n;

                tbModuleType.Text = moduleStr;
            }
        }

        /// <summary>
        /// Runs only when the ID and baud are all digits and the description, port and module are
        /// non-empty. It opens the port as 8 data bits, no parity and one stop bit, then raises
        /// SessionSelRunEvent with the chosen values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SessionSelRunEventArgs closeArg;

            if (PriraLorFuncs.IsDigitOnly(cbSessionID.Text) == 1 &&
                !string.IsNullOrEmpty(cbSessionDesc.Text) &&
                !string.IsNullOrEmpty(cbCOMPort.Text) &&
                PriraLorFuncs.IsDigitOnly(cbBaudRate.Text) == 1 &&
                !string.IsNullOrEmpty(tbModuleType.Text))
            {
                int sessID = Convert.ToInt32(cbSessionID.Text);
                string desc = cbSessionDesc.Text;
                string comPort = cbCOMPort.SelectedItem.ToString();
                string baud = cbBaudRate.SelectedItem.ToString();
                string module = tbModuleType.Text;
                // The save-profile choice is passed on as 1 or 0.
                int chbWriteUpd = chbUpdateExisting.Checked ? 1 : 0;
                if (theData != null && theData.OpenCommPort(comPort, baud, module, Parity.None, 8, StopBits.One))
                {
                    closeArg = new SessionSelRunEventArgs(sessID, desc, comPort, baud, module, chbWriteUpd);
                    raise_SessionSelRunEvent(this, closeArg);
                }
                else
                {
                    MessageBox.Show("The serial is not ready!", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The dialog closes whether or not the port opened; invalid input leaves it open.
                this.Close();
            }
            else
            {
                MessageBox.Show("Data entry is empty or unexpected!\n\nExit and relaunch the application", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns 0 when nothing changed, 1 when the session was deleted, and 2 when only its
        /// in-use flag was reset to "0".
        /// </summary>
        private int DeleteOrResetSession(int sessId)
        {
            string sessName, sessDesc;
            int ret = 0;
            try
            {
                sessDesc = "A session with ID = " + Convert.ToString(sessId) + " ";
                // ID 0 is the default session and is refused before the registry is read.
                if (sessId == 0)
                {
                    MessageBox.Show(sessDesc + "is the default." +
                            "\n\n" + "It cann't be deleted.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return ret;
                }
                sessName = SettingConfig.GetSessionName(sessId);
                // The registry value named after the session under "Settings" is its in-use flag.
                // An empty result is treated as "no such session".
                string sessFlag = RegiControl.GetRegValueStr("Settings", sessName, "");
                if (sessFlag.Length <= 0)
                {
                    MessageBox.Show(sessDesc + "is not found!",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return ret;
                }
                if (MessageBox.Show(sessDesc + "will be deleted." +
                    "\n\n" + "Are you sure?", "Session Delete Confirmation",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK &&
                    PriraLorFuncs.IsDigitOnly(sessFlag) == 1)
                {
                    string key;
                    int sessInUse = Convert.ToInt32(sessFlag);
                    // Deleting the session this dialog was opened with resets the current session
                    // ID to 0 and removes its registry entry; its directory is kept.
                    if (sessId == m_SessID)
                    {
                        RegiControl.SetSessionIDCurrent(0);
                        RegiControl.DeleteKey("Settings", sessName);
                        ret = 1;
                    }
                    else if (sessInUse == 1)
                    {
                        if (MessageBox.Show(sessDesc + "is running by another instance. " +
                            "It cann't be deleted here. \n\nDo you want to reset the flag?",
                            "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            RegiControl.SetRegValueStr("Settings", sessName, "0");
                            ret = 2;
                        }
                    }
                    else
                    {
                        // The result is 1 only when the session directory existed and was deleted.
                        // Otherwise it stays 0 even though the registry key is gone, and
                        // btnDel_Click leaves the lists untouched.
                        RegiControl.DeleteKey("Settings", sessName);
                        key = SettingConfig.GetSessionDirNameWithPath(sessName);
                        if (Directory.Exists(key))
                        {
                            Directory.Delete(key, true);
                            ret = 1;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("DeleteOrResetSession Error: " + "\r\n" + this.GetType().FullName + " " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the ID, in-use and description combo boxes from the lists, using the
        /// m_SessInfoList count. If the title or ID list is shorter than that count, the indexing
        /// throws; the exception is caught and the method returns false.
        /// </summary>
        private bool LoadSessionHeaders()
        {
            int x, sessCount;
            string tempStr;
            bool flag = false;
            try
            {
                sessCount = m_SessCtrl.m_SessInfoList.Count;

                cbSessionID.Items.Clear();
                cbSessionIDInUse.Items.Clear();
                cbSessionDesc.Items.Clear();
                for (x = 0; x < sessCount; ++x)
                {
                    // A session with an empty description still gets its row in both combo boxes,
                    // so combo box positions always match list positions.
                    tempStr = m_SessTitleList.ToArray()[x];
                    if (string.IsNullOrEmpty(tempStr))
                        tempStr = "";
                    cbSessionDesc.Items.Add(tempStr);

                    tempStr = m_SessIDList.ToArray()[x];
                    cbSessionID.Items.Add(tempStr);

                    if (m_SessCtrl.m_SessInfoList[x].inUse == 1)
                        cbSessionIDInUse.Items.Add(tempStr);
                }

                // With a single session the "all in use" notice is never shown.
                if (sessCount > 1)
                {
                    if (cbSessionIDInUse.Items.Count >= sessCount)
                    {
                        MessageBox.Show("All existing Session IDs are in use.",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // Every later index check in UpdateControls uses this updated count.
                m_SessCount = sessCount;
                flag = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("LoadSessionHeaders Error: " + "\r\n" + this.GetType().FullName + " " + ex.Message);
            }
            return flag;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (cbSessionID.SelectedIndex >= 0 && PriraLorFuncs.IsDigitOnly(cbSessionID.Text) == 1)
            {
                int indx;
                int sessId, sessState;
                sessId = Convert.ToInt32(cbSessionID.Text);
                sessState = DeleteOrResetSession(sessId);
                // Removing the same index from every list works because, after cleanup, the lists
                // follow m_SessInfoList order. The value lists are checked for length before each
                // removal.
                if (sessState == 1)
                {
                    indx = 0;
                    if (indx < m_SessCtrl.m_SessInfoList.Count)
                    {
                        do
                        {
                            if (sessId == m_SessCtrl.m_SessInfoList[indx].sessIDNum)
                            {
                                m_SessCtrl.m_SessInfoList.RemoveAt(indx);
                                m_SessIDList.RemoveAt(indx);
                                m_SessTitleList.RemoveAt(indx);
                                if (indx < m_SessPortList.Count) m_SessPortList.RemoveAt(indx);
                                if (indx < m_SessBaudList.Count) m_SessBaudList.RemoveAt(indx);
                                if (indx < m_SessModuleList.Count) m_SessModuleList.RemoveAt(indx);
                                // Selecting index 0 after the rebuild fires the handlers, which
                                // show the first remaining session.
                                if (LoadSessionHeaders())
                                {
                                    if (cbSessionID.Items.Count > 0 && cbSessionDesc.Items.Count > 0)
                                    {
                                        cbSessionID.SelectedIndex = 0;
                                        cbSessionDesc.SelectedIndex = 0;
                                    }
                                }
                                break;
                            }
                            indx = indx + 1;
                        } while (indx < m_SessCtrl.m_SessInfoList.Count);
                    }
                }
                else if (sessState == 2 && cbSessionIDInUse.SelectedIndex >= 0)
                {
                    indx = cbSessionIDInUse.FindStringExact(cbSessionID.Text);
                    if (indx >= 0)
                    {
                        cbSessionIDInUse.SelectedIndex = indx;
                        cbSessionIDInUse.Items.Remove(cbSessionIDInUse.SelectedItem);
                        if (cbSessionID.Items.Count > 0)
                            cbSessionID.SelectedIndex = 0;
                    }
                }
            }
        }

        private void SessionSelWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An ID the validation refused does not keep the dialog from closing.
            e.Cancel = false;
            this.raise_SessionSelClosingEvent(this, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbSessionID_SelectedIndexChanged(object sender, EventArgs e)
        {
            chbUpdateExisting.BackColor = System.Drawing.SystemColors.Control;
            UpdateControls(cbSessionID.SelectedIndex);
        }

        private void cbSessionDesc_SelectedIndexChanged(object sender, EventArgs e)
        {
            chbUpdateExisting.BackColor = System.Drawing.SystemColors.Control;
            UpdateControls(cbSessionDesc.SelectedIndex);
        }

        private void cbSessionID_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key released in the ID box enables New, whether or not the text changed.
            btnNew.Enabled = true;
        }

        /// <summary>
        /// Appends a row only to the two combo boxes, not to the lists. Example: with 3 sessions
        /// the new row is index 3, and since m_SessCount is 3, UpdateControls ignores it. Port,
        /// baud and module keep the last session's values, and Run reads the new ID and description
        /// straight from the boxes.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cbSessionID.Text))
            {
                int indx = cbSessionID.FindStringExact(cbSessionID.Text);
                if (indx < 0)
                {
                    cbSessionID.Items.Add(cbSessionID.Text);
                    cbSessionDesc.Items.Add("Add description ...");
                    if (cbSessionDesc.Items.Count > 0)
                        cbSessionDesc.SelectedIndex = cbSessionDesc.Items.Count - 1;
                    cbSessionDesc.Focus();
                    btnNew.Enabled = false;
                    // This runs after the selection above, because the selection handler resets
                    // the color to Control.
                    chbUpdateExisting.BackColor = System.Drawing.SystemColors.ActiveCaption;
                    chbUpdateExisting.Checked = true;
                }
            }
        }

        /// <summary>
        /// Accepts only digit text whose value is below 21. Setting e.Cancel keeps focus in the
        /// box; the Cancel button has CausesValidation turned off, so it can still close the
        /// dialog.
        /// </summary>
        private void cbSessionID_Validating(object sender, CancelEventArgs e)
        {
            int sessID;
            if (PriraLorFuncs.IsDigitOnly(cbSessionID.Text) != 1)
            {
                MessageBox.Show("Enter digit value only for the input", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbSessionID.Focus();
                e.Cancel = true;
                return;
            }
            else if (int.TryParse(cbSessionID.Text, out sessID) == false || sessID >= 21)
            {
                MessageBox.Show("Input number out of range (20)",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbSessionID.Focus();
                e.Cancel = true;
                return;
            }
        }

        private void cbSessionDesc_TextUpdate(object sender, EventArgs e)
        {

        }

        private void cbSessionDesc_Enter(object sender, EventArgs e)
        {
            // For session 0, keeps the description as it was on entry so that
            // cbSessionDesc_KeyDown can put it back.
            if (PriraLorFuncs.IsDigitOnly(cbSessionID.Text) == 1 &&
                Convert.ToInt32(cbSessionID.Text) == 0)
                m_DefaultSessText = cbSessionDesc.Text;
        }
        private void cbSessionDesc_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in the description of session 0 shows the error and restores the
            // saved text.
            if (PriraLorFuncs.IsDigitOnly(cbSessionID.Text) == 1 &&
                Convert.ToInt32(cbSessionID.Text) == 0)
            {
                MessageBox.Show("Change the description of the detault session is not allowed.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbSessionDesc.Text = m_DefaultSessText;
                cbSessionDesc.Focus();
            }
        }

        private void SessionSelWnd_Load(object sender, EventArgs e)
        {

        }

        private void btnChangeProd_Click(object sender, EventArgs e)
        {
            // The product choice itself happens in the event subscriber; SetNewProductSel is the
            // public way to put a name into the read-only module box.
            raise_SelProductEvent(this);
        }
        public void SetNewProductSel(string str)
        {
            // An empty string leaves the current module name unchanged.
            if (str != "")
                tbModuleType.Text = str;
        }

    }
}
