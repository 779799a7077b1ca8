/*
 * Shows a dialog for choosing whether to log raw serial data, NMEA messages or both, and which
 * file each goes to. On load it reads a default folder and a timestamp flag from the settings XML
 * file. Ticking a checkbox asks DataSrc for a file, refuses one equal to the other box's path, and
 * writes the chosen folder back to the settings. Start saves the timestamp flag, sets
 * DataSrc.LogTimestamp, raises an open-file event for each checked box and closes the form; any
 * close raises LogDataCfgWndClosingEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    public partial class LogDataConfigWnd : Form
    {
        /// <summary>
        /// Raised from FormClosing, so after Start, Cancel or the title-bar close alike; it is
        /// invoked directly, so a handler must be attached before the form can close.
        /// </summary>
        public delegate void LogDataCfgWndClosingEventHandler(object sender, FormClosingEventArgs e);
        public LogDataCfgWndClosingEventHandler LogDataCfgWndClosingEvent;

        /// <summary>
        /// Receives the raw data file path and its length when Start is clicked with the raw
        /// checkbox checked and a non-blank path; it must have a subscriber in that case.
        /// </summary>
        public delegate void OpenRawDataFileEventHandler(object sender, StringTypeEventArgs e);
        public OpenRawDataFileEventHandler OpenRawDataFileEvent;

        /// <summary>
        /// Receives the NMEA message file path and its length under the same conditions as the raw
        /// data event, for the message checkbox.
        /// </summary>
        public delegate void OpenMsgFileEventHandler(object sender, StringTypeEventArgs e);
        public OpenMsgFileEventHandler OpenMsgFileEvent;

        /// <summary>
        /// Supplies both file pickers and receives the timestamp choice; when it is null no pick
        /// succeeds, neither checkbox can stay checked, and Start stays disabled.
        /// </summary>
        private DataSrc theData;
        /// <summary>
        /// Folder of the last successful pick, loaded from the "DefaultUserPath" setting and
        /// rewritten by each pick of either kind.
        /// </summary>
        private string m_DefaultUserPath = null;

        public LogDataConfigWnd(DataSrc data)
        {
            InitializeComponent();
            theData = data;
            // These paths remain only if the settings document cannot be opened; Load otherwise
            // replaces both with the stored folder.
            tbxRawDataFilePath.Text = @"C:\RawDataFile.txt";
            tbxMessgeFilePath.Text = @"C:\NewNMEAFile.txt";
            m_DefaultUserPath = @"C:\";
        }

        private void LogDataConfigWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            LogDataCfgWndClosingEvent(this, e);
        }

        private void LogDataConfigWnd_Load(object sender, EventArgs e)
        {
            string strXmlPath;
            string strTemp;
            XmlDocument xmlDoc;

            strXmlPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            xmlDoc = SettingConfig.GetXMLDocument(strXmlPath);

            if (xmlDoc != null)
            {
                xmlDoc.Load(strXmlPath);
                m_DefaultUserPath = XMLConfig.ReadFromConfigFile(xmlDoc, "DefaultUserPath", @"C:\");
                strTemp = XMLConfig.ReadFromConfigFile(xmlDoc, "AddTimeStamps", "0");

                SettingConfig.CloseXMLDocument(xmlDoc);

                // The value is converted only when IsDigitOnly returns 1, so a malformed setting
                // leaves the box unchecked instead of throwing; "1" checks it, while "0" or "2"
                // leave it clear.
                if (PriraLorFuncs.IsDigitOnly(strTemp) == 1)
                {
                    chbTimeStamp.Checked = (1 == Convert.ToInt32(strTemp));
                }

                // Both boxes start with the stored folder, which becomes the starting value passed
                // to DataSrc when a checkbox is ticked.
                tbxMessgeFilePath.Text = m_DefaultUserPath;
                tbxRawDataFilePath.Text = m_DefaultUserPath;
            }

            btnStart.Enabled = false;
            // Disabled here, whatever the setting, because NMEA logging starts unchecked; the
            // message checkbox handler enables it again only while NMEA logging is checked.
            chbTimeStamp.Enabled = false;
        }

        private void chbLogRawData_CheckedChanged(object sender, EventArgs e)
        {
            string strTempPath;

            // Only a change to checked asks for a file; unchecking keeps the earlier path in the
            // box.
            if (chbLogRawData.Checked == true)
            {
                string strTemp = tbxRawDataFilePath.Text;
                strTempPath = GetRawDataFilePath(strTemp);

                if (strTempPath != null)
                {
                    // The comparison is ordinal and case-sensitive, so "C:\log.txt" and
                    // "c:\LOG.txt" count as different files.
                    if (tbxMessgeFilePath.Text.Equals(strTempPath) == true)
                    {
                        // Unchecking here re-enters this handler synchronously, which refreshes
                        // Start and the timestamp box before the message appears and this call
                        // returns.
                        chbLogRawData.Checked = false;
                        MessageBox.Show("The file pathname cann't be the same as the message file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    tbxRawDataFilePath.Text = strTempPath;
                }
                else
                {
                    // Null means DataSrc is absent or no file was chosen; unchecking re-enters the
                    // handler in the same way.
                    chbLogRawData.Checked = false;
                }
            }

            // Start is enabled and highlighted while at least one log type is checked, and greyed
            // otherwise.
            if ((chbLogMsgs.Checked == true) || (chbLogRawData.Checked == true))
            {
                btnStart.Enabled = true;
                btnStart.BackColor = SystemColors.ActiveCaption;
            }
            else
            {
                btnStart.Enabled = false;
                btnStart.BackColor = SystemColors.Control;
            }


            // The timestamp option is usable only while NMEA logging is checked.
            chbTimeStamp.Enabled = chbLogMsgs.Checked;
        }

        /// <summary>
        /// Mirrors the raw data handler with the roles of the two path boxes swapped.
        /// </summary>
        private void chbLogMsgs_CheckedChanged(object sender, EventArgs e)
        {
            string strTempPath;

            if (chbLogMsgs.Checked == true)
            {
                string strTemp = tbxMessgeFilePath.Text;
                strTempPath = GetMsgFilePath(strTemp);

                if (strTempPath != null)
                {
                    if (tbxRawDataFilePath.Text.Equals(strTempPath) == true)
                    {
                        chbLogMsgs.Checked = false;
                        MessageBox.Show("The file pathname cann't be the same as the comport data file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    tbxMessgeFilePath.Text = strTempPath;
                }
                else
                {
                    chbLogMsgs.Checked = false;
                }
            }

            if ((chbLogMsgs.Checked == true) || (chbLogRawData.Checked == true))
            {
                btnStart.Enabled = true;
                btnStart.BackColor = SystemColors.ActiveCaption;
            }
            else
            {
                btnStart.Enabled = false;
                btnStart.BackColor = SystemColors.Control;
            }

            chbTimeStamp.Enabled = chbLogMsgs.Checked;

        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string strAddTimeStamps;

            // The flag is stored as "1" or "0", the form Load parses back.
            Boolean isChecked = false;
            if (chbTimeStamp.Checked == true)
            {
                isChecked = true;
                strAddTimeStamps = "1";
            }
            else
            {
                isChecked = false;
                strAddTimeStamps = "0";
            }

            theData.LogTimestamp = isChecked;

            // The settings file is written before any open-file event fires, so the flag is saved
            // even if a handler fails.
            string strXmlPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(strXmlPath);

            if (xmlDoc != null)
            {
                xmlDoc.Load(strXmlPath);
                XMLConfig.WriteToConfigFile(xmlDoc, "AddTimeStamps", strAddTimeStamps);
                xmlDoc.Save(strXmlPath);
                SettingConfig.CloseXMLDocument(xmlDoc);
            }

            if (chbLogRawData.Checked == true)
            {
                string strFilePathName = tbxRawDataFilePath.Text;

                // A blank path skips the event for that log type without any message.
                if (String.IsNullOrWhiteSpace(strFilePathName) == false)
                {
                    StringTypeEventArgs eArgs = new StringTypeEventArgs(strFilePathName, strFilePathName.Length);
                    OpenRawDataFileEvent(this, eArgs);
                }
            }

            if (chbLogMsgs.Checked == true)
            {
                string strFilePathName = tbxMessgeFilePath.Text;
                if (String.IsNullOrWhiteSpace(strFilePathName) == false)
                {
                    StringTypeEventArgs eArgs = new StringTypeEventArgs(strFilePathName, strFilePathName.Length);
                    OpenMsgFileEvent(this, eArgs);
                }
            }

            // Closing raises FormClosing, so LogDataCfgWndClosingEvent fires after both open-file
            // events.
            Close();
            return;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks DataSrc for a raw data file starting from strPath; on success it stores the file's
        /// folder as the new default in the field and in the settings file and returns the full
        /// path, otherwise null.
        /// </summary>
        private string GetRawDataFilePath(string strPath)
        {
            XmlDocument xmlDoc;
            string strRawDataFilePath = null;

            if (theData != null)
            {
                strRawDataFilePath = theData.GetRawFilePath(strPath);

                if (strRawDataFilePath != null)
                {
                    string strXmlPath;

                    m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(strRawDataFilePath);
                    strXmlPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                    xmlDoc = SettingConfig.GetXMLDocument(strXmlPath);

                    if (xmlDoc != null)
                    {
                        xmlDoc.Load(strXmlPath);
                        XMLConfig.WriteToConfigFile(xmlDoc, "DefaultUserPath", m_DefaultUserPath);
                        xmlDoc.Save(strXmlPath);
                        SettingConfig.CloseXMLDocument(xmlDoc);
                    }
                }
            }

            return strRawDataFilePath;
        }

        /// <summary>
        /// Same as the raw data lookup but through GetLogFilePath; both share the "DefaultUserPath"
        /// setting, so whichever file was picked last sets the folder shown next time.
        /// </summary>
        private string GetMsgFilePath(string strPath)
        {
            string strMsgFilePath = null;
            XmlDocument xmlDoc;

            if (theData != null)
            {
                strMsgFilePath = theData.GetLogFilePath(strPath);

                if (strMsgFilePath != null)
                {
                    string strXmlPath;

                    m_DefaultUserPath = PriraLorFuncs.ExtractPathFromName(strMsgFilePath);
                    strXmlPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                    xmlDoc = SettingConfig.GetXMLDocument(strXmlPath);

                    if (xmlDoc != null)
                    {
                        xmlDoc.Load(strXmlPath);
                        XMLConfig.WriteToConfigFile(xmlDoc, "DefaultUserPath", m_DefaultUserPath);
                        xmlDoc.Save(strXmlPath);
                        SettingConfig.CloseXMLDocument(xmlDoc);
                    }
                }
            }
            return strMsgFilePath;
        }
    }
}
