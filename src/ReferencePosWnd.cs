/*
 * Dialog for entering a reference latitude and longitude as text. On load it shows the values
 * given to the constructor or, when either is empty, the defaults read from the owning MainForm.
 * OK requires both fields, optionally writes the values and the default flag to the settings XML
 * file, then raises ReferencePosOKEvent with the entries and closes. Every close, by OK, Cancel or
 * otherwise, raises ReferencePosClosingEvent. Each text box is checked when it loses focus and
 * cleared if IsDigitOnly does not return 1.
 */
using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class ReferencePosWnd : Form
    {
        public delegate void ReferencePosClosingEvHandler(object sender, FormClosingEventArgs e);
        public event ReferencePosClosingEvHandler ReferencePosClosingEvent;

        public delegate void ReferencePosOKEventHandler(object sender, ReferencePosEventArgs e);
        public event ReferencePosOKEventHandler ReferencePosOKEvent;
        
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Owner used only to load defaults; it must be a MainForm or null, since Load casts it.
        /// </summary>
        private Form theForm;
        private String m_Lat;
        private String m_Lon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbReferenceLat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbReferenceLon;
        private System.Windows.Forms.CheckBox cbRefAsDefault;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.CheckBox cbRefSave;
        private System.Windows.Forms.CheckBox cbRefEnable;
        private System.Windows.Forms.Button btCancel;
        private System.ComponentModel.Container components = null;

        protected void raise_ReferencePosClosingEvent(object sender, FormClosingEventArgs e)
        {
            ReferencePosClosingEvHandler handler;

            handler = this.ReferencePosClosingEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_ReferencePosOKEvent(object sender, ReferencePosEventArgs e)
        {
            ReferencePosOKEventHandler handler;

            handler = this.ReferencePosOKEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void ReferencePosWnd_Load(object sender, EventArgs e)
        {
            Form frm;
            String refLat;

            String refLon;
            Boolean refAsDefault;

            refLat = null;
            refLon = null;

            // Both passed values must be non-empty for them to be used, and then both checkboxes
            // are ticked. A lone latitude or longitude falls through to the stored defaults.
            if( (String.IsNullOrEmpty(this.m_Lat) != true) &&
                (String.IsNullOrEmpty(this.m_Lon) != true)
            )
            {
                this.tbReferenceLat.Text = this.m_Lat;
                this.tbReferenceLon.Text = this.m_Lon;
                this.cbRefAsDefault.Checked = true;
                this.cbRefEnable.Checked = true;
            }else
            {
                frm = this.theForm;
                // Load Reference Position Defaults
                if ((frm != null) && 
                    ((MainForm)frm).LoadRefPosDefaults(out refLat, out refLon, out refAsDefault))
                {
                    this.tbReferenceLat.Text = refLat;
                    this.tbReferenceLon.Text = refLon;
                    this.cbRefAsDefault.Checked = refAsDefault;
                }
            }
        }

        public ReferencePosWnd(Form form, String lat, String lon)
        {
            InitializeComponent();

            this.theForm = form;
            this.m_Lat = lat;
            this.m_Lon = lon;
        }//end of ReferencePosWnd

        /// <summary>
        /// Leaves theForm, m_Lat and m_Lon null, so Load shows no values.
        /// </summary>
        public ReferencePosWnd()
        {
            InitializeComponent();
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
        /// Creates every control and wires the Validating, Click, FormClosing and Load handlers, so
        /// constructors must call it before any field is touched.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferencePosWnd));
            this.label1 = new System.Windows.Forms.Label();
            this.tbReferenceLat = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbReferenceLon = new System.Windows.Forms.TextBox();
            this.cbRefAsDefault = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.cbRefSave = new System.Windows.Forms.CheckBox();
            this.cbRefEnable = new System.Windows.Forms.CheckBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Latitude";
            // 
            // tbReferenceLat
            // 
            this.tbReferenceLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReferenceLat.Location = new System.Drawing.Point(118, 53);
            this.tbReferenceLat.Name = "tbReferenceLat";
            this.tbReferenceLat.Size = new System.Drawing.Size(99, 21);
            this.tbReferenceLat.TabIndex = 2;
            this.tbReferenceLat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbReferenceLat.Validating += new System.ComponentModel.CancelEventHandler(this.tbReferenceLat_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Longitude";
            // 
            // tbReferenceLon
            // 
            this.tbReferenceLon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReferenceLon.Location = new System.Drawing.Point(118, 85);
            this.tbReferenceLon.Name = "tbReferenceLon";
            this.tbReferenceLon.Size = new System.Drawing.Size(99, 21);
            this.tbReferenceLon.TabIndex = 4;
            this.tbReferenceLon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbReferenceLon.Validating += new System.ComponentModel.CancelEventHandler(this.tbReferenceLon_Validating);
            // 
            // cbRefAsDefault
            // 
            this.cbRefAsDefault.AutoSize = true;
            this.cbRefAsDefault.Location = new System.Drawing.Point(26, 128);
            this.cbRefAsDefault.Name = "cbRefAsDefault";
            this.cbRefAsDefault.Size = new System.Drawing.Size(102, 19);
            this.cbRefAsDefault.TabIndex = 5;
            this.cbRefAsDefault.Text = "Set as Default";
            this.cbRefAsDefault.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(87, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Format: +/-**.*******";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(113, 264);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // cbRefSave
            // 
            this.cbRefSave.AutoSize = true;
            this.cbRefSave.Location = new System.Drawing.Point(26, 180);
            this.cbRefSave.Name = "cbRefSave";
            this.cbRefSave.Size = new System.Drawing.Size(96, 19);
            this.cbRefSave.TabIndex = 9;
            this.cbRefSave.Text = "Save/Update";
            this.cbRefSave.UseVisualStyleBackColor = true;
            // 
            // cbRefEnable
            // 
            this.cbRefEnable.AutoSize = true;
            this.cbRefEnable.Location = new System.Drawing.Point(26, 154);
            this.cbRefEnable.Name = "cbRefEnable";
            this.cbRefEnable.Size = new System.Drawing.Size(106, 19);
            this.cbRefEnable.TabIndex = 10;
            this.cbRefEnable.Text = "Set to use now";
            this.cbRefEnable.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(213, 264);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 11;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.groupBox1.Controls.Add(this.cbRefEnable);
            this.groupBox1.Controls.Add(this.cbRefSave);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbRefAsDefault);
            this.groupBox1.Controls.Add(this.tbReferenceLon);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbReferenceLat);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 234);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reference Position Setup";
            // 
            // ReferencePosWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 312);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReferencePosWnd";
            this.Text = "Reference Position";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReferencePosWnd_FormClosing);
            this.Load += new System.EventHandler(this.ReferencePosWnd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                String RefLat;
                String RefLon;
                Boolean refPosEnable;
                Boolean refPosAsDefault;
                Boolean saveSettings;

                // Blank fields are caught here rather than by the Validating handlers, which skip
                // empty text; a field they cleared after bad input also lands here.
                if (tbReferenceLat.Text.Length == 0)
                {
                    MessageBox.Show("Enter values for Latitude", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tbReferenceLat.Focus();
                    return;
                }

                if (tbReferenceLon.Text.Length == 0)
                {
                    MessageBox.Show("Enter values for Longitude", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tbReferenceLon.Focus();
                    return;
                }
                RefLat = this.tbReferenceLat.Text;
                RefLon = this.tbReferenceLon.Text;
                
                refPosAsDefault = cbRefAsDefault.Checked;

                ReferencePosEventArgs eventArgs;
                refPosEnable = cbRefEnable.Checked;
                saveSettings = cbRefSave.Checked;

                // Settings are written before the event is raised, so a failure while saving
                // reaches the catch below: the event is not raised and the form stays open.
                if ( saveSettings == true)
                {
                    System.Xml.XmlDocument confDoc;
                    String fileNameWithPath;
 
                    fileNameWithPath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                    confDoc = SettingConfig.GetXMLDocument(fileNameWithPath);

                    if (confDoc != null)
                    {
                        confDoc.Load(fileNameWithPath);

                        XMLConfig.WriteToConfigFile(confDoc, "RefLat", RefLat);
                        XMLConfig.WriteToConfigFile(confDoc, "RefLon", RefLon);

                        // Stored through bool.ToString, so the file holds "True" or "False".
                        XMLConfig.WriteToConfigFile(confDoc, "RefAsDefault", refPosAsDefault.ToString());

                        confDoc.Save(fileNameWithPath);
                        SettingConfig.CloseXMLDocument(confDoc);
                    }
                }
                // "Set to use now" goes only into the event, while "Set as Default" is both saved
                // and sent.
                eventArgs = new ReferencePosEventArgs(RefLat, RefLon, refPosEnable, refPosAsDefault);

                raise_ReferencePosOKEvent(this, eventArgs);

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(System.String.Format("btOK_Click Error: {0} \r\n", ex.Message));
            }
      	}

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }//btCancel_Click

        /// <summary>
        /// Passes the same FormClosingEventArgs on, so a subscriber that sets Cancel keeps the
        /// dialog open.
        /// </summary>
        private void ReferencePosWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            raise_ReferencePosClosingEvent(this, e);
        }

        private void tbReferenceLat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isDigOnly;

            if (String.IsNullOrEmpty(this.tbReferenceLat.Text) != true)
            {
                // IsDigitOnly signals acceptance with 1; any other result rejects the text, which
                // is cleared and refocused instead of setting e.Cancel.
                isDigOnly = PriraLorFuncs.IsDigitOnly(this.tbReferenceLat.Text) == 1;
                if (isDigOnly == false)
                {
                    MessageBox.Show("Enter digit value only for the input", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tbReferenceLat.Clear();
                    tbReferenceLat.Focus();
                }
            }
        }

        private void tbReferenceLon_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isDigOnly;

            if (String.IsNullOrEmpty(this.tbReferenceLon.Text) != true)
            {
                isDigOnly = PriraLorFuncs.IsDigitOnly(this.tbReferenceLon.Text) == 1;
                if (isDigOnly == false)
                {
                    MessageBox.Show("Enter digit value only for the input", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tbReferenceLon.Clear();
                    tbReferenceLon.Focus();
                }
            }
        }



    }//end of ReferencePosWnd

}
