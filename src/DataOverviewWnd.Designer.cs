namespace PriraLor
{
    partial class DataOverviewWnd
    {
        private System.Windows.Forms.DataGridView dgDataOverview;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDataOverview;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClearDataPlots;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyDataPlotsPlot;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AltitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GeoidSepColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LatitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LongitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PDOPColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HDOPColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VDOPColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVSInViewColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVSInUseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CourseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusColumn;
        private WindowPlacement m_RestoreWindow;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataOverviewWnd));
            this.dgDataOverview = new System.Windows.Forms.DataGridView();
            this.contextMenuStripDataOverview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemClearDataPlots = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyDataPlotsPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.DateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GeoidSepColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LatitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LongitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PDOPColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HDOPColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VDOPColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVSInViewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVSInUseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CourseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataOverview)).BeginInit();
            this.contextMenuStripDataOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgDataOverview
            // 
            this.dgDataOverview.AllowUserToAddRows = false;
            this.dgDataOverview.AllowUserToDeleteRows = false;
            this.dgDataOverview.AllowUserToResizeRows = false;
            this.dgDataOverview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgDataOverview.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgDataOverview.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgDataOverview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDataOverview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DateColumn,
            this.TimeColumn,
            this.AltitudeColumn,
            this.GeoidSepColumn,
            this.LatitudeColumn,
            this.LongitudeColumn,
            this.PDOPColumn,
            this.HDOPColumn,
            this.VDOPColumn,
            this.SVSInViewColumn,
            this.SVSInUseColumn,
            this.CourseColumn,
            this.SpeedColumn,
            this.ModeColumn,
            this.StatusColumn});
            this.dgDataOverview.Location = new System.Drawing.Point(1, 1);
            this.dgDataOverview.Name = "dgDataOverview";
            this.dgDataOverview.ReadOnly = true;
            this.dgDataOverview.RowHeadersVisible = false;
            this.dgDataOverview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgDataOverview.Size = new System.Drawing.Size(738, 604);
            this.dgDataOverview.TabIndex = 0;
            // 
            // contextMenuStripDataOverview
            // 
            this.contextMenuStripDataOverview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemClearDataPlots,
            this.toolStripMenuItemCopyDataPlotsPlot});
            this.contextMenuStripDataOverview.Name = "contextMenuStripDataOverview";
            this.contextMenuStripDataOverview.Size = new System.Drawing.Size(103, 48);
            // 
            // toolStripMenuItemClearDataPlots
            // 
            this.toolStripMenuItemClearDataPlots.Name = "toolStripMenuItemClearDataPlots";
            this.toolStripMenuItemClearDataPlots.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItemClearDataPlots.Text = "Clear";
            this.toolStripMenuItemClearDataPlots.Click += new System.EventHandler(this.toolStripMenuItemClearDataPlots_Click);
            // 
            // toolStripMenuItemCopyDataPlotsPlot
            // 
            this.toolStripMenuItemCopyDataPlotsPlot.Name = "toolStripMenuItemCopyDataPlotsPlot";
            this.toolStripMenuItemCopyDataPlotsPlot.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItemCopyDataPlotsPlot.Text = "Copy";
            this.toolStripMenuItemCopyDataPlotsPlot.Click += new System.EventHandler(this.toolStripMenuItemCopyDataPlotsPlot_Click);
            // 
            // DateColumn
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DateColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.DateColumn.HeaderText = "Date";
            this.DateColumn.Name = "DateColumn";
            this.DateColumn.ReadOnly = true;
            this.DateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DateColumn.Width = 36;
            // 
            // TimeColumn
            // 
            this.TimeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.TimeColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.TimeColumn.HeaderText = "Time";
            this.TimeColumn.Name = "TimeColumn";
            this.TimeColumn.ReadOnly = true;
            this.TimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TimeColumn.Width = 36;
            // 
            // AltitudeColumn
            // 
            this.AltitudeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.AltitudeColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.AltitudeColumn.HeaderText = "Altitude";
            this.AltitudeColumn.Name = "AltitudeColumn";
            this.AltitudeColumn.ReadOnly = true;
            this.AltitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AltitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AltitudeColumn.Width = 48;
            // 
            // GeoidSepColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.GeoidSepColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.GeoidSepColumn.HeaderText = "Geoidal Sep";
            this.GeoidSepColumn.Name = "GeoidSepColumn";
            this.GeoidSepColumn.ReadOnly = true;
            this.GeoidSepColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GeoidSepColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GeoidSepColumn.Width = 71;
            // 
            // LatitudeColumn
            // 
            this.LatitudeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LatitudeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.LatitudeColumn.HeaderText = "Latitude";
            this.LatitudeColumn.Name = "LatitudeColumn";
            this.LatitudeColumn.ReadOnly = true;
            this.LatitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LatitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LatitudeColumn.Width = 51;
            // 
            // LongitudeColumn
            // 
            this.LongitudeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LongitudeColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.LongitudeColumn.HeaderText = "Longitude";
            this.LongitudeColumn.Name = "LongitudeColumn";
            this.LongitudeColumn.ReadOnly = true;
            this.LongitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LongitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LongitudeColumn.Width = 60;
            // 
            // PDOPColumn
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PDOPColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.PDOPColumn.HeaderText = "PDOP";
            this.PDOPColumn.Name = "PDOPColumn";
            this.PDOPColumn.ReadOnly = true;
            this.PDOPColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PDOPColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PDOPColumn.Width = 43;
            // 
            // HDOPColumn
            // 
            this.HDOPColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.HDOPColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.HDOPColumn.HeaderText = "HDOP";
            this.HDOPColumn.Name = "HDOPColumn";
            this.HDOPColumn.ReadOnly = true;
            this.HDOPColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HDOPColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HDOPColumn.Width = 44;
            // 
            // VDOPColumn
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.VDOPColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.VDOPColumn.HeaderText = "VDOP";
            this.VDOPColumn.Name = "VDOPColumn";
            this.VDOPColumn.ReadOnly = true;
            this.VDOPColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.VDOPColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VDOPColumn.Width = 43;
            // 
            // SVSInViewColumn
            // 
            this.SVSInViewColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SVSInViewColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.SVSInViewColumn.HeaderText = "SVInView";
            this.SVSInViewColumn.Name = "SVSInViewColumn";
            this.SVSInViewColumn.ReadOnly = true;
            this.SVSInViewColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SVSInViewColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SVSInViewColumn.Width = 59;
            // 
            // SVSInUseColumn
            // 
            this.SVSInUseColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SVSInUseColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.SVSInUseColumn.HeaderText = "SVInUse";
            this.SVSInUseColumn.Name = "SVSInUseColumn";
            this.SVSInUseColumn.ReadOnly = true;
            this.SVSInUseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SVSInUseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SVSInUseColumn.Width = 55;
            // 
            // CourseColumn
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.CourseColumn.DefaultCellStyle = dataGridViewCellStyle12;
            this.CourseColumn.HeaderText = "Course";
            this.CourseColumn.Name = "CourseColumn";
            this.CourseColumn.ReadOnly = true;
            this.CourseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CourseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CourseColumn.Width = 46;
            // 
            // SpeedColumn
            // 
            this.SpeedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SpeedColumn.DefaultCellStyle = dataGridViewCellStyle13;
            this.SpeedColumn.HeaderText = "Speed";
            this.SpeedColumn.Name = "SpeedColumn";
            this.SpeedColumn.ReadOnly = true;
            this.SpeedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SpeedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpeedColumn.Width = 44;
            // 
            // ModeColumn
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ModeColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.ModeColumn.HeaderText = "Mode";
            this.ModeColumn.Name = "ModeColumn";
            this.ModeColumn.ReadOnly = true;
            this.ModeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ModeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ModeColumn.Width = 40;
            // 
            // StatusColumn
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.StatusColumn.DefaultCellStyle = dataGridViewCellStyle15;
            this.StatusColumn.HeaderText = "Status";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            this.StatusColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusColumn.Width = 43;
            // 
            // DataOverviewWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(742, 607);
            this.ContextMenuStrip = this.contextMenuStripDataOverview;
            this.Controls.Add(this.dgDataOverview);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(758, 645);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "DataOverviewWnd";
            this.Text = "Data Overview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataOverviewWnd_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgDataOverview)).EndInit();
            this.contextMenuStripDataOverview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
