using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace PriraLor
{
	public partial class MainForm : Form
	{
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commPortStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replayFileStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.logFileRecordStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCloseStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.productsStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sessionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.convertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.engineeringToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nMEAMonitorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signalQualityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AzimuthElevationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScatterPlotMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataOverviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataChartsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.customMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.recordPlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slowPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fastPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopReplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.userCommandsManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdsCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdsLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.dRControlPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moDDRControlPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ePOHostManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToNMEAProtoToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.commandsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem0 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem0 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdDescrItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicCmdNMEAItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.UserCmdsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem0 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem0 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdDescrItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCmdNMEAItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referencePositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.loopItTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navStateTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.speSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CascadeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TitleHorizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TitleVerticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.factoryDefaultLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.usersManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.connectToGPSStripButton = new System.Windows.Forms.ToolStripButton();
            this.replayFileStripButton = new System.Windows.Forms.ToolStripButton();
            this.disconnectFromGPSStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.rewindStripButton = new System.Windows.Forms.ToolStripButton();
            this.pauseContinueStripButton = new System.Windows.Forms.ToolStripButton();
            this.PlayStopStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.logFileRecordStripButton = new System.Windows.Forms.ToolStripButton();
            this.logFileStopStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.StatusStripButton = new System.Windows.Forms.ToolStripButton();
            this.NMEAMonitorStripButton = new System.Windows.Forms.ToolStripButton();
            this.SignalQualityStripButton = new System.Windows.Forms.ToolStripButton();
            this.AzimuthStripButton = new System.Windows.Forms.ToolStripButton();
            this.ScatterPlotStripButton = new System.Windows.Forms.ToolStripButton();
            this.DataOverviewStripButton = new System.Windows.Forms.ToolStripButton();
            this.DataChartStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.hotStripLabel = new System.Windows.Forms.ToolStripButton();
            this.warmStripLabel = new System.Windows.Forms.ToolStripButton();
            this.ColdStripLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainWndStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainWndStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openUserCmdsDlg = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.mainWndStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.viewMenuItem,
            this.toolsMenuItem,
            this.commandsMenuItem,
            this.testToolStripMenuItem,
            this.WindowMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1192, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commPortStripMenuItem,
            this.replayFileStripMenuItem,
            this.disconnectStripMenuItem,
            this.toolStripSeparator9,
            this.logFileRecordStripMenuItem,
            this.fileCloseStripMenuItem,
            this.toolStripSeparator10,
            this.productsStripMenuItem,
            this.sessionsToolStripMenuItem,
            this.toolStripSeparator11,
            this.convertToolStripMenuItem,
            this.engineeringToolsToolStripMenuItem,
            this.toolStripSeparator19,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(49, 20);
            this.fileMenuItem.Text = "&Setup";
            // 
            // commPortStripMenuItem
            // 
            this.commPortStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("commPortStripMenuItem.Image")));
            this.commPortStripMenuItem.Name = "commPortStripMenuItem";
            this.commPortStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.commPortStripMenuItem.Text = "Comm Port";
            this.commPortStripMenuItem.Click += new System.EventHandler(this.commPortStripMenuItem_Click);
            // 
            // replayFileStripMenuItem
            // 
            this.replayFileStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("replayFileStripMenuItem.Image")));
            this.replayFileStripMenuItem.Name = "replayFileStripMenuItem";
            this.replayFileStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.replayFileStripMenuItem.Text = "Replay";
            this.replayFileStripMenuItem.Click += new System.EventHandler(this.replayFileStripButton_Click);
            // 
            // disconnectStripMenuItem
            // 
            this.disconnectStripMenuItem.Checked = true;
            this.disconnectStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.disconnectStripMenuItem.Enabled = false;
            this.disconnectStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("disconnectStripMenuItem.Image")));
            this.disconnectStripMenuItem.Name = "disconnectStripMenuItem";
            this.disconnectStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.disconnectStripMenuItem.Text = "Disconnect";
            this.disconnectStripMenuItem.Click += new System.EventHandler(this.disconnectStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(166, 6);
            // 
            // logFileRecordStripMenuItem
            // 
            this.logFileRecordStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("logFileRecordStripMenuItem.Image")));
            this.logFileRecordStripMenuItem.Name = "logFileRecordStripMenuItem";
            this.logFileRecordStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.logFileRecordStripMenuItem.Text = "Start Log";
            this.logFileRecordStripMenuItem.Click += new System.EventHandler(this.logFileRecordStripMenuItem_Click);
            // 
            // fileCloseStripMenuItem
            // 
            this.fileCloseStripMenuItem.Enabled = false;
            this.fileCloseStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCloseStripMenuItem.Image")));
            this.fileCloseStripMenuItem.Name = "fileCloseStripMenuItem";
            this.fileCloseStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.fileCloseStripMenuItem.Text = "Stop Log";
            this.fileCloseStripMenuItem.Click += new System.EventHandler(this.fileCloseStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(166, 6);
            // 
            // productsStripMenuItem
            // 
            this.productsStripMenuItem.Name = "productsStripMenuItem";
            this.productsStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.productsStripMenuItem.Text = "Products";
            this.productsStripMenuItem.Click += new System.EventHandler(this.productsToolStripMenuItem_Click);
            // 
            // sessionsToolStripMenuItem
            // 
            this.sessionsToolStripMenuItem.Name = "sessionsToolStripMenuItem";
            this.sessionsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.sessionsToolStripMenuItem.Text = "Sessions";
            this.sessionsToolStripMenuItem.Click += new System.EventHandler(this.sessionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(166, 6);
            // 
            // convertToolStripMenuItem
            // 
            this.convertToolStripMenuItem.Name = "convertToolStripMenuItem";
            this.convertToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.convertToolStripMenuItem.Text = "Convert";
            this.convertToolStripMenuItem.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // engineeringToolsToolStripMenuItem
            // 
            this.engineeringToolsToolStripMenuItem.Enabled = false;
            this.engineeringToolsToolStripMenuItem.Name = "engineeringToolsToolStripMenuItem";
            this.engineeringToolsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.engineeringToolsToolStripMenuItem.Text = "Engineering Tools";
            this.engineeringToolsToolStripMenuItem.Click += new System.EventHandler(this.engineeringToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(166, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panelStatusMenuItem,
            this.nMEAMonitorMenuItem,
            this.signalQualityMenuItem,
            this.AzimuthElevationMenuItem,
            this.ScatterPlotMenuItem,
            this.DataOverviewMenuItem,
            this.DataChartsMenuItem,
            this.toolStripSeparator12,
            this.customMonitorToolStripMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Size = new System.Drawing.Size(49, 20);
            this.viewMenuItem.Text = "&Views";
            // 
            // panelStatusMenuItem
            // 
            this.panelStatusMenuItem.Name = "panelStatusMenuItem";
            this.panelStatusMenuItem.Size = new System.Drawing.Size(170, 22);
            this.panelStatusMenuItem.Text = "Navigation States";
            this.panelStatusMenuItem.Click += new System.EventHandler(this.panelStatusMenuItem_Click);
            // 
            // nMEAMonitorMenuItem
            // 
            this.nMEAMonitorMenuItem.Name = "nMEAMonitorMenuItem";
            this.nMEAMonitorMenuItem.Size = new System.Drawing.Size(170, 22);
            this.nMEAMonitorMenuItem.Text = "NMEA Monitor";
            this.nMEAMonitorMenuItem.Click += new System.EventHandler(this.nMEAMonitorMenuItem_Click);
            // 
            // signalQualityMenuItem
            // 
            this.signalQualityMenuItem.Name = "signalQualityMenuItem";
            this.signalQualityMenuItem.Size = new System.Drawing.Size(170, 22);
            this.signalQualityMenuItem.Text = "Signal Quality";
            this.signalQualityMenuItem.Click += new System.EventHandler(this.signalQualityMenuItem_Click);
            // 
            // AzimuthElevationMenuItem
            // 
            this.AzimuthElevationMenuItem.Name = "AzimuthElevationMenuItem";
            this.AzimuthElevationMenuItem.Size = new System.Drawing.Size(170, 22);
            this.AzimuthElevationMenuItem.Text = "Azimuth Elevation";
            this.AzimuthElevationMenuItem.Click += new System.EventHandler(this.AzimuthElevationMenuItem_Click);
            // 
            // ScatterPlotMenuItem
            // 
            this.ScatterPlotMenuItem.Name = "ScatterPlotMenuItem";
            this.ScatterPlotMenuItem.Size = new System.Drawing.Size(170, 22);
            this.ScatterPlotMenuItem.Text = "Scatter Plot";
            this.ScatterPlotMenuItem.Click += new System.EventHandler(this.ScatterPlotMenuItem_Click);
            // 
            // DataOverviewMenuItem
            // 
            this.DataOverviewMenuItem.Name = "DataOverviewMenuItem";
            this.DataOverviewMenuItem.Size = new System.Drawing.Size(170, 22);
            this.DataOverviewMenuItem.Text = "Data Overview";
            this.DataOverviewMenuItem.Click += new System.EventHandler(this.DataOverviewMenuItem_Click);
            // 
            // DataChartsMenuItem
            // 
            this.DataChartsMenuItem.Name = "DataChartsMenuItem";
            this.DataChartsMenuItem.Size = new System.Drawing.Size(170, 22);
            this.DataChartsMenuItem.Text = "Data Charts";
            this.DataChartsMenuItem.Click += new System.EventHandler(this.DataChartsMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(167, 6);
            // 
            // customMonitorToolStripMenuItem
            // 
            this.customMonitorToolStripMenuItem.Name = "customMonitorToolStripMenuItem";
            this.customMonitorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.customMonitorToolStripMenuItem.Text = "Custom Messages";
            this.customMonitorToolStripMenuItem.Click += new System.EventHandler(this.customMessageToolStripMenuItem_Click);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.recordPlayMenuItem,
            this.pauseToolStripMenuItem,
            this.stopReplayToolStripMenuItem,
            this.toolStripSeparator4,
            this.userCommandsManagerMenuItem,
            this.toolStripSeparator18,
            this.dRControlPanelToolStripMenuItem,
            this.moDDRControlPanelToolStripMenuItem,
            this.toolStripSeparator13,
            this.ePOHostManagerToolStripMenuItem,
            this.setToNMEAProtoToolStrip});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsMenuItem.Text = "&Tools";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(228, 6);
            // 
            // recordPlayMenuItem
            // 
            this.recordPlayMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slowPlayToolStripMenuItem,
            this.normalPlayToolStripMenuItem,
            this.fastPlayToolStripMenuItem});
            this.recordPlayMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("recordPlayMenuItem.Image")));
            this.recordPlayMenuItem.Name = "recordPlayMenuItem";
            this.recordPlayMenuItem.Size = new System.Drawing.Size(231, 22);
            this.recordPlayMenuItem.Text = "Replay Data";
            // 
            // slowPlayToolStripMenuItem
            // 
            this.slowPlayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("slowPlayToolStripMenuItem.Image")));
            this.slowPlayToolStripMenuItem.Name = "slowPlayToolStripMenuItem";
            this.slowPlayToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.slowPlayToolStripMenuItem.Text = "Slow";
            this.slowPlayToolStripMenuItem.Click += new System.EventHandler(this.slowPlayToolStripMenuItem_Click);
            // 
            // normalPlayToolStripMenuItem
            // 
            this.normalPlayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("normalPlayToolStripMenuItem.Image")));
            this.normalPlayToolStripMenuItem.Name = "normalPlayToolStripMenuItem";
            this.normalPlayToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.normalPlayToolStripMenuItem.Text = "Normal";
            this.normalPlayToolStripMenuItem.Click += new System.EventHandler(this.normalPlayToolStripMenuItem_Click);
            // 
            // fastPlayToolStripMenuItem
            // 
            this.fastPlayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fastPlayToolStripMenuItem.Image")));
            this.fastPlayToolStripMenuItem.Name = "fastPlayToolStripMenuItem";
            this.fastPlayToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.fastPlayToolStripMenuItem.Text = "Fast";
            this.fastPlayToolStripMenuItem.Click += new System.EventHandler(this.fastPlayToolStripMenuItem_Click);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseToolStripMenuItem.Image")));
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.pauseToolStripMenuItem.Text = "Pause";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // stopReplayToolStripMenuItem
            // 
            this.stopReplayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("stopReplayToolStripMenuItem.Image")));
            this.stopReplayToolStripMenuItem.Name = "stopReplayToolStripMenuItem";
            this.stopReplayToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.stopReplayToolStripMenuItem.Text = "Stop";
            this.stopReplayToolStripMenuItem.Click += new System.EventHandler(this.stopReplayToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(228, 6);
            // 
            // userCommandsManagerMenuItem
            // 
            this.userCommandsManagerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdsCreate,
            this.UserCmdsLoad});
            this.userCommandsManagerMenuItem.Name = "userCommandsManagerMenuItem";
            this.userCommandsManagerMenuItem.Size = new System.Drawing.Size(231, 22);
            this.userCommandsManagerMenuItem.Text = "User Commands Manager";
            // 
            // UserCmdsCreate
            // 
            this.UserCmdsCreate.Name = "UserCmdsCreate";
            this.UserCmdsCreate.Size = new System.Drawing.Size(242, 22);
            this.UserCmdsCreate.Text = "User Commands (New/Modify)";
            this.UserCmdsCreate.Click += new System.EventHandler(this.UserCmdsCreate_Click);
            // 
            // UserCmdsLoad
            // 
            this.UserCmdsLoad.Enabled = false;
            this.UserCmdsLoad.Name = "UserCmdsLoad";
            this.UserCmdsLoad.Size = new System.Drawing.Size(242, 22);
            this.UserCmdsLoad.Text = "Load User Commands To Menu";
            this.UserCmdsLoad.ToolTipText = "Available when Connected";
            this.UserCmdsLoad.Click += new System.EventHandler(this.UserCmdsLoad_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(228, 6);
            // 
            // dRControlPanelToolStripMenuItem
            // 
            this.dRControlPanelToolStripMenuItem.Name = "dRControlPanelToolStripMenuItem";
            this.dRControlPanelToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.dRControlPanelToolStripMenuItem.Text = "DR Control Panel";
            this.dRControlPanelToolStripMenuItem.Click += new System.EventHandler(this.dRControlPanelToolStripMenuItem_Click);
            // 
            // moDDRControlPanelToolStripMenuItem
            // 
            this.moDDRControlPanelToolStripMenuItem.Name = "moDDRControlPanelToolStripMenuItem";
            this.moDDRControlPanelToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.moDDRControlPanelToolStripMenuItem.Text = "MO-DR Control Panel";
            this.moDDRControlPanelToolStripMenuItem.Click += new System.EventHandler(this.moDDRControlPanelToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(228, 6);
            // 
            // ePOHostManagerToolStripMenuItem
            // 
            this.ePOHostManagerToolStripMenuItem.Name = "ePOHostManagerToolStripMenuItem";
            this.ePOHostManagerToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.ePOHostManagerToolStripMenuItem.Text = "EPO Host Manager";
            this.ePOHostManagerToolStripMenuItem.Click += new System.EventHandler(this.ePOHostManagerToolStripMenuItem_Click);
            // 
            // setToNMEAProtoToolStrip
            // 
            this.setToNMEAProtoToolStrip.Name = "setToNMEAProtoToolStrip";
            this.setToNMEAProtoToolStrip.Size = new System.Drawing.Size(231, 22);
            this.setToNMEAProtoToolStrip.Text = "Auto-baud to NMEA protocol";
            this.setToNMEAProtoToolStrip.Click += new System.EventHandler(this.setToNMEAModeToolStripMenuItem_Click);
            // 
            // commandsMenuItem
            // 
            this.commandsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdsMenuItem,
            this.toolStripSeparator5,
            this.UserCmdsMenuItem});
            this.commandsMenuItem.Name = "commandsMenuItem";
            this.commandsMenuItem.Size = new System.Drawing.Size(81, 20);
            this.commandsMenuItem.Text = "&Commands";
            this.commandsMenuItem.ToolTipText = "Available when connect to Receiver";
            // 
            // BasicCmdsMenuItem
            // 
            this.BasicCmdsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdDescrItem0,
            this.BasicCmdDescrItem1,
            this.BasicCmdDescrItem2,
            this.BasicCmdDescrItem3,
            this.BasicCmdDescrItem4,
            this.BasicCmdDescrItem5,
            this.BasicCmdDescrItem6,
            this.BasicCmdDescrItem7,
            this.BasicCmdDescrItem8,
            this.BasicCmdDescrItem9,
            this.BasicCmdDescrItem10,
            this.BasicCmdDescrItem11,
            this.BasicCmdDescrItem12,
            this.BasicCmdDescrItem13,
            this.BasicCmdDescrItem14,
            this.BasicCmdDescrItem15,
            this.BasicCmdDescrItem16,
            this.BasicCmdDescrItem17,
            this.BasicCmdDescrItem18,
            this.BasicCmdDescrItem19});
            this.BasicCmdsMenuItem.Name = "BasicCmdsMenuItem";
            this.BasicCmdsMenuItem.Size = new System.Drawing.Size(166, 22);
            this.BasicCmdsMenuItem.Text = "Basic Commands";
            this.BasicCmdsMenuItem.ToolTipText = "Available when connect to Receiver";
            // 
            // BasicCmdDescrItem0
            // 
            this.BasicCmdDescrItem0.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem0});
            this.BasicCmdDescrItem0.Enabled = false;
            this.BasicCmdDescrItem0.Name = "BasicCmdDescrItem0";
            this.BasicCmdDescrItem0.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem0.Text = "Undefined";
            this.BasicCmdDescrItem0.Visible = false;
            this.BasicCmdDescrItem0.Click += new System.EventHandler(this.BasicCmdDescrItem0_Click);
            // 
            // BasicCmdNMEAItem0
            // 
            this.BasicCmdNMEAItem0.Enabled = false;
            this.BasicCmdNMEAItem0.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem0.Name = "BasicCmdNMEAItem0";
            this.BasicCmdNMEAItem0.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem0.Text = "Undefined";
            this.BasicCmdNMEAItem0.Click += new System.EventHandler(this.BasicCmdNMEAItem0_Click);
            // 
            // BasicCmdDescrItem1
            // 
            this.BasicCmdDescrItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem1});
            this.BasicCmdDescrItem1.Enabled = false;
            this.BasicCmdDescrItem1.Name = "BasicCmdDescrItem1";
            this.BasicCmdDescrItem1.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem1.Text = "Undefined";
            this.BasicCmdDescrItem1.Visible = false;
            this.BasicCmdDescrItem1.Click += new System.EventHandler(this.BasicCmdDescrItem1_Click);
            // 
            // BasicCmdNMEAItem1
            // 
            this.BasicCmdNMEAItem1.Enabled = false;
            this.BasicCmdNMEAItem1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem1.Name = "BasicCmdNMEAItem1";
            this.BasicCmdNMEAItem1.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem1.Text = "Undefined";
            this.BasicCmdNMEAItem1.Click += new System.EventHandler(this.BasicCmdNMEAItem1_Click);
            // 
            // BasicCmdDescrItem2
            // 
            this.BasicCmdDescrItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem2});
            this.BasicCmdDescrItem2.Enabled = false;
            this.BasicCmdDescrItem2.Name = "BasicCmdDescrItem2";
            this.BasicCmdDescrItem2.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem2.Text = "Undefined";
            this.BasicCmdDescrItem2.Visible = false;
            this.BasicCmdDescrItem2.Click += new System.EventHandler(this.BasicCmdDescrItem2_Click);
            // 
            // BasicCmdNMEAItem2
            // 
            this.BasicCmdNMEAItem2.Enabled = false;
            this.BasicCmdNMEAItem2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem2.Name = "BasicCmdNMEAItem2";
            this.BasicCmdNMEAItem2.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem2.Text = "Undefined";
            this.BasicCmdNMEAItem2.Click += new System.EventHandler(this.BasicCmdNMEAItem2_Click);
            // 
            // BasicCmdDescrItem3
            // 
            this.BasicCmdDescrItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem3});
            this.BasicCmdDescrItem3.Enabled = false;
            this.BasicCmdDescrItem3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BasicCmdDescrItem3.Name = "BasicCmdDescrItem3";
            this.BasicCmdDescrItem3.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem3.Text = "Undefined";
            this.BasicCmdDescrItem3.Visible = false;
            this.BasicCmdDescrItem3.Click += new System.EventHandler(this.BasicCmdDescrItem3_Click);
            // 
            // BasicCmdNMEAItem3
            // 
            this.BasicCmdNMEAItem3.Enabled = false;
            this.BasicCmdNMEAItem3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem3.Name = "BasicCmdNMEAItem3";
            this.BasicCmdNMEAItem3.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem3.Text = "Undefined";
            this.BasicCmdNMEAItem3.Click += new System.EventHandler(this.BasicCmdNMEAItem3_Click);
            // 
            // BasicCmdDescrItem4
            // 
            this.BasicCmdDescrItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem4});
            this.BasicCmdDescrItem4.Enabled = false;
            this.BasicCmdDescrItem4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BasicCmdDescrItem4.Name = "BasicCmdDescrItem4";
            this.BasicCmdDescrItem4.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem4.Text = "Undefined";
            this.BasicCmdDescrItem4.Visible = false;
            this.BasicCmdDescrItem4.Click += new System.EventHandler(this.BasicCmdDescrItem4_Click);
            // 
            // BasicCmdNMEAItem4
            // 
            this.BasicCmdNMEAItem4.Enabled = false;
            this.BasicCmdNMEAItem4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem4.Name = "BasicCmdNMEAItem4";
            this.BasicCmdNMEAItem4.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem4.Text = "Undefined";
            this.BasicCmdNMEAItem4.Click += new System.EventHandler(this.BasicCmdNMEAItem4_Click);
            // 
            // BasicCmdDescrItem5
            // 
            this.BasicCmdDescrItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem5});
            this.BasicCmdDescrItem5.Enabled = false;
            this.BasicCmdDescrItem5.Name = "BasicCmdDescrItem5";
            this.BasicCmdDescrItem5.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem5.Text = "Undefined";
            this.BasicCmdDescrItem5.Visible = false;
            this.BasicCmdDescrItem5.Click += new System.EventHandler(this.BasicCmdDescrItem5_Click);
            // 
            // BasicCmdNMEAItem5
            // 
            this.BasicCmdNMEAItem5.Enabled = false;
            this.BasicCmdNMEAItem5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem5.Name = "BasicCmdNMEAItem5";
            this.BasicCmdNMEAItem5.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem5.Text = "Undefined";
            this.BasicCmdNMEAItem5.Click += new System.EventHandler(this.BasicCmdNMEAItem5_Click);
            // 
            // BasicCmdDescrItem6
            // 
            this.BasicCmdDescrItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem6});
            this.BasicCmdDescrItem6.Enabled = false;
            this.BasicCmdDescrItem6.Name = "BasicCmdDescrItem6";
            this.BasicCmdDescrItem6.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem6.Text = "Undefined";
            this.BasicCmdDescrItem6.Visible = false;
            this.BasicCmdDescrItem6.Click += new System.EventHandler(this.BasicCmdDescrItem6_Click);
            // 
            // BasicCmdNMEAItem6
            // 
            this.BasicCmdNMEAItem6.Enabled = false;
            this.BasicCmdNMEAItem6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem6.Name = "BasicCmdNMEAItem6";
            this.BasicCmdNMEAItem6.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem6.Text = "Undefined";
            this.BasicCmdNMEAItem6.Click += new System.EventHandler(this.BasicCmdNMEAItem6_Click);
            // 
            // BasicCmdDescrItem7
            // 
            this.BasicCmdDescrItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem7});
            this.BasicCmdDescrItem7.Enabled = false;
            this.BasicCmdDescrItem7.Name = "BasicCmdDescrItem7";
            this.BasicCmdDescrItem7.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem7.Text = "Undefined";
            this.BasicCmdDescrItem7.Visible = false;
            this.BasicCmdDescrItem7.Click += new System.EventHandler(this.BasicCmdDescrItem7_Click);
            // 
            // BasicCmdNMEAItem7
            // 
            this.BasicCmdNMEAItem7.Enabled = false;
            this.BasicCmdNMEAItem7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem7.Name = "BasicCmdNMEAItem7";
            this.BasicCmdNMEAItem7.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem7.Text = "Undefined";
            this.BasicCmdNMEAItem7.Click += new System.EventHandler(this.BasicCmdNMEAItem7_Click);
            // 
            // BasicCmdDescrItem8
            // 
            this.BasicCmdDescrItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem8});
            this.BasicCmdDescrItem8.Enabled = false;
            this.BasicCmdDescrItem8.Name = "BasicCmdDescrItem8";
            this.BasicCmdDescrItem8.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem8.Text = "Undefined";
            this.BasicCmdDescrItem8.Visible = false;
            this.BasicCmdDescrItem8.Click += new System.EventHandler(this.BasicCmdDescrItem8_Click);
            // 
            // BasicCmdNMEAItem8
            // 
            this.BasicCmdNMEAItem8.Enabled = false;
            this.BasicCmdNMEAItem8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem8.Name = "BasicCmdNMEAItem8";
            this.BasicCmdNMEAItem8.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem8.Text = "Undefined";
            this.BasicCmdNMEAItem8.Click += new System.EventHandler(this.BasicCmdNMEAItem8_Click);
            // 
            // BasicCmdDescrItem9
            // 
            this.BasicCmdDescrItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem9});
            this.BasicCmdDescrItem9.Enabled = false;
            this.BasicCmdDescrItem9.Name = "BasicCmdDescrItem9";
            this.BasicCmdDescrItem9.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem9.Text = "Undefined";
            this.BasicCmdDescrItem9.Visible = false;
            this.BasicCmdDescrItem9.Click += new System.EventHandler(this.BasicCmdDescrItem9_Click);
            // 
            // BasicCmdNMEAItem9
            // 
            this.BasicCmdNMEAItem9.Enabled = false;
            this.BasicCmdNMEAItem9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem9.Name = "BasicCmdNMEAItem9";
            this.BasicCmdNMEAItem9.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem9.Text = "Undefined";
            this.BasicCmdNMEAItem9.Click += new System.EventHandler(this.BasicCmdNMEAItem9_Click);
            // 
            // BasicCmdDescrItem10
            // 
            this.BasicCmdDescrItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem10});
            this.BasicCmdDescrItem10.Enabled = false;
            this.BasicCmdDescrItem10.Name = "BasicCmdDescrItem10";
            this.BasicCmdDescrItem10.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem10.Text = "Undefined";
            this.BasicCmdDescrItem10.Visible = false;
            this.BasicCmdDescrItem10.Click += new System.EventHandler(this.BasicCmdDescrItem10_Click);
            // 
            // BasicCmdNMEAItem10
            // 
            this.BasicCmdNMEAItem10.Enabled = false;
            this.BasicCmdNMEAItem10.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem10.Name = "BasicCmdNMEAItem10";
            this.BasicCmdNMEAItem10.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem10.Text = "Undefined";
            this.BasicCmdNMEAItem10.Click += new System.EventHandler(this.BasicCmdNMEAItem10_Click);
            // 
            // BasicCmdDescrItem11
            // 
            this.BasicCmdDescrItem11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem11});
            this.BasicCmdDescrItem11.Enabled = false;
            this.BasicCmdDescrItem11.Name = "BasicCmdDescrItem11";
            this.BasicCmdDescrItem11.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem11.Text = "Undefined";
            this.BasicCmdDescrItem11.Visible = false;
            this.BasicCmdDescrItem11.Click += new System.EventHandler(this.BasicCmdDescrItem11_Click);
            // 
            // BasicCmdNMEAItem11
            // 
            this.BasicCmdNMEAItem11.Enabled = false;
            this.BasicCmdNMEAItem11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem11.Name = "BasicCmdNMEAItem11";
            this.BasicCmdNMEAItem11.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem11.Text = "Undefined";
            this.BasicCmdNMEAItem11.Click += new System.EventHandler(this.BasicCmdNMEAItem11_Click);
            // 
            // BasicCmdDescrItem12
            // 
            this.BasicCmdDescrItem12.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem12});
            this.BasicCmdDescrItem12.Enabled = false;
            this.BasicCmdDescrItem12.Name = "BasicCmdDescrItem12";
            this.BasicCmdDescrItem12.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem12.Text = "Undefined";
            this.BasicCmdDescrItem12.Visible = false;
            this.BasicCmdDescrItem12.Click += new System.EventHandler(this.BasicCmdDescrItem12_Click);
            // 
            // BasicCmdNMEAItem12
            // 
            this.BasicCmdNMEAItem12.Enabled = false;
            this.BasicCmdNMEAItem12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem12.Name = "BasicCmdNMEAItem12";
            this.BasicCmdNMEAItem12.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem12.Text = "Undefined";
            this.BasicCmdNMEAItem12.Click += new System.EventHandler(this.BasicCmdNMEAItem12_Click);
            // 
            // BasicCmdDescrItem13
            // 
            this.BasicCmdDescrItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem13});
            this.BasicCmdDescrItem13.Enabled = false;
            this.BasicCmdDescrItem13.Name = "BasicCmdDescrItem13";
            this.BasicCmdDescrItem13.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem13.Text = "Undefined";
            this.BasicCmdDescrItem13.Visible = false;
            this.BasicCmdDescrItem13.Click += new System.EventHandler(this.BasicCmdDescrItem13_Click);
            // 
            // BasicCmdNMEAItem13
            // 
            this.BasicCmdNMEAItem13.Enabled = false;
            this.BasicCmdNMEAItem13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem13.Name = "BasicCmdNMEAItem13";
            this.BasicCmdNMEAItem13.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem13.Text = "Undefined";
            this.BasicCmdNMEAItem13.Click += new System.EventHandler(this.BasicCmdNMEAItem13_Click);
            // 
            // BasicCmdDescrItem14
            // 
            this.BasicCmdDescrItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem14});
            this.BasicCmdDescrItem14.Enabled = false;
            this.BasicCmdDescrItem14.Name = "BasicCmdDescrItem14";
            this.BasicCmdDescrItem14.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem14.Text = "Undefined";
            this.BasicCmdDescrItem14.Visible = false;
            this.BasicCmdDescrItem14.Click += new System.EventHandler(this.BasicCmdDescrItem14_Click);
            // 
            // BasicCmdNMEAItem14
            // 
            this.BasicCmdNMEAItem14.Enabled = false;
            this.BasicCmdNMEAItem14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem14.Name = "BasicCmdNMEAItem14";
            this.BasicCmdNMEAItem14.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem14.Text = "Undefined";
            this.BasicCmdNMEAItem14.Click += new System.EventHandler(this.BasicCmdNMEAItem14_Click);
            // 
            // BasicCmdDescrItem15
            // 
            this.BasicCmdDescrItem15.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem15});
            this.BasicCmdDescrItem15.Enabled = false;
            this.BasicCmdDescrItem15.Name = "BasicCmdDescrItem15";
            this.BasicCmdDescrItem15.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem15.Text = "Undefined";
            this.BasicCmdDescrItem15.Visible = false;
            this.BasicCmdDescrItem15.Click += new System.EventHandler(this.BasicCmdDescrItem15_Click);
            // 
            // BasicCmdNMEAItem15
            // 
            this.BasicCmdNMEAItem15.Enabled = false;
            this.BasicCmdNMEAItem15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem15.Name = "BasicCmdNMEAItem15";
            this.BasicCmdNMEAItem15.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem15.Text = "Undefined";
            this.BasicCmdNMEAItem15.Click += new System.EventHandler(this.BasicCmdNMEAItem15_Click);
            // 
            // BasicCmdDescrItem16
            // 
            this.BasicCmdDescrItem16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem16});
            this.BasicCmdDescrItem16.Enabled = false;
            this.BasicCmdDescrItem16.Name = "BasicCmdDescrItem16";
            this.BasicCmdDescrItem16.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem16.Text = "Undefined";
            this.BasicCmdDescrItem16.Visible = false;
            this.BasicCmdDescrItem16.Click += new System.EventHandler(this.BasicCmdDescrItem16_Click);
            // 
            // BasicCmdNMEAItem16
            // 
            this.BasicCmdNMEAItem16.Enabled = false;
            this.BasicCmdNMEAItem16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem16.Name = "BasicCmdNMEAItem16";
            this.BasicCmdNMEAItem16.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem16.Text = "Undefined";
            this.BasicCmdNMEAItem16.Click += new System.EventHandler(this.BasicCmdNMEAItem16_Click);
            // 
            // BasicCmdDescrItem17
            // 
            this.BasicCmdDescrItem17.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem17});
            this.BasicCmdDescrItem17.Enabled = false;
            this.BasicCmdDescrItem17.Name = "BasicCmdDescrItem17";
            this.BasicCmdDescrItem17.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem17.Text = "Undefined";
            this.BasicCmdDescrItem17.Visible = false;
            this.BasicCmdDescrItem17.Click += new System.EventHandler(this.BasicCmdDescrItem17_Click);
            // 
            // BasicCmdNMEAItem17
            // 
            this.BasicCmdNMEAItem17.Enabled = false;
            this.BasicCmdNMEAItem17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem17.Name = "BasicCmdNMEAItem17";
            this.BasicCmdNMEAItem17.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem17.Text = "Undefined";
            this.BasicCmdNMEAItem17.Click += new System.EventHandler(this.BasicCmdNMEAItem17_Click);
            // 
            // BasicCmdDescrItem18
            // 
            this.BasicCmdDescrItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem18});
            this.BasicCmdDescrItem18.Enabled = false;
            this.BasicCmdDescrItem18.Name = "BasicCmdDescrItem18";
            this.BasicCmdDescrItem18.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem18.Text = "Undefined";
            this.BasicCmdDescrItem18.Visible = false;
            this.BasicCmdDescrItem18.Click += new System.EventHandler(this.BasicCmdDescrItem18_Click);
            // 
            // BasicCmdNMEAItem18
            // 
            this.BasicCmdNMEAItem18.Enabled = false;
            this.BasicCmdNMEAItem18.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem18.Name = "BasicCmdNMEAItem18";
            this.BasicCmdNMEAItem18.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem18.Text = "Undefined";
            this.BasicCmdNMEAItem18.Click += new System.EventHandler(this.BasicCmdNMEAItem18_Click);
            // 
            // BasicCmdDescrItem19
            // 
            this.BasicCmdDescrItem19.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasicCmdNMEAItem19});
            this.BasicCmdDescrItem19.Enabled = false;
            this.BasicCmdDescrItem19.Name = "BasicCmdDescrItem19";
            this.BasicCmdDescrItem19.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdDescrItem19.Text = "Undefined";
            this.BasicCmdDescrItem19.Visible = false;
            this.BasicCmdDescrItem19.Click += new System.EventHandler(this.BasicCmdDescrItem19_Click);
            // 
            // BasicCmdNMEAItem19
            // 
            this.BasicCmdNMEAItem19.Enabled = false;
            this.BasicCmdNMEAItem19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BasicCmdNMEAItem19.Name = "BasicCmdNMEAItem19";
            this.BasicCmdNMEAItem19.Size = new System.Drawing.Size(129, 22);
            this.BasicCmdNMEAItem19.Text = "Undefined";
            this.BasicCmdNMEAItem19.Click += new System.EventHandler(this.BasicCmdNMEAItem19_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
            // 
            // UserCmdsMenuItem
            // 
            this.UserCmdsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdDescrItem0,
            this.UserCmdDescrItem1,
            this.UserCmdDescrItem2,
            this.UserCmdDescrItem3,
            this.UserCmdDescrItem4,
            this.UserCmdDescrItem5,
            this.UserCmdDescrItem6,
            this.UserCmdDescrItem7,
            this.UserCmdDescrItem8,
            this.UserCmdDescrItem9,
            this.UserCmdDescrItem10,
            this.UserCmdDescrItem11,
            this.UserCmdDescrItem12,
            this.UserCmdDescrItem13,
            this.UserCmdDescrItem14,
            this.UserCmdDescrItem15,
            this.UserCmdDescrItem16,
            this.UserCmdDescrItem17,
            this.UserCmdDescrItem18,
            this.UserCmdDescrItem19});
            this.UserCmdsMenuItem.Name = "UserCmdsMenuItem";
            this.UserCmdsMenuItem.Size = new System.Drawing.Size(166, 22);
            this.UserCmdsMenuItem.Text = "User Commands";
            this.UserCmdsMenuItem.ToolTipText = "Available when connect to Receiver";
            // 
            // UserCmdDescrItem0
            // 
            this.UserCmdDescrItem0.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem0});
            this.UserCmdDescrItem0.Enabled = false;
            this.UserCmdDescrItem0.Name = "UserCmdDescrItem0";
            this.UserCmdDescrItem0.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem0.Text = "Undefined";
            this.UserCmdDescrItem0.Visible = false;
            this.UserCmdDescrItem0.Click += new System.EventHandler(this.UserCmdDescrItem0_Click);
            // 
            // UserCmdNMEAItem0
            // 
            this.UserCmdNMEAItem0.Enabled = false;
            this.UserCmdNMEAItem0.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem0.Name = "UserCmdNMEAItem0";
            this.UserCmdNMEAItem0.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem0.Text = "Undefined";
            this.UserCmdNMEAItem0.Click += new System.EventHandler(this.UserCmdNMEAItem0_Click);
            // 
            // UserCmdDescrItem1
            // 
            this.UserCmdDescrItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem1});
            this.UserCmdDescrItem1.Enabled = false;
            this.UserCmdDescrItem1.Name = "UserCmdDescrItem1";
            this.UserCmdDescrItem1.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem1.Text = "Undefined";
            this.UserCmdDescrItem1.Visible = false;
            this.UserCmdDescrItem1.Click += new System.EventHandler(this.UserCmdDescrItem1_Click);
            // 
            // UserCmdNMEAItem1
            // 
            this.UserCmdNMEAItem1.Enabled = false;
            this.UserCmdNMEAItem1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem1.Name = "UserCmdNMEAItem1";
            this.UserCmdNMEAItem1.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem1.Text = "Undefined";
            this.UserCmdNMEAItem1.Click += new System.EventHandler(this.UserCmdNMEAItem1_Click);
            // 
            // UserCmdDescrItem2
            // 
            this.UserCmdDescrItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem2});
            this.UserCmdDescrItem2.Enabled = false;
            this.UserCmdDescrItem2.Name = "UserCmdDescrItem2";
            this.UserCmdDescrItem2.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem2.Text = "Undefined";
            this.UserCmdDescrItem2.Visible = false;
            this.UserCmdDescrItem2.Click += new System.EventHandler(this.UserCmdDescrItem2_Click);
            // 
            // UserCmdNMEAItem2
            // 
            this.UserCmdNMEAItem2.Enabled = false;
            this.UserCmdNMEAItem2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem2.Name = "UserCmdNMEAItem2";
            this.UserCmdNMEAItem2.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem2.Text = "Undefined";
            this.UserCmdNMEAItem2.Click += new System.EventHandler(this.UserCmdNMEAItem2_Click);
            // 
            // UserCmdDescrItem3
            // 
            this.UserCmdDescrItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem3});
            this.UserCmdDescrItem3.Enabled = false;
            this.UserCmdDescrItem3.Name = "UserCmdDescrItem3";
            this.UserCmdDescrItem3.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem3.Text = "Undefined";
            this.UserCmdDescrItem3.Visible = false;
            this.UserCmdDescrItem3.Click += new System.EventHandler(this.UserCmdDescrItem3_Click);
            // 
            // UserCmdNMEAItem3
            // 
            this.UserCmdNMEAItem3.Enabled = false;
            this.UserCmdNMEAItem3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem3.Name = "UserCmdNMEAItem3";
            this.UserCmdNMEAItem3.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem3.Text = "Undefined";
            this.UserCmdNMEAItem3.Click += new System.EventHandler(this.UserCmdNMEAItem3_Click);
            // 
            // UserCmdDescrItem4
            // 
            this.UserCmdDescrItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem4});
            this.UserCmdDescrItem4.Enabled = false;
            this.UserCmdDescrItem4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.UserCmdDescrItem4.Name = "UserCmdDescrItem4";
            this.UserCmdDescrItem4.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem4.Text = "Undefined";
            this.UserCmdDescrItem4.Visible = false;
            this.UserCmdDescrItem4.Click += new System.EventHandler(this.UserCmdDescrItem4_Click);
            // 
            // UserCmdNMEAItem4
            // 
            this.UserCmdNMEAItem4.Enabled = false;
            this.UserCmdNMEAItem4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem4.Name = "UserCmdNMEAItem4";
            this.UserCmdNMEAItem4.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem4.Text = "Undefined";
            this.UserCmdNMEAItem4.Click += new System.EventHandler(this.UserCmdNMEAItem4_Click);
            // 
            // UserCmdDescrItem5
            // 
            this.UserCmdDescrItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem5});
            this.UserCmdDescrItem5.Enabled = false;
            this.UserCmdDescrItem5.Name = "UserCmdDescrItem5";
            this.UserCmdDescrItem5.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem5.Text = "Undefined";
            this.UserCmdDescrItem5.Visible = false;
            this.UserCmdDescrItem5.Click += new System.EventHandler(this.UserCmdDescrItem5_Click);
            // 
            // UserCmdNMEAItem5
            // 
            this.UserCmdNMEAItem5.Enabled = false;
            this.UserCmdNMEAItem5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem5.Name = "UserCmdNMEAItem5";
            this.UserCmdNMEAItem5.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem5.Text = "Undefined";
            this.UserCmdNMEAItem5.Click += new System.EventHandler(this.UserCmdNMEAItem5_Click);
            // 
            // UserCmdDescrItem6
            // 
            this.UserCmdDescrItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem6});
            this.UserCmdDescrItem6.Enabled = false;
            this.UserCmdDescrItem6.Name = "UserCmdDescrItem6";
            this.UserCmdDescrItem6.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem6.Text = "Undefined";
            this.UserCmdDescrItem6.Visible = false;
            this.UserCmdDescrItem6.Click += new System.EventHandler(this.UserCmdDescrItem6_Click);
            // 
            // UserCmdNMEAItem6
            // 
            this.UserCmdNMEAItem6.Enabled = false;
            this.UserCmdNMEAItem6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem6.Name = "UserCmdNMEAItem6";
            this.UserCmdNMEAItem6.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem6.Text = "Undefined";
            this.UserCmdNMEAItem6.Click += new System.EventHandler(this.UserCmdNMEAItem6_Click);
            // 
            // UserCmdDescrItem7
            // 
            this.UserCmdDescrItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem7});
            this.UserCmdDescrItem7.Enabled = false;
            this.UserCmdDescrItem7.Name = "UserCmdDescrItem7";
            this.UserCmdDescrItem7.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem7.Text = "Undefined";
            this.UserCmdDescrItem7.Visible = false;
            this.UserCmdDescrItem7.Click += new System.EventHandler(this.UserCmdDescrItem7_Click);
            // 
            // UserCmdNMEAItem7
            // 
            this.UserCmdNMEAItem7.Enabled = false;
            this.UserCmdNMEAItem7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem7.Name = "UserCmdNMEAItem7";
            this.UserCmdNMEAItem7.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem7.Text = "Undefined";
            this.UserCmdNMEAItem7.Click += new System.EventHandler(this.UserCmdNMEAItem7_Click);
            // 
            // UserCmdDescrItem8
            // 
            this.UserCmdDescrItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem8});
            this.UserCmdDescrItem8.Enabled = false;
            this.UserCmdDescrItem8.Name = "UserCmdDescrItem8";
            this.UserCmdDescrItem8.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem8.Text = "Undefined";
            this.UserCmdDescrItem8.Visible = false;
            this.UserCmdDescrItem8.Click += new System.EventHandler(this.UserCmdDescrItem8_Click);
            // 
            // UserCmdNMEAItem8
            // 
            this.UserCmdNMEAItem8.Enabled = false;
            this.UserCmdNMEAItem8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem8.Name = "UserCmdNMEAItem8";
            this.UserCmdNMEAItem8.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem8.Text = "Undefined";
            this.UserCmdNMEAItem8.Click += new System.EventHandler(this.UserCmdNMEAItem8_Click);
            // 
            // UserCmdDescrItem9
            // 
            this.UserCmdDescrItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem9});
            this.UserCmdDescrItem9.Enabled = false;
            this.UserCmdDescrItem9.Name = "UserCmdDescrItem9";
            this.UserCmdDescrItem9.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem9.Text = "Undefined";
            this.UserCmdDescrItem9.Visible = false;
            this.UserCmdDescrItem9.Click += new System.EventHandler(this.UserCmdDescrItem9_Click);
            // 
            // UserCmdNMEAItem9
            // 
            this.UserCmdNMEAItem9.Enabled = false;
            this.UserCmdNMEAItem9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem9.Name = "UserCmdNMEAItem9";
            this.UserCmdNMEAItem9.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem9.Text = "Undefined";
            this.UserCmdNMEAItem9.Click += new System.EventHandler(this.UserCmdNMEAItem9_Click);
            // 
            // UserCmdDescrItem10
            // 
            this.UserCmdDescrItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem10});
            this.UserCmdDescrItem10.Enabled = false;
            this.UserCmdDescrItem10.Name = "UserCmdDescrItem10";
            this.UserCmdDescrItem10.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem10.Text = "Undefined";
            this.UserCmdDescrItem10.Visible = false;
            this.UserCmdDescrItem10.Click += new System.EventHandler(this.UserCmdDescrItem10_Click);
            // 
            // UserCmdNMEAItem10
            // 
            this.UserCmdNMEAItem10.Enabled = false;
            this.UserCmdNMEAItem10.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem10.Name = "UserCmdNMEAItem10";
            this.UserCmdNMEAItem10.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem10.Text = "Undefined";
            this.UserCmdNMEAItem10.Click += new System.EventHandler(this.UserCmdNMEAItem10_Click);
            // 
            // UserCmdDescrItem11
            // 
            this.UserCmdDescrItem11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem11});
            this.UserCmdDescrItem11.Enabled = false;
            this.UserCmdDescrItem11.Name = "UserCmdDescrItem11";
            this.UserCmdDescrItem11.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem11.Text = "Undefined";
            this.UserCmdDescrItem11.Visible = false;
            this.UserCmdDescrItem11.Click += new System.EventHandler(this.UserCmdDescrItem11_Click);
            // 
            // UserCmdNMEAItem11
            // 
            this.UserCmdNMEAItem11.Enabled = false;
            this.UserCmdNMEAItem11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem11.Name = "UserCmdNMEAItem11";
            this.UserCmdNMEAItem11.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem11.Text = "Undefined";
            this.UserCmdNMEAItem11.Click += new System.EventHandler(this.UserCmdNMEAItem11_Click);
            // 
            // UserCmdDescrItem12
            // 
            this.UserCmdDescrItem12.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem12});
            this.UserCmdDescrItem12.Enabled = false;
            this.UserCmdDescrItem12.Name = "UserCmdDescrItem12";
            this.UserCmdDescrItem12.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem12.Text = "Undefined";
            this.UserCmdDescrItem12.Visible = false;
            this.UserCmdDescrItem12.Click += new System.EventHandler(this.UserCmdDescrItem12_Click);
            // 
            // UserCmdNMEAItem12
            // 
            this.UserCmdNMEAItem12.Enabled = false;
            this.UserCmdNMEAItem12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem12.Name = "UserCmdNMEAItem12";
            this.UserCmdNMEAItem12.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem12.Text = "Undefined";
            this.UserCmdNMEAItem12.Click += new System.EventHandler(this.UserCmdNMEAItem12_Click);
            // 
            // UserCmdDescrItem13
            // 
            this.UserCmdDescrItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem13});
            this.UserCmdDescrItem13.Enabled = false;
            this.UserCmdDescrItem13.Name = "UserCmdDescrItem13";
            this.UserCmdDescrItem13.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem13.Text = "Undefined";
            this.UserCmdDescrItem13.Visible = false;
            this.UserCmdDescrItem13.Click += new System.EventHandler(this.UserCmdDescrItem13_Click);
            // 
            // UserCmdNMEAItem13
            // 
            this.UserCmdNMEAItem13.Enabled = false;
            this.UserCmdNMEAItem13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem13.Name = "UserCmdNMEAItem13";
            this.UserCmdNMEAItem13.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem13.Text = "Undefined";
            this.UserCmdNMEAItem13.Click += new System.EventHandler(this.UserCmdNMEAItem13_Click);
            // 
            // UserCmdDescrItem14
            // 
            this.UserCmdDescrItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem14});
            this.UserCmdDescrItem14.Enabled = false;
            this.UserCmdDescrItem14.Name = "UserCmdDescrItem14";
            this.UserCmdDescrItem14.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem14.Text = "Undefined";
            this.UserCmdDescrItem14.Visible = false;
            this.UserCmdDescrItem14.Click += new System.EventHandler(this.UserCmdDescrItem14_Click);
            // 
            // UserCmdNMEAItem14
            // 
            this.UserCmdNMEAItem14.Enabled = false;
            this.UserCmdNMEAItem14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem14.Name = "UserCmdNMEAItem14";
            this.UserCmdNMEAItem14.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem14.Text = "Undefined";
            this.UserCmdNMEAItem14.Click += new System.EventHandler(this.UserCmdNMEAItem14_Click);
            // 
            // UserCmdDescrItem15
            // 
            this.UserCmdDescrItem15.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem15});
            this.UserCmdDescrItem15.Enabled = false;
            this.UserCmdDescrItem15.Name = "UserCmdDescrItem15";
            this.UserCmdDescrItem15.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem15.Text = "Undefined";
            this.UserCmdDescrItem15.Visible = false;
            this.UserCmdDescrItem15.Click += new System.EventHandler(this.UserCmdDescrItem15_Click);
            // 
            // UserCmdNMEAItem15
            // 
            this.UserCmdNMEAItem15.Enabled = false;
            this.UserCmdNMEAItem15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem15.Name = "UserCmdNMEAItem15";
            this.UserCmdNMEAItem15.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem15.Text = "Undefined";
            this.UserCmdNMEAItem15.Click += new System.EventHandler(this.UserCmdNMEAItem15_Click);
            // 
            // UserCmdDescrItem16
            // 
            this.UserCmdDescrItem16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem16});
            this.UserCmdDescrItem16.Enabled = false;
            this.UserCmdDescrItem16.Name = "UserCmdDescrItem16";
            this.UserCmdDescrItem16.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem16.Text = "Undefined";
            this.UserCmdDescrItem16.Visible = false;
            this.UserCmdDescrItem16.Click += new System.EventHandler(this.UserCmdDescrItem16_Click);
            // 
            // UserCmdNMEAItem16
            // 
            this.UserCmdNMEAItem16.Enabled = false;
            this.UserCmdNMEAItem16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem16.Name = "UserCmdNMEAItem16";
            this.UserCmdNMEAItem16.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem16.Text = "Undefined";
            this.UserCmdNMEAItem16.Click += new System.EventHandler(this.UserCmdNMEAItem16_Click);
            // 
            // UserCmdDescrItem17
            // 
            this.UserCmdDescrItem17.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem17});
            this.UserCmdDescrItem17.Enabled = false;
            this.UserCmdDescrItem17.Name = "UserCmdDescrItem17";
            this.UserCmdDescrItem17.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem17.Text = "Undefined";
            this.UserCmdDescrItem17.Visible = false;
            this.UserCmdDescrItem17.Click += new System.EventHandler(this.UserCmdDescrItem17_Click);
            // 
            // UserCmdNMEAItem17
            // 
            this.UserCmdNMEAItem17.Enabled = false;
            this.UserCmdNMEAItem17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem17.Name = "UserCmdNMEAItem17";
            this.UserCmdNMEAItem17.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem17.Text = "Undefined";
            this.UserCmdNMEAItem17.Click += new System.EventHandler(this.UserCmdNMEAItem17_Click);
            // 
            // UserCmdDescrItem18
            // 
            this.UserCmdDescrItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem18});
            this.UserCmdDescrItem18.Enabled = false;
            this.UserCmdDescrItem18.Name = "UserCmdDescrItem18";
            this.UserCmdDescrItem18.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem18.Text = "Undefined";
            this.UserCmdDescrItem18.Visible = false;
            this.UserCmdDescrItem18.Click += new System.EventHandler(this.UserCmdDescrItem18_Click);
            // 
            // UserCmdNMEAItem18
            // 
            this.UserCmdNMEAItem18.Enabled = false;
            this.UserCmdNMEAItem18.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem18.Name = "UserCmdNMEAItem18";
            this.UserCmdNMEAItem18.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem18.Text = "Undefined";
            this.UserCmdNMEAItem18.Click += new System.EventHandler(this.UserCmdNMEAItem18_Click);
            // 
            // UserCmdDescrItem19
            // 
            this.UserCmdDescrItem19.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserCmdNMEAItem19});
            this.UserCmdDescrItem19.Enabled = false;
            this.UserCmdDescrItem19.Name = "UserCmdDescrItem19";
            this.UserCmdDescrItem19.Size = new System.Drawing.Size(129, 22);
            this.UserCmdDescrItem19.Text = "Undefined";
            this.UserCmdDescrItem19.Visible = false;
            this.UserCmdDescrItem19.Click += new System.EventHandler(this.UserCmdDescrItem19_Click);
            // 
            // UserCmdNMEAItem19
            // 
            this.UserCmdNMEAItem19.Enabled = false;
            this.UserCmdNMEAItem19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.UserCmdNMEAItem19.Name = "UserCmdNMEAItem19";
            this.UserCmdNMEAItem19.Size = new System.Drawing.Size(129, 22);
            this.UserCmdNMEAItem19.Text = "Undefined";
            this.UserCmdNMEAItem19.Click += new System.EventHandler(this.UserCmdNMEAItem19_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referencePositionToolStripMenuItem,
            this.toolStripSeparator14,
            this.loopItTestToolStripMenuItem,
            this.navStateTestToolStripMenuItem,
            this.toolStripSeparator17,
            this.speSetToolStripMenuItem});
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.testToolStripMenuItem.Text = "Test";
            // 
            // referencePositionToolStripMenuItem
            // 
            this.referencePositionToolStripMenuItem.Name = "referencePositionToolStripMenuItem";
            this.referencePositionToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.referencePositionToolStripMenuItem.Text = "Set Reference Position";
            this.referencePositionToolStripMenuItem.Click += new System.EventHandler(this.referencePositionToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(239, 6);
            // 
            // loopItTestToolStripMenuItem
            // 
            this.loopItTestToolStripMenuItem.Name = "loopItTestToolStripMenuItem";
            this.loopItTestToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.loopItTestToolStripMenuItem.Text = "LoopIt! Test";
            this.loopItTestToolStripMenuItem.Click += new System.EventHandler(this.loopItTestToolStripMenuItem_Click);
            // 
            // navStateTestToolStripMenuItem
            // 
            this.navStateTestToolStripMenuItem.Enabled = false;
            this.navStateTestToolStripMenuItem.Name = "navStateTestToolStripMenuItem";
            this.navStateTestToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.navStateTestToolStripMenuItem.Text = "Nav States and Data Monitoring";
            this.navStateTestToolStripMenuItem.Click += new System.EventHandler(this.navStateTestToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(239, 6);
            // 
            // speSetToolStripMenuItem
            // 
            this.speSetToolStripMenuItem.Name = "speSetToolStripMenuItem";
            this.speSetToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.speSetToolStripMenuItem.Text = "Special Settings";
            this.speSetToolStripMenuItem.Click += new System.EventHandler(this.speSetToolStripMenuItem_Click);
            // 
            // WindowMenuItem
            // 
            this.WindowMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CascadeMenuItem,
            this.TitleHorizontalMenuItem,
            this.TitleVerticalMenuItem,
            this.toolStripSeparator15,
            this.factoryDefaultLayoutToolStripMenuItem});
            this.WindowMenuItem.Name = "WindowMenuItem";
            this.WindowMenuItem.Size = new System.Drawing.Size(68, 20);
            this.WindowMenuItem.Text = "Windows";
            // 
            // CascadeMenuItem
            // 
            this.CascadeMenuItem.Name = "CascadeMenuItem";
            this.CascadeMenuItem.Size = new System.Drawing.Size(213, 22);
            this.CascadeMenuItem.Text = "Cascade";
            this.CascadeMenuItem.Click += new System.EventHandler(this.CascadeMenuItem_Click);
            // 
            // TitleHorizontalMenuItem
            // 
            this.TitleHorizontalMenuItem.Name = "TitleHorizontalMenuItem";
            this.TitleHorizontalMenuItem.Size = new System.Drawing.Size(213, 22);
            this.TitleHorizontalMenuItem.Text = "Tile Horizontal";
            this.TitleHorizontalMenuItem.Click += new System.EventHandler(this.TitleHorizontalMenuItem_Click);
            // 
            // TitleVerticalMenuItem
            // 
            this.TitleVerticalMenuItem.Name = "TitleVerticalMenuItem";
            this.TitleVerticalMenuItem.Size = new System.Drawing.Size(213, 22);
            this.TitleVerticalMenuItem.Text = "Tile Vertical";
            this.TitleVerticalMenuItem.Click += new System.EventHandler(this.TitleVerticalMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(210, 6);
            // 
            // factoryDefaultLayoutToolStripMenuItem
            // 
            this.factoryDefaultLayoutToolStripMenuItem.Name = "factoryDefaultLayoutToolStripMenuItem";
            this.factoryDefaultLayoutToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.factoryDefaultLayoutToolStripMenuItem.Text = "Restore Default Placement";
            this.factoryDefaultLayoutToolStripMenuItem.Click += new System.EventHandler(this.factoryDefaultLayoutToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem,
            this.toolStripSeparator16,
            this.usersManualToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutMenuItem.Text = "&About PriraLor";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(155, 6);
            // 
            // usersManualToolStripMenuItem
            // 
            this.usersManualToolStripMenuItem.Name = "usersManualToolStripMenuItem";
            this.usersManualToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.usersManualToolStripMenuItem.Text = "User\'s Manual";
            this.usersManualToolStripMenuItem.Click += new System.EventHandler(this.usersManualToolStripMenuItem_Click);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToGPSStripButton,
            this.replayFileStripButton,
            this.disconnectFromGPSStripButton,
            this.toolStripSeparator2,
            this.rewindStripButton,
            this.pauseContinueStripButton,
            this.PlayStopStripButton,
            this.toolStripSeparator1,
            this.logFileRecordStripButton,
            this.logFileStopStripButton,
            this.toolStripSeparator8,
            this.StatusStripButton,
            this.NMEAMonitorStripButton,
            this.SignalQualityStripButton,
            this.AzimuthStripButton,
            this.ScatterPlotStripButton,
            this.DataOverviewStripButton,
            this.DataChartStripButton,
            this.toolStripSeparator6,
            this.hotStripLabel,
            this.warmStripLabel,
            this.ColdStripLabel,
            this.toolStripSeparator7,
            this.helpToolStripButton});
            this.mainToolBar.Location = new System.Drawing.Point(0, 24);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(1192, 25);
            this.mainToolBar.TabIndex = 1;
            this.mainToolBar.Text = "toolStrip1";
            // 
            // connectToGPSStripButton
            // 
            this.connectToGPSStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.connectToGPSStripButton.Image = ((System.Drawing.Image)(resources.GetObject("connectToGPSStripButton.Image")));
            this.connectToGPSStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.connectToGPSStripButton.Name = "connectToGPSStripButton";
            this.connectToGPSStripButton.Size = new System.Drawing.Size(23, 22);
            this.connectToGPSStripButton.Text = "toolStripButton1";
            this.connectToGPSStripButton.ToolTipText = "Connect to Receiver \r\nPrompts the user to select a serial port\r\nto connect to a s" +
                "pecific Receiver device";
            this.connectToGPSStripButton.Click += new System.EventHandler(this.commPortStripMenuItem_Click);
            // 
            // replayFileStripButton
            // 
            this.replayFileStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.replayFileStripButton.Image = ((System.Drawing.Image)(resources.GetObject("replayFileStripButton.Image")));
            this.replayFileStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.replayFileStripButton.Name = "replayFileStripButton";
            this.replayFileStripButton.Size = new System.Drawing.Size(23, 22);
            this.replayFileStripButton.Text = "toolStripButton1";
            this.replayFileStripButton.ToolTipText = "Replay a log file";
            this.replayFileStripButton.Click += new System.EventHandler(this.replayFileStripButton_Click);
            // 
            // disconnectFromGPSStripButton
            // 
            this.disconnectFromGPSStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.disconnectFromGPSStripButton.Enabled = false;
            this.disconnectFromGPSStripButton.Image = ((System.Drawing.Image)(resources.GetObject("disconnectFromGPSStripButton.Image")));
            this.disconnectFromGPSStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.disconnectFromGPSStripButton.Name = "disconnectFromGPSStripButton";
            this.disconnectFromGPSStripButton.Size = new System.Drawing.Size(23, 22);
            this.disconnectFromGPSStripButton.Text = "toolStripButton1";
            this.disconnectFromGPSStripButton.ToolTipText = "Disconnect Receiver\r\nDisconnect from Receiver";
            this.disconnectFromGPSStripButton.Click += new System.EventHandler(this.disconnectStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // rewindStripButton
            // 
            this.rewindStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rewindStripButton.Image = ((System.Drawing.Image)(resources.GetObject("rewindStripButton.Image")));
            this.rewindStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rewindStripButton.Name = "rewindStripButton";
            this.rewindStripButton.Size = new System.Drawing.Size(23, 22);
            this.rewindStripButton.ToolTipText = "Stop\r\nStops play back or recording";
            this.rewindStripButton.Click += new System.EventHandler(this.rewindStripButton_Click);
            // 
            // pauseContinueStripButton
            // 
            this.pauseContinueStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pauseContinueStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pauseContinueStripButton.Image")));
            this.pauseContinueStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pauseContinueStripButton.Name = "pauseContinueStripButton";
            this.pauseContinueStripButton.Size = new System.Drawing.Size(23, 22);
            this.pauseContinueStripButton.ToolTipText = "Pause/Resume\r\nPlay back pause/resume";
            this.pauseContinueStripButton.Click += new System.EventHandler(this.pauseContinueStripButton_Click);
            // 
            // PlayStopStripButton
            // 
            this.PlayStopStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PlayStopStripButton.Image = ((System.Drawing.Image)(resources.GetObject("PlayStopStripButton.Image")));
            this.PlayStopStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PlayStopStripButton.Name = "PlayStopStripButton";
            this.PlayStopStripButton.Size = new System.Drawing.Size(23, 22);
            this.PlayStopStripButton.ToolTipText = "Play Back Data\r\nPlay back previously recorded NMEA data";
            this.PlayStopStripButton.Click += new System.EventHandler(this.playContinueStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // logFileRecordStripButton
            // 
            this.logFileRecordStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.logFileRecordStripButton.Image = ((System.Drawing.Image)(resources.GetObject("logFileRecordStripButton.Image")));
            this.logFileRecordStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.logFileRecordStripButton.Name = "logFileRecordStripButton";
            this.logFileRecordStripButton.Size = new System.Drawing.Size(23, 22);
            this.logFileRecordStripButton.ToolTipText = "Record data\r\n to a file";
            this.logFileRecordStripButton.Click += new System.EventHandler(this.logFileRecordStripMenuItem_Click);
            // 
            // logFileStopStripButton
            // 
            this.logFileStopStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.logFileStopStripButton.Enabled = false;
            this.logFileStopStripButton.Image = ((System.Drawing.Image)(resources.GetObject("logFileStopStripButton.Image")));
            this.logFileStopStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.logFileStopStripButton.Name = "logFileStopStripButton";
            this.logFileStopStripButton.Size = new System.Drawing.Size(23, 22);
            this.logFileStopStripButton.ToolTipText = "Stop logging";
            this.logFileStopStripButton.Click += new System.EventHandler(this.logFileStopStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // StatusStripButton
            // 
            this.StatusStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StatusStripButton.Image = ((System.Drawing.Image)(resources.GetObject("StatusStripButton.Image")));
            this.StatusStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StatusStripButton.Name = "StatusStripButton";
            this.StatusStripButton.Size = new System.Drawing.Size(23, 22);
            this.StatusStripButton.Text = "toolStripButton1";
            this.StatusStripButton.ToolTipText = "Status";
            this.StatusStripButton.Click += new System.EventHandler(this.panelStatusMenuItem_Click);
            // 
            // NMEAMonitorStripButton
            // 
            this.NMEAMonitorStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NMEAMonitorStripButton.Image = ((System.Drawing.Image)(resources.GetObject("NMEAMonitorStripButton.Image")));
            this.NMEAMonitorStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NMEAMonitorStripButton.Name = "NMEAMonitorStripButton";
            this.NMEAMonitorStripButton.Size = new System.Drawing.Size(23, 22);
            this.NMEAMonitorStripButton.Text = "toolStripButton1";
            this.NMEAMonitorStripButton.ToolTipText = "NMEA Monitor";
            this.NMEAMonitorStripButton.Click += new System.EventHandler(this.nMEAMonitorMenuItem_Click);
            // 
            // SignalQualityStripButton
            // 
            this.SignalQualityStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SignalQualityStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SignalQualityStripButton.Image")));
            this.SignalQualityStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SignalQualityStripButton.Name = "SignalQualityStripButton";
            this.SignalQualityStripButton.Size = new System.Drawing.Size(23, 22);
            this.SignalQualityStripButton.Text = "toolStripButton1";
            this.SignalQualityStripButton.ToolTipText = "Signal Quality";
            this.SignalQualityStripButton.Click += new System.EventHandler(this.signalQualityMenuItem_Click);
            // 
            // AzimuthStripButton
            // 
            this.AzimuthStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AzimuthStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AzimuthStripButton.Image")));
            this.AzimuthStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AzimuthStripButton.Name = "AzimuthStripButton";
            this.AzimuthStripButton.Size = new System.Drawing.Size(23, 22);
            this.AzimuthStripButton.Text = "toolStripButton1";
            this.AzimuthStripButton.ToolTipText = "Azimuth Elevation";
            this.AzimuthStripButton.Click += new System.EventHandler(this.AzimuthElevationMenuItem_Click);
            // 
            // ScatterPlotStripButton
            // 
            this.ScatterPlotStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ScatterPlotStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ScatterPlotStripButton.Image")));
            this.ScatterPlotStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ScatterPlotStripButton.Name = "ScatterPlotStripButton";
            this.ScatterPlotStripButton.Size = new System.Drawing.Size(23, 22);
            this.ScatterPlotStripButton.Text = "toolStripButton1";
            this.ScatterPlotStripButton.ToolTipText = "ScatterPlot";
            this.ScatterPlotStripButton.Click += new System.EventHandler(this.ScatterPlotMenuItem_Click);
            // 
            // DataOverviewStripButton
            // 
            this.DataOverviewStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DataOverviewStripButton.Image = ((System.Drawing.Image)(resources.GetObject("DataOverviewStripButton.Image")));
            this.DataOverviewStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DataOverviewStripButton.Name = "DataOverviewStripButton";
            this.DataOverviewStripButton.Size = new System.Drawing.Size(23, 22);
            this.DataOverviewStripButton.Text = "toolStripButton1";
            this.DataOverviewStripButton.ToolTipText = "Data Overview";
            this.DataOverviewStripButton.Click += new System.EventHandler(this.DataOverviewMenuItem_Click);
            // 
            // DataChartStripButton
            // 
            this.DataChartStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DataChartStripButton.Image = ((System.Drawing.Image)(resources.GetObject("DataChartStripButton.Image")));
            this.DataChartStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DataChartStripButton.Name = "DataChartStripButton";
            this.DataChartStripButton.Size = new System.Drawing.Size(23, 22);
            this.DataChartStripButton.Text = "toolStripButton1";
            this.DataChartStripButton.ToolTipText = "Data Chart";
            this.DataChartStripButton.Click += new System.EventHandler(this.DataChartsMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // hotStripLabel
            // 
            this.hotStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hotStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.hotStripLabel.ForeColor = System.Drawing.Color.Red;
            this.hotStripLabel.Image = ((System.Drawing.Image)(resources.GetObject("hotStripLabel.Image")));
            this.hotStripLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hotStripLabel.Name = "hotStripLabel";
            this.hotStripLabel.Size = new System.Drawing.Size(23, 22);
            this.hotStripLabel.Text = "Hot";
            this.hotStripLabel.ToolTipText = "Hot Start command\r\nPerforms a hot start";
            this.hotStripLabel.Click += new System.EventHandler(this.hotStripLabel_Click);
            // 
            // warmStripLabel
            // 
            this.warmStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.warmStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.warmStripLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.warmStripLabel.Image = ((System.Drawing.Image)(resources.GetObject("warmStripLabel.Image")));
            this.warmStripLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.warmStripLabel.Name = "warmStripLabel";
            this.warmStripLabel.Size = new System.Drawing.Size(23, 22);
            this.warmStripLabel.Text = "Warm";
            this.warmStripLabel.ToolTipText = "Warm Start command\r\nPerforms a warm start";
            this.warmStripLabel.Click += new System.EventHandler(this.warmStripLabel_Click);
            // 
            // ColdStripLabel
            // 
            this.ColdStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ColdStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ColdStripLabel.ForeColor = System.Drawing.Color.Blue;
            this.ColdStripLabel.Image = ((System.Drawing.Image)(resources.GetObject("ColdStripLabel.Image")));
            this.ColdStripLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ColdStripLabel.Name = "ColdStripLabel";
            this.ColdStripLabel.Size = new System.Drawing.Size(23, 22);
            this.ColdStripLabel.Text = "Cold";
            this.ColdStripLabel.ToolTipText = "Cold Start command\r\nPerfoms a cold start";
            this.ColdStripLabel.Click += new System.EventHandler(this.coldStripLabel_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // mainWndStatusStrip
            // 
            this.mainWndStatusStrip.BackColor = System.Drawing.Color.White;
            this.mainWndStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainWndStatusLabel});
            this.mainWndStatusStrip.Location = new System.Drawing.Point(0, 844);
            this.mainWndStatusStrip.Name = "mainWndStatusStrip";
            this.mainWndStatusStrip.Size = new System.Drawing.Size(1192, 22);
            this.mainWndStatusStrip.TabIndex = 2;
            // 
            // mainWndStatusLabel
            // 
            this.mainWndStatusLabel.Name = "mainWndStatusLabel";
            this.mainWndStatusLabel.Size = new System.Drawing.Size(120, 17);
            this.mainWndStatusLabel.Text = "State: No Connection";
            // 
            // openUserCmdsDlg
            // 
            this.openUserCmdsDlg.FileName = "openFileDialog1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(1192, 866);
            this.Controls.Add(this.mainWndStatusStrip);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "PriraLor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.mainWndStatusStrip.ResumeLayout(false);
            this.mainWndStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commPortStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replayFileStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem logFileRecordStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileCloseStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem productsStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sessionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem convertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem engineeringToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem panelStatusMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nMEAMonitorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signalQualityMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AzimuthElevationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScatterPlotMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DataOverviewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DataChartsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem customMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem recordPlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slowPlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalPlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fastPlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopReplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem userCommandsManagerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserCmdsCreate;
        private System.Windows.Forms.ToolStripMenuItem UserCmdsLoad;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem dRControlPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moDDRControlPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem ePOHostManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setToNMEAProtoToolStrip;
        private System.Windows.Forms.ToolStripMenuItem commandsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem0;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem0;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem1;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem1;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem2;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem2;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem3;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem3;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem4;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem4;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem5;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem5;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem6;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem6;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem7;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem7;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem8;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem8;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem9;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem9;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem10;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem10;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem11;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem11;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem12;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem12;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem13;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem13;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem14;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem14;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem15;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem15;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem16;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem16;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem17;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem17;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem18;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem18;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdDescrItem19;
        private System.Windows.Forms.ToolStripMenuItem BasicCmdNMEAItem19;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem UserCmdsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem0;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem0;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem1;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem1;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem2;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem2;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem3;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem3;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem4;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem4;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem5;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem5;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem6;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem6;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem7;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem7;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem8;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem8;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem9;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem9;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem10;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem10;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem11;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem11;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem12;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem12;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem13;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem13;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem14;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem14;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem15;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem15;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem16;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem16;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem17;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem17;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem18;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem18;
        private System.Windows.Forms.ToolStripMenuItem UserCmdDescrItem19;
        private System.Windows.Forms.ToolStripMenuItem UserCmdNMEAItem19;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referencePositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem loopItTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem navStateTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem speSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CascadeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TitleHorizontalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TitleVerticalMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem factoryDefaultLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem usersManualToolStripMenuItem;
        private System.Windows.Forms.ToolStrip mainToolBar;
        private System.Windows.Forms.ToolStripButton connectToGPSStripButton;
        private System.Windows.Forms.ToolStripButton replayFileStripButton;
        private System.Windows.Forms.ToolStripButton disconnectFromGPSStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton rewindStripButton;
        private System.Windows.Forms.ToolStripButton pauseContinueStripButton;
        private System.Windows.Forms.ToolStripButton PlayStopStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton logFileRecordStripButton;
        private System.Windows.Forms.ToolStripButton logFileStopStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton StatusStripButton;
        private System.Windows.Forms.ToolStripButton NMEAMonitorStripButton;
        private System.Windows.Forms.ToolStripButton SignalQualityStripButton;
        private System.Windows.Forms.ToolStripButton AzimuthStripButton;
        private System.Windows.Forms.ToolStripButton ScatterPlotStripButton;
        private System.Windows.Forms.ToolStripButton DataOverviewStripButton;
        private System.Windows.Forms.ToolStripButton DataChartStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton hotStripLabel;
        private System.Windows.Forms.ToolStripButton warmStripLabel;
        private System.Windows.Forms.ToolStripButton ColdStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.StatusStrip mainWndStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mainWndStatusLabel;
        private System.Windows.Forms.OpenFileDialog openUserCmdsDlg;
    }
}
