/*
 * Shows a live list of incoming messages, keeping only those whose text before the first comma
 * matches one of the active filter strings, and keeps a combo-box history of filter strings in an
 * XML configuration file. On load, LoadHistory reads numbered keys built from a prefix
 * (FilterEntry0, FilterEntry1, ...), fills the combo box through AddString and seeds the active
 * filter list m_customMsgList. The Add and Remove buttons change both the combo box and the active
 * list, then call SaveHistory, which rewrites the numbered keys and deletes stale ones. Callers
 * push lines in through WriteRcTBoxCustom and learn of the form closing through
 * CustomMonitorClosingEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    public class CustomMonitorWnd : Form
    {
        /// <summary>
        /// Signature matches FormClosingEventHandler, so subscribers get the same arguments the
        /// form received.
        /// </summary>
        public delegate void CustomMonitorClosingEvHandler(object sender, FormClosingEventArgs e);
        public event CustomMonitorClosingEvHandler CustomMonitorClosingEvent;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void raise_CustomMonitorClosingEvent(object sender, FormClosingEventArgs e)
        {
            if (CustomMonitorClosingEvent != null)
                CustomMonitorClosingEvent(sender, e);
        }
        /// <summary>
        /// Set by LoadHistory; SaveHistory writes nothing unless it is non-empty.
        /// </summary>
        protected string m_sSection;
        protected string m_sKeyPrefix;
        /// <summary>
        /// Key used for the current selection; LoadHistory turns null into an empty string so
        /// SaveHistory can test its Length.
        /// </summary>
        protected string m_sKeyCurItem;
        /// <summary>
        /// Nonzero lets SaveHistory(1) also store the current combo-box text.
        /// </summary>
        protected int m_bSaveRestoreLastCurrent;
        /// <summary>
        /// Upper bound for combo-box items and for the number of numbered keys LoadHistory probes
        /// and SaveHistory clears (100, set in the constructor).
        /// </summary>
        protected int m_nMaxHistoryItems;
        protected int m_bAllowSortStyle;

        /// <summary>
        /// Configured in the constructor with this form, the name "CustomMonitor" and the path from
        /// RegiControl.
        /// </summary>
        WindowPlacement m_RestoreWindow;
        private Button btAdd;
        private ListBox lbCustomRx;
        /// <summary>
        /// Mirrors lbCustomRx.Items.Count; WriteRcTBoxCustom re-reads it from the list before each
        /// append, so clearing the list box keeps it consistent.
        /// </summary>
        private Int32 m_RxLbLineCount;
        private Boolean m_IsPaused;
        /// <summary>
        /// Active filters, matched exactly (case-sensitive) against message headers; distinct from
        /// the combo-box history.
        /// </summary>
        private List<string> m_customMsgList;

        private Button btRemove;
        private Label label1;
        private ContextMenuStrip contextMenuCustmRx;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripPause;

        private System.Windows.Forms.Form theForm;
        private ComboBox cbCustomMsgFilter;
        public CustomMonitorWnd(Form form)
        {
            try
            {
                InitializeComponent();
                m_RestoreWindow = new WindowPlacement();
                m_RestoreWindow.ParentName = "CustomMonitor";
                m_RestoreWindow.Parent = this;
                m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
                m_nMaxHistoryItems = 100;
                m_RxLbLineCount = 0;
                m_customMsgList = new List<string>();
                m_IsPaused = false;

            }
            catch (Exception)
            {
                // Disposes controls that were already created before rethrowing, so a failed
                // construction does not leave them undisposed.
                Dispose(true);
                throw;
            }
        }
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the list box allows extended multi-selection so Copy can take several
        /// lines, and Load and FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriraLor.CustomMonitorWnd));
            this.cbCustomMsgFilter = new System.Windows.Forms.ComboBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.lbCustomRx = new System.Windows.Forms.ListBox();
            this.contextMenuCustmRx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btRemove = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripPause = new System.Windows.Forms.ToolStripButton();
            this.contextMenuCustmRx.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCustomMsgFilter
            // 
            this.cbCustomMsgFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCustomMsgFilter.FormattingEnabled = true;
            this.cbCustomMsgFilter.Location = new System.Drawing.Point(25, 50);
            this.cbCustomMsgFilter.Name = "cbCustomMsgFilter";
            this.cbCustomMsgFilter.Size = new System.Drawing.Size(427, 21);
            this.cbCustomMsgFilter.TabIndex = 0;
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Location = new System.Drawing.Point(467, 38);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(66, 21);
            this.btAdd.TabIndex = 2;
            this.btAdd.Text = "Add";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // lbCustomRx
            // 
            this.lbCustomRx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCustomRx.ContextMenuStrip = this.contextMenuCustmRx;
            this.lbCustomRx.FormattingEnabled = true;
            this.lbCustomRx.Location = new System.Drawing.Point(25, 90);
            this.lbCustomRx.Name = "lbCustomRx";
            this.lbCustomRx.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbCustomRx.Size = new System.Drawing.Size(508, 381);
            this.lbCustomRx.TabIndex = 3;
            // 
            // contextMenuCustmRx
            // 
            this.contextMenuCustmRx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.copyToolStripMenuItem});
            this.contextMenuCustmRx.Name = "contextMenuCustmRx";
            this.contextMenuCustmRx.Size = new System.Drawing.Size(103, 48);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // btRemove
            // 
            this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRemove.Location = new System.Drawing.Point(467, 63);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(66, 21);
            this.btRemove.TabIndex = 4;
            this.btRemove.Text = "Remove";
            this.btRemove.UseVisualStyleBackColor = true;
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Custom view message settings";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPause});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(555, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripPause
            // 
            this.toolStripPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPause.Image")));
            this.toolStripPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPause.Name = "toolStripPause";
            this.toolStripPause.Size = new System.Drawing.Size(23, 22);
            this.toolStripPause.Text = "toolStripButton1";
            this.toolStripPause.Click += new System.EventHandler(this.toolStripPause_Click);
            // 
            // CustomMonitorWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 487);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btRemove);
            this.Controls.Add(this.lbCustomRx);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.cbCustomMsgFilter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CustomMonitorWnd";
            this.Text = "Custom Window";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomMonitorWnd_FormClosing);
            this.Load += new System.EventHandler(this.CustomMonitorWnd_Load);
            this.contextMenuCustmRx.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Passes the original arguments on, so a subscriber that sets e.Cancel stops the close.
        /// </summary>
        private void CustomMonitorWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            raise_CustomMonitorClosingEvent(this, e);
        }

        private void CustomMonitorWnd_Load(object sender, EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
            // Loads the filter history with saving of the current item turned on; with no
            // current-item key given, SaveHistory uses the prefix itself as that key.
            LoadHistory("CustomMsg Filter", "FilterEntry", 1, null);


        }

        #region History
        //------------------------------------------------------------------------------
        // Function       : LoadHistory(string lpszSection, string lpszKeyPrefix, int bSaveRestoreLastCurrent, string lpszKeyCurItem)
        // In parameters  : lpszSection, lpszKeyPrefix, bSaveRestoreLastCurrent
        // LoadHistory initializes the history and the contents of the control. It should be called after the control 
        // creation.
        // lpszKeyPrefix is the keyname from which the key is built, i.e. FilterEntry0, FilterEntry1, and so on, where
        // FilterEntry is the key prefix.
        // 
        public string LoadHistory(string lpszSection, string lpszKeyPrefix, int bSaveRestoreLastCurrent, string lpszKeyCurItem)
        {
            try
            {
                // A null section or prefix, or a section that is exactly one NUL character, skips
                // loading and returns an empty string.
                if ((null != lpszSection) && (null != lpszKeyPrefix) && ("\0" != lpszSection))
                {
                    var strFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Cst_Msg_Filter);


                    string sTemp = null;
                    XmlDocument xmlDocument = SettingConfig.GetXMLDocument(strFilePath);


                    if (xmlDocument != null)
                    {
                        cbCustomMsgFilter.Items.Clear();
                        m_sSection = lpszSection;
                        m_sKeyPrefix = lpszKeyPrefix;

                        // Empty-string fallback used later for the key choice in SaveHistory.
                        m_sKeyCurItem = lpszKeyCurItem == null ? "" : lpszKeyCurItem;

                        m_bSaveRestoreLastCurrent = bSaveRestoreLastCurrent;


                        xmlDocument.Load(strFilePath);

                        // Example: with values under FilterEntry0 to FilterEntry11, reading stops
                        // at FilterEntry12; the combo box shows all twelve with FilterEntry11 on
                        // top, since each is inserted at index 0, and m_customMsgList keeps only
                        // FilterEntry2 to FilterEntry11.
                        int i = 0;
                        do
                        {
                            var strKey = string.Format("{0}{1}", m_sKeyPrefix, i++);

                            sTemp = XMLConfig.ReadFromConfigFile(xmlDocument, strKey, "");

                            // The first empty or missing value ends the scan, so values after a
                            // gap are never loaded.
                            if (String.IsNullOrEmpty(sTemp))
                            {
                                break;
                            }

                            AddString(sTemp);
                            m_customMsgList.Add(sTemp);
                            // Keeps only the ten most recently read entries active.
                            if (m_customMsgList.Count > 10)
                                m_customMsgList.RemoveAt(0);

                        } while (i < m_nMaxHistoryItems);

                        SettingConfig.CloseXMLDocument(xmlDocument);

                    }
                    // After a normal stop this is the empty value that ended the loop; only when
                    // all m_nMaxHistoryItems keys are filled is it the last entry.
                    return sTemp;
                }

                return "";
            }
            catch (Exception e)
            {
                // Any failure is reported to the user and treated as an empty result.
                MessageBox.Show("LoadHistory Error: \r\n" + GetType().FullName + " " + e.Message);
                return "";
            }

        }
        //------------------------------------------------------------------------------
        // Function       : AddString(string lpszString) 
        // Category       : Operations
        // Access         : public 
        // In parameters  : lpszString  :
        // Return         : int : 0, or -1 on error
        // Description    : Add a string to the top of the drop list and select it.
        // 
        public int AddString(string lpszString)
        {
            // Doubles as the index selected on success, which is the newly inserted top entry.
            int status = 0;
            try
            {
                // Leading and trailing spaces are trimmed, so the entry matches message headers.
                lpszString = lpszString.TrimStart(' ');
                lpszString = lpszString.TrimEnd(' ');

                // An existing copy is removed first, so re-adding a string moves it to the top
                // instead of duplicating it.
                if (cbCustomMsgFilter.Items.Contains(lpszString))
                {
                    var index = cbCustomMsgFilter.Items.IndexOf(lpszString);
                    cbCustomMsgFilter.Items.RemoveAt(index);
                }

                cbCustomMsgFilter.Items.Insert(0, lpszString);
                var n = cbCustomMsgFilter.Items.IndexOf(lpszString);
                if (n != -1 && n != 0)
                {
                    cbCustomMsgFilter.Items.RemoveAt(n);
                }

                // enforce the size limits
                int nItems = cbCustomMsgFilter.Items.Count;
                // Each pass removes the item at index m_nMaxHistoryItems, so with 101 items and a
                // limit of 100 the bottom, oldest entry is dropped.
                int i = m_nMaxHistoryItems;
                while (i < nItems)
                {
                    cbCustomMsgFilter.Items.RemoveAt(m_nMaxHistoryItems);

                    i++;
                }
                // select this one
                if (cbCustomMsgFilter.Items.Count > 0)
                    cbCustomMsgFilter.SelectedIndex = status;
            }
            catch (Exception ex)
            {
                // A null argument also ends up here, through the exception TrimStart throws.
                status = -1;
                MessageBox.Show("AddString Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
            return status;
        }


        /// <summary>
        /// option 1 also stores the current selection; any other value saves only the numbered
        /// list.
        /// </summary>
        public void SaveHistory(int option)
        {
            var strFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Cst_Msg_Filter);

            XmlDocument xmlDocument = SettingConfig.GetXMLDocument(strFilePath);


            if (xmlDocument != null)
            {
                xmlDocument.Load(strFilePath);

                if (m_sSection.Length > 0)
                {

                    // Caps the write at one more than the history limit; when the combo box holds
                    // fewer items, every item is written.
                    int nLen = m_nMaxHistoryItems + 1;
                    int nEntries;
                    if (this.cbCustomMsgFilter.Items.Count < nLen)
                        nEntries = this.cbCustomMsgFilter.Items.Count;
                    else
                        nEntries = nLen;

                    int i = 0;

                    if (0 < nEntries)
                    {
                        do
                        {
                            // Writes in combo-box order, so the top item goes to key 0;
                            // LoadHistory reinserts each at the top, so the order reverses on
                            // every load and save.
                            var sTemp = string.Format("{0}{1}", m_sKeyPrefix, i);

                            var sTemp2 = this.cbCustomMsgFilter.Items[i].ToString();
                            XMLConfig.WriteToConfigFile(xmlDocument, sTemp, sTemp2);
                            i++;

                        } while (i < nEntries);
                    }


                    // Keys from nEntries up to m_nMaxHistoryItems - 1 are removed so entries
                    // dropped from the list do not reappear on the next load.
                    var j = nEntries;
                    if (nEntries < m_nMaxHistoryItems)
                    {

                        do
                        {
                            var sTemp = string.Format("{0}{1}", m_sKeyPrefix, j);
                            // Example: with 3 items and a limit of 100, keys FilterEntry3 through
                            // FilterEntry99 are removed.
                            XMLConfig.RemoveFromHistFile(xmlDocument, sTemp);

                        } while (++j < m_nMaxHistoryItems);
                    }

                    if (option == 1)
                    {
                        if (m_bSaveRestoreLastCurrent != 0)
                        {

                            if (this.cbCustomMsgFilter.SelectedIndex >= 0)
                            {
                                var sTemp = this.cbCustomMsgFilter.Text;
                                string s;
                                // Key choice: the explicit current-item key, else "Last" when
                                // there is no prefix, else the bare prefix (for example
                                // "FilterEntry"), which LoadHistory does not read because it only
                                // reads numbered keys.
                                if (m_sKeyCurItem.Length > 0)
                                    s = m_sKeyCurItem;
                                else if (m_sKeyPrefix.Length == 0)
                                    s = "Last";
                                else
                                    s = m_sKeyPrefix;

                                XMLConfig.WriteToConfigFile(xmlDocument, s, sTemp);

                            }
                        }

                    }


                    // The file is written only when m_sSection is non-empty; otherwise the
                    // document is neither saved nor closed.
                    xmlDocument.Save(strFilePath);

                    SettingConfig.CloseXMLDocument(xmlDocument);
                }

            }
        }
        #endregion
        private void btAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only text is ignored.
                if (!string.IsNullOrWhiteSpace(this.cbCustomMsgFilter.Text))
                {
                    var lpszString = cbCustomMsgFilter.Text.Trim(' ');
                    AddString(lpszString);

                    // Added to the active filter list without the ten-entry cap that LoadHistory
                    // applies; a filter already active is not added twice, so one Remove ends it.
                    if (!m_customMsgList.Contains(lpszString))
                        m_customMsgList.Add(lpszString);
                    // Persists the whole history and, with the load settings, the current text.
                    SaveHistory(1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("bSend_Click Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        /// <summary>
        /// Puts the string in the history and selects it, but it is not an active filter and is not
        /// saved until Add is pressed.
        /// </summary>
        public void CopyMsgToFilter(string messages)
        {
            AddString(messages);
            this.Refresh();
        }

        public void WriteRcTBoxCustom(string message, Color col)
        {
            try
            {
                // Lines arriving while paused, null or empty are discarded, not buffered.
                if (!m_IsPaused && message != null && message != string.Empty)
                {

                    int commaIndex = message.IndexOf(',');
                    string msgHeader = null;

                    // A message with no comma never matches, so it is never shown.
                    if (commaIndex > -1)
                    {
                        // Example: "ABC,12,34" gives the header "ABC", shown only if "ABC" is an
                        // active filter.
                        msgHeader = message.Substring(0, commaIndex); // message before the first comma

                        if (m_customMsgList.Count > 0 && m_customMsgList.Contains(msgHeader))
                        {
                            // Suspends repainting so the removal, append and scroll draw once.
                            lbCustomRx.BeginUpdate();
                            int lines = lbCustomRx.Items.Count;
                            m_RxLbLineCount = lines;
                            // Caps the view at 3600 lines by dropping the oldest before appending.
                            if (lines >= 3600)
                            {
                                lbCustomRx.Items.RemoveAt(0);
                                m_RxLbLineCount--;
                            }

                            // Number of whole rows that fit in the list box.
                            Int32 vis_lines = (lbCustomRx.Height / lbCustomRx.ItemHeight);
                            lbCustomRx.Items.Add(message);

                            m_RxLbLineCount++;

                            // Scrolls so the newest line is at the bottom; for example, a height
                            // of 381, an item height of 13 and 100 lines give 29 visible rows and
                            // TopIndex 71.
                            lbCustomRx.TopIndex = Math.Max(m_RxLbLineCount - vis_lines, 0);
                            lbCustomRx.EndUpdate();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + e.Message);
            }
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts only on a selected item; text typed but not selected is ignored.
                if (this.cbCustomMsgFilter.SelectedIndex >= 0)
                {
                    var lpszString = cbCustomMsgFilter.Text;

                    // Trimmed as AddString stored it.
                    lpszString = lpszString.TrimStart(' ');
                    lpszString = lpszString.TrimEnd(' ');

                    // Removes only the first matching active filter.
                    if ((m_customMsgList.Count > 0) && m_customMsgList.Contains(lpszString))
                    {
                        int index = m_customMsgList.IndexOf(lpszString);
                        m_customMsgList.RemoveAt(index);
                    }

                    var n = cbCustomMsgFilter.Items.IndexOf(lpszString);
                    if (n != -1)
                    {
                        cbCustomMsgFilter.Items.RemoveAt(n);
                    }

                    int nItems = cbCustomMsgFilter.Items.Count;

                    int i = m_nMaxHistoryItems;
                    while (i < nItems)
                    {
                        cbCustomMsgFilter.Items.RemoveAt(m_nMaxHistoryItems);

                        i++;
                    }

                    // Selects the new top entry after the removal.
                    if (cbCustomMsgFilter.Items.Count > 0)
                        cbCustomMsgFilter.SelectedIndex = 0;
                    else
                        cbCustomMsgFilter.Items.Clear();

                    // Rewrites the numbered keys without storing the current selection.
                    SaveHistory(0);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("AddString Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the display only; the active filters stay in place.
            lbCustomRx.Items.Clear();

        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var s = "";
                // With nothing selected, the clipboard is left untouched.
                if (lbCustomRx.SelectedIndices.Count > 0)
                {
                    for (int i = 0; i < lbCustomRx.SelectedIndices.Count; i++)

                    {
                        var indx = lbCustomRx.SelectedIndices[i];
                        // Lines are joined in ascending index order, each followed by "\n".
                        s += lbCustomRx.Items[indx] + "\n";
                    }

                    Clipboard.SetText(s);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("copyToolStripMenuItem_Click Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        /// <summary>
        /// Lets other code resume the view and keep the button state in step.
        /// </summary>
        public void ReleaseViewPause()
        {
            m_IsPaused = false;
            toolStripPause.Checked = false;
        }

        private void toolStripPause_Click(object sender, EventArgs e)
        {
            // Toggles the pause state; the button's checked state mirrors it.
            m_IsPaused = !m_IsPaused;
            // Messages arriving while paused are dropped by WriteRcTBoxCustom, not queued for
            // later.
            toolStripPause.Checked = m_IsPaused;


        }
    }
}
