/*
 * Window that turns one NMEA log file into engineering CSV records. The user picks a path, a
 * module type and at least one of the Pos Stats and Sats Info outputs. Start opens the chosen
 * records through DataSrc and raises OpenEngFilesEvent. StartEngProcThread, which acts only in
 * OP_STOP, runs StartEngFileProc on a background thread that feeds each line to DataSrc.ReadNMEA.
 * m_OpMode is shared by every handler: OP_STOP allows a start, OP_RUN makes the button abort, and
 * OP_ABORT (set once a run ends) makes it close the window. The worker touches the progress bar
 * only through Invoke, and polls m_AbortRun to stop early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    /// Reads DefaultUserPath from the settings file on Load and writes EngStartup back on close.
    /// </summary>
    public class JalvemexEngToolWnd : Form
    {

        public delegate void EngToolWndClosingEventHandler(Object sender, FormClosingEventArgs e);
        /// <summary>
        /// Raised last in FormClosing, after the worker thread is stopped and EngStartup is saved.
        /// </summary>
        public event EngToolWndClosingEventHandler EngToolWndClosingEvent;

        public delegate void OpenEngFilesEventHandler(Object sender, StringTypeEventArgs e);
        /// <summary>
        /// A plain delegate field, not an event, and Start calls Invoke on it directly, so it must
        /// be assigned before a valid Start click in OP_STOP.
        /// </summary>
        public OpenEngFilesEventHandler OpenEngFilesEvent;
        public delegate void AbortEngFilesEventHandler(Object sender, StringTypeEventArgs e);
        /// <summary>
        /// Called from the Start button while in OP_RUN, with null event data.
        /// </summary>
        public AbortEngFilesEventHandler AbortEngFilesEvent;

        private delegate void SetEngProcBarEventDel(IntTypeEventArgs arg);
        /// <summary>
        /// Built in the constructor so the worker thread can pass it to Invoke and set the bar
        /// length on the UI thread.
        /// </summary>
        private SetEngProcBarEventDel SetEngProcBarEvent;
        private delegate void UpdateEngProcEventDel();
        /// <summary>
        /// Steps the bar; the worker calls it through Invoke every 10 RMC lines and once more at
        /// the end.
        /// </summary>
        private UpdateEngProcEventDel UpdateEngProcEvent;
        private DataSrc theData;

        private Label label1;
        private Label label2;
        private Button btnBrowseEngFilePath;
        private ComboBox cmbModuleType;
        private Thread m_EngProcThrd;
        private String m_FileName;
        /// <summary>
        /// Starts as OP_STOP. StartEngProcThread moves it to OP_RUN, and EngProcComplete or a
        /// selection handler moves it on.
        /// </summary>
        private OP_MODE m_OpMode;
        /// <summary>
        /// Set from the UI thread and read by the worker before each line it processes.
        /// </summary>
        private bool m_AbortRun;
        private CheckBox chbCloseEngConfig;
        private ProgressBar prgFileProg;
        /// <summary>
        /// Holds "C:\\" until Load replaces it with the DefaultUserPath setting.
        /// </summary>
        private String m_DefaultUserPath;
        private GroupBox groupBox1;
        private CheckBox chbEngSatsInfo;
        private CheckBox chbEngPosStats;
        private TextBox tbxEngBaseFilePath;
        private Button btnStartProcess;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Only raises the flag; the worker stops before its next line and ends the run with result
        /// false.
        /// </summary>
        public void AbortEngProcess()
        {
            this.m_AbortRun = true;
        }
        public JalvemexEngToolWnd(DataSrc data)
        {
            InitializeComponent();
            this.theData = data;
            this.SetEngProcBarEvent = new SetEngProcBarEventDel(this.SetEngFilesProgLen);
            this.UpdateEngProcEvent = new UpdateEngProcEventDel(this.UpdateEngProc);
            m_DefaultUserPath = "C:\\";
            this.m_OpMode = OP_MODE.OP_STOP;
            m_AbortRun = false;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                if (this.m_EngProcThrd != null)
                {
                    if (this.m_EngProcThrd.IsAlive)
                    {
                        // Abort raises ThreadAbortException in the worker, whose catch block
                        // closes the records; Join waits until that has finished.
                        this.m_EngProcThrd.Abort();
                        this.m_EngProcThrd.Join();
                    }
                    this.m_EngProcThrd = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalvemexEngToolWnd));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.prgFileProg = new System.Windows.Forms.ProgressBar();
            this.cmbModuleType = new System.Windows.Forms.ComboBox();
            this.btnBrowseEngFilePath = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnStartProcess = new System.Windows.Forms.Button();
            this.tbxEngBaseFilePath = new System.Windows.Forms.TextBox();
            this.chbEngPosStats = new System.Windows.Forms.CheckBox();
            this.chbEngSatsInfo = new System.Windows.Forms.CheckBox();
            this.chbCloseEngConfig = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.prgFileProg);
            this.groupBox1.Controls.Add(this.cmbModuleType);
            this.groupBox1.Controls.Add(this.btnBrowseEngFilePath);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnStartProcess);
            this.groupBox1.Controls.Add(this.tbxEngBaseFilePath);
            this.groupBox1.Controls.Add(this.chbEngPosStats);
            this.groupBox1.Controls.Add(this.chbEngSatsInfo);
            this.groupBox1.Location = new System.Drawing.Point(7, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(422, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Engineering Data Processing";
            // 
            // prgFileProg
            // 
            this.prgFileProg.Location = new System.Drawing.Point(18, 113);
            this.prgFileProg.Name = "prgFileProg";
            this.prgFileProg.Size = new System.Drawing.Size(275, 8);
            this.prgFileProg.TabIndex = 7;
            // 
            // cmbModuleType
            // 
            this.cmbModuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModuleType.FormattingEnabled = true;
            this.cmbModuleType.Items.AddRange(new object[] {
            "To be selected...",
            "SiRFStar",
            "Mediatec",
            "STMicro",
            "Type1"});
            this.cmbModuleType.Location = new System.Drawing.Point(277, 18);
            this.cmbModuleType.Name = "cmbModuleType";
            this.cmbModuleType.Size = new System.Drawing.Size(108, 21);
            this.cmbModuleType.TabIndex = 6;
            this.cmbModuleType.SelectedIndexChanged += new System.EventHandler(this.cmbModuleType_SelectedIndexChanged);
            // 
            // btnBrowseEngFilePath
            // 
            this.btnBrowseEngFilePath.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseEngFilePath.Location = new System.Drawing.Point(387, 39);
            this.btnBrowseEngFilePath.Name = "btnBrowseEngFilePath";
            this.btnBrowseEngFilePath.Size = new System.Drawing.Size(30, 24);
            this.btnBrowseEngFilePath.TabIndex = 5;
            this.btnBrowseEngFilePath.Text = "...";
            this.btnBrowseEngFilePath.UseVisualStyleBackColor = true;
            this.btnBrowseEngFilePath.Click += new System.EventHandler(this.btnBrowseEngFilePath_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "File path/name";
            // 
            // btnStartProcess
            // 
            this.btnStartProcess.Location = new System.Drawing.Point(324, 96);
            this.btnStartProcess.Name = "btnStartProcess";
            this.btnStartProcess.Size = new System.Drawing.Size(61, 25);
            this.btnStartProcess.TabIndex = 3;
            this.btnStartProcess.Text = "Start";
            this.btnStartProcess.UseVisualStyleBackColor = true;
            this.btnStartProcess.Click += new System.EventHandler(this.btnStartProcess_Click);
            // 
            // tbxEngBaseFilePath
            // 
            this.tbxEngBaseFilePath.Location = new System.Drawing.Point(17, 42);
            this.tbxEngBaseFilePath.Multiline = true;
            this.tbxEngBaseFilePath.Name = "tbxEngBaseFilePath";
            this.tbxEngBaseFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxEngBaseFilePath.Size = new System.Drawing.Size(368, 47);
            this.tbxEngBaseFilePath.TabIndex = 2;
            // 
            // chbEngPosStats
            // 
            this.chbEngPosStats.AutoSize = true;
            this.chbEngPosStats.Location = new System.Drawing.Point(18, 93);
            this.chbEngPosStats.Name = "chbEngPosStats";
            this.chbEngPosStats.Size = new System.Drawing.Size(71, 17);
            this.chbEngPosStats.TabIndex = 1;
            this.chbEngPosStats.Text = "Pos Stats";
            this.chbEngPosStats.UseVisualStyleBackColor = true;
            this.chbEngPosStats.CheckedChanged += new System.EventHandler(this.chbEngPosStats_CheckedChanged);
            // 
            // chbEngSatsInfo
            // 
            this.chbEngSatsInfo.AutoSize = true;
            this.chbEngSatsInfo.Location = new System.Drawing.Point(95, 94);
            this.chbEngSatsInfo.Name = "chbEngSatsInfo";
            this.chbEngSatsInfo.Size = new System.Drawing.Size(68, 17);
            this.chbEngSatsInfo.TabIndex = 0;
            this.chbEngSatsInfo.Text = "Sats Info";
            this.chbEngSatsInfo.UseVisualStyleBackColor = true;
            this.chbEngSatsInfo.CheckedChanged += new System.EventHandler(this.chbEngSatsInfo_CheckedChanged);
            // 
            // chbCloseEngConfig
            // 
            this.chbCloseEngConfig.AutoSize = true;
            this.chbCloseEngConfig.Location = new System.Drawing.Point(18, 301);
            this.chbCloseEngConfig.Name = "chbCloseEngConfig";
            this.chbCloseEngConfig.Size = new System.Drawing.Size(95, 17);
            this.chbCloseEngConfig.TabIndex = 1;
            this.chbCloseEngConfig.Text = "End eng mode";
            this.chbCloseEngConfig.UseVisualStyleBackColor = true;
            // 
            // JalvemexEngToolWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 327);
            this.Controls.Add(this.chbCloseEngConfig);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JalvemexEngToolWnd";
            this.Text = "Engineering Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JalvemexEngToolWnd_FormClosing);
            this.Load += new System.EventHandler(this.JalvemexEngToolWnd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void JalvemexEngToolWnd_Load(object sender, EventArgs e)
        {
            XmlDocument cfgDoc;
            // read startup setting from config
            //----------------------------------
            String cfgFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            // If no document comes back, the path box stays empty and m_DefaultUserPath stays
            // "C:\\".
            if ((cfgDoc = SettingConfig.GetXMLDocument(cfgFile)) != null)
            {
                cfgDoc.Load(cfgFile);
                m_DefaultUserPath = XMLConfig.ReadFromConfigFile(cfgDoc, "DefaultUserPath", "C:\\");
                SettingConfig.CloseXMLDocument(cfgDoc);

                // The trailing backslash means Start rejects this text until a file name is
                // appended.
                this.tbxEngBaseFilePath.Text = this.m_DefaultUserPath+"\\";
            }
            //----------------------------------

            this.btnStartProcess.Enabled = false;
            if (this.cmbModuleType.Items.Count > 0)
            {
                // Index 0 is the placeholder entry, so the change handler this fires leaves Start
                // disabled.
                this.cmbModuleType.SelectedIndex = 0;
            }
        }

        private void btnBrowseEngFilePath_Click(object sender, EventArgs e)
        {
            if (this.theData != null)
            {
                // Browsing does nothing while a run is in OP_RUN.
                switch (this.m_OpMode)
                {
                    case OP_MODE.OP_STOP:
                    case OP_MODE.OP_ABORT:
                            String filepath, filenameStr;
                            filenameStr = this.tbxEngBaseFilePath.Text;
                            // The current text is handed over as the starting point; a null result
                            // leaves the text and the button as they were.
                            filepath = this.theData.GetEngBaseFilePath(filenameStr);
                            if (filepath != null)
                            {
                                this.tbxEngBaseFilePath.Text = filepath;
                                // As in the selection handlers, Start needs a real module too.
                                if ((this.cmbModuleType.SelectedIndex != 0) &&
                                    ((this.chbEngPosStats.Checked == true) ||
                                     (this.chbEngSatsInfo.Checked == true)))
                                {
                                    this.btnStartProcess.Text = "Start";
                                    this.btnStartProcess.Enabled = true;
                                    // Moving from OP_ABORT back to OP_STOP makes the next Start
                                    // click begin a run instead of closing the window.
                                    this.m_OpMode = OP_MODE.OP_STOP;
                                    
                                }
                            }
                        break;
                }
            }
        }


        private void chbEngPosStats_CheckedChanged(object sender, EventArgs e)
        {
            switch (this.m_OpMode)
            {
                case OP_MODE.OP_STOP:
                case OP_MODE.OP_ABORT:
                    // Start is enabled only when a real module (index above 0) is chosen and at
                    // least one output box is checked; the other two selection handlers apply the
                    // same rule.
                    if (this.cmbModuleType.SelectedIndex != 0)
                    {
                        if ((this.chbEngPosStats.Checked == true) ||
                            (this.chbEngSatsInfo.Checked == true))
                        {
                            this.btnStartProcess.Text = "Start";
                            this.btnStartProcess.Enabled = true;
                            this.m_OpMode = OP_MODE.OP_STOP;
                        }
                        else
                        {
                            this.btnStartProcess.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btnStartProcess.Enabled = false;
                    }
                    break;
            }
        }

        private void chbEngSatsInfo_CheckedChanged(object sender, EventArgs e)
        {
            switch (this.m_OpMode)
            {
                case OP_MODE.OP_STOP:
                case OP_MODE.OP_ABORT:
                    if (this.cmbModuleType.SelectedIndex != 0)
                    {
                        if ((this.chbEngPosStats.Checked == true) ||
                            (this.chbEngSatsInfo.Checked == true))
                        {
                            this.btnStartProcess.Text = "Start";
                            this.btnStartProcess.Enabled = true;
                            this.m_OpMode = OP_MODE.OP_STOP;

                        }
                        else
                        {
                            this.btnStartProcess.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btnStartProcess.Enabled = false;
                    }
                    break;
            }
        }

        

        /// <summary>
        /// What a click does depends on m_OpMode: start in OP_STOP, request abort in OP_RUN, close
        /// the window in OP_ABORT.
        /// </summary>
        private void btnStartProcess_Click(object sender, EventArgs e)
        {
            String file;
            int len;

            switch (this.m_OpMode)
            {
                case OP_MODE.OP_STOP:
                    file = this.tbxEngBaseFilePath.Text;
                    if (string.IsNullOrWhiteSpace(file) == false)
                    {
                        len = file.Length;
                        int lastSlashIdx = file.LastIndexOf('\\');
                        // For "C:\logs\" the length is 8 and the last backslash sits at 7, so the
                        // text names a folder only and is refused.
                        if (lastSlashIdx > -1 && (len - 1) == lastSlashIdx)
                        {
                            MessageBox.Show("No log file name is entered.", "Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        int lastDotIdx = file.LastIndexOf('.');
                        String filebase;
                        // The extension is stripped only when the dot follows the last backslash:
                        // "C:\logs\run.txt" gives "C:\logs\run" and so "C:\logs\run_PosStats.csv",
                        // while "C:\my.dir\run" is kept whole.
                        if (lastDotIdx > -1 && lastSlashIdx < lastDotIdx)
                        {
                            filebase = file.Substring(0, lastDotIdx);
                        }
                        else
                        {
                            filebase = file;
                        }

                        if (this.chbEngPosStats.Checked == true)
                        {
                            String filename;
                            filename = filebase + "_PosStats.csv";
                            this.theData.OpenEngPosStatsRecord(filename);
                        }
                        if (this.chbEngSatsInfo.Checked == true)
                        {
                            String filename;
                            filename = filebase + "_SatsInfo.csv";
                            this.theData.OpenEngSatsInfoRecord(filename);
                        }

                        String moduleName;
                        // Index 1 to 4 maps to "JF2", "SL869-V2", "SL869" and "TYPE1"; the
                        // placeholder at index 0 becomes -1.
                        switch (cmbModuleType.SelectedIndex - 1)   //index 0 is "Select"
                        {
                            case 0:
                                moduleName = "JF2";
                                break;
                            case 1:
                                moduleName = "SL869-V2";
                                break;
                            case 2:
                                moduleName = "SL869";
                                break;
                            case 3:
                                moduleName = "TYPE1";
                                break;
                            default:
                                // Any other index returns without raising OpenEngFilesEvent, so no
                                // run starts.
                                return;
                        }

                        MODULE_SEL_TYPE chipsetVendor = this.theData.GetChipsetVendor(moduleName);
                        DataSrc.m_NMEAParser32.SetChipsetVendorInParser(chipsetVendor);

                        this.btnStartProcess.Text = "Abort";
                        // Clearing the flag keeps an abort from an earlier run from stopping this
                        // one at once.
                        this.m_AbortRun = false;
                        DataSrc.m_NMEAParser32.SetNewGGA(0);
                        StringTypeEventArgs arg = new StringTypeEventArgs(file, file.Length);

                        // m_OpMode is still OP_STOP here; it becomes OP_RUN only when
                        // StartEngProcThread starts the worker.
                        this.OpenEngFilesEvent.Invoke(this, arg);
                    }


                    break;
                case OP_MODE.OP_RUN:
                    // The run ends only when the worker sees m_AbortRun, so the mode changes
                    // later, in EngProcComplete.
                    this.AbortEngFilesEvent(this, null);
                    break;
                default://OP_MODE.OP_ABORT:
                    // After a run the button still reads "Abort", and in OP_ABORT clicking it
                    // closes the window.
                    Close();
                    break;
            }
        }



        private void JalvemexEngToolWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.KillEngProcThread();
            // An aborted run's thread that was killed still in OP_RUN did not reach EngProcComplete
            // itself, so records are closed here.
            if (m_AbortRun == true && this.m_OpMode == OP_MODE.OP_RUN) EngProcComplete(false);
            // A checked "End eng mode" box saves 0, an unchecked one saves 1.
            int engStartup = (!this.chbCloseEngConfig.Checked)
                ? 1
                : 0;
            XmlDocument cfgDoc;
            if ((cfgDoc = SettingConfig.GetXMLDocument(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings))) != null)
            {
                // The document is loaded, changed and saved back to the same settings path, so
                // other settings in it are kept.
                cfgDoc.Load(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings));
                XMLConfig.WriteToConfigFile(cfgDoc, "EngStartup", engStartup.ToString());
                cfgDoc.Save(SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings));
                SettingConfig.CloseXMLDocument(cfgDoc);
            }

            if (EngToolWndClosingEvent != null)
            {
                EngToolWndClosingEvent(this, e);
            }
        }

        private void cmbModuleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.m_OpMode)
            {
                case OP_MODE.OP_STOP:
                case OP_MODE.OP_ABORT:
                    if (this.cmbModuleType.SelectedIndex != 0)
                    {
                        if ((this.chbEngPosStats.Checked == true) ||
                            (this.chbEngSatsInfo.Checked == true))
                        {
                            this.btnStartProcess.Text = "Start";
                            this.btnStartProcess.Enabled = true;
                            this.m_OpMode = OP_MODE.OP_STOP;
                        }
                        else
                        {
                            this.btnStartProcess.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btnStartProcess.Enabled = false;
                    }
                    break;
            }
        }


        /// <summary>
        /// Worker body in two passes: the first counts lines containing "RMC" to size the progress
        /// bar, the second feeds every line to ReadNMEA until the end of the file or an abort.
        /// </summary>
        private void StartEngFileProc()
        {
            bool result = true;
            String record;
            StreamReader file = null;
            try
            {
                if (this.m_FileName.Length>0)
                {
                    file = new StreamReader(this.m_FileName);

                    if (file != null)
                    {
                        uint i = 0;
                        while ((record = file.ReadLine()) != null)
                        {

                            if (record.Contains("RMC"))
                            {
                                i++;
                            }
                        }
                        // A file with no RMC line skips the second pass entirely and still ends
                        // with result true.
                        if (i > 0)
                        {
                            IntTypeEventArgs arg = new IntTypeEventArgs((int)i, 0);
                            Object[] argList = new Object[] { arg };
                            // Invoke blocks the worker until the UI thread has set the bar's
                            // Maximum.
                            this.Invoke(this.SetEngProcBarEvent, argList);

                            // read the file from the beginning
                            file.BaseStream.Position = 0;

                            i = 0;
                            // SetEngProc(true) brackets the feed, and both the normal path and the
                            // catch block set it back to false.
                            this.theData.SetEngProc(true);
                            while ((this.m_AbortRun == false))
                            {
                                record = file.ReadLine();
                                if (record != null)
                                {
                                    // Every line is passed on, not only RMC lines; RMC only drives
                                    // the progress count.
                                    this.theData.ReadNMEA(record, (uint)record.Length);
                                    if (record.Contains("RMC"))
                                    {
                                        i++;
                                        // The bar steps once per 10 RMC lines. With Step = 10 and
                                        // Maximum = RMC count, 250 lines give 25 steps of 10,
                                        // which fills the bar.
                                        if ((i % 10) == 0)
                                        {
                                            this.Invoke(this.UpdateEngProcEvent);
                                        }
                                    }
                                }
                                else break;
                            }
                            this.theData.SetEngProc(false);
                            // One final step after the loop moves the bar past the last partial
                            // group of 10.
                            this.Invoke(this.UpdateEngProcEvent);

                            if (this.m_AbortRun == true)
                            {
                                // An abort turns the result to false even though no exception
                                // occurred.
                                result = false;
                            }
                        }
                        if (file != null)
                        {
                            file.Close();
                            file.Dispose();
                        }
                    }
                }//if (this.m_FileName.Length>0)
            }
            catch (System.Exception exc)
            {
                result = false;

                this.theData.SetEngProc(false);
                if (file != null) file.Close();
                // Both records are closed here as well, so a failed run leaves no output file
                // open.
                this.theData.CloseEngPosStatsRecord();
                this.theData.CloseEngSatsInfoRecord();

                // This is shown from the worker thread, not the UI thread. An abort when the
                // window closes mid-run is no error.
                if (!(exc is ThreadAbortException))
                    MessageBox.Show("StartEngFileProc Error: \r\n" + this.GetType().FullName + " " + exc.Message);
            }

            // Runs on the worker thread after success, abort or error, and closes the records
            // again.
            this.EngProcComplete(result);
        }



        /// <summary>
        /// Resets the bar on every call, but starts a thread only in OP_STOP.
        /// </summary>
        public void StartEngProcThread(String file)
        {
            this.InitEngFilesProgBar();

            switch (this.m_OpMode)
            {
                case OP_MODE.OP_STOP:
                        this.m_FileName = file;
                        //Create the thread.
                        this.m_EngProcThrd = new Thread(StartEngFileProc);
                        // As a background thread it does not keep the process alive after the
                        // window goes.
                        this.m_EngProcThrd.IsBackground = true;
                        //Start the thread.
                        this.m_EngProcThrd.Start();
                        
                        this.m_OpMode = OP_MODE.OP_RUN;
                    break;
            }
        }


        /// <summary>
        /// Sets the mode after a run: result true, or false while still OP_RUN, gives OP_ABORT;
        /// false from any other mode gives OP_STOP. For example, the close path calls it in OP_RUN
        /// and gets OP_ABORT.
        /// </summary>
        private void EngProcComplete(bool result)
        {
            this.theData.CloseEngPosStatsRecord();
            this.theData.CloseEngSatsInfoRecord();

            if (result == true)
            {
                this.m_OpMode = OP_MODE.OP_ABORT;
            }
            else if (this.m_OpMode == OP_MODE.OP_RUN)
            {
                this.m_OpMode = OP_MODE.OP_ABORT;
            }
            else
            {
                this.m_OpMode = OP_MODE.OP_STOP;
            }

            // DataSrc is told whether the run completed, after both records are closed.
            this.theData.EngFilesClose(result);
        }

        /// <summary>
        /// Same stop sequence as Dispose, used when the window closes so no worker outlives it.
        /// </summary>
        private void KillEngProcThread()
        {
            if (this.m_EngProcThrd != null)
            {
                if (this.m_EngProcThrd.IsAlive)
                {
                    this.m_EngProcThrd.Abort();
                    this.m_EngProcThrd.Join();
                }
                this.m_EngProcThrd = null;
            }
        }



        /// <summary>
        /// Step is 10 to match the one step per 10 RMC lines in StartEngFileProc.
        /// </summary>
        private void InitEngFilesProgBar()
        {
            this.prgFileProg.Minimum = 1;
            this.prgFileProg.Value = 1;
            this.prgFileProg.Step = 10;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; Param1 holds the RMC line count from the first
        /// pass.
        /// </summary>
        private void SetEngFilesProgLen(IntTypeEventArgs arg)
        {
            this.prgFileProg.Value = 1;
            this.prgFileProg.Maximum = arg.Param1;
        }

        private void UpdateEngProc()
        {
            this.prgFileProg.PerformStep();
        }
    }

    /// <summary>
    /// Run state of the window; OP_ABORT marks a finished run whether or not it was aborted.
    /// </summary>
    public enum OP_MODE
    {
        OP_STOP = 0,
        OP_RUN,
        OP_ABORT
    }
}
