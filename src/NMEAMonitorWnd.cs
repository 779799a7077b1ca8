/*
 * Shows serial traffic in two panels, sent text in the TX rich text box and logged lines in the RX
 * list, and turns the text typed in the combo box into the line that is sent. Each edit of the
 * combo runs UpdateProcessedNMEA, which fills the read-only preview either with the raw text or
 * with a '$'-prefixed sentence and an XOR checksum. Send then moves the text to the front of the
 * history, saves the history file, writes the preview to the port through DataSrc, shows it
 * through PostRcTBoxTxRx and WriteRcTBoxRx, and logs the returned line. Load reads the raw-data
 * and append-CR flags from the settings XML before loading the history, and SaveHistory relies on
 * the section, prefix and current-item fields that LoadHistory sets. A shared pause flag stops all
 * panel output until it is toggled or released.
 */
namespace PriraLor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// A class that represents the NMEA (In/Out) Window
    /// </summary>
    public partial class NMEAMonitorWnd : Form
    {
        /// <summary>
        /// Subscribers are combined into m_ClosingHandlers and called from the form's own
        /// FormClosing handler; the Synchronized attribute makes add and remove lock on this
        /// instance.
        /// </summary>
        public event NMEAMonitorClosingEvHandler NMEAMonitorClosingEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.m_ClosingHandlers += value ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.m_ClosingHandlers -= value ; }
        }

        /// <summary>
        /// Matches FormClosingEventHandler, so subscribers receive the form's own closing arguments
        /// and see the same object the form uses.
        /// </summary>
        public delegate void NMEAMonitorClosingEvHandler(object sender, FormClosingEventArgs e) ;

        /// <summary>
        /// Raised by a double-click on the RX list with the selected lines joined, their direction
        /// prefixes removed.
        /// </summary>
        public delegate void CopyMsgToCustomFilterHandler(object sender, StringTypeEventArgs arg) ;
        /// <summary>
        /// Returns the line that was shown, with its "Sent &gt;&gt;&gt;: " prefix, so the caller
        /// can log it.
        /// </summary>
        public delegate string PostRcTBoxTxRxDel(StringTypeEventArgs arg) ;

        /// <summary>
        /// Backing delegate for NMEAMonitorClosingEvent.
        /// </summary>
        NMEAMonitorClosingEvHandler m_ClosingHandlers;

        /// <summary>
        /// Invoked directly by lbRx_DoubleClick with the selected RX lines.
        /// </summary>
        public CopyMsgToCustomFilterHandler CopyMsgToCustomFilterEvent ;
        /// <summary>
        /// Set only by the constructor that takes the owner form, where it points at
        /// PostRcTBoxTxRxHandler.
        /// </summary>
        public PostRcTBoxTxRxDel PostRcTBoxTxRxEvent ;
        /// <summary>
        /// Section, key prefix and current-item key are stored by LoadHistory and reused by
        /// SaveHistory, so both use the same keys in the history file.
        /// </summary>
        protected string m_sSection ;
        protected string m_sKeyPrefix ;
        protected string m_sKeyCurItem ;
        /// <summary>
        /// Treated as a boolean: nonzero means the combo's current text is saved and restored under
        /// its own key besides the numbered items.
        /// </summary>
        protected int m_bSaveRestoreLastCurrent ;
        /// <summary>
        /// Caps both the items read by LoadHistory and the items kept by AddString; both
        /// constructors set it to 100.
        /// </summary>
        protected int m_nMaxHistoryItems ;
        protected int m_bAllowSortStyle ;

        public int m_bAutoComplete ;
        /// <summary>
        /// Tracks the RX list's item count inside WriteRcTBoxRx so the scroll position can be
        /// computed after an add or a removal.
        /// </summary>
        private int m_RxLbLineCount ;
        /// <summary>
        /// While true, WriteRcTBoxRx writes nothing to either panel.
        /// </summary>
        private bool m_IsPaused ;
        private WindowPlacement m_RestoreWindow ;
        private Form theForm ;
        /// <summary>
        /// Serial access used by bSend_Click; only the form-taking constructor sets it.
        /// </summary>
        private DataSrc theData ;
        /// <summary>
        /// When true the combo text is sent as typed, with no '$' and no checksum added.
        /// </summary>
        private bool m_RawData ;
        /// <summary>
        /// When true a "\r" is appended in raw mode as well; in NMEA mode one is always appended.
        /// </summary>
        private bool m_AppendCR ;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot leave a null to invoke.
        /// </summary>
        protected void raise_NMEAMonitorClosingEvent(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            NMEAMonitorWnd.NMEAMonitorClosingEvHandler handler;
            handler = this.m_ClosingHandlers;

            if ((handler != null))
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Initializes a new instance of the NMEAMonitorWnd class.
        /// </summary>
        public NMEAMonitorWnd(Form form)
        {
            // On any failure the partly built form is disposed and the exception rethrown to the
            // caller.
            try
            {
                this.InitializeComponent() ;
                this.m_RestoreWindow                  = new WindowPlacement() ;
                this.m_RestoreWindow.ParentName       = "NMEAMonitor";
                this.m_RestoreWindow.Parent           = this;
                this.m_RestoreWindow.SettingPath      = RegiControl.GetSettingFullPath();

                this.m_bAllowSortStyle      = 0 ;
                this.m_nMaxHistoryItems     = 100 ;
                this.m_bSaveRestoreLastCurrent  = 1 ;
                this.m_bAutoComplete            = 1 ;

                this.theForm                    = form ;
                // The owner must be a MainForm; any other form makes this cast throw, which ends
                // in the catch below.
                this.theData                    = ((MainForm)form).dataSrc ;

                this.m_RxLbLineCount            = 0 ;

                // Lets outside code post a sent line through the delegate; it ends in
                // PostRcTBoxTxRx.
                PostRcTBoxTxRxEvent = new PostRcTBoxTxRxDel(this.PostRcTBoxTxRxHandler) ;
                this.lbRx.Items.Clear();
                this.lbRx.SelectedIndex = -1 ;

                // Default line colour; lbRx_DrawItem draws with e.ForeColor, which comes from
                // this.
                this.lbRx.ForeColor = Color.Blue ;
                this.m_IsPaused     = false ;
            }
            catch
            {
                base.Dispose(true) ;
                throw ;
            }
        }

        /// <summary>
        /// Builds the form without an owner: theData and PostRcTBoxTxRxEvent stay unset, while both
        /// option flags are set to false.
        /// </summary>
        public NMEAMonitorWnd()
        {
            try
            {
                this.InitializeComponent() ;
                this.m_RestoreWindow             = new WindowPlacement() ;
                this.m_RestoreWindow.ParentName  = "NMEAMonitor";
                this.m_RestoreWindow.Parent      = this;
                this.m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();

                this.m_bAllowSortStyle          = 0 ;
                this.m_nMaxHistoryItems         = 100 ;
                this.m_bSaveRestoreLastCurrent  = 1 ;
                this.m_bAutoComplete            = 1 ;

                this.m_RawData                  = false;
                this.m_AppendCR                 = false;

                this.lbRx.Items.Clear();
                this.lbRx.SelectedIndex = -1 ;

                this.m_RxLbLineCount            = 0 ;
            }
            catch
            {
                base.Dispose(true) ;
                throw ;
            }
        }

        #region Windows Form Designer generated code

        #endregion

        /// <summary>
        /// Write Rcv Data, display format
        /// </summary>
        public string WriteRcTBoxRx(string message, Color col, DATA_DIRECTION dir)
        {
            // Stays null when nothing is shown, for an empty message or an RX message while
            // paused.
            string strTemp = null ;

            try
            {
                // While paused, nothing is written to either panel; a sent line is still returned
                // so that callers log it.
                if (m_IsPaused == false)
                {
                    if (message != null && message != String.Empty)
                    {
                        Color backColor ;
                        // Blue becomes brown and every other colour dark green, Yellow from
                        // PostRcTBoxTxRx included; the result is used as the text colour in
                        // WriteRcTBoxTx.
                        if (col == Color.Blue)
                        {
                            backColor = Color.Brown ;
                        }
                        else
                        {
                            backColor = Color.DarkGreen ;
                        }

                        // Sent text goes into the TX box unchanged; PostRcTBoxTxRx has already
                        // started a new line for it when the box was not empty.
                        if (dir == DATA_DIRECTION.TX)
                        {
                            this.WriteRcTBoxTx(message, backColor) ;
                        }

                        bool isCompleteLine     = false ;
                        // A received whole sentence such as "$A*41" is also copied into the TX box
                        // with a newline; sent lines are never echoed a second time here.
                        if (NmeaSentence.IsCompleteLine(message))
                        {
                            isCompleteLine = true ;

                            if (dir == DATA_DIRECTION.RX)
                            {
                                this.WriteRcTBoxTx(message + "\n", backColor) ;
                            }
                        }

                        // Both prefixes are 10 characters long, which lbRx_DoubleClick relies on
                        // when it strips them.
                        if (dir == DATA_DIRECTION.TX)
                        {
                            strTemp = string.Format("Sent >>>: {0}", message) ;
                        }
                        else if (isCompleteLine == true)
                        {
                            strTemp = string.Format("Recv <<<: {0}", message) ;
                        }
                        else
                        {
                            strTemp = message ;
                        }

                        this.lbRx.BeginUpdate();
                        // The count is read from the list on each call, so a Clear done elsewhere
                        // is picked up on the next write.
                        int lineCount = this.lbRx.Items.Count;
                        this.m_RxLbLineCount = lineCount;
                        // The list is capped at 3600 items: once full, the oldest line is dropped
                        // before each new one is added, so the count never grows past that limit.
                        if (lineCount >= 3600)
                        {
                            this.lbRx.Items.RemoveAt(0);
                            this.m_RxLbLineCount--;
                        }
                        // Rows that fit, by integer division: a 467-pixel list with 15-pixel items
                        // fits 31. With 3600 items after the add, TopIndex becomes 3569 and the
                        // newest line sits at the bottom.
                        int visibleLineCount = this.lbRx.Height / this.lbRx.ItemHeight;
                        this.lbRx.Items.Add(strTemp);
                        this.m_RxLbLineCount++;
                        this.lbRx.TopIndex = Math.Max(this.m_RxLbLineCount - visibleLineCount, 0);
                        this.lbRx.EndUpdate();
                    }
                }
                else if (dir == DATA_DIRECTION.TX)
                {
                    strTemp = string.Format("Sent >>>: {0}", message) ;
                }
                return strTemp ;
            }
            catch (Exception ex)
            {
                MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message) ;
            }
            return strTemp ;
        }

        /// <summary>
        /// Post the transmitted data to TX box and received data to RX box
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public string PostRcTBoxTxRx(string message)
        {
            try
            {
                // Colours the separating newline; WriteRcTBoxTx sets its own colour for the
                // message itself.
                this.rctbTx.SelectionColor = Color.Green ;
                // A newline is added only when the box already has text, so the first message
                // starts on the top line and each later one starts on a new line.
                if (this.rctbTx.TextLength != 0)
                {
                    this.rctbTx.AppendText("\n") ;
                    this.rctbTx.ScrollToCaret() ;
                }

                // Passed as TX, so the result always carries the "Sent >>>: " prefix, paused or
                // not.
                return this.WriteRcTBoxRx(message, Color.Yellow, DATA_DIRECTION.TX) ;
            }
            catch (Exception ex)
            {
                MessageBox.Show("PostRcTBoxTxRx Error: \r\n" + this.GetType().FullName + " " + ex.Message) ;
                return null ;
            }
        }

        /// <summary>
        /// Write data to the TX box and move the insertion point (i.e. the cursor) to the beginning of the last line in this text box.
        /// If the text box is lack of scroll bar, this operation would impact no effect.
        /// With scroll bar enabled, the effect can be seen.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="col"></param>
        public void WriteRcTBoxTx(string message, Color col)
        {
            try
            {
                // The colour applies to the text appended next, since the caret is at the end of
                // the box.
                this.rctbTx.SelectionColor  = col ;
                this.rctbTx.AppendText(message) ;
                // Like the RX list, the box keeps at most 3600 lines. Past that the older half is
                // dropped at once: Mono redoes the whole box on each removal.
                if (this.rctbTx.GetLineFromCharIndex(this.rctbTx.TextLength) > 3600)
                {
                    this.rctbTx.Select(0, this.rctbTx.GetFirstCharIndexFromLine(3600 / 2)) ;
                    this.rctbTx.SelectedText = "" ;
                    // Returns the caret to the end so ScrollToCaret below shows the newest text.
                    this.rctbTx.Select(this.rctbTx.TextLength, 0) ;
                }
                this.rctbTx.ScrollToCaret() ;
            }
            catch (Exception ex)
            {
                MessageBox.Show("WriteRcTBoxTx Error: \r\n" + this.GetType().FullName + " " + ex.Message) ;
            }
        }

        private void NMEAMonitorWnd_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);

                // Both flags default to "0" when no settings document is available.
                string strConfigFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings) ;
                XmlDocument xmldoc = SettingConfig.GetXMLDocument(strConfigFileName) ;
                string strRawData = "0" ;
                string strAppendCR = "0" ;
                int nBuff = 0;
                if (xmldoc != null)
                {
                    // Re-reads the file into the document before the keys are read.
                    xmldoc.Load(strConfigFileName);
                    strRawData = XMLConfig.ReadFromConfigFile(xmldoc, "CmdRawData", "0");
                    strAppendCR = XMLConfig.ReadFromConfigFile(xmldoc, "CmdAppendCR", "0");
                    SettingConfig.CloseXMLDocument(xmldoc);
                }
                // Any value other than "1" counts as off, a non-numeric one too, so the history
                // below is still loaded.
                bool raw = int.TryParse(strRawData, out nBuff) && nBuff == 1;
                this.m_RawData = raw;
                // Setting Checked to true fires cbRawData_CheckStateChanged, which writes the same
                // value back to the settings file.
                this.cbRawData.Checked = raw;
                bool cr = int.TryParse(strAppendCR, out nBuff) && nBuff == 1;
                this.m_AppendCR = cr;
                this.cbAppendCR.Checked = cr;
                // Builds the preview for the new raw-data mode.
                this.UpdateProcessedNMEA();
                // History keys become HistoryItem0, HistoryItem1 and so on; with a null
                // current-item key the current text is restored from the key "HistoryItem".
                this.LoadHistory("TL1Monitor History" , "HistoryItem" , 1 , null) ;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Load Cmmand raw data or append CR Error: \r\n" + this.GetType().FullName + " " + ex.Message) ;
            }
        }

        /// <summary>
        /// Keeps the combo as a most-recent-first list: the string is trimmed of spaces, any equal
        /// entry is removed, and the string is inserted at index 0, so adding "B" to [A, B, C]
        /// gives [B, A, C]. Returns 0, or -1 when an exception was shown.
        /// </summary>
        public int AddString(string lpszString)
        {
            int retVal = 0;
            try
            {
                int nIndex ;
                int nItem ;

                lpszString = lpszString.TrimStart(' ') ;
                lpszString = lpszString.TrimEnd(' ') ;

                if (this.cbComboSend.Items.Contains(lpszString) == true)
                {
                    nItem = this.cbComboSend.Items.IndexOf(lpszString);
                    this.cbComboSend.Items.RemoveAt(nItem);
                }
                this.cbComboSend.Items.Insert(0, lpszString);
                nIndex = this.cbComboSend.Items.IndexOf(lpszString);
                if (nIndex != -1 && nIndex != 0)
                {
                    this.cbComboSend.Items.RemoveAt(nIndex);
                }

                int count = this.cbComboSend.Items.Count;
                // Removes index m_nMaxHistoryItems once for each item past the cap; with 102 items
                // and a cap of 100, two removals leave 100.
                for(int i=this.m_nMaxHistoryItems; i < count;i++)
                {
                    this.cbComboSend.Items.RemoveAt(this.m_nMaxHistoryItems) ;
                }

                if (this.cbComboSend.Items.Count > 0)
                {
                    // Selects the new first item, which puts its text back into the combo.
                    this.cbComboSend.SelectedIndex = retVal ;
                }
            }
            catch (Exception ex)
            {
                retVal = -1 ;
                MessageBox.Show("AddString Error: \r\n" + this.GetType().FullName +" "+ ex.Message);
            }

            return retVal;
        }

        public void StoreValue(int bIgnoreIfEmpty)
        {
            // Whitespace-only text is never stored, whatever the flag says.
            if (string.IsNullOrWhiteSpace(this.cbComboSend.Text) != true)
            {
                string strTemp = this.cbComboSend.Text ;
                if ((bIgnoreIfEmpty == 0) || (strTemp.Length != 0))
                {
                    this.AddString(strTemp);
                }
            }
        }

        public void LoadHistory(string lpszSection, string lpszKeyPrefix, int bSaveRestoreLastCurrent, string lpszKeyCurItem)
        {
            try
            {
                // A section of "\0" counts as no section, and nothing is loaded.
                if ((lpszSection != null) && (lpszKeyPrefix != null) && (lpszSection != "\0"))
                {
                    string strTemp;

                    string strHistoryFile   = SettingConfig.GetConfigFileNameWithPath(XMLFileType.TL1_History);
                    XmlDocument xmlDoc      = SettingConfig.GetXMLDocument(strHistoryFile);

                    if (xmlDoc != null)
                    {
                        // The list is cleared only once a history document is available, so an
                        // unreadable file keeps the current items.
                        this.cbComboSend.Items.Clear();
                        this.m_sSection                 = lpszSection ;
                        this.m_sKeyPrefix               = lpszKeyPrefix ;
                        this.m_sKeyCurItem              = lpszKeyCurItem ?? "";
                        this.m_bSaveRestoreLastCurrent  = bSaveRestoreLastCurrent ;

                        xmlDoc.Load(strHistoryFile);

                        int i = 0;
                        // Reading stops at the first missing or empty key, so a gap in the saved
                        // numbering hides all later entries. Each loaded item is appended, so the
                        // list keeps the stored order, newest first.
                        do
                        {
                            string strKey   = string.Format("{0}{1}" , this.m_sKeyPrefix , i) ;
                            i++ ;
                            strTemp         = XMLConfig.ReadFromConfigFile(xmlDoc, strKey, "");

                            if (string.IsNullOrEmpty(strTemp) == true)
                            {
                                break ;
                            }

                            this.cbComboSend.Items.Add(strTemp) ;
                        }
                        while (i < this.m_nMaxHistoryItems) ;

                        // Chooses the restore key in the same order SaveHistory writes it: the
                        // current-item key, else "Last" when the prefix is empty, else the prefix
                        // itself.
                        if (this.m_bSaveRestoreLastCurrent != 0)
                        {
                            string strKey ;

                            if (this.m_sKeyCurItem.Length != 0)
                            {
                                strKey = this.m_sKeyCurItem ;
                            }
                            else if (this.m_sKeyPrefix.Length == 0)
                            {
                                strKey = "Last" ;
                            }
                            else
                            {
                                strKey = this.m_sKeyPrefix ;
                            }
                            strTemp = XMLConfig.ReadFromConfigFile(xmlDoc, strKey, ""); 

                            if (string.IsNullOrEmpty(strTemp) != true)
                            {
                                int retVal = this.cbComboSend.Items.IndexOf(strTemp) ;

                                // Text found in the list is selected; any other text is put into
                                // the combo as typed.
                                if (retVal != -1)
                                {
                                    this.cbComboSend.SelectedIndex = retVal;
                                }
                                else
                                {
                                    this.cbComboSend.Text = strTemp ;
                                }
                            }
                        }

                        SettingConfig.CloseXMLDocument(xmlDoc);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("LoadHistory Error: \r\n" + this.GetType().FullName +" "+ ex.Message);
            }
        }

        /// <summary>
        /// Writes the first items as Prefix0, Prefix1 and so on, then deletes the numbered keys
        /// from there up to 999, so five items are written as 0 to 4 and keys 5 to 999 are removed.
        /// A nonzero argument first moves the combo's current text to the front.
        /// </summary>
        public void SaveHistory(int bAddCurrentItemToHistory)
        {
            string strAutoCompHistoryFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.TL1_History);
            
            XmlDocument xmlDoc = SettingConfig.GetXMLDocument(strAutoCompHistoryFile) ;
            if (xmlDoc != null)
            {
                xmlDoc.Load(strAutoCompHistoryFile);

                if ( this.m_sSection.Length != 0 )
                {
                    if ( bAddCurrentItemToHistory != 0 )
                    {
                        this.StoreValue(1);
                    }

                    // Up to the cap plus one item is written, but AddString already trims the list
                    // to the cap.
                    int count = this.m_nMaxHistoryItems + 1 ;
                    int compare = (this.cbComboSend.Items.Count < count) ? this.cbComboSend.Items.Count : count;
                    int index = 0;
                    if (0 < compare)
                    {
                        do
                        {
                            string key = string.Format("{0}{1}" , this.m_sKeyPrefix , index) ;
                            string strValue = this.cbComboSend.Items[index].ToString();

                            XMLConfig.WriteToConfigFile(xmlDoc, key, strValue);
                        }
                        while (++index < compare);
                    }

                    int tempIndex = compare;
                    if ( compare < 1000 )
                    {
                        do
                        {
                            string key = string.Format("{0}{1}", this.m_sKeyPrefix , tempIndex) ;
                            XMLConfig.RemoveFromHistFile(xmlDoc, key);
                        }
                        while (++tempIndex < 1000);
                    }

                    // The current text goes under the same key that LoadHistory reads back.
                    if (this.m_bSaveRestoreLastCurrent != 0)
                    {
                        if (string.IsNullOrWhiteSpace(this.cbComboSend.Text) != true)
                        {
                            string strValue = this.cbComboSend.Text ;
                            string key ;
                            if (m_sKeyCurItem.Length != 0)      
                            {
                                key = m_sKeyCurItem ;
                            }
                            else if ( this.m_sKeyPrefix.Length == 0 )
                            {
                                key = "Last" ;
                            }
                            else
                            {
                                key = this.m_sKeyPrefix ;
                            }
                            
                            XMLConfig.WriteToConfigFile(xmlDoc, key, strValue);
                        }
                    }
                    
                    xmlDoc.Save(strAutoCompHistoryFile) ;
                    SettingConfig.CloseXMLDocument(xmlDoc) ;

                }
            }
        }

        private void NMEAMonitorWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Forwards the form's own closing arguments to every subscriber.
            this.raise_NMEAMonitorClosingEvent(this,e) ;
        }

        private void cbComboSend_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps the preview in step with each edit of the combo.
            this.UpdateProcessedNMEA() ;
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            try
            {
                // With the port closed nothing is sent or added to the history.
                if (this.theData.IsSerialPortOpen() != true)
                {
                    MessageBox.Show("COM port is not open.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (string.IsNullOrWhiteSpace(this.cbComboSend.Text) != true)
                {
                    this.AddString(this.cbComboSend.Text);
                    this.SaveHistory(1);
                    this.UpdateProcessedNMEA();

                    // Sends the preview text, not the combo text, so the added checksum goes out
                    // as well.
                    string strFinalString   = this.tbCmdSend.Text;
                    // NMEA mode always ends the line with "\r"; raw mode adds it only when Append
                    // CR is checked.
                    if (!m_RawData || m_AppendCR == true)
                        strFinalString      = strFinalString + "\r";
                    this.theData.WriteSerialPortText(strFinalString , false);
                    
                    // The line is displayed first and then logged in its returned form, prefix
                    // included.
                    string postData         = this.PostRcTBoxTxRx(strFinalString) ;
                    this.theData.LogCmdToFiles(postData) ;

                    this.theData.AutoSwitchPortBaudrate(strFinalString) ;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("bSend_Click Error: \r\n" + this.GetType().FullName + " " + ex.Message) ;
            }
        }

        /// <summary>
        /// XORs every character except '$' into one byte, keeping the low 8 bits, and writes it as
        /// two hex digits: "A" gives "$A*41" and "AB" gives "$AB*03". Whitespace-only text leaves
        /// the preview unchanged.
        /// </summary>
        public void UpdateProcessedNMEA()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.cbComboSend.Text) != true)
                {
                    if (m_RawData == true)
                    {
                        tbCmdSend.Text = this.cbComboSend.Text;
                    }
                    else
                    {
                        string outStr = this.cbComboSend.Text;

                        byte checksum = 0;

                        for (int i = 0; i < outStr.Length; i++)
                        {
                            if (outStr[i] != '$')
                            {
                                checksum = (byte)(outStr[i] ^ checksum);
                            }
                        }
                        string sentence;
                        // A leading '$' is kept once; any other text gets one added before it.
                        if (((outStr != "") && (outStr[0] == '$')))
                        {
                            sentence = string.Format("{0}*{1:X2}", outStr, checksum);
                        }
                        else
                        {
                            sentence = string.Format("${0}*{1:X2}", outStr, checksum);
                        }
                        tbCmdSend.Text = sentence;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("UpdateProcessedNMEA Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }
        }

        private void toolStripMenuClearRx_Click(object sender, EventArgs e)
        {
            this.lbRx.Items.Clear();  //to clear the listbox
        }

        /// <summary>
        /// Copies the selected RX lines in index order, each ending with "\n"; with no selection
        /// the clipboard is left alone.
        /// </summary>
        private void toolStripMenuCopyRx_Click(object sender, EventArgs e)
        {
            try
            {
                string outStr = "";
                if (this.lbRx.SelectedIndices.Count > 0)
                {
                    for (int i = 0; i < this.lbRx.SelectedIndices.Count; i++)
                    {
                        int selItem = this.lbRx.SelectedIndices[i];
                        outStr += this.lbRx.Items[selItem] + "\n";
                    }
                    Clipboard.SetText(outStr);  //to copy the string present within clipboard
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("toolStripMenuCopyRx_Click Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }

        }

        private void rctbRx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C)
            {
                if (e.Control == true)
                {
                }
            }
        }

        /// <summary>
        /// Ctrl+C copies the TX box's selection.
        /// </summary>
        private void rctbTx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C)
            {
                if (e.Control == true)
                {
                    this.rctbTx.Copy();
                }
            }
        }

        private void toolStripMenuItemClearTx_Click(object sender, EventArgs e)
        {
            this.rctbTx.Clear();
            this.rctbTx.ScrollToCaret();
        }

        private void toolStripMenuItemCopyTx_Click(object sender, EventArgs e)
        {
            // The clipboard takes no empty text, so nothing is copied when nothing is selected.
            if (this.rctbTx.SelectedText.Length > 0)
                Clipboard.SetText(this.rctbTx.SelectedText);  //to copy the string present within clipboard
        }

        /// <summary>
        /// Draws one line of the RX list. The list is owner-drawn because Mono measures every line
        /// of a plainly drawn list on each change, about 90 ms a line at 3,000 lines.
        /// </summary>
        private void lbRx_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list is empty; the background and focus rectangle are still
            // drawn then.
            e.DrawBackground() ;
            if (e.Index >= 0)
            {
                // NoPrefix keeps '&' in a line from being read as a mnemonic marker and drawn as
                // an underline.
                TextRenderer.DrawText(e.Graphics, this.lbRx.Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix) ;
            }
            e.DrawFocusRectangle() ;
        }

        private void lbRx_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string outStr = "";
                if (this.lbRx.SelectedIndices.Count > 0)
                {
                    for (int i = 0; i < this.lbRx.SelectedIndices.Count; i++)
                    {
                        int selItem = this.lbRx.SelectedIndices[i];
                        string item = this.lbRx.Items[selItem].ToString();
                        // Drops the 10-character direction prefix that WriteRcTBoxRx added; other
                        // lines pass through as they are.
                        outStr += (item.StartsWith("Recv <<<: ") || item.StartsWith("Sent >>>: ") ? item.Substring(10) : item) + "\n";
                    }
                    StringTypeEventArgs myArgs = new StringTypeEventArgs(outStr , outStr.Length);
                    this.CopyMsgToCustomFilterEvent(this , myArgs) ;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("toolStripMenuCopyRx_Click Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }

        }

        private void cbRawData_CheckStateChanged(object sender, EventArgs e)
        {
            // Stored in the settings file as "1" or "0", the same values that Load checks for.
            int num = this.cbRawData.Checked ? 1 : 0;
            this.m_RawData = num == 1;
            // Rebuilds the preview, since raw mode changes what is sent.
            this.UpdateProcessedNMEA() ;

            this.Refresh() ;

            string strConfigFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings) ;
            XmlDocument xmldoc = SettingConfig.GetXMLDocument(strConfigFileName) ;
            if (xmldoc != null)
            {
                xmldoc.Load(strConfigFileName);
                XMLConfig.WriteToConfigFile(xmldoc, "CmdRawData", num.ToString());
                xmldoc.Save(strConfigFileName) ;
                SettingConfig.CloseXMLDocument(xmldoc);
            }
        }

        private void cbAppendCR_CheckStateChanged(object sender, EventArgs e)
        {
            int num = this.cbAppendCR.Checked ? 1 : 0;
            // The preview does not change, because the "\r" is added only at send time.
            this.m_AppendCR = num == 1;

            string strConfigFileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings) ;
            XmlDocument xmldoc = SettingConfig.GetXMLDocument(strConfigFileName) ;
            if (xmldoc != null)
            {
                xmldoc.Load(strConfigFileName);
                XMLConfig.WriteToConfigFile(xmldoc, "CmdAppendCR", num.ToString());
                xmldoc.Save(strConfigFileName) ;
                SettingConfig.CloseXMLDocument(xmldoc);
            }
        }

        /// <summary>
        /// Empties both panels at once.
        /// </summary>
        public void ClearTxRxPanel()
        {
            this.lbRx.Items.Clear();
            this.rctbTx.Clear();
            this.rctbTx.ScrollToCaret() ;
        }

        private void toolStripPause_Click(object sender, EventArgs e)
        {
            // The button's checked state shows whether output is paused.
            this.m_IsPaused = !this.m_IsPaused ;
            this.toolStripPause.Checked = this.m_IsPaused;
        }

        /// <summary>
        /// Always ends the pause, whatever the button showed.
        /// </summary>
        public void ReleaseViewPause()
        {
            this.m_IsPaused = false ;
            this.toolStripPause.Checked = false;
        }
        /// <summary>
        /// Passes the event argument's string to PostRcTBoxTxRx and returns its result.
        /// </summary>
        private string PostRcTBoxTxRxHandler(StringTypeEventArgs e)
        {
            return this.PostRcTBoxTxRx(e.StrStr) ;
        }
    }

    /// <summary>
    /// Direction of a panel line; DATA_RX is another name for RX, value 0.
    /// </summary>
    public enum DATA_DIRECTION
    {
        RX = 0,
        TX,

        DATA_RX = RX
    }

    /// <summary>
    /// Tells whole sentences apart from partial ones.
    /// </summary>
    public static class NmeaSentence
    {
        /// <summary>
        /// A complete line is a whole sentence: it starts with '$' and ends with "*hh".
        /// </summary>
        public static bool IsCompleteLine(string message)
        {
            // "$A*41" has length 5 and '*' at index 2, so it counts; the length check keeps a
            // three-character string such as "*41" out, and a trailing "\r" moves the '*' so the
            // line no longer counts.
            return message != null && message.Length > 3 && message[0] == '$' && message[message.Length - 3] == '*';
        }
    }
}
