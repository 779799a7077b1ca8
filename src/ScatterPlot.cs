/*
 * Shows GPS fixes as a scatter plot around a reference position and reports the current fix and
 * reference. UpdateScatterPlot reads GGA and GSA data from the parser, and Add stores each new fix
 * in a capped list as integers (degrees ×1e6, altitude ×1000, DOP ×100). Add also re-centres the
 * plot on the first fix after a mode change, following the averaged, user-specified or fixed
 * reference mode. UpdateMaxMin builds a bounding box at a scale around that centre, and
 * CalculateRatio maps the box onto the picture. Painting is driven by the m_NewPlot and m_NewData
 * flags and goes through an off-screen PlotImage. Load must run initPlot before fixes arrive,
 * because initPlot creates the position objects that Add and ResetData use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace PriraLor
{
	public partial class ScatterPlot : Form
	{
		/// <summary>
		/// Raised from FormClosing with the same FormClosingEventArgs, so a subscriber can set
		/// Cancel to keep the window open.
		/// </summary>
		public delegate void ScatterPlotClosingEvHandler(object sender, FormClosingEventArgs e);
		public event ScatterPlotClosingEvHandler ScatterPlotClosingEvent;
		/// <summary>
		/// Raised after the Set button makes the current fix the fixed reference; the args carry
		/// the latitude and longitude label text.
		/// </summary>
		public delegate void SetCurrPosAsRefEvHandler(object sender, ReferencePosEventArgs e);
		public event SetCurrPosAsRefEvHandler SetCurrPosAsRefEvent;
		/// <summary>
		/// Raised by the map button with the current latitude and longitude label text.
		/// </summary>
		public delegate void LaunchMapwithInitHandler(object sender, ReferencePosEventArgs e);
		public event LaunchMapwithInitHandler LaunchMapwithInitEvent;

		/// <summary>
		/// Fixes in microdegrees, millimetres and DOP ×100; Add lets this list hold at most 3601
		/// entries.
		/// </summary>
		public List<CScatterPlotPosition> m_listPosition;
		public List<CScatterPlotPanel> m_listPanel;
		public CGPSPositionLLA m_sppCurrent;
		/// <summary>
		/// Bounding box in microdegrees around the plot centre, written only by UpdateMaxMin.
		/// </summary>
		public int m_lMaxLat;
		public int m_lMaxLon;
		public int m_lMinLat;
		public int m_lMinLon;
		public CVGPSMapInfo m_MapInfo;
		/// <summary>
		/// Plot centre and 2DRMS reference; depending on the mode, this may be the same object as
		/// m_posAverage, m_posUserReferencePosition or a stored fix.
		/// </summary>
		public CScatterPlotPosition m_posReferencePosition;
		/// <summary>
		/// Filled in place by SetReferencePos from the reference latitude and longitude strings.
		/// </summary>
		public CScatterPlotPosition m_posUserReferencePosition;
		public CScatterPlotPosition m_posPrevPosition; 
		public CGPSPositionLLA m_expPosFor2DRMS;
		/// <summary>
		/// Distance handed to CVGPSGetLatLonFromDistance when the box is built; initPlot sets it to
		/// 100.
		/// </summary>
		public double m_dScaleM;
		public CScatterPlotPosition m_posAverage;
		public SPW_REF_POS_MODE m_nReferencePositionMode;
		/// <summary>
		/// 1 makes the next Add re-centre the plot for the current mode; Add then sets it back to
		/// 0.
		/// </summary>
		public int m_bCenterNextPos;
		private ContextMenuStrip contextMenuStripScatterPlot;
		private ToolStripMenuItem toolStripMenuItemClearScatterPlot;
		protected int m_lHDOPThreshold;
		/// <summary>
		/// Counts fixes added since the last ResetData.
		/// </summary>
		protected uint m_nPositionCount;
		protected double m_dUtmRefEasting;
		protected double m_dUtmRefNorthing;
		/// <summary>
		/// Running averages, zeroed by the constructor and by ResetData.
		/// </summary>
		protected double m_AvgSqrdDeltaX;
		protected double m_AvgSqrdDeltaY;
		protected int m_AvgCount;
		protected double m_AvgLatitude;
		protected double m_AvgLongitude;
		private GroupBox groupBox1;
		private Label label7;
		private Label label6;
		private Label label5;
		private Label label3;
		private Label label2;
		private Label label8;
		private GroupBox groupBox2;
		private Label label9;
		private Label lblAltitude;
		private Label lblLongitude;
		private Label lblLatitude;
		private Label lblDOP;
		private Label lblUTC;
		private Label lblSamples;
		private Label lbl2DRMSError;
		private Label label10;
		private Label lblRefLon;
		private Label label11;
		private Label label12;
		private Label lblRefLat;
		private Label lblSVTracked;
		private Label label13;
		/// <summary>
		/// Keeps this window's placement under the name "ScatterPlot" at the settings path.
		/// </summary>
		private WindowPlacement m_RestoreWindow;
		private CheckBox cbRefPosUsed;
		private int m_lMaxLatitude, m_lMinLatitude, m_lMaxLongitude, m_lMinLongitude;
		/// <summary>
		/// Painting does nothing until initPlot sets this.
		/// </summary>
		private bool m_InProgress;
		/// <summary>
		/// True while the fixed reference from m_Lat and m_Lon is in use; follows the check box.
		/// </summary>
		private bool m_RefAsDef;
		/// <summary>
		/// Reference coordinates as text; they are parsed only when IsDigitOnly returns 1 for both.
		/// </summary>
		private string m_Lat;
		private string m_Lon;
		/// <summary>
		/// Copied from the parser; decides whether the map button is shown.
		/// </summary>
		private bool m_EngRun;
		private Button btnSetCurrPosAsRef;
		private Label label1;
		private Button btnMap;
		private Label lblCEPError;
		private Label label14;
		private Label label15;
		private Label lblAvgCount;
		private Label label4;
		private Label label16;
		private Label label17;
		private Label lblDeltaE;
		private Label lblDeltaN;
		/// <summary>
		/// Index into m_listPosition; Add keeps it below the last index once the list is full.
		/// </summary>
		private int m_TailPosIndx;
		private PictureBox pictureScatterPlot;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Off-screen image that the paint handler draws into and then shows.
		/// </summary>
		private PlotImage plotImage;
		private bool m_NewPlot;
		private bool m_NewData; 

		//************************************************************//
		public ScatterPlot(CNMEAParserWin32 nmeaparser, String lat, String lon, bool useRefPos)
		{
			// If any step fails, the partly built form is disposed and the exception is rethrown,
			// so no half-initialised window is returned.
			try
			{
				InitializeComponent();
				m_RestoreWindow = new WindowPlacement();
				this.m_RestoreWindow.ParentName = "ScatterPlot";
				this.m_RestoreWindow.Parent = this;
				m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
				m_listPosition = new List<CScatterPlotPosition>();
				m_listPanel = new List<CScatterPlotPanel>();
				m_MapInfo = new CVGPSMapInfo();
				// initPlot later uses this to show or hide the map button.
				m_EngRun = nmeaparser.m_EngRun;
				Controls.Add(pictureScatterPlot);
				// Together these styles give flicker-free double buffering and a full repaint on
				// resize.
				this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
				this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
				this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
				plotImage = new PlotImage();
				m_lMaxLatitude = 0;
				m_lMinLatitude = 0;
				m_lMaxLongitude = 0;
				m_lMinLongitude = 0;
				// Held until initPlot, which passes them to SetReferencePos when useRefPos is
				// true.
				m_Lat = lat;
				m_Lon = lon;
				m_RefAsDef = useRefPos;
				m_TailPosIndx = 0;
				m_dUtmRefEasting = 0.0;
				m_dUtmRefNorthing = 0.0;
				m_AvgSqrdDeltaX = 0.0;
				m_AvgSqrdDeltaY = 0.0;
				m_AvgCount = 0;
				m_AvgLatitude = 0.0;
				m_AvgLongitude = 0.0;
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}
		}
		//************************************************************//
		public ScatterPlot()
		{
			// This constructor leaves m_EngRun false, so the map button stays hidden, and it sets
			// no window placement or reference strings.
			try
			{
				InitializeComponent();
				m_listPosition = new List<CScatterPlotPosition>();
				m_listPanel = new List<CScatterPlotPanel>();
				m_MapInfo = new CVGPSMapInfo();
				plotImage = new PlotImage();
				m_NewPlot = true;
				m_NewData = false;
				m_TailPosIndx = 0;
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}			
		}

		/// <summary>
		/// Called only from Dispose(true); frees the container and plot image and empties both
		/// lists.
		/// </summary>
		private void DisposeComponent()
        {
			if (components != null)
				components.Dispose();

			//release memory
			if (this.plotImage != null)
			{
				// The field is cleared afterwards, so a second call skips the image.
				this.plotImage.Dispose();
				this.plotImage = null;
			}
			m_listPosition.Clear();
			m_listPanel.Clear();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScatterPlot));
			this.pictureScatterPlot = new System.Windows.Forms.PictureBox();
			this.contextMenuStripScatterPlot = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemClearScatterPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnMap = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSetCurrPosAsRef = new System.Windows.Forms.Button();
			this.lblSVTracked = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lblAltitude = new System.Windows.Forms.Label();
			this.lblLongitude = new System.Windows.Forms.Label();
			this.lblLatitude = new System.Windows.Forms.Label();
			this.lblDOP = new System.Windows.Forms.Label();
			this.lblUTC = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblDeltaN = new System.Windows.Forms.Label();
			this.lblDeltaE = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblAvgCount = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblCEPError = new System.Windows.Forms.Label();
			this.cbRefPosUsed = new System.Windows.Forms.CheckBox();
			this.lblRefLon = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblRefLat = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblSamples = new System.Windows.Forms.Label();
			this.lbl2DRMSError = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureScatterPlot)).BeginInit();
			this.contextMenuStripScatterPlot.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureScatterPlot
			// 
			this.pictureScatterPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureScatterPlot.BackColor = System.Drawing.Color.AliceBlue;
			this.pictureScatterPlot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureScatterPlot.Location = new System.Drawing.Point(0, 133);
			this.pictureScatterPlot.Name = "pictureScatterPlot";
			this.pictureScatterPlot.Size = new System.Drawing.Size(655, 522);
			this.pictureScatterPlot.TabIndex = 0;
			this.pictureScatterPlot.TabStop = false;
			this.pictureScatterPlot.Paint += new System.Windows.Forms.PaintEventHandler(this.ScatterPlot_Paint);
			this.pictureScatterPlot.Resize += new System.EventHandler(this.pictureScatterPlot_Resize);
			// 
			// contextMenuStripScatterPlot
			// 
			this.contextMenuStripScatterPlot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemClearScatterPlot});
			this.contextMenuStripScatterPlot.Name = "contextMenuStripScatterPlot";
			this.contextMenuStripScatterPlot.Size = new System.Drawing.Size(102, 26);
			// 
			// toolStripMenuItemClearScatterPlot
			// 
			this.toolStripMenuItemClearScatterPlot.Name = "toolStripMenuItemClearScatterPlot";
			this.toolStripMenuItemClearScatterPlot.Size = new System.Drawing.Size(101, 22);
			this.toolStripMenuItemClearScatterPlot.Text = "Clear";
			this.toolStripMenuItemClearScatterPlot.Click += new System.EventHandler(this.toolStripMenuItemClearScatterPlot_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.groupBox1.Controls.Add(this.btnMap);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnSetCurrPosAsRef);
			this.groupBox1.Controls.Add(this.lblSVTracked);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.lblAltitude);
			this.groupBox1.Controls.Add(this.lblLongitude);
			this.groupBox1.Controls.Add(this.lblLatitude);
			this.groupBox1.Controls.Add(this.lblDOP);
			this.groupBox1.Controls.Add(this.lblUTC);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(305, 120);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Navigation Update";
			// 
			// btnMap
			// 
			this.btnMap.Image = ((System.Drawing.Image)(resources.GetObject("btnMap.Image")));
			this.btnMap.Location = new System.Drawing.Point(21, 94);
			this.btnMap.Name = "btnMap";
			this.btnMap.Size = new System.Drawing.Size(33, 24);
			this.btnMap.TabIndex = 16;
			this.btnMap.UseVisualStyleBackColor = true;
			this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(173, 100);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "Set Ref.";
			// 
			// btnSetCurrPosAsRef
			// 
			this.btnSetCurrPosAsRef.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.btnSetCurrPosAsRef.Location = new System.Drawing.Point(221, 92);
			this.btnSetCurrPosAsRef.Name = "btnSetCurrPosAsRef";
			this.btnSetCurrPosAsRef.Size = new System.Drawing.Size(55, 28);
			this.btnSetCurrPosAsRef.TabIndex = 14;
			this.btnSetCurrPosAsRef.Text = "Set";
			this.btnSetCurrPosAsRef.UseVisualStyleBackColor = false;
			this.btnSetCurrPosAsRef.Click += new System.EventHandler(this.btnSetCurrPosAsRef_Click);
			// 
			// lblSVTracked
			// 
			this.lblSVTracked.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSVTracked.Location = new System.Drawing.Point(94, 70);
			this.lblSVTracked.Name = "lblSVTracked";
			this.lblSVTracked.Size = new System.Drawing.Size(30, 18);
			this.lblSVTracked.TabIndex = 13;
			this.lblSVTracked.Text = "SV in fix";
			this.lblSVTracked.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(21, 75);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(67, 13);
			this.label13.TabIndex = 12;
			this.label13.Text = "SV Tracked:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAltitude
			// 
			this.lblAltitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAltitude.Location = new System.Drawing.Point(196, 70);
			this.lblAltitude.Name = "lblAltitude";
			this.lblAltitude.Size = new System.Drawing.Size(80, 18);
			this.lblAltitude.TabIndex = 11;
			this.lblAltitude.Text = "Altitude";
			this.lblAltitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLongitude
			// 
			this.lblLongitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLongitude.Location = new System.Drawing.Point(196, 46);
			this.lblLongitude.Name = "lblLongitude";
			this.lblLongitude.Size = new System.Drawing.Size(80, 18);
			this.lblLongitude.TabIndex = 10;
			this.lblLongitude.Text = "Longitude";
			this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLatitude
			// 
			this.lblLatitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLatitude.Location = new System.Drawing.Point(196, 22);
			this.lblLatitude.Name = "lblLatitude";
			this.lblLatitude.Size = new System.Drawing.Size(80, 18);
			this.lblLatitude.TabIndex = 9;
			this.lblLatitude.Text = "Latitude";
			this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDOP
			// 
			this.lblDOP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDOP.Location = new System.Drawing.Point(64, 46);
			this.lblDOP.Name = "lblDOP";
			this.lblDOP.Size = new System.Drawing.Size(60, 18);
			this.lblDOP.TabIndex = 8;
			this.lblDOP.Text = "DOP";
			this.lblDOP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUTC
			// 
			this.lblUTC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblUTC.Location = new System.Drawing.Point(64, 22);
			this.lblUTC.Name = "lblUTC";
			this.lblUTC.Size = new System.Drawing.Size(60, 18);
			this.lblUTC.TabIndex = 7;
			this.lblUTC.Text = "UTC";
			this.lblUTC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(164, 73);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(22, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "Alt:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(158, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(28, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Lon:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(161, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Lat:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(21, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(33, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "DOP:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "UTC:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(9, 61);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(82, 13);
			this.label8.TabIndex = 7;
			this.label8.Text = "Horizontal Error:";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.groupBox2.Controls.Add(this.lblDeltaN);
			this.groupBox2.Controls.Add(this.lblDeltaE);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.lblAvgCount);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.lblCEPError);
			this.groupBox2.Controls.Add(this.cbRefPosUsed);
			this.groupBox2.Controls.Add(this.lblRefLon);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.lblRefLat);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.lblSamples);
			this.groupBox2.Controls.Add(this.lbl2DRMSError);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(317, 7);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(333, 120);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Info";
			// 
			// lblDeltaN
			// 
			this.lblDeltaN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDeltaN.Location = new System.Drawing.Point(165, 96);
			this.lblDeltaN.Name = "lblDeltaN";
			this.lblDeltaN.Size = new System.Drawing.Size(60, 18);
			this.lblDeltaN.TabIndex = 27;
			this.lblDeltaN.Text = "DeltaN";
			this.lblDeltaN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDeltaE
			// 
			this.lblDeltaE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDeltaE.Location = new System.Drawing.Point(165, 76);
			this.lblDeltaE.Name = "lblDeltaE";
			this.lblDeltaE.Size = new System.Drawing.Size(60, 18);
			this.lblDeltaE.TabIndex = 26;
			this.lblDeltaE.Text = "DeltaE";
			this.lblDeltaE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(132, 99);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(32, 13);
			this.label17.TabIndex = 25;
			this.label17.Text = "N (m)";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(132, 79);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(31, 13);
			this.label16.TabIndex = 24;
			this.label16.Text = "E (m)";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(124, 61);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 13);
			this.label4.TabIndex = 23;
			this.label4.Text = "Offset:";
			// 
			// lblAvgCount
			// 
			this.lblAvgCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAvgCount.Location = new System.Drawing.Point(261, 35);
			this.lblAvgCount.Name = "lblAvgCount";
			this.lblAvgCount.Size = new System.Drawing.Size(60, 18);
			this.lblAvgCount.TabIndex = 22;
			this.lblAvgCount.Text = "Avg Count";
			this.lblAvgCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(15, 99);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(42, 13);
			this.label15.TabIndex = 21;
			this.label15.Text = "CEP(m)";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCEPError
			// 
			this.lblCEPError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCEPError.Location = new System.Drawing.Point(75, 96);
			this.lblCEPError.Name = "lblCEPError";
			this.lblCEPError.Size = new System.Drawing.Size(50, 18);
			this.lblCEPError.TabIndex = 20;
			this.lblCEPError.Text = "CEP";
			this.lblCEPError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbRefPosUsed
			// 
			this.cbRefPosUsed.AutoSize = true;
			this.cbRefPosUsed.Location = new System.Drawing.Point(19, 19);
			this.cbRefPosUsed.Name = "cbRefPosUsed";
			this.cbRefPosUsed.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbRefPosUsed.Size = new System.Drawing.Size(45, 17);
			this.cbRefPosUsed.TabIndex = 19;
			this.cbRefPosUsed.Text = "Use";
			this.cbRefPosUsed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbRefPosUsed.UseVisualStyleBackColor = true;
			this.cbRefPosUsed.CheckedChanged += new System.EventHandler(this.cbRefPosUsed_CheckStateChanged);
			// 
			// lblRefLon
			// 
			this.lblRefLon.Location = new System.Drawing.Point(115, 35);
			this.lblRefLon.Name = "lblRefLon";
			this.lblRefLon.Size = new System.Drawing.Size(70, 18);
			this.lblRefLon.TabIndex = 18;
			this.lblRefLon.Text = "Lon value";
			this.lblRefLon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(67, 38);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 13);
			this.label11.TabIndex = 17;
			this.label11.Text = "Ref Lon:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(67, 19);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(45, 13);
			this.label12.TabIndex = 16;
			this.label12.Text = "Ref Lat:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRefLat
			// 
			this.lblRefLat.Location = new System.Drawing.Point(115, 16);
			this.lblRefLat.Name = "lblRefLat";
			this.lblRefLat.Size = new System.Drawing.Size(70, 18);
			this.lblRefLat.TabIndex = 15;
			this.lblRefLat.Text = "Lat value";
			this.lblRefLat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(15, 79);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 13);
			this.label10.TabIndex = 11;
			this.label10.Text = "2DRMS(m)";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSamples
			// 
			this.lblSamples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSamples.Location = new System.Drawing.Point(195, 35);
			this.lblSamples.Name = "lblSamples";
			this.lblSamples.Size = new System.Drawing.Size(60, 18);
			this.lblSamples.TabIndex = 10;
			this.lblSamples.Text = "Samples";
			this.lblSamples.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl2DRMSError
			// 
			this.lbl2DRMSError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl2DRMSError.Location = new System.Drawing.Point(75, 76);
			this.lbl2DRMSError.Name = "lbl2DRMSError";
			this.lbl2DRMSError.Size = new System.Drawing.Size(50, 18);
			this.lbl2DRMSError.TabIndex = 9;
			this.lbl2DRMSError.Text = "Hor Err";
			this.lbl2DRMSError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(195, 19);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(50, 13);
			this.label9.TabIndex = 8;
			this.label9.Text = "Samples:";
			// 
			// ScatterPlot
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(656, 657);
			this.ContextMenuStrip = this.contextMenuStripScatterPlot;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureScatterPlot);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ScatterPlot";
			this.Text = "Scatter Plot";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScatterPlot_FormClosing);
			this.Load += new System.EventHandler(this.ScatterPlot_Load);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureScatterPlot_MouseWheel);
			((System.ComponentModel.ISupportInitialize)(this.pictureScatterPlot)).EndInit();
			this.contextMenuStripScatterPlot.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Load is the point where initPlot creates the position objects, so parser updates must
		/// not arrive before it.
		/// </summary>
		private void ScatterPlot_Load(object sender, EventArgs e)
		{
			initPlot();
		}

		private void initPlot()
		{
			// ResetData and Add dereference these objects, so they must exist before the ResetData
			// call below.
			m_posAverage = new CScatterPlotPosition();
			m_posUserReferencePosition = new CScatterPlotPosition(); 
			m_posReferencePosition = new CScatterPlotPosition();
			m_posPrevPosition = new CScatterPlotPosition();
			m_sppCurrent = new CGPSPositionLLA();
			m_expPosFor2DRMS = new CGPSPositionLLA();
			lblUTC.Text = "";
			lblDOP.Text = "";
			lblSVTracked.Text = "";
			lblLatitude.Text = "";
			lblLongitude.Text = "";
			lblAltitude.Text = "";
			lblRefLat.Text = "";
			lblRefLon.Text = "";		 
			lbl2DRMSError.Text = "";
			lblCEPError.Text = "";
			lblDeltaE.Text ="";
			lblDeltaN.Text = "";
			lblSamples.Text = "";
			lblAvgCount.Text = "";
			// ResetData calls UpdateMaxMin while m_dScaleM is still unset; the box is recomputed
			// below once the scale is 100 metres.
			ResetData(0);
			// The map button is visible only when m_EngRun is true.
			btnMap.Visible = m_EngRun;
			m_dScaleM = 100;
			UpdateMaxMin(m_posReferencePosition); 
			// A valid fixed reference is applied at once; otherwise the first fix to arrive
			// becomes the centre.
			if (m_RefAsDef == true)
			{
				SetReferencePos(m_Lat, m_Lon, true);
				SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_FIXED, 0); // reference position fixed
			}
			else
			{
				SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_AVERAGED, 0); // averaged position (auto update)
			}
			m_lHDOPThreshold = 300;
			// Fits the bounding box onto the picture box at the current size.
			CalculateRatio(m_MapInfo, this.pictureScatterPlot, m_lMaxLat, m_lMaxLon, m_lMinLat, m_lMinLon);

			m_nPositionCount = 0; //startup
			plotImage.Initialize();
			m_TailPosIndx = 0;
			// Allows ScatterPlot_Paint to draw from now on.
			m_InProgress = true;
		}

		/// <summary>
		/// Fits the box into a centred square whose side is the picture's shorter side. For a
		/// 655×522 picture, nSize is 522 and the X offset is Left + 327 − 261 = Left + 66. dXRatio
		/// gives pixels per microdegree of longitude. dYRatio scales it by the length of 10° of
		/// latitude over 10° of longitude at the box's south-west corner, so both axes have the
		/// same ground scale (about 1 at the equator and about 2 at 60°).
		/// </summary>
		private void CalculateRatio(CVGPSMapInfo MapInfo, PictureBox pRect, int lMaxLat, int lMaxLon, int lMinLat, int lMinLon)
		{
			double dTemp;
			int nSize;

			double dCrtLon,dTryLon; // current longitude value
			double dCrtLat; // current latitude value (fixed)
			double RNN;

			// A zero span gives a ratio of 0 instead of a division by zero.
			double dXRatio, dYRatio, dDifLonTotal = Math.Abs(lMaxLon -lMinLon);
			MapInfo.m_nXOffset = MapInfo.m_nYOffset= 0;
			if (pRect.Width > pRect.Height)
			{
				nSize = pRect.Height;
				dTemp = ((pRect.Width / 2) - (pRect.Height / 2));
				MapInfo.m_nXOffset = pRect.Left + (int)dTemp;
			}
			else
			{
				nSize = pRect.Width;
				dTemp = ((pRect.Height / 2) );
				MapInfo.m_nYOffset = (int) dTemp - (pRect.Width/2);
			}

			// Converts microdegrees to degrees for the distance calls.
			dCrtLon = lMinLon / 1e6;
			dCrtLat = lMinLat / 1e6;
			dTryLon = VGPSDistance(dCrtLon, dCrtLat, dCrtLon + 10.0, dCrtLat);
			// At a pole, 10° of longitude has zero length, so the ratio falls back to 1.
			if (dTryLon != 0)
				RNN = VGPSDistance(dCrtLon, dCrtLat, dCrtLon, dCrtLat + 10.0) / dTryLon;
			else
				RNN = 1.0;
			if (dDifLonTotal > 0)
				dXRatio = nSize / dDifLonTotal;
			else
				dXRatio = 0;

			dYRatio = dXRatio * RNN;
			MapInfo.m_dXRatio = dXRatio;
			MapInfo.m_dYRatio = dYRatio;
			MapInfo.m_lLatMax = lMaxLat;
			MapInfo.m_lLatMin = lMinLat;
			MapInfo.m_lLonMax = lMaxLon;
			MapInfo.m_lLonMin = lMinLon;
			MapInfo.m_Rect = pRect;
		}
		/// <summary>
		/// Haversine great-circle distance in kilometres (arguments are longitude first, then
		/// latitude). It uses the square of cos(first latitude) in place of cos(lat1)·cos(lat2),
		/// which matches when both latitudes are equal. Example: 10° of longitude at latitude 0
		/// gives 2·6372.8·asin(sin 5°) ≈ 1112 km.
		/// </summary>
		private double VGPSDistance(double _dLon1, double _dLat1, double _dLon2, double _dLat2)
		{
			double y;
			double RKilometers;
			double yDist = Math.Sin((_dLat1 - _dLat2) * (Math.PI / 180.0) / 2);
			double xDist = Math.Sin((_dLon1 - _dLon2) * (Math.PI / 180.0) / 2);
			RKilometers = 6372.797560856;
			y = Math.Cos(_dLat1 * (Math.PI / 180.0));
			return Math.Asin(Math.Sqrt(y * y * xDist * xDist + yDist * yDist)) * 2.0 * RKilometers;
		}
		/// <summary>
		/// Same formula as above, taking a latitude and the latitude and longitude differences in
		/// degrees.
		/// </summary>
		private double VGPSDistance(double dLat, double dDiffLat, double dDiffLon)
		{
			double y;
			double RKilometers;
			double yDist = Math.Sin(dDiffLat * (Math.PI / 180.0) / 2);
			double xDist = Math.Sin(dDiffLon * (Math.PI / 180.0) / 2);
			RKilometers = 6372.797560856;
			y = Math.Cos(dLat * (Math.PI / 180.0));
			return Math.Asin(Math.Sqrt(y * y * xDist * xDist + yDist * yDist)) * 2.0 * RKilometers;
		}
		/// <summary>
		/// Direct geodesic problem solved with Vincenty's iterative formulae. It takes a start
		/// point in degrees, a bearing in degrees clockwise from north and a distance, and returns
		/// the end point in degrees.
		/// </summary>
		private void CalculateEndingGlobalCoordinates(double dLat, double dLon, double dBering, double distance, out double pdLat, out double pdLon)
		{
			double brng = dBering * (Math.PI / 180);
			double cosBrng = Math.Cos(brng);
			double sinBrng = Math.Sin(brng);
			double tanU1 = Math.Tan(dLat * (Math.PI / 180)) * 0.9966471893352525;
			double cosU1 = 1.0 / Math.Sqrt(tanU1 * tanU1 + 1.0);
			double sinU1 = cosU1 * tanU1;
			double sigma1 = Math.Atan2(tanU1, cosBrng);
			double sinAlpha = cosU1 * sinBrng;
			double sinAlphaSq = sinAlpha * sinAlpha;
			double cosSqAlpha = 1.0 - sinAlphaSq;
			double uSq = cosSqAlpha * 2.723316066819453e+11 / 4.0408299984087055e+13;
			double B = (((74.0 - uSq * 47.0) * uSq - 128.0) * uSq + 256.0) * (uSq * 0.0009765625);
			double A = (((320.0 - uSq * 175.0) * uSq - 768.0) * uSq + 4096.0) * (uSq * 6.103515625e-05) + 1.0;
			double sigmaStart = distance / (A * 6.3567523142e+06);
			double twoSigma1 = sigma1 * 2.0;
			double cos2SigmaM = Math.Cos(twoSigma1 + sigmaStart);
			double cos2SigmaMSq = cos2SigmaM * cos2SigmaM;
			double sinSigma = Math.Sin(sigmaStart);
			double B6 = B / 6.0;
			double B4 = B * 0.25;
			double sigma = ((Math.Cos(sigmaStart) * (cos2SigmaMSq * 2 - 1) - (sinSigma * 4 * sinSigma - 3) * (B6 * cos2SigmaM) * (cos2SigmaMSq * 4 - 3)) * B4 + cos2SigmaM) * (sinSigma * B) + sigmaStart;
			double sigmaPrev;
			// The loop refines sigma until one step changes it by less than 1e-13 radians; it is
			// skipped when the first refinement is already within that bound.
			if (!(Math.Abs(sigma - sigmaStart) < 1e-13))
				do
				{
					sigmaPrev = sigma;
					cos2SigmaM = Math.Cos(twoSigma1 + sigma);
					cos2SigmaMSq = cos2SigmaM * cos2SigmaM;
					sinSigma = Math.Sin(sigma);
					sigma = ((Math.Cos(sigma) * (cos2SigmaMSq * 2 - 1) - (sinSigma * 4 * sinSigma - 3) * (B6 * cos2SigmaM) * (cos2SigmaMSq * 4 - 3)) * B4 + cos2SigmaM) * (sinSigma * B) + sigmaStart;
				}
				while (!(Math.Abs(sigma - sigmaPrev) < 1e-13));

			cos2SigmaM = Math.Cos(twoSigma1 + sigma);
			double cosSigma = Math.Cos(sigma);
			sinSigma = Math.Sin(sigma);
			double C = ((4.0 - cosSqAlpha * 3.0) * 0.0033528106647474805 + 4.0) * (cosSqAlpha * 0.00020955066654671753);
			double sinSigmaSinU1 = sinSigma * sinU1;
			double cosSigmaCosU1 = cosSigma * cosU1;
			// 57.29577951308232 is 180/π and converts the results back to degrees.
			pdLat = Math.Atan2(sinSigma * cosU1 * cosBrng + cosSigma * sinU1, Math.Sqrt(Math.Pow(sinSigmaSinU1 - cosSigmaCosU1 * cosBrng, 2) + sinAlphaSq) * 0.9966471893352525) * 57.29577951308232;
			pdLon = (Math.Atan2(sinSigma * sinBrng, cosSigmaCosU1 - sinSigmaSinU1 * cosBrng) - (((cos2SigmaM * cos2SigmaM * 2.0 - 1.0) * (C * cosSigma) + cos2SigmaM) * (C * sinSigma) + sigma) * ((1.0 - C) * 0.0033528106647474805 * sinAlpha) + (dLon * (Math.PI / 180))) * 57.29577951308232;

		}
		/// <summary>
		/// Empties both lists, clears the image and zeroes the counters and averages. It keeps the
		/// box on the current reference and repaints at once through Refresh.
		/// </summary>
		public void ResetData(int bRedraw)
		{
			m_listPosition.Clear();
			m_listPanel.Clear();
			UpdateMaxMin(m_posReferencePosition);
			if (this.plotImage != null)
				this.plotImage.Clear();
			m_TailPosIndx = 0;
			m_nPositionCount = 0;
			m_AvgSqrdDeltaX = 0.0;
			m_AvgSqrdDeltaY = 0.0;
			m_AvgCount = 0;
			m_AvgLatitude = 0.0;
			m_AvgLongitude = 0;
			// Zeroing in place also zeroes m_posReferencePosition when user-specified mode has
			// made the two the same object.
			m_posAverage.m_lAltitude = 0;
			m_posAverage.m_lLatitude = 0;
			m_posAverage.m_lLongitude = 0;
			m_NewPlot = true;
			Refresh();
		}
		/// <summary>
		/// Builds the box from two points at m_dScaleM from the centre, on bearings 315°
		/// (north-west) and 135° (south-east). The comparisons sort each axis into max and min, so
		/// the box is ordered whatever the signs of the coordinates.
		/// </summary>
		public void UpdateMaxMin(CScatterPlotPosition Position)
		{
			CScatterPlotPosition tmpPos, tmpPos2;
			int tmpLatMax, tmpLatMin, tmpLonMax, tmpLonMin;

			tmpPos = CVGPSGetLatLonFromDistance(Position, m_dScaleM, 315.0);
			tmpPos2 = CVGPSGetLatLonFromDistance(Position, m_dScaleM, 135.0);
			tmpLatMax = tmpPos.m_lLatitude;
			tmpLatMin = tmpPos2.m_lLatitude;
			if (tmpLatMax > tmpLatMin) m_lMaxLat = tmpLatMax; else m_lMaxLat = tmpLatMin;
			if (tmpLatMax > tmpLatMin) m_lMinLat = tmpLatMin; else m_lMinLat = tmpLatMax;
			tmpLonMax = tmpPos.m_lLongitude;
			tmpLonMin = tmpPos2.m_lLongitude;
			if (tmpLonMax > tmpLonMin) m_lMaxLon = tmpLonMax; else m_lMaxLon = tmpLonMin;
			if (tmpLonMax > tmpLonMin) m_lMinLon = tmpLonMin; else m_lMinLon = tmpLonMax;
		}
		//****************Events mouse***************//

		private void pictureScatterPlot_Resize(object sender, EventArgs e)
		{
			// The plot is laid out for the picture's size, so it is drawn again in full.
			m_NewPlot = true;
			m_NewData = true;
			this.Refresh();
		}

		/// <summary>
		/// Forwards the closing notice only when something has subscribed.
		/// </summary>
		private void ScatterPlot_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (ScatterPlotClosingEvent != null)
				ScatterPlotClosingEvent(this, e);
		}

		/// <summary>
		/// Casting truncates toward zero. For example, latitude 45.1234567 becomes 45123456
		/// microdegrees and HDOP 1.25 becomes 125.
		/// </summary>
		private void Add(double dLat, double dLon, double dAlt, double dHDOP, double dVDOP, int bRedraw)
		{
			CScatterPlotPosition c;
			CScatterPlotPosition Position;
			CGPSPositionLLA tmpPos;
			int nLatitude, nLongitude, nAltitude, nHDOP, nVDOP;
			nLatitude = (int)(dLat * 1000000);
			nLongitude = (int)(dLon * 1000000);
			nHDOP = (int)(dHDOP * 100);
			nVDOP = (int)(dVDOP * 100);
			nAltitude = (int)(dAlt * 1000);


			// c serves as the re-centre candidate and as m_sppCurrent, while the list receives a
			// separate object with the same values.
			c = new CScatterPlotPosition(nLatitude,
												nLongitude,
												nAltitude,
												nHDOP,
												nVDOP);
			int nCnt = m_listPosition.Count;


			// daca noul punct pentru referinta este centrat (tail+1),
			// punctul nou va fi centrul
			// vechiul centru va avea nevoie de reinitializare
			switch (m_nReferencePositionMode)
			{
				case SPW_REF_POS_MODE.SPW_REF_POS_AVERAGED:
					// m_bCenterNextPos is raised by SetReferencePositionMode. In averaged mode the
					// first fix after a mode change becomes the plot centre and the 2DRMS
					// reference, and the old centre is kept in m_posPrevPosition.
					if (1 == m_bCenterNextPos)
					{
						m_bCenterNextPos = 0;
						m_posPrevPosition = m_posReferencePosition;
						m_posReferencePosition = c;
						tmpPos = CGPSPositionLLA.GetPositionLLA(c);
						m_expPosFor2DRMS = tmpPos;

						SetRefPosUTM(tmpPos.m_dLongitude, tmpPos. m_dLatitude);
						UpdateMaxMin(c);
					}
					break;
				case SPW_REF_POS_MODE.SPW_REF_POS_USER_SPECIFIED:
					// Centres on m_posAverage as set by SetAvgPosition, sharing that object rather
					// than copying it.
					if (1 == m_bCenterNextPos)
					{
						m_bCenterNextPos = 0;
						m_posReferencePosition = m_posAverage;
						tmpPos = CGPSPositionLLA.GetPositionLLA(m_posAverage);
						m_expPosFor2DRMS = tmpPos;
						SetRefPosUTM(tmpPos.m_dLongitude, tmpPos.m_dLatitude);
						UpdateMaxMin(m_posReferencePosition);
					}
					break;
				case SPW_REF_POS_MODE.SPW_REF_POS_FIXED:
					// Centres on the user reference parsed by SetReferencePos.
					if (1 == m_bCenterNextPos)
					{
						m_bCenterNextPos = 0;
						m_posReferencePosition = m_posUserReferencePosition;
						tmpPos = CGPSPositionLLA.GetPositionLLA(m_posUserReferencePosition);
						m_expPosFor2DRMS = tmpPos;
						SetRefPosUTM(tmpPos.m_dLongitude, tmpPos. m_dLatitude);
						UpdateMaxMin(m_posReferencePosition);
					}
					break;
			}
			// nCnt is taken before the add, so the list reaches 3601 entries; after that, each
			// call drops the oldest and adds one.
			if (nCnt > 3600)
			{
				m_listPosition.RemoveAt(0);			
			}
			Position = new CScatterPlotPosition(nLatitude,
												nLongitude,
												nAltitude,
												nHDOP,
												nVDOP);
			m_listPosition.Add(Position);
			// Once the list is full, each add shifts every index down by one, so the tail index is
			// pulled back to Count − 2.
			if (m_listPosition.Count >= 3600)
				if (m_TailPosIndx >= m_listPosition.Count - 1)
					m_TailPosIndx = m_listPosition.Count - 2;
			
			m_sppCurrent= CGPSPositionLLA.GetPositionLLA(c);
			m_nPositionCount++;

		}

		/// <summary>
		/// One panel entry per fix (time and satellites in use), capped at 3600 entries.
		/// </summary>
		private void populatePanel(int hour, int minute, int sec, int svTracked)
		{
			CScatterPlotPanel Panel = new CScatterPlotPanel(hour, minute, sec, svTracked);
			m_listPanel.Add(Panel);
			if (m_listPanel.Count > 3600)
			  m_listPanel.RemoveAt(0);
		}

		/// <summary>
		/// Changes the box only; CalculateRatio is not rerun here.
		/// </summary>
		private void SetScale(double dScale, int bRedraw)
		{
			m_dScaleM = dScale;
			UpdateMaxMin(m_posReferencePosition);
		}
		/// <summary>
		/// Replaces the object, so an earlier reference that shared the old m_posAverage keeps its
		/// old values.
		/// </summary>
		private void SetAvgPosition(double dLatitude, double dLongitude, double dAltitude, int bRedraw)
		{
			m_posAverage = new CScatterPlotPosition((int)(dLatitude * 1000000), (int)(dLongitude * 1000000), 0, 0, 0);
		}
		/// <summary>
		/// Only records the mode; the plot re-centres on the next Add.
		/// </summary>
		private void SetReferencePositionMode(SPW_REF_POS_MODE nMode, int bRedraw)
		{ // mode can be: fixed point(user specified) or a moving averaged point
			m_nReferencePositionMode = nMode;
			m_bCenterNextPos = 1;
		}
		private void SetRefPosition(CScatterPlotPosition pos)
		{
			m_posReferencePosition = pos;
			UpdateMaxMin(pos);
		}
		/// <summary>
		/// Redraws axes and rings first, then data, only when their flags are raised; otherwise it
		/// just shows the cached image.
		/// </summary>
		private void ScatterPlot_Paint(object sender, PaintEventArgs e)
		{
			if (m_InProgress == true)
			{
				if (m_NewPlot == true)
				{
					ScatterPlot_DrawAxesRings();
					m_NewPlot = false;
				}
				if (m_NewData == true)
				{
					ScatterPlot_DrawData();
					m_NewData = false;
				}
				Rectangle rectWin = pictureScatterPlot.ClientRectangle;
				plotImage.ShowImage(e.Graphics, rectWin, 0);
			}
		}
		/// <summary>
		/// Converts degrees to UTM easting and northing, rounded to 0.01. For longitude 23.6, the
		/// zone is floor(3.93 + 31) = 34 and the central meridian is 34·6 − 183 = 21°. If either
		/// input is exactly 0, both outputs are 0.
		/// </summary>
		private void GetUTMPosFromLLADeg(out double north, out double east, double lon, double lat)
		{
			double UTMEasting = 0;
			double UTMNorthing = 0;
			if (lat != 0.0 && lon != 0.0)
			{
				// The latitude bands are 8° wide; the band letter is used only for the hemisphere
				// test below.
				double zone = Math.Floor((lon / 6.0) + 31.0);
				sbyte charZone;
				if (lat < -72.0)
					charZone = (sbyte)'C';
				else
					if (lat < -64.0)
						charZone = (sbyte)'D';
					else
						if (lat < -56.0)
							charZone = (sbyte)'E';
						else
							if (lat < -48.0)
								charZone = (sbyte)'F';
							else
								if (lat < -40.0)
									charZone = (sbyte)'G';
								else
									if (lat < -32.0)
										charZone = (sbyte)'H';
									else
										if (lat < -24.0)
											charZone = (sbyte)'J';
										else
											if (lat < -16.0)
												charZone = (sbyte)'K';
											else
												if (lat < -8.0)
													charZone = (sbyte)'L';
												else
													if (lat < 0.0)
														charZone = (sbyte)'M';
													else
														if (lat < 8.0)
															charZone = (sbyte)'N';
														else
															if (lat < 16.0)
																charZone = (sbyte)'P';
															else
																if (lat < 24.0)
																	charZone = (sbyte)'Q';
																else
																	if (lat < 32.0)
																		charZone = (sbyte)'R';
																	else
																		if (lat < 40.0)
																			charZone = (sbyte)'S';
																		else
																			if (lat < 48.0)
																				charZone = (sbyte)'T';
																			else
																				if (lat < 56.0)
																					charZone = (sbyte)'U';
																				else
																					if (lat < 64.0)
																						charZone = (sbyte)'V';
																					else
																						if (lat < 72.0)
																							charZone = (sbyte)'W';
																						else
																							charZone = (sbyte)'X';
				double tMeridian =((zone * 6.0) - 183.0)*(Math.PI/180.0);
				double longtmp = lon * (Math.PI / 180.0);
				double difl = longtmp - tMeridian;
				double lat_deg = lat * (Math.PI / 180.0);
				double temp1 = Math.Sin(difl) * Math.Cos(lat_deg)+1.0;
				double temp2 = Math.Log(temp1 / (1.0 - Math.Sin(difl) * Math.Cos(lat_deg))) * 0.5;
				double eta = Math.Pow(temp2, 2) * (Math.Pow(0.0820944379, 2) * 0.5);
				double tempx = eta * Math.Pow(Math.Cos(lat_deg),2) / 3.0+1.0;
				double suramare = Math.Log((Math.Sin(difl) * Math.Cos(lat_deg) +1.0)/ (1.0 - Math.Sin(difl) * Math.Cos(lat_deg))) * 0.5 * 0.9996 * 6399593.62;
				// 500000 is the UTM false easting.
				double RN = (suramare / Math.Pow(Math.Pow(Math.Cos(lat_deg),2) 
					* Math.Pow(0.0820944379, 2) + 1, 0.5) * tempx + 500000.0);
				UTMEasting=(Math.Round(RN*100)) * .01;

				double RE=(Math.Pow(Math.Log((Math.Sin(difl) * Math.Cos(lat_deg)+1.0) / (1.0 - Math.Sin(difl) * Math.Cos(lat_deg))) * 0.5, 2) * 0.003369748371 * Math.Pow(Math.Cos(lat_deg),2))
					+1.0;
				double temp4=(Math.Atan(Math.Tan(lat_deg)/Math.Cos(difl))-lat_deg)*0.9996*6399593.625;
				double x=(temp4/Math.Sqrt(Math.Pow(Math.Cos(lat_deg),2)*0.006739496742+1.0))*RE;
				double othercoef=lat*2.0*(Math.PI / 180.0);
				double tempi=Math.Pow(Math.Cos(lat_deg),2)*Math.Sin(othercoef);
				double tempii=((Math.Sin(othercoef)*0.5+lat_deg)*3.0+tempi)*4.258201531E-05*0.25;
				double helperi=lat_deg-(Math.Sin(othercoef)*0.5+lat_deg)*0.005054622556+tempii;
				double tempiii=Math.Pow(Math.Cos(lat_deg),2)*Math.Sin(othercoef);
				double tempvi=Math.Pow(Math.Cos(lat_deg),2)*tempiii;
				double tempv=Math.Pow(Math.Cos(lat_deg),2)*Math.Sin(othercoef);
				UTMNorthing= ((helperi - ((((Math.Sin(othercoef)*0.5+lat_deg)*3.0+tempv)*5.0*0.25+tempvi)*1.674057895E-07)/3.0)* 6397033.78755
					+x);
				// Bands C to M lie south of the equator and receive the 10,000,000 false northing.
				if(charZone<='M')
					UTMNorthing+=1E+07;
				UTMNorthing=(Math.Round(UTMNorthing*100)) * .01;

			}
			east = UTMEasting;
			north = UTMNorthing;
		}
		/// <summary>
		/// Adds a fix only when the parser flags a new GGA sentence, pairing it with the latest GSA
		/// DOP values. Errors are reported in a message box and are not rethrown.
		/// </summary>
		public void UpdateScatterPlot(ref CNMEAParserWin32 nmeaparser)
		{
			NP_DATA_GGA GGA;
			NP_DATA_GSA GSA;
			try
			{
				nmeaparser.GetGGAData(out GGA);
				nmeaparser.GetGSAData(out GSA);
				if (GGA.bNewGGA != 0)  // non-zero means there is a new one.
				{
					Add(GGA.dLatitude, GGA.dLongitude, GGA.dAltitudeEllipsoid, GSA.dHDOP, GSA.dVDOP, 1);
					populatePanel(GGA.nHour, GGA.nMinute, GGA.nSecond, GGA.nNumOfSatsInUse);
					// Clearing the flag stops the same sentence from being added on the next call.
					nmeaparser.SetNewGGA(0);
					ScatterPlot_UpdatePanel();
					m_NewData = true;
				}
				// Repaints on every call, including calls with no new fix.
				this.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show("UpdateScatterPlot Error: " + "\r\n" + this.GetType().FullName + " " + ex.Message);
			}
		}
		
		/// <summary>
		/// Unchecking the box runs its handler only if it was checked, and that handler resets the
		/// plot and selects averaged mode again.
		/// </summary>
		private void toolStripMenuItemClearScatterPlot_Click(object sender, EventArgs e)
		{
			ResetData(0);
			SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_AVERAGED, 1);
			cbRefPosUsed.Checked = false;
		}
		public void SetReferencePos(String lat, String lon, bool set)
		{
			lblRefLat.Text = lat;
			lblRefLon.Text = lon;
			m_Lat = lat;
			m_Lon = lon;
			// Changing the check state runs cbRefPosUsed_CheckStateChanged.
			cbRefPosUsed.Checked = set;
			if (m_posUserReferencePosition != null)
			{
				if (PriraLorFuncs.IsDigitOnly(lat) == 1 && PriraLorFuncs.IsDigitOnly(lon) == 1)
				{
					m_posUserReferencePosition.m_lLatitude = (int)(Convert.ToDouble(lat) * 1000000);
					m_posUserReferencePosition.m_lLongitude = (int)(Convert.ToDouble(lon) * 1000000);
					SetRefPosition(m_posUserReferencePosition);
					SetRefPosUTM(Convert.ToDouble(lon), Convert.ToDouble(lat));
					if (set == true)
					{
						this.Refresh();
					}

				}
			}

		}
		/// <summary>
		/// Each change resets the data. Checking selects fixed mode when the stored strings are
		/// valid, and unchecking selects averaged mode.
		/// </summary>
		private void cbRefPosUsed_CheckStateChanged(object sender, EventArgs e)
		{
			bool Checked = cbRefPosUsed.Checked;
			try
			{
				m_RefAsDef = Checked;
				ResetData(0);
				if (m_RefAsDef == true)
				{
					if (PriraLorFuncs.IsDigitOnly(m_Lat) == 1 && PriraLorFuncs.IsDigitOnly(m_Lon) == 1)
					{
						SetReferencePos(m_Lat, m_Lon, m_RefAsDef);
						SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_FIXED, 0); // reference position fixed
					}
					else
					{
						// Unchecking runs this handler again with false, which resets the plot and
						// selects averaged mode before the message shows.
						cbRefPosUsed.Checked = false;
						m_RefAsDef = cbRefPosUsed.Checked;
						MessageBox.Show("Reference position is found empty!\n", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					}
				}
				else
				{
					SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_AVERAGED, 0); // averaged position (auto update)
				}
				m_NewPlot = true;
				Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show("RefPosUsed_CheckState Error: " + "\r\n" + this.GetType().FullName + " " + ex.Message);
			}

		}

		private void btnSetCurrPosAsRef_Click(object sender, EventArgs e)
		{

			// Takes the reference from the text of the current-fix labels.
			m_Lat = lblLatitude.Text;
			m_Lon = lblLongitude.Text;
			cbRefPosUsed.Checked = true;
			// The check box handler unchecks the box when the labels hold no position yet.
			if (cbRefPosUsed.Checked == false)
				return;
			ResetData(0);
			SetReferencePos(m_Lat, m_Lon, true);
			SetReferencePositionMode(SPW_REF_POS_MODE.SPW_REF_POS_FIXED, 0); // reference position fixed
			m_NewPlot = true;
			Refresh();
			ReferencePosEventArgs args = new ReferencePosEventArgs(m_Lat, m_Lon, true, true);
			if (SetCurrPosAsRefEvent != null)
				SetCurrPosAsRefEvent(this, args);

		}

		/// <summary>
		/// Sends the current-fix label text without changing the plot.
		/// </summary>
		private void btnMap_Click(object sender, EventArgs e)
		{
			string lat = lblLatitude.Text;
			string lon = lblLongitude.Text;
			ReferencePosEventArgs args = new ReferencePosEventArgs(lat, lon, true, true);
			if (LaunchMapwithInitEvent != null)
				LaunchMapwithInitEvent(this, args);
		}
		/// <summary>
		/// base.Dispose runs in finally, so the form is released even if freeing its own resources
		/// throws.
		/// </summary>
		protected override void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					DisposeComponent();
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

	}

	/// <summary>
	/// FIXED is 0, the default value, so m_nReferencePositionMode reads as FIXED until initPlot
	/// sets a mode.
	/// </summary>
	public enum SPW_REF_POS_MODE
	{
		SPW_REF_POS_FIXED = 0,
		SPW_REF_POS_AVERAGED,
		SPW_REF_POS_USER_SPECIFIED
	}
}
