/*
 * Lets the user toggle two flags kept in the Settings XML file: whether baud-rate auto-change is
 * enabled and whether EASY is disabled on reset. The constructor reads both keys, treating them as
 * off when no document is obtained, and sets the check boxes. m_SettingsWndOpen stays false until
 * Load, so those initial assignments write nothing back. After Load, each check-box change
 * rewrites its key and then invokes the matching public delegate on the form's thread with 1 or 0.
 * Closing raises SettingsWndClosingEvent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace PriraLor
{
    
    public class SettingsWnd : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbDisMtkEASY;

        /// <summary>
        /// Guards both CheckedChanged handlers. It is false during construction, when setting
        /// Checked would otherwise fire them, and true from Load onward.
        /// </summary>
        private bool m_SettingsWndOpen;
        private System.Windows.Forms.CheckBox chbAutoChangeEn;
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.Container components;

        public delegate void SettingsWndClosingEventHandler(object sender, FormClosingEventArgs e);
        public event SettingsWndClosingEventHandler SettingsWndClosingEvent;

        /// <summary>
        /// Both delegates receive IntTypeEventArgs whose first value is the new flag, 1 or 0, and
        /// whose second value is always 0.
        /// </summary>
        public delegate void DisAutoChangeBaudDel(IntTypeEventArgs arg);
        public delegate void SetDisMtkEASYDel(IntTypeEventArgs arg);

        public DisAutoChangeBaudDel DisAutoChangeBaudEvent;

        public SetDisMtkEASYDel SetDisMtkEASYEvent;

        public SettingsWnd()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_SettingsWndOpen = false;


            XmlDocument xmlDoc;
            bool bAutoChangeBaudDis;
            bool bDisMtkEASY;

            string filePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            xmlDoc = SettingConfig.GetXMLDocument(filePath);
            if (xmlDoc != null)
            {
                xmlDoc.Load(filePath);
                // Any value other than "1", including the default "0" returned for a missing key,
                // counts as false.
                bAutoChangeBaudDis = XMLConfig.ReadFromConfigFile(xmlDoc, "AutoChangeBaudDis",
                    "0") == "1";
                bDisMtkEASY = XMLConfig.ReadFromConfigFile(xmlDoc, "DisMtkEASY",
                    "0") == "1";
                SettingConfig.CloseXMLDocument(xmlDoc);
            }
            else
            {
                bAutoChangeBaudDis = false;
                bDisMtkEASY = false;

            }

            // The auto-change box shows the inverse of its stored flag: a stored "1" (disabled)
            // leaves it unchecked. The EASY box mirrors its flag directly.
            this.chbAutoChangeEn.Checked = (bAutoChangeBaudDis == false);
            this.chbDisMtkEASY.Checked = (bDisMtkEASY == true);

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsWnd));
            this.chbAutoChangeEn = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbDisMtkEASY = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbAutoChangeEn
            // 
            this.chbAutoChangeEn.AutoSize = true;
            this.chbAutoChangeEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbAutoChangeEn.Location = new System.Drawing.Point(25, 17);
            this.chbAutoChangeEn.Name = "chbAutoChangeEn";
            this.chbAutoChangeEn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbAutoChangeEn.Size = new System.Drawing.Size(197, 19);
            this.chbAutoChangeEn.TabIndex = 0;
            this.chbAutoChangeEn.Text = "Auto-change Baudrate Enabled";
            this.chbAutoChangeEn.UseVisualStyleBackColor = true;
            this.chbAutoChangeEn.CheckedChanged += new System.EventHandler(this.chbAutoChangeEn_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(187, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(55, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbDisMtkEASY);
            this.groupBox1.Location = new System.Drawing.Point(25, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(197, 66);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MT33xx modules";
            // 
            // chbDisMtkEASY
            // 
            this.chbDisMtkEASY.AutoSize = true;
            this.chbDisMtkEASY.Location = new System.Drawing.Point(23, 28);
            this.chbDisMtkEASY.Name = "chbDisMtkEASY";
            this.chbDisMtkEASY.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbDisMtkEASY.Size = new System.Drawing.Size(133, 17);
            this.chbDisMtkEASY.TabIndex = 0;
            this.chbDisMtkEASY.Text = "Disable EASY on reset";
            this.chbDisMtkEASY.UseVisualStyleBackColor = true;
            this.chbDisMtkEASY.CheckedChanged += new System.EventHandler(this.chbDisMtkEASY_CheckedChanged);
            // 
            // SettingsWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 162);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chbAutoChangeEn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 200);
            this.MinimumSize = new System.Drawing.Size(150, 100);
            this.Name = "SettingsWnd";
            this.Text = "Special Test Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsWnd_FormClosing);
            this.Load += new System.EventHandler(this.SettingsWnd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void SettingsWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SettingsWndClosingEvent != null)
                SettingsWndClosingEvent(this, e);
        }
        /// <summary>
        /// The stored value is inverted. Unchecking writes AutoChangeBaudDis = "1" and sends 1,
        /// while checking writes "0" and sends 0. The file is loaded, updated and saved before the
        /// listener is told.
        /// </summary>
        private void chbAutoChangeEn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_SettingsWndOpen == true)
            {
                object[] args;

                string storedFlag;
                if (chbAutoChangeEn.Checked == false) storedFlag = "1";
                else
                    storedFlag = "0";

                string filePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                XmlDocument xmlDoc = SettingConfig.GetXMLDocument(filePath);
                if (xmlDoc != null)
                {
                    xmlDoc.Load(filePath);
                    XMLConfig.WriteToConfigFile(xmlDoc, "AutoChangeBaudDis", storedFlag);
                    xmlDoc.Save(filePath);
                    SettingConfig.CloseXMLDocument(xmlDoc);
                }

                IntTypeEventArgs autoChangeBaudEvArgs = new IntTypeEventArgs(
                    (chbAutoChangeEn.Checked == false)? 1:0 /* data1*/, 0 /* not used*/);
                    
                args = new object[1];
                args[0] = autoChangeBaudEvArgs;
                // Control.Invoke runs the delegate on the form's thread and blocks until it
                // returns, so the handler completes only after the listener has reacted.
                this.Invoke(DisAutoChangeBaudEvent, args);
                return;
            }
        }
        
		private void btnOK_Click(object sender, EventArgs e)
		{
            Close();
		}
		
        /// <summary>
        /// This is the only place the flag is set, so changes made before the form loads are
        /// neither saved nor reported.
        /// </summary>
        private void SettingsWnd_Load(object sender, EventArgs e)
        {
            m_SettingsWndOpen = true;
        }
        
        /// <summary>
        /// Follows the auto-change handler's pattern but without inversion: checking writes
        /// DisMtkEASY = "1" and sends 1, and unchecking writes "0" and sends 0.
        /// </summary>
        private void chbDisMtkEASY_CheckedChanged(object sender, EventArgs e)
        {
            if (m_SettingsWndOpen == true)
            {
                object[] args;
                string storedFlag;

                if (chbDisMtkEASY.Checked == true) storedFlag = "1";
                else
                    storedFlag = "0";

                string filePath = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                XmlDocument xmlDoc = SettingConfig.GetXMLDocument(filePath);
                if (xmlDoc != null)
                {
                    xmlDoc.Load(filePath);
                    XMLConfig.WriteToConfigFile(xmlDoc, "DisMtkEASY", storedFlag);
                    xmlDoc.Save(filePath);
                    SettingConfig.CloseXMLDocument(xmlDoc);
                }

                IntTypeEventArgs disMtkEasyEvArgs = new IntTypeEventArgs(
                    (chbDisMtkEASY.Checked == true) ? 1 : 0 /* data1*/, 0 /* not used*/);

                args = new object[1];
                args[0] = disMtkEasyEvArgs;
                this.Invoke(SetDisMtkEASYEvent, args);
                return;
            }
        }   
  
    }
}
