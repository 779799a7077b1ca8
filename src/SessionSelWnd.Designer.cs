namespace PriraLor
{
    partial class SessionSelWnd
    {
        public delegate void SessionSelClosingEventHandler(object sender, System.Windows.Forms.FormClosingEventArgs e);
        public event SessionSelClosingEventHandler SessionSelClosingEvent;
        protected void raise_SessionSelClosingEvent(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SessionSelClosingEventHandler handler = SessionSelClosingEvent;
            if (handler != null) handler(sender, e);
        }
        public delegate void SessionSelRunEventHandler(object sender, SessionSelRunEventArgs e);
        public event SessionSelRunEventHandler SessionSelRunEvent;
        protected void raise_SessionSelRunEvent(object sender, SessionSelRunEventArgs e)
        {
            SessionSelRunEventHandler handler = SessionSelRunEvent;
            if (handler != null) handler(sender, e);
        }
        public delegate void SessionDelEventHandler(object sender, IntTypeEventArgs e);
        public event SessionDelEventHandler SessionDelEvent;
        protected void raise_SessionDelEvent(object sender, IntTypeEventArgs e)
        {
            SessionDelEventHandler handler = SessionDelEvent;
            if (handler != null) handler(sender, e);
        }
        public delegate void SelProductEvHandler(object sender);
        public event SelProductEvHandler SelProductEvent;
        protected void raise_SelProductEvent(object sender)
        {
            SelProductEvHandler handler = SelProductEvent;
            if (handler != null) handler(sender);
        }
        #region System data definition
        public System.Collections.Generic.List<string> m_SessIDList;
        public System.Collections.Generic.List<string> m_SessTitleList;
        public System.Collections.Generic.List<string> m_SessPortList;
        public System.Collections.Generic.List<string> m_SessBaudList;
        public System.Collections.Generic.List<string> m_SessModuleList;
        private string m_DefaultSessText;
        private int m_SessID;
        private int m_SessCount;
        private string[] m_openComPorts;
        private SessionControl m_SessCtrl; 
        #endregion

        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionSelWnd));
            this.cbSessionDesc = new System.Windows.Forms.ComboBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSessionID = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbCOMPort = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChangeProd = new System.Windows.Forms.Button();
            this.tbModuleType = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSessionIDInUse = new System.Windows.Forms.ComboBox();
            this.chbUpdateExisting = new System.Windows.Forms.CheckBox();
            this.chPortOpen = new System.Windows.Forms.CheckBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSessionDesc
            // 
            this.cbSessionDesc.FormattingEnabled = true;
            this.cbSessionDesc.Location = new System.Drawing.Point(99, 48);
            this.cbSessionDesc.Name = "cbSessionDesc";
            this.cbSessionDesc.Size = new System.Drawing.Size(275, 24);
            this.cbSessionDesc.TabIndex = 0;
            this.cbSessionDesc.SelectedIndexChanged += new System.EventHandler(this.cbSessionDesc_SelectedIndexChanged);
            this.cbSessionDesc.TextUpdate += new System.EventHandler(this.cbSessionDesc_TextUpdate);
            this.cbSessionDesc.Enter += new System.EventHandler(this.cbSessionDesc_Enter);
            this.cbSessionDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSessionDesc_KeyDown);
            // 
            // btnRun
            // 
            this.btnRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.Location = new System.Drawing.Point(347, 272);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(67, 27);
            this.btnRun.TabIndex = 9;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(260, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(110, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Description";
            // 
            // cbSessionID
            // 
            this.cbSessionID.FormattingEnabled = true;
            this.cbSessionID.Location = new System.Drawing.Point(22, 48);
            this.cbSessionID.Name = "cbSessionID";
            this.cbSessionID.Size = new System.Drawing.Size(58, 24);
            this.cbSessionID.TabIndex = 12;
            this.cbSessionID.SelectedIndexChanged += new System.EventHandler(this.cbSessionID_SelectedIndexChanged);
            this.cbSessionID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbSessionID_KeyUp);
            this.cbSessionID.Validating += new System.ComponentModel.CancelEventHandler(this.cbSessionID_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "Session ID";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400"});
            this.cbBaudRate.Location = new System.Drawing.Point(258, 115);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(98, 24);
            this.cbBaudRate.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Baud rate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(186, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "COM port";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(111, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Jalvemex Module";
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPort.FormattingEnabled = true;
            this.cbCOMPort.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cbCOMPort.Location = new System.Drawing.Point(258, 82);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Size = new System.Drawing.Size(98, 24);
            this.cbCOMPort.Sorted = true;
            this.cbCOMPort.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnChangeProd);
            this.groupBox1.Controls.Add(this.tbModuleType);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbSessionIDInUse);
            this.groupBox1.Controls.Add(this.chbUpdateExisting);
            this.groupBox1.Controls.Add(this.chPortOpen);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbCOMPort);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbSessionID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbSessionDesc);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbBaudRate);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(28, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 233);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Session and Profile Setup";
            // 
            // btnChangeProd
            // 
            this.btnChangeProd.Location = new System.Drawing.Point(306, 150);
            this.btnChangeProd.Name = "btnChangeProd";
            this.btnChangeProd.Size = new System.Drawing.Size(65, 25);
            this.btnChangeProd.TabIndex = 20;
            this.btnChangeProd.Text = "Change";
            this.btnChangeProd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnChangeProd.UseVisualStyleBackColor = true;
            this.btnChangeProd.Click += new System.EventHandler(this.btnChangeProd_Click);
            // 
            // tbModuleType
            // 
            this.tbModuleType.Location = new System.Drawing.Point(198, 151);
            this.tbModuleType.Name = "tbModuleType";
            this.tbModuleType.ReadOnly = true;
            this.tbModuleType.Size = new System.Drawing.Size(103, 22);
            this.tbModuleType.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "In Use";
            // 
            // cbSessionIDInUse
            // 
            this.cbSessionIDInUse.BackColor = System.Drawing.SystemColors.Window;
            this.cbSessionIDInUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionIDInUse.FormattingEnabled = true;
            this.cbSessionIDInUse.Location = new System.Drawing.Point(22, 100);
            this.cbSessionIDInUse.Name = "cbSessionIDInUse";
            this.cbSessionIDInUse.Size = new System.Drawing.Size(58, 24);
            this.cbSessionIDInUse.TabIndex = 17;
            // 
            // chbUpdateExisting
            // 
            this.chbUpdateExisting.AutoSize = true;
            this.chbUpdateExisting.BackColor = System.Drawing.SystemColors.Control;
            this.chbUpdateExisting.Location = new System.Drawing.Point(209, 196);
            this.chbUpdateExisting.Name = "chbUpdateExisting";
            this.chbUpdateExisting.Size = new System.Drawing.Size(152, 20);
            this.chbUpdateExisting.TabIndex = 15;
            this.chbUpdateExisting.Text = "Save Session Profile";
            this.chbUpdateExisting.UseVisualStyleBackColor = false;
            // 
            // chPortOpen
            // 
            this.chPortOpen.AutoSize = true;
            this.chPortOpen.ForeColor = System.Drawing.Color.Green;
            this.chPortOpen.Location = new System.Drawing.Point(359, 87);
            this.chPortOpen.Name = "chPortOpen";
            this.chPortOpen.Size = new System.Drawing.Size(15, 14);
            this.chPortOpen.TabIndex = 16;
            this.chPortOpen.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(22, 193);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(58, 27);
            this.btnDel.TabIndex = 15;
            this.btnDel.Text = "Delete";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(22, 161);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(58, 27);
            this.btnNew.TabIndex = 14;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // SessionSelWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 318);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRun);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(460, 356);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 38);
            this.Name = "SessionSelWnd";
            this.Text = "Session & Connection Profile Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SessionSelWnd_FormClosing);
            this.Load += new System.EventHandler(this.SessionSelWnd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbCOMPort;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.CheckBox chPortOpen;
        private System.Windows.Forms.CheckBox chbUpdateExisting;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbSessionIDInUse;
        private System.Windows.Forms.TextBox tbModuleType;
        private System.Windows.Forms.Button btnChangeProd;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ComboBox cbSessionDesc;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbSessionID;
        private System.Windows.Forms.Label label5;
    }
}
