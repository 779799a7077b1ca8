namespace PriraLor
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class NMEAMonitorWnd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null ;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void  Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose() ;
            }
            base.Dispose(disposing) ;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container() ;
            ComponentResourceManager resources  = new ComponentResourceManager(typeof(NMEAMonitorWnd)) ;
            this.contextMenuRx                  = new ContextMenuStrip(this.components) ;
            this.toolStripMenuClearRx           = new ToolStripMenuItem() ;
            this.toolStripMenuCopyRx            = new ToolStripMenuItem() ;
            this.tbCmdSend                      = new TextBox() ;
            this.bSend                          = new Button() ;
            this.cbComboSend                    = new ComboBox() ;
            this.splitRxTxNMEAMonit             = new SplitContainer() ;
            this.StaticLabeltransmit            = new TextBox() ;
            this.rctbTx                         = new RichTextBox() ;
            this.contextMenuStripTx             = new ContextMenuStrip(this.components) ;
            this.toolStripMenuItemClearTx       = new ToolStripMenuItem() ;
            this.toolStripMenuItemCopyTx        = new ToolStripMenuItem() ;
            this.lbRx                           = new ListBox() ;
            this.StaticLabelReceive             = new TextBox() ;
            this.cbRawData                      = new CheckBox() ;
            this.cbAppendCR                     = new CheckBox() ;
            this.toolStrip1                     = new ToolStrip() ;
            this.toolStripPause                 = new ToolStripButton() ;
            this.contextMenuRx.SuspendLayout();
            ((ISupportInitialize)(this.splitRxTxNMEAMonit)).BeginInit();
            this.splitRxTxNMEAMonit.Panel1.SuspendLayout();
            this.splitRxTxNMEAMonit.Panel2.SuspendLayout();
            this.splitRxTxNMEAMonit.SuspendLayout();
            this.contextMenuStripTx.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuRx
            // 
            this.contextMenuRx.AccessibleRole = AccessibleRole.MenuPopup ;
            this.contextMenuRx.Items.AddRange(new ToolStripItem[] {
                                                                      this.toolStripMenuClearRx,
                                                                      this.toolStripMenuCopyRx} );
            this.contextMenuRx.Name = "contextMenuRx" ;
            this.contextMenuRx.Size = new Size(103, 48) ;
            // 
            // toolStripMenuClearRx
            // 
            this.toolStripMenuClearRx.Name = "toolStripMenuClearRx" ;
            this.toolStripMenuClearRx.Size = new Size(102, 22) ;
            this.toolStripMenuClearRx.Text = "Clear" ;
            this.toolStripMenuClearRx.Click += new System.EventHandler(this.toolStripMenuClearRx_Click) ;
            // 
            // toolStripMenuCopyRx
            // 
            this.toolStripMenuCopyRx.Name = "toolStripMenuCopyRx" ;
            this.toolStripMenuCopyRx.Size = new Size(102, 22) ;
            this.toolStripMenuCopyRx.Text = "Copy" ;
            this.toolStripMenuCopyRx.Click += new System.EventHandler(this.toolStripMenuCopyRx_Click) ;
            // 
            // tbCmdSend
            // 
            this.tbCmdSend.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right ;
            this.tbCmdSend.BackColor = System.Drawing.SystemColors.InactiveBorder ;
            this.tbCmdSend.Location = new Point(3, 67) ;
            this.tbCmdSend.Name = "tbCmdSend" ;
            this.tbCmdSend.ReadOnly = true ;
            this.tbCmdSend.Size = new Size(582, 20) ;
            this.tbCmdSend.TabIndex = 1 ;
            // 
            // bSend
            // 
            this.bSend.Anchor = AnchorStyles.Top|AnchorStyles.Right ;
            this.bSend.Location = new Point(593, 37) ;
            this.bSend.Name = "bSend" ;
            this.bSend.Size = new Size(48, 30) ;
            this.bSend.TabIndex = 2 ;
            this.bSend.Text = "Send" ;
            this.bSend.UseVisualStyleBackColor = true ;
            this.bSend.Click += new System.EventHandler(this.bSend_Click) ;
            // 
            // cbComboSend
            // 
            this.cbComboSend.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right ;
            this.cbComboSend.AutoCompleteMode = AutoCompleteMode.Suggest ;
            this.cbComboSend.BackColor = System.Drawing.Color.White ;
            this.cbComboSend.FormattingEnabled = true ;
            this.cbComboSend.Location = new Point(3, 42) ;
            this.cbComboSend.Name = "cbComboSend" ;
            this.cbComboSend.Size = new Size(582, 21) ;
            this.cbComboSend.TabIndex = 3 ;
            this.cbComboSend.TextChanged += new System.EventHandler(this.cbComboSend_TextChanged) ;
            // 
            // splitRxTxNMEAMonit
            // 
            this.splitRxTxNMEAMonit.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right ;
            this.splitRxTxNMEAMonit.BorderStyle = BorderStyle.Fixed3D ;
            this.splitRxTxNMEAMonit.Location = new Point(3, 117) ;
            this.splitRxTxNMEAMonit.Name = "splitRxTxNMEAMonit" ;
            // 
            // splitRxTxNMEAMonit.Panel1
            // 
            this.splitRxTxNMEAMonit.Panel1.Controls.Add(this.StaticLabeltransmit ) ;
            this.splitRxTxNMEAMonit.Panel1.Controls.Add(this.rctbTx ) ;
            // 
            // splitRxTxNMEAMonit.Panel2
            // 
            this.splitRxTxNMEAMonit.Panel2.AccessibleName = "" ;
            this.splitRxTxNMEAMonit.Panel2.Controls.Add(this.lbRx ) ;
            this.splitRxTxNMEAMonit.Panel2.Controls.Add(this.StaticLabelReceive ) ;
            this.splitRxTxNMEAMonit.Size = new Size(651, 510) ;
            this.splitRxTxNMEAMonit.SplitterDistance = 229 ;
            this.splitRxTxNMEAMonit.TabIndex = 6 ;
            // 
            // StaticLabeltransmit
            // 
            this.StaticLabeltransmit.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right ;
            this.StaticLabeltransmit.BackColor = System.Drawing.SystemColors.InactiveBorder ;
            this.StaticLabeltransmit.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))) ;
            this.StaticLabeltransmit.Location = new Point(3, 1) ;
            this.StaticLabeltransmit.Name = "StaticLabeltransmit" ;
            this.StaticLabeltransmit.ReadOnly = true ;
            this.StaticLabeltransmit.Size = new Size(220, 23) ;
            this.StaticLabeltransmit.TabIndex = 3 ;
            this.StaticLabeltransmit.Text = "TX" ;
            this.StaticLabeltransmit.TextAlign = HorizontalAlignment.Center ;
            // 
            // rctbTx
            // 
            this.rctbTx.AccessibleRole = AccessibleRole.MenuPopup ;
            this.rctbTx.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right ;
            this.rctbTx.BackColor = System.Drawing.Color.White ;
            this.rctbTx.BorderStyle = BorderStyle.FixedSingle ;
            this.rctbTx.ContextMenuStrip = this.contextMenuStripTx ;
            this.rctbTx.Location = new Point(3, 30) ;
            this.rctbTx.Name = "rctbTx" ;
            this.rctbTx.ReadOnly = true ;
            this.rctbTx.Size = new Size(220, 467) ;
            this.rctbTx.TabIndex = 2 ;
            this.rctbTx.Text = "" ;
            this.rctbTx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rctbTx_KeyDown);
            // 
            // contextMenuStripTx
            // 
            this.contextMenuStripTx.AccessibleRole = AccessibleRole.MenuPopup ;
            this.contextMenuStripTx.Items.AddRange(new ToolStripItem[] {
                                                                           this.toolStripMenuItemClearTx,
                                                                           this.toolStripMenuItemCopyTx} );
            this.contextMenuStripTx.Name = "contextMenuStripTx" ;
            this.contextMenuStripTx.Size = new Size(103, 48) ;
            // 
            // toolStripMenuItemClearTx
            // 
            this.toolStripMenuItemClearTx.Name = "toolStripMenuItemClearTx" ;
            this.toolStripMenuItemClearTx.Size = new Size(102, 22) ;
            this.toolStripMenuItemClearTx.Text = "Clear" ;
            this.toolStripMenuItemClearTx.Click += new System.EventHandler(this.toolStripMenuItemClearTx_Click) ;
            // 
            // toolStripMenuItemCopyTx
            // 
            this.toolStripMenuItemCopyTx.Name = "toolStripMenuItemCopyTx" ;
            this.toolStripMenuItemCopyTx.Size = new Size(102, 22) ;
            this.toolStripMenuItemCopyTx.Text = "Copy" ;
            this.toolStripMenuItemCopyTx.Click += new System.EventHandler(this.toolStripMenuItemCopyTx_Click) ;
            // 
            //lbRx
            // 
            this.lbRx.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right ;
            this.lbRx.BorderStyle = BorderStyle.FixedSingle ;
            this.lbRx.ContextMenuStrip = this.contextMenuRx ;
            this.lbRx.Font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))) ;
            this.lbRx.FormattingEnabled = true ;
            this.lbRx.ItemHeight = 15 ;
            this.lbRx.Location = new Point(2, 30) ;
            this.lbRx.Name = "lbRx" ;
            this.lbRx.SelectionMode = SelectionMode.MultiExtended ;
            this.lbRx.Size = new Size(409, 467) ;
            this.lbRx.TabIndex = 2 ;
            this.lbRx.DoubleClick += new System.EventHandler(this.lbRx_DoubleClick) ;
            this.lbRx.DrawMode = DrawMode.OwnerDrawFixed ;
            this.lbRx.DrawItem += new DrawItemEventHandler(this.lbRx_DrawItem) ;
            // 
            // StaticLabelReceive
            // 
            this.StaticLabelReceive.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right ;
            this.StaticLabelReceive.BackColor = System.Drawing.SystemColors.InactiveBorder ;
            this.StaticLabelReceive.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))) ;
            this.StaticLabelReceive.Location = new Point(2, 1) ;
            this.StaticLabelReceive.Name = "StaticLabelReceive" ;
            this.StaticLabelReceive.ReadOnly = true ;
            this.StaticLabelReceive.Size = new Size(409, 23) ;
            this.StaticLabelReceive.TabIndex = 1 ;
            this.StaticLabelReceive.Text = "RX" ;
            this.StaticLabelReceive.TextAlign = HorizontalAlignment.Center ;
            // 
            // cbRawData
            // 
            this.cbRawData.AutoSize = true ;
            this.cbRawData.Location = new Point(17, 94) ;
            this.cbRawData.Name = "cbRawData" ;
            this.cbRawData.Size = new Size(74, 17) ;
            this.cbRawData.TabIndex = 7 ;
            this.cbRawData.Text = "Raw Data" ;
            this.cbRawData.UseVisualStyleBackColor = true ;
            this.cbRawData.CheckStateChanged += new System.EventHandler(this.cbRawData_CheckStateChanged) ;
            // 
            // cbAppendCR
            // 
            this.cbAppendCR.AutoSize = true ;
            this.cbAppendCR.Location = new Point(105, 94) ;
            this.cbAppendCR.Name = "cbAppendCR" ;
            this.cbAppendCR.Size = new Size(81, 17) ;
            this.cbAppendCR.TabIndex = 8 ;
            this.cbAppendCR.Text = "Append CR" ;
            this.cbAppendCR.UseVisualStyleBackColor = true ;
            this.cbAppendCR.CheckStateChanged += new System.EventHandler(this.cbAppendCR_CheckStateChanged) ;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ActiveCaption ;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                                                                   this.toolStripPause}) ;
            this.toolStrip1.Location = new Point(0, 0) ;
            this.toolStrip1.Name = "toolStrip1" ;
            this.toolStrip1.Size = new Size(654, 25) ;
            this.toolStrip1.TabIndex = 9 ;
            this.toolStrip1.Text = "toolStrip1" ;
            // 
            // toolStripPause
            // 
            this.toolStripPause.DisplayStyle = ToolStripItemDisplayStyle.Image ;
            this.toolStripPause.Image = ((Image)(resources.GetObject("toolStripPause.Image"))) ;
            this.toolStripPause.ImageTransparentColor = System.Drawing.Color.Magenta ;
            this.toolStripPause.Name = "toolStripPause" ;
            this.toolStripPause.Size = new Size(23, 22) ;
            this.toolStripPause.Text = "toolStripButton1" ;
            this.toolStripPause.Click += new System.EventHandler(this.toolStripPause_Click) ;
            // 
            // NMEAMonitorWnd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F) ;
            this.AutoScaleMode = AutoScaleMode.Font ;
            this.BackColor = System.Drawing.SystemColors.ControlLight ;
            this.ClientSize = new Size(654, 627) ;
            this.Controls.Add(this.toolStrip1 ) ;
            this.Controls.Add(this.cbAppendCR ) ;
            this.Controls.Add(this.cbComboSend ) ;
            this.Controls.Add(this.bSend ) ;
            this.Controls.Add(this.cbRawData ) ;
            this.Controls.Add(this.tbCmdSend ) ;
            this.Controls.Add(this.splitRxTxNMEAMonit ) ;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon"))) ;
            this.MinimumSize = new Size(350, 350) ;
            this.Name = "NMEAMonitorWnd" ;
            this.Text = "NMEA Monitor" ;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NMEAMonitorWnd_FormClosing);
            this.Load += new System.EventHandler(this.NMEAMonitorWnd_Load);
            this.contextMenuRx.ResumeLayout(false);
            this.splitRxTxNMEAMonit.Panel1.ResumeLayout(false);
            this.splitRxTxNMEAMonit.Panel1.PerformLayout();
            this.splitRxTxNMEAMonit.Panel2.ResumeLayout(false);
            this.splitRxTxNMEAMonit.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitRxTxNMEAMonit)).EndInit();
            this.splitRxTxNMEAMonit.ResumeLayout(false);
            this.contextMenuStripTx.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ContextMenuStrip contextMenuRx             ;
        private ToolStripMenuItem toolStripMenuClearRx     ;
        private ToolStripMenuItem toolStripMenuCopyRx      ;
        private TextBox           tbCmdSend                ;
        private Button            bSend                    ;
        private ComboBox          cbComboSend              ;
        private SplitContainer    splitRxTxNMEAMonit       ;
        private TextBox           StaticLabelReceive       ;
        private TextBox           StaticLabeltransmit      ;
        private RichTextBox       rctbTx                   ;
        private ContextMenuStrip  contextMenuStripTx       ;
        private ToolStripMenuItem toolStripMenuItemClearTx ;
        private ToolStripMenuItem toolStripMenuItemCopyTx  ;

        private ListBox lbRx ;
        private CheckBox cbRawData;
        private CheckBox cbAppendCR;
        private ToolStripButton toolStripPause;
        private ToolStrip toolStrip1;
    }
}
