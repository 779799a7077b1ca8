namespace PriraLor
{
    partial class SpGenWnd
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpGenWnd));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblAllChlPwrdBm = new System.Windows.Forms.Label();
            this.cmbAllChlLevStop = new System.Windows.Forms.ComboBox();
            this.cmbAllChlLevStart = new System.Windows.Forms.ComboBox();
            this.chbAllChnlEn = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblBdsPwrdBm = new System.Windows.Forms.Label();
            this.cmbBdsLevStop = new System.Windows.Forms.ComboBox();
            this.cmbBdsLevStart = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblGloPwrdBm = new System.Windows.Forms.Label();
            this.cmbGloLevStop = new System.Windows.Forms.ComboBox();
            this.cmbGloLevStart = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblGpsPwrdBm = new System.Windows.Forms.Label();
            this.cmbGpsLevStop = new System.Windows.Forms.ComboBox();
            this.cmbGpsLevStart = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.chbBDSEn = new System.Windows.Forms.CheckBox();
            this.radMinus10 = new System.Windows.Forms.RadioButton();
            this.radMinus05 = new System.Windows.Forms.RadioButton();
            this.chbGLOEn = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInputSigLoss = new System.Windows.Forms.ComboBox();
            this.chbGPSEn = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRewind = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnRwModeSet = new System.Windows.Forms.Button();
            this.btnSimScenName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbScenSel = new System.Windows.Forms.ComboBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbScenRewMode = new System.Windows.Forms.ComboBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblAllChlPwrdBm);
            this.groupBox1.Controls.Add(this.cmbAllChlLevStop);
            this.groupBox1.Controls.Add(this.cmbAllChlLevStart);
            this.groupBox1.Controls.Add(this.chbAllChnlEn);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.chbBDSEn);
            this.groupBox1.Controls.Add(this.radMinus10);
            this.groupBox1.Controls.Add(this.radMinus05);
            this.groupBox1.Controls.Add(this.chbGLOEn);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbInputSigLoss);
            this.groupBox1.Controls.Add(this.chbGPSEn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(22, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(402, 253);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Spirent Signal Level Control";
            // 
            // lblAllChlPwrdBm
            // 
            this.lblAllChlPwrdBm.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblAllChlPwrdBm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAllChlPwrdBm.Location = new System.Drawing.Point(72, 209);
            this.lblAllChlPwrdBm.Name = "lblAllChlPwrdBm";
            this.lblAllChlPwrdBm.Size = new System.Drawing.Size(48, 20);
            this.lblAllChlPwrdBm.TabIndex = 14;
            this.lblAllChlPwrdBm.Text = "dBm";
            this.lblAllChlPwrdBm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbAllChlLevStop
            // 
            this.cmbAllChlLevStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllChlLevStop.FormattingEnabled = true;
            this.cmbAllChlLevStop.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0",
            "-30.0",
            "-40.0",
            "-50.0"});
            this.cmbAllChlLevStop.Location = new System.Drawing.Point(69, 167);
            this.cmbAllChlLevStop.Name = "cmbAllChlLevStop";
            this.cmbAllChlLevStop.Size = new System.Drawing.Size(55, 23);
            this.cmbAllChlLevStop.TabIndex = 13;
            this.cmbAllChlLevStop.SelectedIndexChanged += new System.EventHandler(this.cmbAllChlLevStop_SelectedIndexChanged);
            // 
            // cmbAllChlLevStart
            // 
            this.cmbAllChlLevStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllChlLevStart.FormattingEnabled = true;
            this.cmbAllChlLevStart.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0"});
            this.cmbAllChlLevStart.Location = new System.Drawing.Point(69, 133);
            this.cmbAllChlLevStart.Name = "cmbAllChlLevStart";
            this.cmbAllChlLevStart.Size = new System.Drawing.Size(55, 23);
            this.cmbAllChlLevStart.TabIndex = 12;
            this.cmbAllChlLevStart.SelectedIndexChanged += new System.EventHandler(this.cmbAllChlLevStart_SelectedIndexChanged);
            // 
            // chbAllChnlEn
            // 
            this.chbAllChnlEn.AutoSize = true;
            this.chbAllChnlEn.BackColor = System.Drawing.Color.PowderBlue;
            this.chbAllChnlEn.Location = new System.Drawing.Point(66, 81);
            this.chbAllChnlEn.Name = "chbAllChnlEn";
            this.chbAllChnlEn.Size = new System.Drawing.Size(71, 19);
            this.chbAllChnlEn.TabIndex = 11;
            this.chbAllChnlEn.Text = "All Chan";
            this.chbAllChnlEn.UseVisualStyleBackColor = false;
            this.chbAllChnlEn.CheckedChanged += new System.EventHandler(this.chbAllChnlEn_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Enabled = false;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(19, 67);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(358, 5);
            this.textBox1.TabIndex = 3;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblBdsPwrdBm);
            this.groupBox5.Controls.Add(this.cmbBdsLevStop);
            this.groupBox5.Controls.Add(this.cmbBdsLevStart);
            this.groupBox5.Location = new System.Drawing.Point(315, 108);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(72, 136);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "BEIDOU";
            // 
            // lblBdsPwrdBm
            // 
            this.lblBdsPwrdBm.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblBdsPwrdBm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBdsPwrdBm.Location = new System.Drawing.Point(11, 100);
            this.lblBdsPwrdBm.Name = "lblBdsPwrdBm";
            this.lblBdsPwrdBm.Size = new System.Drawing.Size(49, 21);
            this.lblBdsPwrdBm.TabIndex = 2;
            this.lblBdsPwrdBm.Text = "dBm";
            this.lblBdsPwrdBm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbBdsLevStop
            // 
            this.cmbBdsLevStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBdsLevStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBdsLevStop.FormattingEnabled = true;
            this.cmbBdsLevStop.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0",
            "-30.0",
            "-40.0",
            "-50.0"});
            this.cmbBdsLevStop.Location = new System.Drawing.Point(9, 58);
            this.cmbBdsLevStop.Name = "cmbBdsLevStop";
            this.cmbBdsLevStop.Size = new System.Drawing.Size(55, 24);
            this.cmbBdsLevStop.TabIndex = 1;
            this.cmbBdsLevStop.SelectedIndexChanged += new System.EventHandler(this.cmbBdsLevStop_SelectedIndexChanged);
            // 
            // cmbBdsLevStart
            // 
            this.cmbBdsLevStart.DropDownHeight = 160;
            this.cmbBdsLevStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBdsLevStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBdsLevStart.FormattingEnabled = true;
            this.cmbBdsLevStart.IntegralHeight = false;
            this.cmbBdsLevStart.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0"});
            this.cmbBdsLevStart.Location = new System.Drawing.Point(9, 24);
            this.cmbBdsLevStart.Name = "cmbBdsLevStart";
            this.cmbBdsLevStart.Size = new System.Drawing.Size(55, 24);
            this.cmbBdsLevStart.TabIndex = 0;
            this.cmbBdsLevStart.SelectedIndexChanged += new System.EventHandler(this.cmbBdsLevStart_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblGloPwrdBm);
            this.groupBox4.Controls.Add(this.cmbGloLevStop);
            this.groupBox4.Controls.Add(this.cmbGloLevStart);
            this.groupBox4.Location = new System.Drawing.Point(225, 108);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(83, 136);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GLONASS";
            // 
            // lblGloPwrdBm
            // 
            this.lblGloPwrdBm.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblGloPwrdBm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGloPwrdBm.Location = new System.Drawing.Point(15, 100);
            this.lblGloPwrdBm.Name = "lblGloPwrdBm";
            this.lblGloPwrdBm.Size = new System.Drawing.Size(48, 20);
            this.lblGloPwrdBm.TabIndex = 2;
            this.lblGloPwrdBm.Text = "dBm";
            this.lblGloPwrdBm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbGloLevStop
            // 
            this.cmbGloLevStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGloLevStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGloLevStop.FormattingEnabled = true;
            this.cmbGloLevStop.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0",
            "-30.0",
            "-40.0",
            "-50.0"});
            this.cmbGloLevStop.Location = new System.Drawing.Point(13, 58);
            this.cmbGloLevStop.Name = "cmbGloLevStop";
            this.cmbGloLevStop.Size = new System.Drawing.Size(55, 24);
            this.cmbGloLevStop.TabIndex = 1;
            this.cmbGloLevStop.SelectedIndexChanged += new System.EventHandler(this.cmbGloLevStop_SelectedIndexChanged);
            // 
            // cmbGloLevStart
            // 
            this.cmbGloLevStart.DropDownHeight = 160;
            this.cmbGloLevStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGloLevStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGloLevStart.FormattingEnabled = true;
            this.cmbGloLevStart.IntegralHeight = false;
            this.cmbGloLevStart.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0"});
            this.cmbGloLevStart.Location = new System.Drawing.Point(13, 24);
            this.cmbGloLevStart.Name = "cmbGloLevStart";
            this.cmbGloLevStart.Size = new System.Drawing.Size(55, 24);
            this.cmbGloLevStart.TabIndex = 0;
            this.cmbGloLevStart.SelectedIndexChanged += new System.EventHandler(this.cmbGloLevStart_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 210);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 15);
            this.label10.TabIndex = 7;
            this.label10.Text = "dBm:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblGpsPwrdBm);
            this.groupBox2.Controls.Add(this.cmbGpsLevStop);
            this.groupBox2.Controls.Add(this.cmbGpsLevStart);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(145, 108);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(72, 136);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GPS";
            // 
            // lblGpsPwrdBm
            // 
            this.lblGpsPwrdBm.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblGpsPwrdBm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGpsPwrdBm.Location = new System.Drawing.Point(10, 100);
            this.lblGpsPwrdBm.Name = "lblGpsPwrdBm";
            this.lblGpsPwrdBm.Size = new System.Drawing.Size(48, 20);
            this.lblGpsPwrdBm.TabIndex = 2;
            this.lblGpsPwrdBm.Text = "dBm";
            this.lblGpsPwrdBm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbGpsLevStop
            // 
            this.cmbGpsLevStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGpsLevStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGpsLevStop.FormattingEnabled = true;
            this.cmbGpsLevStop.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0",
            "-30.0",
            "-40.0",
            "-50.0"});
            this.cmbGpsLevStop.Location = new System.Drawing.Point(8, 58);
            this.cmbGpsLevStop.Name = "cmbGpsLevStop";
            this.cmbGpsLevStop.Size = new System.Drawing.Size(55, 24);
            this.cmbGpsLevStop.TabIndex = 1;
            this.cmbGpsLevStop.SelectedIndexChanged += new System.EventHandler(this.cmbGpsLevStop_SelectedIndexChanged);
            // 
            // cmbGpsLevStart
            // 
            this.cmbGpsLevStart.DropDownHeight = 160;
            this.cmbGpsLevStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGpsLevStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGpsLevStart.FormattingEnabled = true;
            this.cmbGpsLevStart.IntegralHeight = false;
            this.cmbGpsLevStart.Items.AddRange(new object[] {
            "+15.0",
            "+14.5",
            "+14.0",
            "+13.5",
            "+13.0",
            "+12.5",
            "+12.0",
            "+11.5",
            "+11.0",
            "+10.5",
            "+10.0",
            "+9.5",
            "+9.0",
            "+8.5",
            "+8.0",
            "+7.5",
            "+7.0",
            "+6.5",
            "+6.0",
            "+5.5",
            "+5.0",
            "+4.5",
            "+4.0",
            "+3.5",
            "+3.0",
            "+2.5",
            "+2.0",
            "+1.5",
            "+1.0",
            "+0.5",
            "+0.0",
            "-0.5",
            "-1.0",
            "-1.5",
            "-2.0",
            "-2.5",
            "-3.0",
            "-3.5",
            "-4.0",
            "-4.5",
            "-5.0",
            "-5.5",
            "-6.0",
            "-6.5",
            "-7.0",
            "-7.5",
            "-8.0",
            "-8.5",
            "-9.0",
            "-9.5",
            "-10.0",
            "-10.5",
            "-11.0",
            "-11.5",
            "-12.0",
            "-12.5",
            "-13.0",
            "-13.5",
            "-14.0",
            "-14.5",
            "-15.0",
            "-15.5",
            "-16.0",
            "-16.5",
            "-17.0",
            "-17.5",
            "-18.0",
            "-18.5",
            "-19.0",
            "-19.5",
            "-20.0",
            "-20.5",
            "-21.0",
            "-21.5",
            "-22.0",
            "-22.5",
            "-23.0",
            "-23.5",
            "-24.0",
            "-24.5",
            "-25.0"});
            this.cmbGpsLevStart.Location = new System.Drawing.Point(8, 24);
            this.cmbGpsLevStart.Name = "cmbGpsLevStart";
            this.cmbGpsLevStart.Size = new System.Drawing.Size(55, 24);
            this.cmbGpsLevStart.TabIndex = 0;
            this.cmbGpsLevStart.SelectedIndexChanged += new System.EventHandler(this.cmbGpsLevStart_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 15);
            this.label11.TabIndex = 6;
            this.label11.Text = "Stop:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 170);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 15);
            this.label9.TabIndex = 6;
            this.label9.Text = "Stop:";
            // 
            // chbBDSEn
            // 
            this.chbBDSEn.AutoSize = true;
            this.chbBDSEn.Location = new System.Drawing.Point(315, 81);
            this.chbBDSEn.Name = "chbBDSEn";
            this.chbBDSEn.Size = new System.Drawing.Size(72, 19);
            this.chbBDSEn.TabIndex = 10;
            this.chbBDSEn.Text = "BEIDOU";
            this.chbBDSEn.UseVisualStyleBackColor = true;
            this.chbBDSEn.CheckedChanged += new System.EventHandler(this.chbBDSEn_CheckedChanged);
            // 
            // radMinus10
            // 
            this.radMinus10.AutoSize = true;
            this.radMinus10.Location = new System.Drawing.Point(311, 41);
            this.radMinus10.Name = "radMinus10";
            this.radMinus10.Size = new System.Drawing.Size(49, 19);
            this.radMinus10.TabIndex = 2;
            this.radMinus10.TabStop = true;
            this.radMinus10.Text = "- 1.0";
            this.radMinus10.UseVisualStyleBackColor = true;
            this.radMinus10.CheckedChanged += new System.EventHandler(this.radMinus10_CheckedChanged);
            // 
            // radMinus05
            // 
            this.radMinus05.AutoSize = true;
            this.radMinus05.Location = new System.Drawing.Point(311, 20);
            this.radMinus05.Name = "radMinus05";
            this.radMinus05.Size = new System.Drawing.Size(49, 19);
            this.radMinus05.TabIndex = 1;
            this.radMinus05.TabStop = true;
            this.radMinus05.Text = "- 0.5";
            this.radMinus05.UseVisualStyleBackColor = true;
            // 
            // chbGLOEn
            // 
            this.chbGLOEn.AutoSize = true;
            this.chbGLOEn.Location = new System.Drawing.Point(225, 81);
            this.chbGLOEn.Name = "chbGLOEn";
            this.chbGLOEn.Size = new System.Drawing.Size(83, 19);
            this.chbGLOEn.TabIndex = 9;
            this.chbGLOEn.Text = "GLONASS";
            this.chbGLOEn.UseVisualStyleBackColor = true;
            this.chbGLOEn.CheckedChanged += new System.EventHandler(this.chbGLOEn_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 15);
            this.label7.TabIndex = 4;
            this.label7.Text = "Start:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(235, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Step Size:";
            // 
            // cmbInputSigLoss
            // 
            this.cmbInputSigLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputSigLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInputSigLoss.FormattingEnabled = true;
            this.cmbInputSigLoss.Items.AddRange(new object[] {
            "+0.0",
            "+0.5",
            "+1.0",
            "+1.5",
            "+2.0",
            "+2.5",
            "+3.0",
            "+3.5",
            "+4.0",
            "+4.5",
            "+5.0",
            "+5.5",
            "+6.0",
            "+6.5",
            "+7.0",
            "+7.5",
            "+8.0",
            "+8.5",
            "+9.0",
            "+9.5",
            "+10.0"});
            this.cmbInputSigLoss.Location = new System.Drawing.Point(134, 27);
            this.cmbInputSigLoss.Name = "cmbInputSigLoss";
            this.cmbInputSigLoss.Size = new System.Drawing.Size(58, 24);
            this.cmbInputSigLoss.TabIndex = 0;
            this.cmbInputSigLoss.SelectedIndexChanged += new System.EventHandler(this.cmbInputSigLoss_SelectedIndexChanged);
            // 
            // chbGPSEn
            // 
            this.chbGPSEn.AutoSize = true;
            this.chbGPSEn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.chbGPSEn.Location = new System.Drawing.Point(145, 81);
            this.chbGPSEn.Name = "chbGPSEn";
            this.chbGPSEn.Size = new System.Drawing.Size(51, 19);
            this.chbGPSEn.TabIndex = 8;
            this.chbGPSEn.Text = "GPS";
            this.chbGPSEn.UseVisualStyleBackColor = false;
            this.chbGPSEn.CheckedChanged += new System.EventHandler(this.chbGPSEn_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Signal Loss Comp:";
            // 
            // btnRewind
            // 
            this.btnRewind.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.btnRewind.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRewind.Location = new System.Drawing.Point(92, 50);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(21, 21);
            this.btnRewind.TabIndex = 1;
            this.btnRewind.Text = "R";
            this.btnRewind.UseVisualStyleBackColor = false;
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(336, 48);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(56, 24);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnRwModeSet);
            this.groupBox3.Controls.Add(this.btnSimScenName);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnRewind);
            this.groupBox3.Controls.Add(this.cmbScenSel);
            this.groupBox3.Controls.Add(this.btnRun);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.cmbScenRewMode);
            this.groupBox3.Controls.Add(this.btnStop);
            this.groupBox3.Location = new System.Drawing.Point(22, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(402, 78);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Scenario";
            // 
            // btnRwModeSet
            // 
            this.btnRwModeSet.Location = new System.Drawing.Point(257, 49);
            this.btnRwModeSet.Name = "btnRwModeSet";
            this.btnRwModeSet.Size = new System.Drawing.Size(34, 24);
            this.btnRwModeSet.TabIndex = 10;
            this.btnRwModeSet.Text = "Set";
            this.btnRwModeSet.UseVisualStyleBackColor = true;
            this.btnRwModeSet.Click += new System.EventHandler(this.btnRwModeSet_Click);
            // 
            // btnSimScenName
            // 
            this.btnSimScenName.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSimScenName.Location = new System.Drawing.Point(308, 19);
            this.btnSimScenName.Name = "btnSimScenName";
            this.btnSimScenName.Size = new System.Drawing.Size(24, 22);
            this.btnSimScenName.TabIndex = 9;
            this.btnSimScenName.Text = "...";
            this.btnSimScenName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSimScenName.UseVisualStyleBackColor = true;
            this.btnSimScenName.Click += new System.EventHandler(this.btnSimScenName_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Name:";
            // 
            // cmbScenSel
            // 
            this.cmbScenSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbScenSel.FormattingEnabled = true;
            this.cmbScenSel.Location = new System.Drawing.Point(52, 20);
            this.cmbScenSel.Name = "cmbScenSel";
            this.cmbScenSel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbScenSel.Size = new System.Drawing.Size(256, 21);
            this.cmbScenSel.TabIndex = 7;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(336, 18);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(56, 24);
            this.btnRun.TabIndex = 6;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Rewind Mode:";
            // 
            // cmbScenRewMode
            // 
            this.cmbScenRewMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbScenRewMode.FormattingEnabled = true;
            this.cmbScenRewMode.Location = new System.Drawing.Point(117, 50);
            this.cmbScenRewMode.Name = "cmbScenRewMode";
            this.cmbScenRewMode.Size = new System.Drawing.Size(137, 21);
            this.cmbScenRewMode.TabIndex = 4;
            this.cmbScenRewMode.SelectedIndexChanged += new System.EventHandler(this.cmbScenRewMode_SelectedIndexChanged);
            this.cmbScenRewMode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbScenRewMode_KeyDown);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(358, 360);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SpGenWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(444, 407);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(460, 446);
            this.Name = "SpGenWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Multi-GNSS Simulator Control Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpGenWnd_FormClosing);
            this.Load += new System.EventHandler(this.SpGenWnd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbInputSigLoss;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radMinus05;
        private System.Windows.Forms.RadioButton radMinus10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbGloLevStop;
        private System.Windows.Forms.Label lblGloPwrdBm;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cmbBdsLevStop;
        private System.Windows.Forms.Label lblBdsPwrdBm;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox cmbScenRewMode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.ComboBox cmbScenSel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSimScenName;

        private System.Collections.Generic.List<SimRewInfo> m_SimRewInfoList;
        private System.Windows.Forms.Button btnRwModeSet;

        private bool SpGenWndOpen;

        private System.Windows.Forms.CheckBox chbAllChnlEn;
        private System.Windows.Forms.ComboBox cmbAllChlLevStart;
        private System.Windows.Forms.ComboBox cmbAllChlLevStop;
        private System.Windows.Forms.Label lblAllChlPwrdBm;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblGpsPwrdBm;
        private System.Windows.Forms.ComboBox cmbGpsLevStop;
        private System.Windows.Forms.ComboBox cmbGpsLevStart;
        private System.Windows.Forms.Label label11;
        private LoopItWnd loopIt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbGloLevStart;
        private System.Windows.Forms.ComboBox cmbBdsLevStart;
        private System.Windows.Forms.CheckBox chbGPSEn;
        private System.Windows.Forms.CheckBox chbGLOEn;
        private System.Windows.Forms.CheckBox chbBDSEn;
        private System.Windows.Forms.Button btnRewind;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnClose;
    }
}
