namespace PriraLor
{
    partial class LogDataConfigWnd
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogDataConfigWnd));
            this.chbLogRawData = new System.Windows.Forms.CheckBox();
            this.chbLogMsgs = new System.Windows.Forms.CheckBox();
            this.chbTimeStamp = new System.Windows.Forms.CheckBox();
            this.tbxRawDataFilePath = new System.Windows.Forms.TextBox();
            this.tbxMessgeFilePath = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chbLogRawData
            // 
            this.chbLogRawData.AutoSize = true;
            this.chbLogRawData.Location = new System.Drawing.Point(29, 23);
            this.chbLogRawData.Name = "chbLogRawData";
            this.chbLogRawData.Size = new System.Drawing.Size(92, 17);
            this.chbLogRawData.TabIndex = 0;
            this.chbLogRawData.Text = "All Serial Data";
            this.chbLogRawData.UseVisualStyleBackColor = true;
            this.chbLogRawData.CheckedChanged += new System.EventHandler(this.chbLogRawData_CheckedChanged);
            // 
            // chbLogMsgs
            // 
            this.chbLogMsgs.AutoSize = true;
            this.chbLogMsgs.Location = new System.Drawing.Point(29, 106);
            this.chbLogMsgs.Name = "chbLogMsgs";
            this.chbLogMsgs.Size = new System.Drawing.Size(107, 17);
            this.chbLogMsgs.TabIndex = 1;
            this.chbLogMsgs.Text = "NMEA messages";
            this.chbLogMsgs.UseVisualStyleBackColor = true;
            this.chbLogMsgs.CheckedChanged += new System.EventHandler(this.chbLogMsgs_CheckedChanged);
            // 
            // chbTimeStamp
            // 
            this.chbTimeStamp.AutoSize = true;
            this.chbTimeStamp.Location = new System.Drawing.Point(267, 106);
            this.chbTimeStamp.Name = "chbTimeStamp";
            this.chbTimeStamp.Size = new System.Drawing.Size(105, 17);
            this.chbTimeStamp.TabIndex = 2;
            this.chbTimeStamp.Text = "PCTimestamping";
            this.chbTimeStamp.UseVisualStyleBackColor = true;
            // 
            // tbxRawDataFilePath
            // 
            this.tbxRawDataFilePath.Location = new System.Drawing.Point(57, 44);
            this.tbxRawDataFilePath.Multiline = true;
            this.tbxRawDataFilePath.Name = "tbxRawDataFilePath";
            this.tbxRawDataFilePath.ReadOnly = true;
            this.tbxRawDataFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxRawDataFilePath.Size = new System.Drawing.Size(315, 45);
            this.tbxRawDataFilePath.TabIndex = 3;
            // 
            // tbxMessgeFilePath
            // 
            this.tbxMessgeFilePath.Location = new System.Drawing.Point(57, 128);
            this.tbxMessgeFilePath.Multiline = true;
            this.tbxMessgeFilePath.Name = "tbxMessgeFilePath";
            this.tbxMessgeFilePath.ReadOnly = true;
            this.tbxMessgeFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxMessgeFilePath.Size = new System.Drawing.Size(315, 45);
            this.tbxMessgeFilePath.TabIndex = 4;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.SystemColors.Control;
            this.btnStart.Location = new System.Drawing.Point(267, 187);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(70, 25);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "Start to Log";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(86, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LogDataConfigWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(411, 234);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.tbxMessgeFilePath);
            this.Controls.Add(this.tbxRawDataFilePath);
            this.Controls.Add(this.chbTimeStamp);
            this.Controls.Add(this.chbLogMsgs);
            this.Controls.Add(this.chbLogRawData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(427, 272);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "LogDataConfigWnd";
            this.Text = "Log Data Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogDataConfigWnd_FormClosing);
            this.Load += new System.EventHandler(this.LogDataConfigWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbLogRawData;
        private System.Windows.Forms.CheckBox chbLogMsgs;
        private System.Windows.Forms.CheckBox chbTimeStamp;
        private System.Windows.Forms.TextBox tbxRawDataFilePath;
        private System.Windows.Forms.TextBox tbxMessgeFilePath;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnCancel;
    }
}
