/*
 * Converts a text log of NMEA sentences into a new NMEA file. Each RMC and GGA line is rewritten
 * with a fixed "$GP" talker, zero-padded coordinates, a time field without fractions and a
 * recomputed checksum. The dialog restores its last source path, output path and conversion type
 * from the settings XML on load, and saves them back on each Convert. A conversion makes two
 * passes over the source: the first counts RMC lines to size the progress bar, and the second
 * rewinds and writes the output. Both formatting methods write through the shared m_StrmW field,
 * which exists only while btnConvert_Click runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor {
    /// <summary>
    /// Modeless dialog for file conversion. Its owner learns about closing through
    /// FileConvWndClosingEvent rather than by subscribing to FormClosing itself.
    /// </summary>
    public class FileConvWnd : Form {
        public delegate void FileConvWndClosingEventHandler(object sender, FormClosingEventArgs e);
        /// <summary>
        /// Raised from FileConvWnd_FormClosing with the same FormClosingEventArgs object, so a
        /// handler that sets e.Cancel also cancels the close.
        /// </summary>
        public event FileConvWndClosingEventHandler FileConvWndClosingEvent;

        private const string CANCEL_TEXT = "Cancel";
        private const string FILE_CONV_DONE = "Done";
        private const string Label_Info = "Information";
        private const string XML_CONV_NMEA = ".nmea";
        private const string XML_CONV_KML = ".KML";
        private const string XML_CFG_DEF_USER_PATH_ELM_NAME = "DefaultUserPath";
        private const string XML_CFG_DEF_CONV_TYPE_ELM_NAME = "DefaultConvType";
        private const string XML_CFG_DEF_CONV_SRC_ELM_NAME = "ConvSourcePath";
        private const string XML_CFG_DEF_CONV_OUT_ELM_NAME = "ConvOutputPath";
        /// <summary>
        /// Fallback values for the Load handler when the settings file has no saved conversion
        /// paths.
        /// </summary>
        private const string DEF_FILE_CONV_SRC_FILE = "C:\\NewNMEAFile.txt";
        private const string DEf_FILE_CONV_OUT_FILE = "C:\\NewNMEAFile.nmea";
        /// <summary>
        /// Written in place of the time field when it has no '.', so the output keeps its comma
        /// positions.
        /// </summary>
        private const string NMEA_UNDEF_COND = "-1";
        /// <summary>
        /// Minimum count of fraction digits after the '.' in latitude and longitude;
        /// DOP_DEFAULT_PAD is the same minimum for the GGA geoid field.
        /// </summary>
        private const int LAT_LNG_DEFAULT_PAD = 6;
        private const int DOP_DEFAULT_PAD = 2;
        /// <summary>
        /// Index of the RMC field that carries "*checksum": 11 for plain sentences, 12 when the
        /// NMEA version adds a mode field.
        /// </summary>
        private const int FLD_START_INDEX_NO_FLD11 = 11;
        private const int FLD_START_INDEX_FLD11 = 12;

        /// <summary>
        /// Output writer shared with FormatToGPRMC and FormatToGPGGA. It is created per conversion
        /// and disposed both at its end and in Dispose.
        /// </summary>
        private StreamWriter m_StrmW;
        private Label label3;
        private ComboBox cmbConvType;
        private ProgressBar prgConvert;
        private Label lblConvCount;
        /// <summary>
        /// Supplies the file dialogs for both browse buttons; when it is null, those buttons only
        /// reset the status display.
        /// </summary>
        private DataSrc theData;
        private Button btnConvert;
        private Label label1;
        private TextBox tbxSrcFilePath;
        private Button btnBrowseSrcPath;
        private TextBox txbOutputFilePath;
        private Button btnBrowseOutputPath;
        private Label label2;
        private Button btnCancelDone;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The DataSrc may be null; the browse handlers then do nothing but reset the labels.
        /// </summary>
        public FileConvWnd(DataSrc data) {
            InitializeComponent();
            theData = data;
        }

        /// <summary>
        /// Besides the designer components, this releases the output writer in case the form is
        /// disposed while it is still open.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                if (m_StrmW != null) {
                    m_StrmW.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The combo box items must equal XML_CONV_NMEA and XML_CONV_KML exactly,
        /// because btnConvert_Click chooses the converter by comparing cmbConvType.Text with those
        /// constants.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileConvWnd));
            this.btnConvert = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxSrcFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowseSrcPath = new System.Windows.Forms.Button();
            this.txbOutputFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowseOutputPath = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancelDone = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbConvType = new System.Windows.Forms.ComboBox();
            this.prgConvert = new System.Windows.Forms.ProgressBar();
            this.lblConvCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(394, 181);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(62, 32);
            this.btnConvert.TabIndex = 0;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Source File:";
            // 
            // tbxSrcFilePath
            // 
            this.tbxSrcFilePath.Location = new System.Drawing.Point(92, 27);
            this.tbxSrcFilePath.Multiline = true;
            this.tbxSrcFilePath.Name = "tbxSrcFilePath";
            this.tbxSrcFilePath.ReadOnly = true;
            this.tbxSrcFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxSrcFilePath.Size = new System.Drawing.Size(318, 40);
            this.tbxSrcFilePath.TabIndex = 2;
            // 
            // btnBrowseSrcPath
            // 
            this.btnBrowseSrcPath.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseSrcPath.Location = new System.Drawing.Point(418, 34);
            this.btnBrowseSrcPath.Name = "btnBrowseSrcPath";
            this.btnBrowseSrcPath.Size = new System.Drawing.Size(38, 26);
            this.btnBrowseSrcPath.TabIndex = 3;
            this.btnBrowseSrcPath.Text = "...";
            this.btnBrowseSrcPath.UseVisualStyleBackColor = true;
            this.btnBrowseSrcPath.Click += new System.EventHandler(this.btnBrowseSrcPath_Click);
            // 
            // txbOutputFilePath
            // 
            this.txbOutputFilePath.Location = new System.Drawing.Point(92, 125);
            this.txbOutputFilePath.Multiline = true;
            this.txbOutputFilePath.Name = "txbOutputFilePath";
            this.txbOutputFilePath.ReadOnly = true;
            this.txbOutputFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbOutputFilePath.Size = new System.Drawing.Size(318, 40);
            this.txbOutputFilePath.TabIndex = 4;
            // 
            // btnBrowseOutputPath
            // 
            this.btnBrowseOutputPath.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseOutputPath.Location = new System.Drawing.Point(418, 132);
            this.btnBrowseOutputPath.Name = "btnBrowseOutputPath";
            this.btnBrowseOutputPath.Size = new System.Drawing.Size(38, 26);
            this.btnBrowseOutputPath.TabIndex = 5;
            this.btnBrowseOutputPath.Text = "...";
            this.btnBrowseOutputPath.UseVisualStyleBackColor = true;
            this.btnBrowseOutputPath.Click += new System.EventHandler(this.btnBrowseOutputPath_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Output File:";
            // 
            // btnCancelDone
            // 
            this.btnCancelDone.Location = new System.Drawing.Point(326, 181);
            this.btnCancelDone.Name = "btnCancelDone";
            this.btnCancelDone.Size = new System.Drawing.Size(62, 32);
            this.btnCancelDone.TabIndex = 7;
            this.btnCancelDone.Text = "Cancel";
            this.btnCancelDone.UseVisualStyleBackColor = true;
            this.btnCancelDone.Click += new System.EventHandler(this.btnCancelDone_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Converson Type:";
            // 
            // cmbConvType
            // 
            this.cmbConvType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConvType.FormattingEnabled = true;
            this.cmbConvType.Items.AddRange(new object[] {
                ".nmea",
                ".KML"});
            this.cmbConvType.Location = new System.Drawing.Point(119, 86);
            this.cmbConvType.Name = "cmbConvType";
            this.cmbConvType.Size = new System.Drawing.Size(89, 21);
            this.cmbConvType.TabIndex = 9;
            // 
            // prgConvert
            // 
            this.prgConvert.Location = new System.Drawing.Point(92, 202);
            this.prgConvert.Name = "prgConvert";
            this.prgConvert.Size = new System.Drawing.Size(228, 11);
            this.prgConvert.TabIndex = 10;
            // 
            // lblConvCount
            // 
            this.lblConvCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConvCount.Location = new System.Drawing.Point(260, 183);
            this.lblConvCount.Name = "lblConvCount";
            this.lblConvCount.Size = new System.Drawing.Size(60, 13);
            this.lblConvCount.TabIndex = 11;
            this.lblConvCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FileConvWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 241);
            this.Controls.Add(this.lblConvCount);
            this.Controls.Add(this.prgConvert);
            this.Controls.Add(this.cmbConvType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancelDone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnBrowseOutputPath);
            this.Controls.Add(this.txbOutputFilePath);
            this.Controls.Add(this.btnBrowseSrcPath);
            this.Controls.Add(this.tbxSrcFilePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnConvert);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(497, 279);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "FileConvWnd";
            this.Text = "File Conversion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileConvWnd_FormClosing);
            this.Load += new System.EventHandler(this.FileConvWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Resetting the button to Cancel and clearing the count first means a failed run never
        /// shows a previous run's Done state.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e) {
            btnCancelDone.Text = CANCEL_TEXT;
            lblConvCount.Text = "";

            XmlDocument cfgDoc;
            StreamReader strmRdr = null;
            String convType;

            string srcPath = tbxSrcFilePath.Text;
            string cfgFilePath;
            string outPath = txbOutputFilePath.Text;

            // Both paths must be non-blank; otherwise nothing is saved or converted and only an
            // information box appears.
            if ((!string.IsNullOrWhiteSpace(srcPath)) && (!string.IsNullOrWhiteSpace(outPath))) {
                string srcDir;
                string currConvType;
                // With no selection the type falls back to ".nmea". The same choice is made again
                // at the conversion step below.
                if (cmbConvType.SelectedIndex >= 0) {
                    currConvType = cmbConvType.Text;
                }
                else {
                    currConvType = XML_CONV_NMEA;
                }

                // The source directory is stored as the default user path, alongside the type and
                // both full paths, before the conversion is tried. This means settings persist
                // even if the conversion then fails.
                srcDir = PriraLorFuncs.ExtractPathFromName(srcPath);
                cfgFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                cfgDoc = SettingConfig.GetXMLDocument(cfgFilePath);

                // The settings are only written when GetXMLDocument returns a document. If not,
                // the conversion still runs; only the saved defaults stay unchanged.
                if (cfgDoc != null) {
                    cfgDoc.Load(cfgFilePath);
                    XMLConfig.WriteToConfigFile(cfgDoc, XML_CFG_DEF_USER_PATH_ELM_NAME, srcDir);
                    XMLConfig.WriteToConfigFile(cfgDoc, XML_CFG_DEF_CONV_TYPE_ELM_NAME, currConvType);
                    XMLConfig.WriteToConfigFile(cfgDoc, XML_CFG_DEF_CONV_SRC_ELM_NAME, srcPath);
                    XMLConfig.WriteToConfigFile(cfgDoc, XML_CFG_DEF_CONV_OUT_ELM_NAME, outPath);
                    cfgDoc.Save(cfgFilePath);
                    SettingConfig.CloseXMLDocument(cfgDoc);
                }

                try {
                    strmRdr = new StreamReader(srcPath);
                    if (strmRdr != null) {
                        // Creating the writer truncates or creates the output file before any line
                        // is read, so the output exists even if no sentence converts.
                        m_StrmW = new StreamWriter(outPath);
                        if (m_StrmW != null) {
                            // The first pass reads the reader to its end. ScanStreamForNmeaMsgs
                            // must rewind before its second pass.
                            int numMesages = GetRMCCountInFile(strmRdr);
                            SetConvProgressLen((uint)numMesages);
                            if (cmbConvType.SelectedIndex >= 0) {
                                convType = cmbConvType.Text;
                            }
                            else {
                                convType = XML_CONV_NMEA;
                            }

                            // Success means the second pass counted as many RMC lines as the
                            // first. For example, 120 counted both times shows "120" and turns
                            // Cancel into Done. The KML path returns 0 and so reports success only
                            // for a file with no RMC lines.
                            if (((convType == XML_CONV_NMEA) && (ScanStreamForNmeaMsgs(strmRdr) == numMesages)) || ((convType == XML_CONV_KML) && (ScanStreamForXMLMsgs(strmRdr) == numMesages))) {
                                lblConvCount.Text = numMesages.ToString();
                                btnCancelDone.Text = FILE_CONV_DONE;
                                btnCancelDone.Focus();
                            }
                        }
                        strmRdr.Dispose();
                    }
                    // The writer is disposed here on the normal path, so the output is flushed
                    // when the method returns.
                    if (m_StrmW != null) {
                        m_StrmW.Dispose();
                    }
                }
                catch (Exception ex) {
                    // Only the reader is released here; the writer stays open until the next
                    // conversion replaces it or the form is disposed.
                    if (strmRdr != null) {
                        strmRdr.Dispose();
                    }
                    MessageBox.Show("StreamReader Error: \r\n" + this.GetType().FullName + ex.Message);
                }
            }
            else {
                // Reached when either path text box is empty or whitespace.
                MessageBox.Show("File name cann't be empty.", Label_Info,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Right-pads the digits after the first '.' with zeros to at least digi characters.
        /// Example: "2502.34" with digi 6 gives "2502.340000". Digits longer than digi are left as
        /// they are. A null string, a string without '.', or digi &lt;= 0 returns the input
        /// unchanged.
        /// </summary>
        private string FormLLAwithPadding(string str, int digi) {
            int dot;
            string newStr = null;

            // newStr stays null on every path that skips padding, and the check below then returns
            // the input as given.
            if ((str != null) && (digi > 0)) {
                dot = str.IndexOf('.');
                if (dot > -1) {
                    string frontStr;
                    string backStr;
                    // frontStr keeps the dot, so "4916.45" splits into "4916." and "45".
                    frontStr = str.Substring(0, dot + 1);
                    backStr = str.Substring(dot + 1, str.Length - dot - 1);
                    newStr = frontStr + backStr.PadRight(digi, '0');
                }
            }

            if (newStr == null) {
                newStr = str;
            }

            return newStr;
        }

        /// <summary>
        /// Rewrites one GGA line as a "$GPGGA" sentence and writes it to m_StrmW. Lines without
        /// '$', with a field count other than 15, or with fix quality "0" produce nothing.
        /// </summary>
        private void FormatToGPGGA(string str) {
            if (!string.IsNullOrEmpty(str)) {
                int startLoc, strLen, loc, i;
                string[] parts;
                char[] delimiterChars = { ',' };

                string result;
                // Count checksum Start
                byte checksum;
                string checkStr;
                string checksumStr;
                // Count checksum End

                strLen = str.Length;
                // Anything before the first '$' is dropped, so a prefixed log line still splits
                // into the right fields.
                startLoc = str.IndexOf('$');
                if (startLoc > -1) {
                    string subNMEAStr = str.Substring(startLoc, strLen - startLoc);
                    parts = subNMEAStr.Split(delimiterChars);
                    // Fifteen comma-separated parts means field 0 through the field that ends with
                    // "*checksum". Field 6 is the fix indicator, and "0" lines are skipped.
                    if ((parts.Length == 15) && (parts[6] != "0")) {
                        // Field 0
                        string fld0NMEA_GPGGA_Pad = "$GPGGA" + ",";

                        // Field 1
                        string fld1Dot;
                        // The fraction of the time is cut. "123519.00" becomes "123519", and a
                        // time without '.' becomes "-1".
                        loc = parts[1].IndexOf('.');
                        if (loc > -1) {
                            fld1Dot = parts[1].Substring(0, loc);
                        }
                        else {
                            fld1Dot = NMEA_UNDEF_COND;
                        }
                        string fld1 = fld1Dot + ",";

                        // Field 2
                        string fld2LatDeg = parts[2];
                        // Latitude and longitude get at least six fraction digits. For example,
                        // "4807.038" becomes "4807.038000".
                        string fld2LatDegPad = FormLLAwithPadding(fld2LatDeg,
                            LAT_LNG_DEFAULT_PAD)
                            + ",";

                        // Field 3
                        string fld3LatN_S = parts[3] + ",";

                        // Field 4
                        string fld4LngDeg = parts[4];
                        string fld4LngDegPad = FormLLAwithPadding(fld4LngDeg,
                            LAT_LNG_DEFAULT_PAD)
                            + ",";

                        // Field 5
                        string fld5LngW_E = parts[5] + ",";
                        // Field 6
                        string fld6LocFix = parts[6] + ",";

                        // Field 7
                        string fld7Sates = parts[7] + ",";

                        // Field 8
                        string fld8HDOP = parts[8] + ",";

                        // Field 9
                        string fld9MSL_Alt = parts[9] + ",";

                        // Field 10
                        string fld10 = parts[10] + ",";

                        // Field 11
                        string fld11MSL_Geoid = parts[11];
                        // Part 11 is padded to two fraction digits, so "-34.0" becomes "-34.00".
                        // All other fields are copied as they are.
                        string fld11MSL_GeoidPad =
                            FormLLAwithPadding(fld11MSL_Geoid, DOP_DEFAULT_PAD)
                            + ",";

                        // Field 12
                        string fld12 = parts[12] + ",";
                        // Field 13
                        string fld13 = parts[13] + ",";

                        // Field 14
                        char[] delimiterChar = { '*' };
                        // The last field keeps only the text before '*'. Whether a '*' was present
                        // decides below whether a fresh checksum is added.
                        string[] elm_14_Split = parts[14].Split(delimiterChar);
                        string fld14 = elm_14_Split[0];

                        // Count checksum Start
                        if (elm_14_Split.Length > 1) {
                            // The checksum covers the rebuilt sentence rather than the input,
                            // because the padding and talker changes alter the bytes and the
                            // original checksum no longer matches.
                            checkStr = fld0NMEA_GPGGA_Pad +
                                fld1 +
                                fld2LatDegPad +
                                fld3LatN_S +
                                fld4LngDegPad +
                                fld5LngW_E +
                                fld6LocFix +
                                fld7Sates +
                                fld8HDOP +
                                fld9MSL_Alt +
                                fld10 +
                                fld11MSL_GeoidPad +
                                fld12 +
                                fld13 +
                                fld14;

                            // XOR of every character after the leading '$'. The check inside the
                            // loop skips the '$' at index 0 so it is not included.
                            checksum = 0x00;
                            i = 0;
                            if (i < checkStr.Length) {
                                do {
                                    // Only the '$' at index 0 occurs in the rebuilt sentence,
                                    // since the fields come from splitting on ','. This step
                                    // therefore runs once, on the first pass.
                                    if (checkStr[i] == '$') {
                                        i++;
                                    }
                                    checksum = (byte)(checkStr[i] ^ checksum);
                                    i++;
                                } while (i < checkStr.Length);
                            }

                            // Formatted as two uppercase hex digits, so a checksum of 10 is
                            // written as "0A".
                            checksumStr = string.Format("{0:X2}", checksum);
                            result = checkStr + "*" + checksumStr;
                            m_StrmW.WriteLine(result);
                        }
                        else {
                            // Input without '*' is written without a checksum, keeping the shape
                            // it had.
                            result = fld0NMEA_GPGGA_Pad + fld1 + fld2LatDegPad + fld3LatN_S
                                + fld4LngDegPad + fld5LngW_E + fld6LocFix + fld7Sates + fld8HDOP
                                + fld9MSL_Alt + fld10 + fld11MSL_GeoidPad + fld12 + fld13 + fld14;
                            m_StrmW.WriteLine(result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites one RMC line as a "$GPRMC" sentence for the given NMEA version and writes it to
        /// m_StrmW. Only lines whose status field equals "A" are written. The version decides
        /// whether field 11 is a separate mode field before the checksum field.
        /// </summary>
        private void FormatToGPRMC(NMEA_VER_STD nmeaVer, string str) {
            if (!string.IsNullOrEmpty(str)) {
                int startLoc, strLen, loc, i;
                string[] parts;
                char[] delimiterChars = { ',' };

                string result;
                string fld11PosModePad = null;

                // Count checksum Start
                byte checksum;
                string checkStr;
                string checksumStr;
                // Count checksum End

                strLen = str.Length;
                startLoc = str.IndexOf('$');
                if (startLoc > -1) {
                    string subNMEAStr = str.Substring(startLoc, strLen - startLoc);
                    parts = subNMEAStr.Split(delimiterChars);
                    // Field 2 is the status, and anything other than "A" is skipped. The field
                    // count is not checked first.
                    if (parts[2] == "A") {
                        // Field 0
                        string fld0NMEA_GPRMC_Pad = "$GPRMC" + ",";

                        // Field 1
                        string fld1sec;
                        // As in GGA, the fractional time is cut, for example "123519.000" to
                        // "123519", and "-1" marks a time without '.'.
                        loc = parts[1].IndexOf('.');
                        if (loc > -1) {
                            fld1sec = parts[1].Substring(0, loc);
                        }
                        else {
                            fld1sec = NMEA_UNDEF_COND;
                        }
                        string fld1 = fld1sec + ",";

                        // Field 2
                        string fld2CmptFlag = parts[2] + ",";

                        // Field 3
                        string fld3LatDeg = parts[3];
                        string fld3LatDegPad = FormLLAwithPadding(fld3LatDeg,
                            LAT_LNG_DEFAULT_PAD)
                            + ",";

                        // Field 4
                        string fld4LatN_S = parts[4] + ",";

                        // Field 5
                        string fld5LngDeg = parts[5];
                        string fld5LngDegPad = FormLLAwithPadding(fld5LngDeg,
                            LAT_LNG_DEFAULT_PAD)
                            + ",";

                        // Field 6
                        string fld6LngW_E = parts[6] + ",";

                        // Field 7
                        string fld7Speed = parts[7] + ",";

                        // Field 8
                        string fld8COG = parts[8] + ",";

                        // Field 9
                        string fld9DateDDmmyy = parts[9] + ",";

                        // Field 10
                        string fld10MagnVal = parts[10] + ",";
                        // By default part 11 carries the "*checksum" tail; fld11PosModePad stays
                        // null and adds nothing when concatenated.
                        int fld11StartIdx = FLD_START_INDEX_NO_FLD11;

                        // For versions 2.30 and 4.10, part 11 is the mode field, kept with its
                        // comma, and the checksum tail moves to part 12.
                        if ((nmeaVer == NMEA_VER_STD.VER_2_30) ||
                            (nmeaVer == NMEA_VER_STD.VER_4_10)) {
                            fld11PosModePad = parts[11] + ",";
                            fld11StartIdx = FLD_START_INDEX_FLD11;
                        }

                        // Field 11/Field 12
                        char[] delimiterChar = { '*' };
                        // The text before '*' becomes the final field. For 2.30/4.10 that is part
                        // 12; otherwise it is part 11.
                        string[] elm_11_Split = parts[fld11StartIdx].Split(delimiterChar);
                        string fld11 = elm_11_Split[0];

                        // Count checksum Start
                        if (elm_11_Split.Length > 1) {
                            // The 2.30 and 4.10 branches concatenate the same fields including the
                            // mode field. The last branch omits it for other versions.
                            if (nmeaVer == NMEA_VER_STD.VER_2_30) {
                                checkStr = fld0NMEA_GPRMC_Pad
                                    + fld1
                                    + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S
                                    + fld5LngDegPad
                                    + fld6LngW_E
                                    + fld7Speed
                                    + fld8COG
                                    + fld9DateDDmmyy
                                    + fld10MagnVal
                                    + fld11PosModePad
                                    + fld11;
                            }
                            else if (nmeaVer == NMEA_VER_STD.VER_4_10) {
                                checkStr = fld0NMEA_GPRMC_Pad
                                    + fld1
                                    + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S
                                    + fld5LngDegPad
                                    + fld6LngW_E
                                    + fld7Speed
                                    + fld8COG
                                    + fld9DateDDmmyy
                                    + fld10MagnVal
                                    + fld11PosModePad
                                    + fld11;
                            }
                            else {
                                checkStr = fld0NMEA_GPRMC_Pad
                                    + fld1
                                    + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S
                                    + fld5LngDegPad
                                    + fld6LngW_E
                                    + fld7Speed
                                    + fld8COG
                                    + fld9DateDDmmyy
                                    + fld10MagnVal
                                    + fld11;
                            }

                            // Same checksum as in GGA: XOR of every character after the leading
                            // '$', written as two hex digits after '*'.
                            checksum = 0x00;
                            i = 0;
                            if (i < checkStr.Length) {
                                do {
                                    if (checkStr[i] == '$') {
                                        i++;
                                    }
                                    checksum = (byte)(checkStr[i] ^ checksum);
                                    i++;
                                } while (i < checkStr.Length);
                            }

                            checksumStr = string.Format("{0:X2}", checksum);
                            result = checkStr + "*" + checksumStr;
                            m_StrmW.WriteLine(result);
                        }
                        else {
                            // Without '*' in the source, the line is written with the same field
                            // layout but no checksum.
                            if (nmeaVer == NMEA_VER_STD.VER_2_30) {
                                result = fld0NMEA_GPRMC_Pad + fld1 + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S + fld5LngDegPad + fld6LngW_E
                                    + fld7Speed + fld8COG + fld9DateDDmmyy + fld10MagnVal
                                    + fld11PosModePad + fld11;
                            }
                            else if (nmeaVer == NMEA_VER_STD.VER_4_10) {
                                result = fld0NMEA_GPRMC_Pad + fld1 + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S + fld5LngDegPad + fld6LngW_E
                                    + fld7Speed + fld8COG + fld9DateDDmmyy + fld10MagnVal
                                    + fld11PosModePad + fld11;
                            }
                            else {
                                result = fld0NMEA_GPRMC_Pad + fld1 + fld2CmptFlag
                                    + fld3LatDegPad
                                    + fld4LatN_S + fld5LngDegPad + fld6LngW_E
                                    + fld7Speed + fld8COG + fld9DateDDmmyy + fld10MagnVal
                                    + fld11;
                            }

                            m_StrmW.WriteLine(result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards closing to subscribers only if any are attached.
        /// </summary>
        private void FileConvWnd_FormClosing(object sender, FormClosingEventArgs e) {
            if (FileConvWndClosingEvent != null) {
                FileConvWndClosingEvent(this, e);
            }
        }

        /// <summary>
        /// Loads the saved source path, output path and conversion type into the controls. Missing
        /// entries fall back to the defaults passed to ReadFromConfigFile.
        /// </summary>
        private void FileConvWnd_Load(object sender, EventArgs e) {
            XmlDocument cfgDoc;
            string cfgFilePath;
            string savedConvType = null;
            string savedInFilePath = null;
            string savedOutFilePath = null;
            int cmbIdx;

            cfgFilePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            cfgDoc = SettingConfig.GetXMLDocument(cfgFilePath);
            // When no settings document is available, all three saved values stay null and the
            // checks below leave the text boxes empty.
            if (cfgDoc != null) {
                cfgDoc.Load(cfgFilePath);

                savedInFilePath = XMLConfig.ReadFromConfigFile(cfgDoc,
                    XML_CFG_DEF_CONV_SRC_ELM_NAME, DEF_FILE_CONV_SRC_FILE);
                savedOutFilePath = XMLConfig.ReadFromConfigFile(cfgDoc,
                    XML_CFG_DEF_CONV_OUT_ELM_NAME, DEf_FILE_CONV_OUT_FILE);
                savedConvType = XMLConfig.ReadFromConfigFile(cfgDoc,
                    XML_CFG_DEF_CONV_TYPE_ELM_NAME, XML_CONV_NMEA);

                SettingConfig.CloseXMLDocument(cfgDoc);
            }

            // Blank saved paths leave the text boxes as the designer set them, which is empty.
            if (!string.IsNullOrWhiteSpace(savedInFilePath)) {
                tbxSrcFilePath.Text = savedInFilePath;
            }

            if (!string.IsNullOrWhiteSpace(savedOutFilePath)) {
                txbOutputFilePath.Text = savedOutFilePath;
            }

            if (!string.IsNullOrWhiteSpace(savedConvType)) {
                // FindStringExact returns -1 for an unknown value and 0 for ".nmea"; both select
                // index 0. So ".KML" selects 1, while "gpx" or ".nmea" select 0.
                cmbIdx = cmbConvType.FindStringExact(savedConvType);
                if (cmbIdx > 0) {
                    cmbConvType.SelectedIndex = cmbIdx;
                }
                else {
                    cmbConvType.SelectedIndex = 0;
                }
            }
            else {
                // The combo box always has its two designer items here, so this also selects
                // ".nmea".
                if (cmbConvType.Items.Count > 0) {
                    cmbConvType.SelectedIndex = 0;
                }
            }

            lblConvCount.Text = "";
            btnCancelDone.Text = CANCEL_TEXT;
            // The bar is set up once here; SetConvProgressLen then only resets the value and
            // maximum for each run.
            InitializeConvProgressBar();
        }

        /// <summary>
        /// Minimum 1 and Step 1 mean each PerformStep advances one RMC line toward the maximum set
        /// by SetConvProgressLen.
        /// </summary>
        private void InitializeConvProgressBar() {
            prgConvert.Minimum = 1;
            prgConvert.Value = 1;
            prgConvert.Step = 1;
        }

        /// <summary>
        /// Value is reset before Maximum, so a new maximum smaller than the old value does not
        /// conflict with the current value. For example, with 40 RMC lines the bar runs from 1 to
        /// 40.
        /// </summary>
        private void SetConvProgressLen(uint len) {
            prgConvert.Value = 1;
            prgConvert.Maximum = (int)len;
        }

        /// <summary>
        /// Counts lines containing "RMC" anywhere, so a timestamp or other text in front does not
        /// matter. This reads the reader to its end.
        /// </summary>
        private int GetRMCCountInFile(StreamReader strmRdr) {
            int counter = 0;
            string strLine;

            try {
                while ((strLine = strmRdr.ReadLine()) != null) {
                    // Matching is by substring, so lines that are not sentences but contain "RMC"
                    // are also counted. ScanStreamForNmeaMsgs uses the same test, so the two
                    // counts stay comparable.
                    if (strLine.Contains("RMC")) {
                        counter++;
                    }
                }
            }
            catch (Exception ex) {
                // On a read error the reader is disposed and 0 is returned. The caller then fails
                // the count comparison unless the second pass also returns 0.
                MessageBox.Show("GetRMCCountInFile Error: \r\n" + this.GetType().FullName + ex.Message);
                if (strmRdr != null) {
                    strmRdr.Dispose();
                    counter = 0;
                }
            }

            return counter;
        }

        /// <summary>
        /// Second pass: rewinds, converts each RMC and GGA line, and steps the progress bar once
        /// per RMC line. It returns the RMC count, matching the count from GetRMCCountInFile.
        /// </summary>
        private int ScanStreamForNmeaMsgs(StreamReader strmRdr) {
            string strLine;
            NMEA_VER_STD nmeaVer;
            int counter = 0;
            try {
                // The first pass left the reader at end of stream, so without this rewind ReadLine
                // would return null at once and the count would be 0.
                strmRdr.BaseStream.Position = 0;
                nmeaVer = NMEA_VER_STD.VER_NONE;
                while ((strLine = strmRdr.ReadLine()) != null) {
                    // RMC is tested first, so a line containing both "RMC" and "GGA" is treated
                    // only as RMC.
                    if (strLine.Contains("RMC")) {
                        counter++;
                        prgConvert.PerformStep();
                        // The version is read from the '$' on, past a PC time stamp. A line whose
                        // version comes back as VER_NONE is counted but produces no output.
                        nmeaVer = NMEAVerCompl.GetNMEAVer(strLine.Substring(Math.Max(strLine.IndexOf('$'), 0)));
                        if (nmeaVer != NMEA_VER_STD.VER_NONE) {
                            FormatToGPRMC(nmeaVer, strLine);
                        }
                    }
                    else if (strLine.Contains("GGA")) {
                        FormatToGPGGA(strLine);
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show("ScanStreamForNmeaMsgs Error: \r\n" + this.GetType().FullName + ex.Message);
                if (strmRdr != null) {
                    strmRdr.Dispose();
                }
            }

            return counter;
        }

        /// <summary>
        /// Returns 0 after the information box, so a KML run counts as a success only when the
        /// source has no RMC lines.
        /// </summary>
        private int ScanStreamForXMLMsgs(StreamReader strmRdr) {
            MessageBox.Show("Conversion type is not implemented.", Label_Info,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return 0;
        }

        /// <summary>
        /// Asks the DataSrc for a source path, starting from the current one. A null result keeps
        /// the old path.
        /// </summary>
        public void btnBrowseSrcPath_Click(object sender, EventArgs e) {
            if (theData != null) {
                string openPath, editPath;
                editPath = tbxSrcFilePath.Text;
                openPath = theData.GetFileConvSrcFilePath(editPath);
                // A null path means the dialog was left without a choice, and the text box keeps
                // its value.
                if (openPath != null) {
                    tbxSrcFilePath.Text = openPath;
                }
            }

            // Any path change clears the last result so Done and the count never describe a file
            // other than the shown one.
            lblConvCount.Text = "";
            btnCancelDone.Text = CANCEL_TEXT;
            btnConvert.Focus();
        }

        /// <summary>
        /// Asks for an output path with the selected conversion type, defaulting to ".nmea", and
        /// the current name as a starting point.
        /// </summary>
        public void btnBrowseOutputPath_Click(object sender, EventArgs e) {
            if (theData != null) {
                string savePath, convType, fileName;

                // The type is read at browse time, so changing the combo box afterwards does not
                // change a path already chosen.
                if (cmbConvType.SelectedIndex >= 0) {
                    convType = cmbConvType.Text;
                }
                else {
                    convType = XML_CONV_NMEA;
                }

                fileName = txbOutputFilePath.Text;
                // A null result keeps the previous output path.
                savePath = theData.GetFileConvOutFilePath(convType, fileName);
                if (savePath != null) {
                    txbOutputFilePath.Text = savePath;
                }
            }

            lblConvCount.Text = "";
            btnCancelDone.Text = CANCEL_TEXT;
            btnConvert.Focus();
        }

        /// <summary>
        /// Serves as both Cancel and Done; either way it only closes the form, which raises
        /// FileConvWndClosingEvent through FormClosing.
        /// </summary>
        private void btnCancelDone_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
