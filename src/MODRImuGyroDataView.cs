/*
 * Shows raw inertial and barometer readings in a window. Each call to UpdateMOImuRaw writes one
 * reading into a scrolling grid and, for some readings, into four charts. The grid always keeps
 * one empty row at its end: the constructor creates it, and each update fills it and then appends
 * a new one. The barometer and MEMS temperature line charts keep a rolling history, while the gyro
 * and acceleration bar charts show only the latest three axes. A toolbar button toggles a pause
 * flag that makes updates drop readings, and form closing is forwarded to subscribers of a custom
 * closing event.
 */
namespace PriraLor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public class MODRImuGyroDataView : Form
    {
        /// <summary>
        /// Backing delegate for the closing event; the add and remove accessors lock on this
        /// instance, so subscribers can change from other threads.
        /// </summary>
        private MODRImuGyroViewClosingEventHandler m_ClosingEventHandler;

        public event MODRImuGyroViewClosingEventHandler MODRImuGyroViewClosingEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_ClosingEventHandler = (MODRImuGyroViewClosingEventHandler) Delegate.Combine(this.m_ClosingEventHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_ClosingEventHandler = (MODRImuGyroViewClosingEventHandler) Delegate.Remove(this.m_ClosingEventHandler, value);
            }
        }
        private Chart chBarom;
        private Series m_BaromData;
        private Series m_MemsSensTData;
        private Series m_GyroSeries;
        private Series m_AccSeries;
        /// <summary>
        /// Running X value for the line charts. It advances only when a reading reaches the charts,
        /// not on every grid update.
        /// </summary>
        private ushort m_MeasCount;
        private Chart chMemsT;
        private Chart chGyroValues;
        private Chart chAccValues;
        /// <summary>
        /// While true, UpdateMOImuRaw returns at once, so readings arriving during a pause are
        /// discarded rather than queued.
        /// </summary>
        private bool m_IsPaused;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripPause;
        private DataGridView dgGyroDataView;
        private DataGridViewTextBoxColumn UTCColumn;
        private DataGridViewTextBoxColumn MeasCountColumn;
        private DataGridViewTextBoxColumn BaroSensTempColumn;
        private DataGridViewTextBoxColumn BarometerColumn;
        private DataGridViewTextBoxColumn MemsSensTempColumn;
        private DataGridViewTextBoxColumn GyroXColumn;
        private DataGridViewTextBoxColumn GyroYColumn;
        private DataGridViewTextBoxColumn GyroZColumn;
        private DataGridViewTextBoxColumn AccXColumn;
        private DataGridViewTextBoxColumn AccYColumn;
        private DataGridViewTextBoxColumn AccZColumn;
        private Container components;

        public delegate void MODRImuGyroViewClosingEventHandler(object sender, FormClosingEventArgs e);

        private WindowPlacement m_RestoreWindow;

        public MODRImuGyroDataView()
        {
            // If any step below throws, the finally block disposes the partly built form and the
            // exception still propagates to the caller.
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                this.m_RestoreWindow = new WindowPlacement();
                this.m_RestoreWindow.ParentName = "MODRImuGyroDataView";
                this.m_RestoreWindow.Parent = this;
                this.m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
                this.dgGyroDataView.AllowUserToResizeColumns = true;
                // Seeds the trailing empty row that UpdateMOImuRaw always writes into.
                this.dgGyroDataView.Rows.Add();
                // One (0,0) point is shared by all four series. The bar series lose it on their
                // first chart update, which clears them, but the line series keep it until their
                // history trims it.
                DataPoint pt = new DataPoint(0.0, 0.0);
                this.m_BaromData = this.chBarom.Series[0];
                this.m_BaromData.Points.Add(pt);
                this.m_MemsSensTData = this.chMemsT.Series[0];
                this.m_MemsSensTData.Points.Add(pt);
                this.m_GyroSeries = this.chGyroValues.Series[0];
                this.m_GyroSeries.Points.Add(pt);
                this.m_AccSeries = this.chAccValues.Series[0];
                this.m_AccSeries.Points.Add(pt);
                this.m_MeasCount = 0;
                this.m_IsPaused = false;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        protected void RaiseMODRImuGyroViewClosingEvent(object sender, FormClosingEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null call.
            MODRImuGyroViewClosingEventHandler handler = this.m_ClosingEventHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void _Dispose()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Builds the grid's eleven columns in the order UpdateMOImuRaw writes Cells[0] to
        /// Cells[10], so reordering columns here changes which value lands under which header. It
        /// also fixes each chart's axis ranges and hooks the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MODRImuGyroDataView));
            this.toolStrip1 = new ToolStrip();
            this.toolStripPause = new ToolStripButton();
            this.dgGyroDataView = new DataGridView();
            this.UTCColumn = new DataGridViewTextBoxColumn();
            this.MeasCountColumn = new DataGridViewTextBoxColumn();
            this.BaroSensTempColumn = new DataGridViewTextBoxColumn();
            this.BarometerColumn = new DataGridViewTextBoxColumn();
            this.MemsSensTempColumn = new DataGridViewTextBoxColumn();
            this.GyroXColumn = new DataGridViewTextBoxColumn();
            this.GyroYColumn = new DataGridViewTextBoxColumn();
            this.GyroZColumn = new DataGridViewTextBoxColumn();
            this.AccXColumn = new DataGridViewTextBoxColumn();
            this.AccYColumn = new DataGridViewTextBoxColumn();
            this.AccZColumn = new DataGridViewTextBoxColumn();
            this.chBarom = new Chart();
            this.chMemsT = new Chart();
            this.chGyroValues = new Chart();
            this.chAccValues = new Chart();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize) this.dgGyroDataView).BeginInit();
            ((ISupportInitialize) this.chBarom).BeginInit();
            ((ISupportInitialize) this.chMemsT).BeginInit();
            ((ISupportInitialize) this.chGyroValues).BeginInit();
            ((ISupportInitialize) this.chAccValues).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripPause });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x2b4, 0x19);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripPause.Image = (Image) resources.GetObject("toolStripPause.Image");
            this.toolStripPause.ImageTransparentColor = Color.Magenta;
            this.toolStripPause.Name = "toolStripPause";
            this.toolStripPause.Size = new Size(0x17, 0x16);
            this.toolStripPause.Text = "toolStripButton1";
            this.toolStripPause.Click += new EventHandler(this.toolStripPause_Click);
            this.dgGyroDataView.AllowUserToAddRows = false;
            this.dgGyroDataView.AllowUserToDeleteRows = false;
            this.dgGyroDataView.AllowUserToResizeRows = false;
            this.dgGyroDataView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgGyroDataView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgGyroDataView.BackgroundColor = SystemColors.ControlLight;
            this.dgGyroDataView.Columns.AddRange(new DataGridViewColumn[] { this.UTCColumn, this.MeasCountColumn, this.BaroSensTempColumn, this.BarometerColumn, this.MemsSensTempColumn, this.GyroXColumn, this.GyroYColumn, this.GyroZColumn, this.AccXColumn, this.AccYColumn, this.AccZColumn });
            this.dgGyroDataView.Location = new Point(0, 0x1c);
            this.dgGyroDataView.Name = "dgGyroDataView";
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dgGyroDataView.RowHeadersDefaultCellStyle = style;
            this.dgGyroDataView.RowHeadersVisible = false;
            this.dgGyroDataView.Size = new Size(0x2b4, 290);
            this.dgGyroDataView.TabIndex = 1;
            this.UTCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.UTCColumn.DefaultCellStyle = style2;
            this.UTCColumn.HeaderText = "UTC";
            this.UTCColumn.Name = "UTCColumn";
            this.UTCColumn.ReadOnly = true;
            this.UTCColumn.Resizable = DataGridViewTriState.False;
            this.UTCColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.UTCColumn.Width = 60;
            this.MeasCountColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.MeasCountColumn.DefaultCellStyle = style3;
            this.MeasCountColumn.HeaderText = "Count";
            this.MeasCountColumn.Name = "MeasCountColumn";
            this.MeasCountColumn.ReadOnly = true;
            this.MeasCountColumn.Resizable = DataGridViewTriState.False;
            this.MeasCountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.MeasCountColumn.Width = 40;
            this.BaroSensTempColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            style4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.BaroSensTempColumn.DefaultCellStyle = style4;
            this.BaroSensTempColumn.HeaderText = "Baro T";
            this.BaroSensTempColumn.Name = "BaroSensTempColumn";
            this.BaroSensTempColumn.ReadOnly = true;
            this.BaroSensTempColumn.Resizable = DataGridViewTriState.False;
            this.BaroSensTempColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.BaroSensTempColumn.Width = 60;
            this.BarometerColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            style5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.BarometerColumn.DefaultCellStyle = style5;
            this.BarometerColumn.HeaderText = "Barometer";
            this.BarometerColumn.Name = "BarometerColumn";
            this.BarometerColumn.ReadOnly = true;
            this.BarometerColumn.Resizable = DataGridViewTriState.False;
            this.BarometerColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.BarometerColumn.Width = 70;
            this.MemsSensTempColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            style6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.MemsSensTempColumn.DefaultCellStyle = style6;
            this.MemsSensTempColumn.HeaderText = "Mems T";
            this.MemsSensTempColumn.Name = "MemsSensTempColumn";
            this.MemsSensTempColumn.ReadOnly = true;
            this.MemsSensTempColumn.Resizable = DataGridViewTriState.False;
            this.MemsSensTempColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.MemsSensTempColumn.Width = 60;
            this.GyroXColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            style7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GyroXColumn.DefaultCellStyle = style7;
            this.GyroXColumn.HeaderText = "Gyro_X";
            this.GyroXColumn.Name = "GyroXColumn";
            this.GyroXColumn.ReadOnly = true;
            this.GyroXColumn.Resizable = DataGridViewTriState.False;
            this.GyroXColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.GyroXColumn.Width = 60;
            this.GyroYColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style8 = new DataGridViewCellStyle();
            style8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GyroYColumn.DefaultCellStyle = style8;
            this.GyroYColumn.HeaderText = "Gyro_Y";
            this.GyroYColumn.Name = "GyroYColumn";
            this.GyroYColumn.ReadOnly = true;
            this.GyroYColumn.Resizable = DataGridViewTriState.False;
            this.GyroYColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.GyroYColumn.Width = 60;
            this.GyroZColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style9 = new DataGridViewCellStyle();
            style9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GyroZColumn.DefaultCellStyle = style9;
            this.GyroZColumn.HeaderText = "Gyro_Z";
            this.GyroZColumn.Name = "GyroZColumn";
            this.GyroZColumn.ReadOnly = true;
            this.GyroZColumn.Resizable = DataGridViewTriState.False;
            this.GyroZColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.GyroZColumn.Width = 60;
            this.AccXColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style10 = new DataGridViewCellStyle();
            style10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.AccXColumn.DefaultCellStyle = style10;
            this.AccXColumn.HeaderText = "Acc_X";
            this.AccXColumn.Name = "AccXColumn";
            this.AccXColumn.ReadOnly = true;
            this.AccXColumn.Resizable = DataGridViewTriState.False;
            this.AccXColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccXColumn.Width = 60;
            this.AccYColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style11 = new DataGridViewCellStyle();
            style11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.AccYColumn.DefaultCellStyle = style11;
            this.AccYColumn.HeaderText = "Acc_Y";
            this.AccYColumn.Name = "AccYColumn";
            this.AccYColumn.ReadOnly = true;
            this.AccYColumn.Resizable = DataGridViewTriState.False;
            this.AccYColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccYColumn.Width = 60;
            this.AccZColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle style12 = new DataGridViewCellStyle();
            style12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.AccZColumn.DefaultCellStyle = style12;
            this.AccZColumn.HeaderText = "Acc_Z";
            this.AccZColumn.Name = "AccZColumn";
            this.AccZColumn.ReadOnly = true;
            this.AccZColumn.Resizable = DataGridViewTriState.False;
            this.AccZColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccZColumn.Width = 70;
            this.chBarom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chBarom.BorderlineColor = Color.Black;
            this.chBarom.BorderlineDashStyle = ChartDashStyle.Solid;
            ChartArea area1 = new ChartArea();
            area1.AxisX.IsLabelAutoFit = false;
            area1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area1.AxisX.MajorGrid.Interval = 0.0;
            area1.AxisX.TextOrientation = TextOrientation.Horizontal;
            area1.AxisX.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area1.AxisX2.TitleFont = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area1.AxisY.Interval = 1000.0;
            area1.AxisY.IsLabelAutoFit = false;
            area1.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area1.AxisY.MajorGrid.Interval = 0.0;
            area1.AxisY.MajorTickMark.Interval = 0.0;
            area1.AxisY.Maximum = 5000.0;
            area1.AxisY.Minimum = -5000.0;
            area1.AxisY.Title = "Barometer (hPa)";
            area1.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area1.AxisY2.Maximum = 80.0;
            area1.AxisY2.Minimum = -40.0;
            area1.BackColor = Color.White;
            area1.Name = "Barom";
            this.chBarom.ChartAreas.Add(area1);
            Legend legend = new Legend();
            legend.Enabled = false;
            legend.Name = "Legend1";
            this.chBarom.Legends.Add(legend);
            this.chBarom.Location = new Point(0, 0x146);
            this.chBarom.Name = "chBarom";
            Series series = new Series();
            series.ChartArea = "Barom";
            series.ChartType = SeriesChartType.Line;
            series.IsXValueIndexed = true;
            series.Legend = "Legend1";
            series.MarkerColor = Color.RoyalBlue;
            series.MarkerStyle = MarkerStyle.Circle;
            series.Name = "Series1";
            this.chBarom.Series.Add(series);
            this.chBarom.Size = new Size(0x144, 0x7a);
            this.chBarom.TabIndex = 2;
            this.chBarom.Text = "chart1";
            this.chMemsT.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chMemsT.BorderlineColor = Color.Black;
            this.chMemsT.BorderlineDashStyle = ChartDashStyle.Solid;
            ChartArea area2 = new ChartArea();
            area2.AxisX.IsLabelAutoFit = false;
            area2.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area2.AxisX.MajorGrid.Interval = 0.0;
            area2.AxisX.TextOrientation = TextOrientation.Horizontal;
            area2.AxisY.IsLabelAutoFit = false;
            area2.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area2.AxisY.Maximum = 80.0;
            area2.AxisY.Minimum = -40.0;
            area2.AxisY.Title = "Mems T (deg)";
            area2.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area2.Name = "ChartArea1";
            this.chMemsT.ChartAreas.Add(area2);
            Legend legend2 = new Legend();
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chMemsT.Legends.Add(legend2);
            this.chMemsT.Location = new Point(1, 0x1c9);
            this.chMemsT.Name = "chMemsT";
            Series series2 = new Series();
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.IsXValueIndexed = true;
            series2.Legend = "Legend1";
            series2.MarkerColor = Color.FromArgb(0x40, 0, 0);
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "Series1";
            this.chMemsT.Series.Add(series2);
            this.chMemsT.Size = new Size(0x143, 0x7a);
            this.chMemsT.TabIndex = 3;
            this.chMemsT.Text = "chart1";
            this.chGyroValues.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chGyroValues.BorderlineColor = Color.Black;
            this.chGyroValues.BorderlineDashStyle = ChartDashStyle.Solid;
            ChartArea area3 = new ChartArea();
            CustomLabel gyroZLabel = new CustomLabel();
            gyroZLabel.ForeColor = SystemColors.ActiveCaptionText;
            gyroZLabel.FromPosition = 0.5;
            gyroZLabel.Text = "Gyro_Z";
            gyroZLabel.ToPosition = 1.5;
            area3.AxisX.CustomLabels.Add(gyroZLabel);
            CustomLabel gyroYLabel = new CustomLabel();
            gyroYLabel.ForeColor = SystemColors.ActiveCaptionText;
            gyroYLabel.FromPosition = 1.5;
            gyroYLabel.Text = "Gyro_Y";
            gyroYLabel.ToPosition = 2.5;
            area3.AxisX.CustomLabels.Add(gyroYLabel);
            CustomLabel gyroXLabel = new CustomLabel();
            gyroXLabel.ForeColor = SystemColors.ActiveCaptionText;
            gyroXLabel.FromPosition = 2.5;
            gyroXLabel.Text = "Gyro_X";
            gyroXLabel.ToPosition = 3.5;
            area3.AxisX.CustomLabels.Add(gyroXLabel);
            CustomLabel gyroUnitLabel = new CustomLabel();
            gyroUnitLabel.ForeColor = SystemColors.ActiveCaptionText;
            gyroUnitLabel.FromPosition = 0.5;
            gyroUnitLabel.Text = "(dps)";
            gyroUnitLabel.ToPosition = 0.5;
            area3.AxisX.CustomLabels.Add(gyroUnitLabel);
            area3.AxisX.Interval = 1.0;
            area3.AxisX.IsLabelAutoFit = false;
            area3.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area3.AxisX.LineDashStyle = ChartDashStyle.Dash;
            area3.AxisX.Maximum = 4.0;
            area3.AxisX.Minimum = 0.0;
            area3.AxisY.Interval = 1.0;
            area3.AxisY.IsLabelAutoFit = false;
            area3.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area3.AxisY.Maximum = 10.0;
            area3.AxisY.Minimum = -10.0;
            area3.InnerPlotPosition.Auto = false;
            area3.InnerPlotPosition.Height = 83.57713f;
            area3.InnerPlotPosition.Width = 89.63088f;
            area3.InnerPlotPosition.X = 10.36912f;
            area3.Name = "ChartArea1";
            this.chGyroValues.ChartAreas.Add(area3);
            Legend legend3 = new Legend();
            legend3.Enabled = false;
            legend3.Name = "Legend1";
            this.chGyroValues.Legends.Add(legend3);
            this.chGyroValues.Location = new Point(330, 0x146);
            this.chGyroValues.Name = "chGyroValues";
            Series series3 = new Series();
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Bar;
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chGyroValues.Series.Add(series3);
            this.chGyroValues.Size = new Size(0x156, 0x7a);
            this.chGyroValues.TabIndex = 4;
            this.chGyroValues.Text = "chart1";
            this.chAccValues.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chAccValues.BorderlineColor = Color.Black;
            this.chAccValues.BorderlineDashStyle = ChartDashStyle.Solid;
            ChartArea area4 = new ChartArea();
            CustomLabel accUnitLabel = new CustomLabel();
            accUnitLabel.ForeColor = SystemColors.ActiveCaptionText;
            accUnitLabel.FromPosition = 0.5;
            accUnitLabel.Text = "(G)";
            accUnitLabel.ToPosition = 0.5;
            area4.AxisX.CustomLabels.Add(accUnitLabel);
            CustomLabel accZLabel = new CustomLabel();
            accZLabel.ForeColor = SystemColors.ActiveCaptionText;
            accZLabel.FromPosition = 0.5;
            accZLabel.Text = "Acc_Z";
            accZLabel.ToPosition = 1.5;
            area4.AxisX.CustomLabels.Add(accZLabel);
            CustomLabel accYLabel = new CustomLabel();
            accYLabel.ForeColor = SystemColors.ActiveCaptionText;
            accYLabel.FromPosition = 1.5;
            accYLabel.Text = "Acc_Y";
            accYLabel.ToPosition = 2.5;
            area4.AxisX.CustomLabels.Add(accYLabel);
            CustomLabel accXLabel = new CustomLabel();
            accXLabel.ForeColor = SystemColors.ActiveCaptionText;
            accXLabel.FromPosition = 2.5;
            accXLabel.Text = "Acc_X";
            accXLabel.ToPosition = 3.5;
            area4.AxisX.CustomLabels.Add(accXLabel);
            area4.AxisX.IsLabelAutoFit = false;
            area4.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area4.AxisX.Maximum = 4.0;
            area4.AxisX.Minimum = 0.0;
            area4.AxisX.TitleFont = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area4.AxisY.Interval = 1.0;
            area4.AxisY.IsLabelAutoFit = false;
            area4.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            area4.AxisY.MajorGrid.Interval = 1.0;
            area4.AxisY.Maximum = 5.0;
            area4.AxisY.Minimum = -5.0;
            area4.InnerPlotPosition.Auto = false;
            area4.InnerPlotPosition.Height = 80.22606f;
            area4.InnerPlotPosition.Width = 89.30641f;
            area4.InnerPlotPosition.X = 10.69359f;
            area4.Name = "ChartArea1";
            this.chAccValues.ChartAreas.Add(area4);
            Legend legend4 = new Legend();
            legend4.Enabled = false;
            legend4.Name = "Legend1";
            this.chAccValues.Legends.Add(legend4);
            this.chAccValues.Location = new Point(330, 0x1c9);
            this.chAccValues.Name = "chAccValues";
            Series series4 = new Series();
            series4.ChartArea = "ChartArea1";
            series4.ChartType = SeriesChartType.Bar;
            series4.Legend = "Legend1";
            series4.Name = "Series1";
            this.chAccValues.Series.Add(series4);
            this.chAccValues.Size = new Size(0x156, 0x7a);
            this.chAccValues.TabIndex = 8;
            this.chAccValues.Text = "chart1";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            base.ClientSize = new Size(0x2b4, 0x249);
            base.Controls.Add(this.chAccValues);
            base.Controls.Add(this.chGyroValues);
            base.Controls.Add(this.chMemsT);
            base.Controls.Add(this.chBarom);
            base.Controls.Add(this.dgGyroDataView);
            base.Controls.Add(this.toolStrip1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximumSize = new Size(700, 0x26f);
            base.MinimumSize = new Size(460, 450);
            base.Name = "MODRImuGyroDataView";
            this.Text = "MEMS-Only DR Gyro DataView";
            base.FormClosing += new FormClosingEventHandler(this.MODRImuGyroDataView_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize) this.dgGyroDataView).EndInit();
            ((ISupportInitialize) this.chBarom).EndInit();
            ((ISupportInitialize) this.chMemsT).EndInit();
            ((ISupportInitialize) this.chGyroValues).EndInit();
            ((ISupportInitialize) this.chAccValues).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void UpdateMOImuRaw(NMEATELIT moNmea)
        {
            if (!this.m_IsPaused)
            {
                DATA_MODRIMURAW modrimuraw = moNmea.GetMODRImuRawData();
                string utcText = modrimuraw.dUTC.ToString();
                string baroTempText = modrimuraw.iBarSenTemp.ToString();
                string countText = modrimuraw.uSensCount.ToString();
                string memsTempText = modrimuraw.iMemsSensTemp.ToString();
                string gyroXText = modrimuraw.iGyroX.ToString();
                string gyroYText = modrimuraw.iGyroY.ToString();
                string gyroZText = modrimuraw.iGyroZ.ToString();
                string accXText = modrimuraw.iAccX.ToString();
                string accYText = modrimuraw.iAccY.ToString();
                string accZText = modrimuraw.iAccZ.ToString();
                string baromText = modrimuraw.dBarom.ToString();
                // The last row is always the empty one left by the previous update or the
                // constructor, so index - 1 addresses it.
                int index = this.dgGyroDataView.Rows.Count;
                this.dgGyroDataView.Rows[index - 1].Cells[0].Value = utcText;
                this.dgGyroDataView.Rows[index - 1].Cells[1].Value = countText;
                this.dgGyroDataView.Rows[index - 1].Cells[2].Value = baroTempText;
                this.dgGyroDataView.Rows[index - 1].Cells[3].Value = baromText;
                this.dgGyroDataView.Rows[index - 1].Cells[4].Value = memsTempText;
                this.dgGyroDataView.Rows[index - 1].Cells[5].Value = gyroXText;
                this.dgGyroDataView.Rows[index - 1].Cells[6].Value = gyroYText;
                this.dgGyroDataView.Rows[index - 1].Cells[7].Value = gyroZText;
                this.dgGyroDataView.Rows[index - 1].Cells[8].Value = accXText;
                this.dgGyroDataView.Rows[index - 1].Cells[9].Value = accYText;
                this.dgGyroDataView.Rows[index - 1].Cells[10].Value = accZText;
                this.dgGyroDataView.FirstDisplayedScrollingRowIndex = index - 1;
                // The first row is trimmed before the new empty row is added. For example, at 101
                // rows the count drops to 100 and then returns to 101, so 100 filled rows plus the
                // empty one remain.
                if (this.dgGyroDataView.Rows.Count > 100)
                {
                    this.dgGyroDataView.Rows.RemoveAt(0);
                }
                this.dgGyroDataView.Rows.Add();
                // Only readings whose count field equals 10 reach the charts; all other readings
                // update the grid alone.
                if (modrimuraw.uSensCount == 10)
                {
                    // Both line series are trimmed together, which relies on them always holding
                    // the same number of points; each starts with one point and gains one per
                    // chart update. They stay at 301 points.
                    if (this.m_BaromData.Points.Count > 300)
                    {
                        this.m_BaromData.Points.RemoveAt(0);
                        this.m_MemsSensTData.Points.RemoveAt(0);
                    }
                    // The barometer value is truncated to an unsigned integer and shifted right by
                    // 12 bits, i.e. divided by 4096; for example 409600 plots as 100.
                    // X is the running plot counter rather than time; the series are X-indexed, so
                    // points are spaced evenly even after the counter wraps at 65535.
                    this.m_BaromData.Points.Add(new DataPoint(this.m_MeasCount, ((uint) modrimuraw.dBarom) >> 12));
                    // The MEMS temperature is divided by 16 and then offset by 25; for example 160
                    // plots as 35.
                    this.m_MemsSensTData.Points.Add(new DataPoint(this.m_MeasCount, (modrimuraw.iMemsSensTemp/16) + 25));
                    this.m_MeasCount = (ushort) (this.m_MeasCount + 1);
                    // The bar charts are rebuilt from empty on each chart update, so they show
                    // only the latest reading.
                    this.m_GyroSeries.Points.Clear();
                    // Raw gyro counts times 8.7 then 0.001, rounded to float; for example 1000 counts
                    // becomes 8.7, which fits the chart's -10 to 10 axis.
                    // X positions 3, 2 and 1 fall under the custom axis labels Gyro_X, Gyro_Y and
                    // Gyro_Z; changing them moves the bars off their labels.
                    this.m_GyroSeries.Points.Add(new DataPoint(3.0, (float) ((modrimuraw.iGyroX*8.7)*0.001)));
                    this.m_GyroSeries.Points.Add(new DataPoint(2.0, (float) ((modrimuraw.iGyroY*8.7)*0.001)));
                    this.m_GyroSeries.Points.Add(new DataPoint(1.0, (float) ((modrimuraw.iGyroZ*8.7)*0.001)));
                    this.m_AccSeries.Points.Clear();
                    // Raw acceleration counts times 0.061 then 0.001, in G, rounded to float; for
                    // example 16393 counts is 1 G on the -5 to 5 axis.
                    this.m_AccSeries.Points.Add(new DataPoint(3.0, (float) ((modrimuraw.iAccX*0.061)*0.001)));
                    this.m_AccSeries.Points.Add(new DataPoint(2.0, (float) ((modrimuraw.iAccY*0.061)*0.001)));
                    this.m_AccSeries.Points.Add(new DataPoint(1.0, (float) ((modrimuraw.iAccZ*0.061)*0.001)));
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose; the finally block makes sure
            // the base form is disposed even if releasing the container throws.
            if (disposing)
            {
                try
                {
                    this._Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void MODRImuGyroDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form itself is passed as sender along with the same event arguments, so a
            // subscriber that sets e.Cancel keeps the form open.
            this.RaiseMODRImuGyroViewClosingEvent(this, e);
        }

        /// <summary>
        /// Resets both the flag and the button's checked state so they stay in step, letting other
        /// code resume updates without a click.
        /// </summary>
        public void ReleaseViewPause()
        {
            this.m_IsPaused = false;
            this.toolStripPause.Checked = false;
        }

        private void toolStripPause_Click(object sender, EventArgs e)
        {
            // The button's checked state mirrors the flag, so its look shows whether updates are
            // being dropped.
            this.m_IsPaused = !this.m_IsPaused;
            this.toolStripPause.Checked = this.m_IsPaused;
        }
    }
}
