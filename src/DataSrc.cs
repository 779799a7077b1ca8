/*
 * Sits between the main window, the serial port, log and replay files, and the NMEA parsers of a
 * GNSS receiver tool. Commands go out through WriteSerialPortText, and incoming text or bytes go
 * into the shared static parsers through ReadNMEA. The parsers and helper controllers call back
 * into the public methods here, which hand results to MainForm through Invoke or BeginInvoke and
 * to the files through fileIo. The constructor builds the port, file and product helpers, but the
 * static parsers exist only after InitDataSrc, and many methods use m_NMEAParser32 without a null
 * check, so InitDataSrc must run before connecting, replaying or parsing. Baud changes are read
 * from outgoing command strings and applied by closing and reopening the PC port with the stored
 * port settings.
 */
namespace PriraLor
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.IO.Ports;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;

	public partial class DataSrc : IDisposable
	{
		/// <summary>
		/// Backing delegate list for ConnectToGPSOKEvent; OpenCommPort and RaiseConnectToGPSEvent
		/// copy it to a local before invoking, so a concurrent removal cannot null it between the
		/// check and the call.
		/// </summary>
		private ConnectToGPSOKEventHandler _ConnectToGPSOKEvent;
		/// <summary>
		/// Engineering-run flag, set only by InitDataSrc.
		/// </summary>
		public bool m_EngRun;
		public Fio fileIo;
		private ConnectDlg connectToGPSWnd;
		/// <summary>
		/// Replaced by a new instance on every OpenCommPort and ReConnectPortNewBaud, so callers
		/// should not keep their own reference to it.
		/// </summary>
		public SerialIO serialIO;
		/// <summary>
		/// Exists only between StartNavTestSvc and CloseNavTestSvc or ReleaseResources; the nav and
		/// track monitors dereference it whenever the monitor flag is on.
		/// </summary>
		private NavStateTestControl navStateTestCtrl;
		/// <summary>
		/// Gate for TrkInfoMonitor and NavInfoMonitor, toggled together with NavTrkUpdateSet by
		/// TurnOnNavTrkMonitor and TurnOffNavTrkMonitor.
		/// </summary>
		private bool NavTrackMonitorOn;
		private NAV_TRK_UPDATE_TYPE NavTrkUpdateSet;
		/// <summary>
		/// The three parsers are static, so every DataSrc shares them, and each call to InitDataSrc
		/// replaces all three.
		/// </summary>
		public static CNMEAParserWin32 m_NMEAParser32;
		public static NMEASTM m_NMEAStm;
		public static NMEATELIT m_NMEAJalvemex;
		private ProductCtrl prodCtrl;
		private TEngDataCtrl engDataCtrl;
		public Form theForm;
		/// <summary>
		/// Receives a copy of the parser's EPO acquisition fields in ImportMessage before the form
		/// is told about the message.
		/// </summary>
		public EpoAcqStruct EpoAcq;
		/// <summary>
		/// Holds the settings of the last successful open; ReConnectPortNewBaud reuses its port
		/// name, parity, bits and stop bits and changes only the baud.
		/// </summary>
		public CurrPortCfg currPortCfg;
		/// <summary>
		/// Each dialog field is replaced by a new dialog on every call of the method that shows it.
		/// </summary>
		private SaveFileDialog saveMsgFileDialog;
		private SaveFileDialog saveRawDataFileDialog;
		private OpenFileDialog replayFileDialog;
		private SaveFileDialog navTestFileDialog;
		private SaveFileDialog testModeFileDialog;
		private OpenFileDialog MTKEpoFileDialog;
		private OpenFileDialog SimGENScnFileDialog;
		private OpenFileDialog fileConvSrcFileDialog;
		private SaveFileDialog fileConvOutFileDialog;
		private OpenFileDialog engBaseFileDialog;
		/// <summary>
		/// When non-null this overrides the current port baud in the InitBaud property.
		/// </summary>
		private string m_InitBaud;
		/// <summary>
		/// When true, message-log lines get a PC timestamp prefix, and the setting is passed to the
		/// parser when the message log opens.
		/// </summary>
		private bool m_LogTimestamp;
		/// <summary>
		/// Text placed after "Cycle Params: " in every test-mode log header.
		/// </summary>
		private string m_SimSetup;
		private MODULE_SEL_TYPE m_ModuleSelType;
		private double m_AltEllip;
		/// <summary>
		/// Reset to VER_NONE whenever a port is opened or a replay file is loaded.
		/// </summary>
		private NMEA_VER_STD m_NmeaVer;
		private SelProductEvHandler _SelProductEvent;
		private ReplayFileCloseEvHandler _ReplayFileCloseEvent;

		/// <summary>
		/// Each accessor swaps the delegate list with Interlocked.CompareExchange in a loop,
		/// retrying until the list it combined from is still the stored one, so a concurrent add or
		/// remove is never lost.
		/// </summary>
		public event DataSrc.ConnectToGPSOKEventHandler ConnectToGPSOKEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Snapshot of the current list; on a lost race CompareExchange returns the newer
				// list and the loop combines from that instead.
				DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler1 = this._ConnectToGPSOKEvent;
				DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler2;
				do
				{
					_ConnectToGPSOKEventHandler2 = _ConnectToGPSOKEventHandler1;
					DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler3 = (ConnectToGPSOKEventHandler)Delegate.Combine(_ConnectToGPSOKEventHandler2, value);
					_ConnectToGPSOKEventHandler1 = Interlocked.CompareExchange(ref this._ConnectToGPSOKEvent, _ConnectToGPSOKEventHandler3, _ConnectToGPSOKEventHandler2);
				}
				while ((_ConnectToGPSOKEventHandler1 != _ConnectToGPSOKEventHandler2));
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler1 = this._ConnectToGPSOKEvent;
				DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler2;
				do
				{
					_ConnectToGPSOKEventHandler2 = _ConnectToGPSOKEventHandler1;
					// Delegate.Remove takes out the last matching entry; removing a handler that
					// was never added leaves the list unchanged and the loop ends after one pass.
					DataSrc.ConnectToGPSOKEventHandler _ConnectToGPSOKEventHandler3 = (ConnectToGPSOKEventHandler)Delegate.Remove(_ConnectToGPSOKEventHandler2, value);
					_ConnectToGPSOKEventHandler1 = Interlocked.CompareExchange(ref this._ConnectToGPSOKEvent, _ConnectToGPSOKEventHandler3, _ConnectToGPSOKEventHandler2);
				}
				while ((_ConnectToGPSOKEventHandler1 != _ConnectToGPSOKEventHandler2));
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern as ConnectToGPSOKEvent; SelProduct raises it with the
		/// sender only.
		/// </summary>
		public event DataSrc.SelProductEvHandler SelProductEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				DataSrc.SelProductEvHandler _SelProductEventHandler1 = this._SelProductEvent;
				DataSrc.SelProductEvHandler _SelProductEventHandler2;
				do
				{
					_SelProductEventHandler2 = _SelProductEventHandler1;
					DataSrc.SelProductEvHandler _SelProductEventHandler3 = (SelProductEvHandler)Delegate.Combine(_SelProductEventHandler2, value);
					_SelProductEventHandler1 = Interlocked.CompareExchange(ref this._SelProductEvent, _SelProductEventHandler3, _SelProductEventHandler2);
				}
				while ((_SelProductEventHandler1 != _SelProductEventHandler2));
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				DataSrc.SelProductEvHandler _SelProductEventHandler1 = this._SelProductEvent;
				DataSrc.SelProductEvHandler _SelProductEventHandler2;
				do
				{
					_SelProductEventHandler2 = _SelProductEventHandler1;
					DataSrc.SelProductEvHandler _SelProductEventHandler3 = (SelProductEvHandler)Delegate.Remove(_SelProductEventHandler2, value);
					_SelProductEventHandler1 = Interlocked.CompareExchange(ref this._SelProductEvent, _SelProductEventHandler3, _SelProductEventHandler2);
				}
				while ((_SelProductEventHandler1 != _SelProductEventHandler2));
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern; ReplayFileComplete raises it on the calling thread, not
		/// through the form.
		/// </summary>
		public event DataSrc.ReplayFileCloseEvHandler ReplayFileCloseEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler1 = this._ReplayFileCloseEvent;
				DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler2;
				do
				{
					_ReplayFileCloseEventHandler2 = _ReplayFileCloseEventHandler1;
					DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler3 = (ReplayFileCloseEvHandler)Delegate.Combine(_ReplayFileCloseEventHandler2, value);
					_ReplayFileCloseEventHandler1 = Interlocked.CompareExchange(ref this._ReplayFileCloseEvent, _ReplayFileCloseEventHandler3, _ReplayFileCloseEventHandler2);
				}
				while ((_ReplayFileCloseEventHandler1 != _ReplayFileCloseEventHandler2));
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler1 = this._ReplayFileCloseEvent;
				DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler2;
				do
				{
					_ReplayFileCloseEventHandler2 = _ReplayFileCloseEventHandler1;
					DataSrc.ReplayFileCloseEvHandler _ReplayFileCloseEventHandler3 = (ReplayFileCloseEvHandler)Delegate.Remove(_ReplayFileCloseEventHandler2, value);
					_ReplayFileCloseEventHandler1 = Interlocked.CompareExchange(ref this._ReplayFileCloseEvent, _ReplayFileCloseEventHandler3, _ReplayFileCloseEventHandler2);
				}
				while ((_ReplayFileCloseEventHandler1 != _ReplayFileCloseEventHandler2));
			}
		}

		/// <summary>
		/// Does nothing without a form; Invoke runs the handler on the form's thread and blocks
		/// until it returns, so the caller waits for the UI update.
		/// </summary>
		public void UpdateAllWindows(int param)
		{
			if ((this.theForm != null))
			{
				IntTypeEventArgs args = new IntTypeEventArgs(param, 0);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.Invoke(mainForm.UpdateAllWindowsEvent, new object[] { args });
			}
		}

		public void WriteRcTBoxRx(string message, int len)
		{
			if ((this.theForm != null))
			{
				StringTypeEventArgs args = new StringTypeEventArgs(message, len);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.Invoke(mainForm.WriteRcTBoxRxEvent, new object[] { args });
			}
		}

		/// <summary>
		/// Unlike WriteRcTBoxRx, this queues the update with BeginInvoke and returns at once, so
		/// the text may show after the caller has moved on.
		/// </summary>
		public void WriteRcTBoxCustom(string message, int len)
		{
			if ((this.theForm != null))
			{
				StringTypeEventArgs args = new StringTypeEventArgs(message, len);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.BeginInvoke(mainForm.WriteRcTBoxCustomEvent, new object[] { args });
			}
		}

		public void SetAutoModuleDet(string str)
		{
			if ((this.theForm != null))
			{
				DialogBoxEventArgs args = new DialogBoxEventArgs(str, 0);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.Invoke(mainForm.SetAutoModuleDetEvent, new object[] { args });
			}
		}

		/// <summary>
		/// Any exception is shown in a message box, including ArgumentOutOfRangeException from
		/// Substring when fewer than three characters follow the first comma.
		/// </summary>
		public void AutoSwitchPortBaudrate(string strCmd)
		{
			try
			{
				// With automatic baud changes switched off on the form, the PC port stays at its
				// current rate.
				if (((MainForm)this.theForm).AutoChangeBaudDis)
				{
					return;
				}
				if (strCmd.Contains("$PSTMSETPAR"))
				{
					int comma = strCmd.IndexOf(',');
					// Example: for "$PSTMSETPAR,1102,A" the comma is at index 11 and Substring(13,
					// 3) is "102", so the save and reset commands follow.
					if (((comma > -1) && strCmd.Substring((comma + 2), 3).Equals("102")))
					{
						// Each command is written, echoed to the NMEA monitor, and the text the
						// monitor returns is logged, with a 100 ms pause before each write.
						Thread.Sleep(100);
						this.WriteSerialPortText("$PSTMSAVEPAR*58\n", false);
						string posted = ((MainForm)this.theForm).PostStrToNMEAMonit("$PSTMSAVEPAR*58\n");
						this.LogCmdToFiles(posted);
						Thread.Sleep(100);
						this.WriteSerialPortText("$PSTMSRR*49\n", false);
						posted = ((MainForm)this.theForm).PostStrToNMEAMonit("$PSTMSRR*49\n");
						this.LogCmdToFiles(posted);
					}
				}
				// The pause comes before the PC port is closed and reopened by
				// ChangePCPortBaudrate; a null result means the command carried no recognised baud
				// and the port was left alone.
				Thread.Sleep(300);
				string newBaud = this.ChangePCPortBaudrate(strCmd);
				if ((newBaud != null))
				{
					this.SetBaudrateDisp(newBaud);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("AutoSwitchPortBaudrate Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The unsigned TTFF time is cast to int, so values above int.MaxValue wrap to negative;
		/// the fix type travels as the second integer.
		/// </summary>
		public void SetPosFixTTFF(int fixType, uint ttffTime)
		{
			IntTypeEventArgs args = new IntTypeEventArgs((int)ttffTime, fixType);
			MainForm mainForm = (MainForm)this.theForm;
			mainForm.Invoke(mainForm.PosFixTTFFEvent, new object[] { args });
		}

		public void StopTTFFProc()
		{
			// Requires InitDataSrc to have created the parser.
			DataSrc.m_NMEAParser32.StopTTFFProc();
		}

		/// <summary>
		/// Does nothing until StartNavTestSvc has created the controller. Sentences other than GGA
		/// and the empty string are ignored.
		/// </summary>
		public void NavStateProcessing(string str)
		{
			if ((this.navStateTestCtrl != null))
			{
				if (str == "")
				{
					// An empty string is still passed to the controller, but its state result is
					// discarded and nothing is posted.
					this.navStateTestCtrl.UpdateAndCheckState(str);
				}
				else if (str.Contains("GGA"))
				{
					NavStateType state = this.navStateTestCtrl.UpdateAndCheckState(str);
					// A change is posted and logged only once the controller reports Ready and the
					// state differs from STATUS_NOCHANGE.
					if (this.navStateTestCtrl.Ready && (state != NavStateType.STATUS_NOCHANGE))
					{
						this.PostAndLogNavStateTestData((int)state);
						if ((state == NavStateType.STATUS_NAV_RESUME))
						{
							Debug.WriteLine("Log: Nav RESUMED!");
						}
						else if ((state == NavStateType.STATUS_NAV_OFF))
						{
							Debug.WriteLine("Log: Nav STOPPED!");
						}
						else if ((state == NavStateType.STATUS_MSG_RESUME))
						{
							Debug.WriteLine("Log: NMEA Message RESUMED!");
						}
					}
				}
			}
		}

		/// <summary>
		/// Marshal.StringToHGlobalAnsi copies the string into unmanaged memory for GetSatSrcType,
		/// which reads it into a string of its own; the copy is freed right after.
		/// </summary>
		public unsafe void TrkInfoMonitor(string str, int satTrkCount, int cnoMin, int cnoMax)
		{
			if (this.NavTrackMonitorOn && str.Contains("GSV"))
			{
				IntPtr hStr = Marshal.StringToHGlobalAnsi(str);
				sbyte* pStr = (sbyte*)hStr.ToPointer();
				SAT_SRC_TYPE satSrc = DataSrc.m_NMEAParser32.GetSatSrcType(0, pStr);
				Marshal.FreeHGlobal(hStr);
				// A sentence of no known constellation is skipped. A CheckTrkState result of 99 means
				// there is nothing to post.
				if (((satSrc != SAT_SRC_TYPE.SRC_NONE) && (this.navStateTestCtrl.CheckTrkState(satSrc, satTrkCount, (int)this.NavTrkUpdateSet) != 99)))
				{
					SatTrkInfoEventArgs args = new SatTrkInfoEventArgs((int)satSrc, satTrkCount, cnoMin, cnoMax);
					MainForm mainForm = (MainForm)this.theForm;
					mainForm.Invoke(mainForm.PostTrkInfoEvent, new object[] { args });
				}
			}
		}

		public void NavInfoMonitor(string str)
		{
			if (this.NavTrackMonitorOn && str.Contains("GGA"))
			{
				// CheckNavState returns 99 when there is nothing to post, the same value
				// CheckTrkState uses.
				int gpsFix = this.navStateTestCtrl.CheckNavState(str, (int)this.NavTrkUpdateSet);
				if ((gpsFix != 99))
				{
					IntTypeEventArgs args = new IntTypeEventArgs(gpsFix, 0);
					MainForm mainForm = (MainForm)this.theForm;
					mainForm.Invoke(mainForm.PostNavInfoEvent, new object[] { args });
				}
			}
		}

		/// <summary>
		/// Posts the fixed state code 3 through the same path NavStateProcessing uses for state
		/// changes.
		/// </summary>
		public void MsgContTimeout()
		{
			Debug.WriteLine("Log: NMEA Message STOPPED");
			this.PostAndLogNavStateTestData(3);
		}

		/// <summary>
		/// Writes nothing unless the test-mode file is open. Rows take the form
		/// "seqNum,pcTime,str"; with seqNum 3 and str "GPS,12" the row is "3," + the PC time +
		/// ",GPS,12", and no line ending is added here.
		/// </summary>
		public void LogTestModeData(string str, int seqNum, int testMode)
		{
			string header = null;
			if (this.fileIo.IsTestModeRecordFileOpened())
			{
				string pcTime = PriraLorFuncs.GetSystemTimeStr();
				// Only the first record of a run gets a header, chosen by testMode; a testMode
				// outside 0 to 8 leaves header null and that null is still passed to
				// WriteTestModeRecordLog.
				if ((seqNum == 1))
				{
					switch (testMode)
					{
						case 0:
						case 1:
						case 2:
						case 3:
						case 4:
						{
							header = "Cycle Params: " + this.m_SimSetup + "\r\nSeq#, PC Time, Type, Data Tag, TTFF Second, GPS dBm, GLONASS dBm, BEIDOU dBm\n";
							break;
						}
						case 5:
						{
							header = "Cycle Params: " + this.m_SimSetup + "\r\nSeq#, PC Time, Type, Data Tag1, TTFFSec, Data Tag2, NavSec\n";
							break;
						}
						case 6:
						{
							header = "Cycle Params: " + this.m_SimSetup + "\r\nSeq#, PC Time, Type, Data Tag1, TTFFSec, Data Tag2, TrkSec\n";
							break;
						}
						case 7:
						{
							header = "Cycle Params: " + this.m_SimSetup + "\r\nSeq#, PC Time, Type, Data Tag, Re-acq Sec\n";
							break;
						}
						case 8:
						{
							header = "Cycle Params: " + this.m_SimSetup + "\r\nSeq#, PC Time, Type, Data Tag, Nav Sec, Trk Sec, GPSSatCount, GPSCnoMin, GPSCnoMax, GLOSatCount, GLOCnoMin, GLOCnoMax, BDSSatCount, BDSCnoMin, BDSCnoMax\n";
							break;
						}
					}
					this.fileIo.WriteTestModeRecordLog(header);
				}
				string row = seqNum.ToString() + "," + pcTime + "," + str;
				this.fileIo.WriteTestModeRecordLog(row);
			}
		}

		/// <summary>
		/// The request is queued with BeginInvoke and 0 is returned whether or not a form exists or
		/// the handler succeeds.
		/// </summary>
		public int ConfigureSigMute(string str)
		{
			if ((this.theForm != null))
			{
				DialogBoxEventArgs args = new DialogBoxEventArgs(str, 0);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.BeginInvoke(mainForm.ConfigureSigMuteEvent, new object[] { args });
			}
			return 0;
		}

		/// <summary>
		/// TrkInfoMonitor and NavInfoMonitor dereference navStateTestCtrl once this flag is on, so
		/// StartNavTestSvc must run first.
		/// </summary>
		public void TurnOnNavTrkMonitor(NAV_TRK_UPDATE_TYPE mode)
		{
			this.NavTrackMonitorOn = true;
			this.NavTrkUpdateSet = mode;
		}

		public void TurnOffNavTrkMonitor()
		{
			this.NavTrackMonitorOn = false;
			this.NavTrkUpdateSet = NAV_TRK_UPDATE_TYPE.UPDATE_NONE;
		}

		/// <summary>
		/// The three EPO fields are copied before the form is notified, so the form's handler reads
		/// the values that belong to this message.
		/// </summary>
		public void ImportMessage(int prodType, int msgId)
		{
			if ((this.EpoAcq != null))
			{
				this.EpoAcq.msgId = DataSrc.m_NMEAParser32.m_MTKIO.EpoAcq.msgId;
				this.EpoAcq.epoSeq = DataSrc.m_NMEAParser32.m_MTKIO.EpoAcq.epoSeq;
				this.EpoAcq.result = DataSrc.m_NMEAParser32.m_MTKIO.EpoAcq.result;
			}
			if ((this.theForm != null))
			{
				IntTypeEventArgs args = new IntTypeEventArgs(prodType, msgId);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.Invoke(mainForm.ImportMessageEvent, new object[] { args });
			}
		}

		public void PassThruProcessing(string str)
		{
			((MainForm)this.theForm).PassThruProcessing(str);
		}

		/// <summary>
		/// Raises SetAutoDetBaudEvent with the fixed arguments 1 and 0, waiting for the form's
		/// handler.
		/// </summary>
		public void SetBaudrateDisp(string strBaud)
		{
			if ((this.theForm != null))
			{
				IntTypeEventArgs args = new IntTypeEventArgs(1, 0);
				MainForm mainForm = (MainForm)this.theForm;
				mainForm.Invoke(mainForm.SetAutoDetBaudEvent, new object[] { args });
			}
		}

		public void ParsePropNMEAMessage(string msg)
		{
			((MainForm)this.theForm).ParsePropNMEAMessage(msg);
		}

		public void SetNewGGA(int value)
		{
			DataSrc.m_NMEAParser32.SetNewGGA(value);
		}

		public void SetDataSrcInitBaud(string baud)
		{
			this.m_InitBaud = baud;
		}

		public void UpdateAltEllip(double altEllp)
		{
			this.m_AltEllip = altEllp;
		}

		public void EngFilesClose(bool result)
		{
			IntTypeEventArgs args = new IntTypeEventArgs(result ? 1 : 0, 0);
			MainForm mainForm = (MainForm)this.theForm;
			mainForm.Invoke(mainForm.CloseEngFilesEvent, new object[] { args });
		}

		/// <summary>
		/// Passes the stored m_NmeaVer to the parser and the ver argument to the form.
		/// </summary>
		public void SetNMEAVersion(NMEA_VER_STD ver)
		{
			DataSrc.m_NMEAParser32.SetNMEAVersion(this.m_NmeaVer);
			((MainForm)this.theForm).SetNMEAVersion(ver);
		}

		public bool LogTimestamp
		{
			get
			{
				return this.m_LogTimestamp;
			}
			set
			{
				this.m_LogTimestamp = value;
			}
		}

		public string CurrBaud
		{
			get
			{
				return this.currPortCfg.baud;
			}
		}

		public string CurrPort
		{
			get
			{
				return this.currPortCfg.pName;
			}
		}

		/// <summary>
		/// Falls back to the baud of the open port when no initial baud was set through
		/// SetDataSrcInitBaud.
		/// </summary>
		public string InitBaud
		{
			get
			{
				if ((this.m_InitBaud != null))
				{
					return this.m_InitBaud;
				}
				return this.currPortCfg.baud;
			}
		}

		public double AltEllip
		{
			get
			{
				return this.m_AltEllip;
			}
			set
			{
				this.m_AltEllip = value;
			}
		}

		/// <summary>
		/// Creates the port, file, product and engineering helpers but not the static parsers;
		/// InitDataSrc has to follow before any parsing or connecting.
		/// </summary>
		public DataSrc(Form form)
		{
			this.theForm = form;
			this.m_NmeaVer = NMEA_VER_STD.VER_NONE;
			this.serialIO = new SerialIO(this);
			this.fileIo = new Fio(this);
			// Sets the monitor flag off and the update type to UPDATE_NONE, the starting state for
			// NavStateProcessing and the monitors.
			this.TurnOffNavTrkMonitor();
			this.EpoAcq = new EpoAcqStruct();
			this.m_LogTimestamp = false;
			this.prodCtrl = new ProductCtrl();
			this.engDataCtrl = new TEngDataCtrl(this);
			this.currPortCfg = new CurrPortCfg();
			this.m_SimSetup = "";
			this.m_ModuleSelType = MODULE_SEL_TYPE.TYPE_NONE;
			this.m_AltEllip = 0;
		}

		/// <summary>
		/// Each member is released only if present and then nulled, so a second call finds nothing
		/// left to release.
		/// </summary>
		private void ReleaseResources()
		{
			if ((this.serialIO != null))
			{
				this.serialIO.Dispose();
				this.serialIO = null;
			}
			if ((this.fileIo != null))
			{
				this.fileIo.Close();
				if ((this.fileIo != null))
				{
					this.fileIo.Dispose();
				}
				this.fileIo = null;
			}
			if ((this.connectToGPSWnd != null))
			{
				this.connectToGPSWnd.Close();
				if ((this.connectToGPSWnd != null))
				{
					this.connectToGPSWnd.Dispose();
				}
				this.connectToGPSWnd = null;
			}
			if ((this.saveRawDataFileDialog != null))
			{
				this.saveRawDataFileDialog.Dispose();
				this.saveRawDataFileDialog = null;
			}
			if ((this.saveMsgFileDialog != null))
			{
				this.saveMsgFileDialog.Dispose();
				this.saveMsgFileDialog = null;
			}
			if ((this.replayFileDialog != null))
			{
				this.replayFileDialog.Dispose();
				this.replayFileDialog = null;
			}
			if ((this.navStateTestCtrl != null))
			{
				// The nav-state service is stopped before the reference is dropped.
				this.navStateTestCtrl.StopNavStateSvc();
				this.navStateTestCtrl = null;
			}
			if ((this.navTestFileDialog != null))
			{
				this.navTestFileDialog.Dispose();
				this.navTestFileDialog = null;
			}
			if ((this.testModeFileDialog != null))
			{
				this.testModeFileDialog.Dispose();
				this.testModeFileDialog = null;
			}
			if ((this.MTKEpoFileDialog != null))
			{
				this.MTKEpoFileDialog.Dispose();
				this.MTKEpoFileDialog = null;
			}
			if ((this.prodCtrl != null))
			{
				// prodCtrl and engDataCtrl are disposed only when their runtime type implements
				// IDisposable.
				IDisposable disposable = this.prodCtrl as IDisposable;
				if ((disposable != null))
				{
					disposable.Dispose();
				}
				this.prodCtrl = null;
			}
			if ((this.SimGENScnFileDialog != null))
			{
				this.SimGENScnFileDialog.Dispose();
				this.SimGENScnFileDialog = null;
			}
			if ((this.engDataCtrl != null))
			{
				IDisposable disposable = this.engDataCtrl as IDisposable;
				if ((disposable != null))
				{
					disposable.Dispose();
				}
				this.engDataCtrl = null;
			}
		}

		/// <summary>
		/// Each call builds fresh static parsers, discarding any data the previous ones held, and
		/// hands this instance to the two that take it.
		/// </summary>
		public void InitDataSrc(bool _engRun)
		{
			this.m_EngRun = _engRun;
			DataSrc.m_NMEAParser32 = new CNMEAParserWin32(this);
			DataSrc.m_NMEAStm = new NMEASTM();
			DataSrc.m_NMEAJalvemex = new NMEATELIT(this);
		}

		/// <summary>
		/// The dialog is created once as an MDI child of the main form; later calls refresh its
		/// port list and bring the same window forward.
		/// </summary>
		public void OpenConnectDlg()
		{
			if ((this.connectToGPSWnd == null))
			{
				this.connectToGPSWnd = new ConnectDlg(this);
				this.connectToGPSWnd.MdiParent = this.theForm;
				this.connectToGPSWnd.Show();
			}
			else
			{
				this.connectToGPSWnd.LoadComPortList();
				this.connectToGPSWnd.Show();
				this.connectToGPSWnd.Activate();
			}
			if ((DataSrc.m_NMEAParser32 != null))
			{
				// Skipped when InitDataSrc has not run yet.
				DataSrc.m_NMEAParser32.SetAutoDetCount(true);
			}
		}

		/// <summary>
		/// Returns true only when the port opens and its timer starts; on failure the new SerialIO
		/// stays assigned and no event is raised.
		/// </summary>
		public bool OpenCommPort(string portName, string baudRate, string modType, Parity parity, int numBit, StopBits stopBits)
		{
			bool opened = false;
			if ((this.serialIO != null))
			{
				// Any existing connection is torn down first: port closed, replay file closed,
				// SerialIO disposed and the parser data reset, so old buffered data cannot mix
				// with the new stream.
				this.serialIO.CloseComPort();
				this.CloseReplayFile();
				if ((this.serialIO != null))
				{
					this.serialIO.Dispose();
				}
				this.serialIO = null;
				System.GC.Collect();
				this.ResetNMEAParserData();
			}
			this.serialIO = new SerialIO(this);
			if ((this.serialIO != null) && this.serialIO.OpenComPort(portName, baudRate, parity, numBit, stopBits))
			{
				if (this.serialIO.StartSerialTimer())
				{
					// The port settings are stored before the event is raised, so handlers reading
					// CurrPort or CurrBaud see the new connection.
					if ((this.currPortCfg != null))
					{
						this.currPortCfg.pName = portName;
						this.currPortCfg.baud = baudRate;
						this.currPortCfg.parity = parity;
						this.currPortCfg.numBits = numBit;
						this.currPortCfg.stopBits = stopBits;
					}
					// The vendor, new-GGA counter and NMEA version are reset for the connected
					// module before listeners are told.
					this.SetChipsetVendor(modType);
					DataSrc.m_NMEAParser32.SetNewGGA(0);
					this.m_NmeaVer = NMEA_VER_STD.VER_NONE;
					this.SetNMEAVersion(NMEA_VER_STD.VER_NONE);
					SerialPortEventArgs args = new SerialPortEventArgs(portName, baudRate, modType, parity, numBit, stopBits);
					ConnectToGPSOKEventHandler handler = this._ConnectToGPSOKEvent;
					if ((handler != null))
					{
						handler(this, args);
					}
					opened = true;
					return opened;
				}
				return opened;
			}
			return opened;
		}

		protected void RaiseConnectToGPSEvent(SerialPortEventArgs e)
		{
			ConnectToGPSOKEventHandler handler = this._ConnectToGPSOKEvent;
			if ((handler != null))
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Returns the chosen path, or null when the user cancels or the dialog throws.
		/// </summary>
		public string GetMTKEpoFilePath()
		{
			string fileName = null;
			try
			{
				this.MTKEpoFileDialog = new OpenFileDialog();
				this.MTKEpoFileDialog.InitialDirectory = "C:\\";
				this.MTKEpoFileDialog.Title = "Open a local EPO file";
				this.MTKEpoFileDialog.Filter = "EPO files (*.EPO)|*.EPO|EPO files (*.DAT)|*.DAT|All files (*.*)|*.*";
				this.MTKEpoFileDialog.FilterIndex = 1;
				this.MTKEpoFileDialog.RestoreDirectory = true;
				this.MTKEpoFileDialog.FileName = "*.EPO;*.DAT";
				if ((this.MTKEpoFileDialog.ShowDialog() == DialogResult.OK))
				{
					fileName = this.MTKEpoFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
			return fileName;
		}

		public bool IsReplayFileOpened()
		{
			bool isOpen = false;
			if ((this.fileIo != null))
			{
				isOpen = this.fileIo.IsReplayFileOpened();
			}
			return isOpen;
		}

		public void SetReplaySpeed(int timeInterval)
		{
			if ((this.fileIo != null))
			{
				this.fileIo.SetReplayInterval(timeInterval);
			}
		}

		public void StartPlayFile()
		{
			if ((this.fileIo != null))
			{
				this.fileIo.StartPlayFile();
			}
		}

		public void RewindReplayFile()
		{
			if ((this.fileIo != null))
			{
				this.fileIo.RewindReplayFile();
			}
		}

		public void StopPlayFile()
		{
			if ((this.fileIo != null))
			{
				this.fileIo.StopPlayFile();
			}
		}

		public bool IsSerialPortOpen()
		{
			bool isOpen = false;
			if ((this.serialIO != null))
			{
				isOpen = this.serialIO.IsSerialPortOpen();
			}
			return isOpen;
		}

		/// <summary>
		/// With armTime set, the parser marks a TTFF measurement as pending before the command is
		/// written, so timing starts with the command.
		/// </summary>
		public void WriteSerialPortText(string str, bool armTime)
		{
			if ((this.serialIO != null))
			{
				if ((DataSrc.m_NMEAParser32 != null) && armTime)
				{
					DataSrc.m_NMEAParser32.SetTTFFPending();
				}
				this.serialIO.Write(str);
			}
		}

		/// <summary>
		/// A null string is ignored. The raw-data log gets the string unchanged; the message log
		/// gets an optional timestamp and comma in front and CRLF after, so "$PMTK101" becomes
		/// "$PMTK101\r\n" with timestamps off.
		/// </summary>
		public void LogCmdToFiles(string str)
		{
			if ((str != null))
			{
				if (this.fileIo.IsRawDataRecordFileOpened())
				{
					this.fileIo.WriteRawDataRecordLog(str);
				}
				if (this.fileIo.IsMsgRecordFileOpened())
				{
					string prefix;
					if (this.m_LogTimestamp)
					{
						prefix = PriraLorFuncs.GetPCTimestamp() + ",";
					}
					else
					{
						prefix = "";
					}
					string line = prefix + str + "\r\n";
					this.fileIo.WriteMsgRecordLog(line);
				}
			}
		}

		public void WriteSerialPortBin(byte[] hData, int size)
		{
			if ((this.serialIO != null))
			{
				this.serialIO.Write(hData, size);
			}
		}

		public void CloseCommPort()
		{
			try
			{
				if ((this.serialIO != null))
				{
					this.serialIO.CloseComPort();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
		}

		public void CloseReplayFile()
		{
			try
			{
				if ((this.fileIo != null) && this.fileIo.IsReplayFileOpened())
				{
					this.fileIo.CloseReplayFile();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
		}

		/// <summary>
		/// Same unmanaged copy as in TrkInfoMonitor: the parser copies the bytes it keeps, so the
		/// buffer is freed once it returns.
		/// </summary>
		public unsafe void ReadNMEA(string message, uint len)
		{
			try
			{
				IntPtr hMsg = Marshal.StringToHGlobalAnsi(message);
				byte* pMsg = (byte*)hMsg.ToPointer();
				DataSrc.m_NMEAParser32.ProcessNMEA(pMsg, len, false);
				Marshal.FreeHGlobal(hMsg);
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
		}

		/// <summary>
		/// The byte array goes straight to the parser's protocol pump without being copied, and
		/// errors are shown in a message box.
		/// </summary>
		public void ReadNMEA(byte[] message, uint len)
		{
			try
			{
				DataSrc.m_NMEAParser32.PumpProtocol(message, len);
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
		}

		/// <summary>
		/// The timestamp setting is passed to the parser first, even when fileIo is null and no
		/// file opens.
		/// </summary>
		public void OpenLogMsgFileRecord(string filePath)
		{
			DataSrc.m_NMEAParser32.SetUseTimestamp(this.m_LogTimestamp);
			if ((this.fileIo != null))
			{
				this.fileIo.OpenMsgRecordFile(filePath);
			}
		}

		public void OpenLogRawDataRecord(string filePath)
		{
			if ((this.fileIo != null))
			{
				this.fileIo.OpenRawDataRecordFile(filePath);
			}
		}

		/// <summary>
		/// The start flag is cleared on both open and close, so statistics begin fresh in each
		/// file.
		/// </summary>
		public void OpenEngSatsInfoRecord(string filePath)
		{
			if ((this.fileIo != null))
			{
				this.fileIo.OpenEngSatsInfoFile(filePath);
				this.engDataCtrl.SetEngSatsInfoStart(false);
			}
		}

		public void OpenEngPosStatsRecord(string filePath)
		{
			if ((this.fileIo != null))
			{
				this.fileIo.OpenEngPosStatsFile(filePath);
				this.engDataCtrl.SetEngPosStatsStart(false);
			}
		}

		public bool CloseMsgRecordFile()
		{
			bool closed = false;
			if ((this.fileIo != null))
			{
				closed = this.fileIo.CloseMsgRecordFile();
			}
			return closed;
		}

		public bool CloseRawDataRecordFile()
		{
			bool closed = false;
			if ((this.fileIo != null))
			{
				closed = this.fileIo.CloseRawDataRecordFile();
			}
			return closed;
		}

		public bool CloseEngSatsInfoRecord()
		{
			bool closed = false;
			if ((this.fileIo != null))
			{
				closed = this.fileIo.CloseEngSatsInfoFile();
				this.engDataCtrl.SetEngSatsInfoStart(false);
			}
			return closed;
		}

		public bool CloseEngPosStatsRecord()
		{
			bool closed = false;
			if ((this.fileIo != null))
			{
				closed = this.fileIo.CloseEngPosStatsFile();
				this.engDataCtrl.SetEngPosStatsStart(false);
			}
			return closed;
		}

		/// <summary>
		/// SaveFileDialog.OpenFile creates or truncates the chosen file; the stream is closed at
		/// once so fileIo can open the file by name. Returns null on cancel, and only IOException
		/// is caught.
		/// </summary>
		public string OpenNavTestFileRecord(string defUserDir)
		{
			string fileName = null;
			try
			{
				if ((this.fileIo != null))
				{
					this.navTestFileDialog = new SaveFileDialog();
					this.navTestFileDialog.InitialDirectory = defUserDir;
					this.navTestFileDialog.Title = "Open a Log File to Save Test Data";
					this.navTestFileDialog.Filter = "text files (*.csv)|*.csv|All files (*.*)|*.*";
					this.navTestFileDialog.FilterIndex = 1;
					this.navTestFileDialog.RestoreDirectory = true;
					this.navTestFileDialog.FileName = "NavStateTest.csv";
					if ((this.navTestFileDialog.ShowDialog() == DialogResult.OK))
					{
						Stream stream = this.navTestFileDialog.OpenFile();
						if ((stream != null))
						{
							stream.Close();
							if ((this.fileIo != null))
							{
								this.fileIo.OpenNavStateRecordFile(this.navTestFileDialog.FileName);
							}
							fileName = this.navTestFileDialog.FileName;
						}
						else
						{
							MessageBox.Show("Open Nav state log file error\n");
						}
					}
				}
			}
			catch (IOException ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
			return fileName;
		}

		public string OpenTestModeFileRecord(string defUserDir, string testModeStr)
		{
			string fileName = null;
			try
			{
				if ((this.fileIo != null))
				{
					this.testModeFileDialog = new SaveFileDialog();
					this.testModeFileDialog.InitialDirectory = defUserDir;
					this.testModeFileDialog.Title = "Open a Log File to Store data from Test Mode";
					this.testModeFileDialog.Filter = "text files (*.csv)|*.csv|All files (*.*)|*.*";
					this.testModeFileDialog.FilterIndex = 1;
					this.testModeFileDialog.RestoreDirectory = true;
					this.testModeFileDialog.FileName = testModeStr + ".csv";
					if ((this.testModeFileDialog.ShowDialog() == DialogResult.OK))
					{
						Stream stream = this.testModeFileDialog.OpenFile();
						if ((stream != null))
						{
							stream.Close();
							if ((this.fileIo != null))
							{
								this.fileIo.OpenTestModeRecordFile(this.testModeFileDialog.FileName);
							}
							fileName = this.testModeFileDialog.FileName;
							string folder = PriraLorFuncs.ExtractPathFromName(fileName);
							// The folder of the chosen file is saved as DefaultUserPath in the
							// settings file, so the next dialog starts there.
							string settingsFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
							XmlDocument xmlDoc = SettingConfig.GetXMLDocument(settingsFile);
							// The settings file is loaded, changed and saved within the same call.
							if ((xmlDoc != null))
							{
								xmlDoc.Load(settingsFile);
								XMLConfig.WriteToConfigFile(xmlDoc, "DefaultUserPath", folder);
								xmlDoc.Save(settingsFile);
								SettingConfig.CloseXMLDocument(xmlDoc);
							}
						}
						else
						{
							MessageBox.Show("Open Test mode log file error\n");
						}
					}
				}
			}
			catch (IOException ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
			return fileName;
		}

		/// <summary>
		/// Creates the controller only once; calling again while it exists keeps the current one.
		/// </summary>
		public void StartNavTestSvc()
		{
			if ((this.navStateTestCtrl == null))
			{
				this.navStateTestCtrl = new NavStateTestControl(this);
			}
		}

		/// <summary>
		/// Returns true only when a nav-state log was open and closed; the service is stopped and
		/// dropped even when no log was open.
		/// </summary>
		public bool CloseNavTestSvc()
		{
			bool closed = false;
			if ((this.navStateTestCtrl != null))
			{
				this.navStateTestCtrl.StopNavStateSvc();
				// A closing-time line is written before the file closes so the log records when it
				// ended.
				if ((this.fileIo != null) && this.fileIo.IsNavStateRecordFileOpened())
				{
					string pcTime = PriraLorFuncs.GetSystemTimeStr();
					string line = "Log file closed at:  " + pcTime + "\n";
					this.fileIo.WriteNavStateRecordLog(line);
					closed = this.fileIo.CloseNavStateRecordFile();
				}
				this.navStateTestCtrl = null;
			}
			return closed;
		}

		public bool CloseTestModeLogFile()
		{
			bool closed = false;
			if ((this.fileIo != null) && this.fileIo.IsTestModeRecordFileOpened())
			{
				string pcTime = PriraLorFuncs.GetSystemTimeStr();
				string line = "Log file closed at:  " + pcTime + "\n";
				this.fileIo.WriteTestModeRecordLog(line);
				closed = this.fileIo.CloseTestModeRecordFile();
			}
			return closed;
		}

		public void ResetNMEAParserData()
		{
			if ((DataSrc.m_NMEAParser32 != null))
			{
				DataSrc.m_NMEAParser32.ResetData();
			}
			if ((DataSrc.m_NMEAJalvemex != null))
			{
				DataSrc.m_NMEAJalvemex.ResetMoDRData();
			}
		}

		/// <summary>
		/// Returns the replay file name, or null on cancel or any exception.
		/// </summary>
		public string OpenReplayFile(string defUserDir)
		{
			string lastModule = null;
			string settingsFile;
			Stream stream;
			string result = null;
			try
			{
				this.replayFileDialog = new OpenFileDialog();
				this.replayFileDialog.InitialDirectory = defUserDir;
				this.replayFileDialog.Title = "Open a Log File to Replay";
				this.replayFileDialog.Filter = "text files (*.txt)|*.txt|All files (*.*)|*.*";
				this.replayFileDialog.FilterIndex = 1;
				this.replayFileDialog.RestoreDirectory = true;
				this.replayFileDialog.FileName = "NewNMEAFile.txt";
				if ((this.replayFileDialog.ShowDialog() == DialogResult.OK))
				{
					// Parser data is cleared before the file opens, so replay starts without state
					// from the live port or an earlier replay.
					this.ResetNMEAParserData();
					stream = this.replayFileDialog.OpenFile();
					if ((stream != null))
					{
						stream.Close();
						if ((this.fileIo != null))
						{
							this.fileIo.OpenReplayFile(this.replayFileDialog.FileName);
							this.m_NmeaVer = NMEA_VER_STD.VER_NONE;
							this.SetNMEAVersion(NMEA_VER_STD.VER_NONE);
							settingsFile = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
							XmlDocument xmlDoc = SettingConfig.GetXMLDocument(settingsFile);
							if ((xmlDoc != null))
							{
								xmlDoc.Load(settingsFile);
								// The module name saved in the settings is mapped to its primary
								// module name; when that gives null, the saved name is used as it
								// is.
								lastModule = XMLConfig.ReadFromConfigFile(xmlDoc, "Last JalvemexModule", "");
								SettingConfig.CloseXMLDocument(xmlDoc);
							}
							result = this.GetPrimaryModuleName(lastModule);
							if ((result == null))
							{
								result = lastModule;
							}
							this.SetChipsetVendor(result);
							DataSrc.m_NMEAParser32.SetNewGGA(0);
						}
						// result held the module name until here and is reused for the file name,
						// which is returned even when fileIo was null and nothing was opened.
						result = this.replayFileDialog.FileName;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Unlike the other dialog helpers, this one has no try block, so exceptions from the
		/// dialog or OpenFile reach the caller. The chosen file is created or truncated before its
		/// name is returned.
		/// </summary>
		public string GetLogFilePath(string defUserDir)
		{
			string fileName = null;
			this.saveMsgFileDialog = new SaveFileDialog();
			this.saveMsgFileDialog.InitialDirectory = defUserDir;
			this.saveMsgFileDialog.Title = "Select path and file name to Log Data";
			this.saveMsgFileDialog.Filter = "text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.saveMsgFileDialog.FilterIndex = 1;
			this.saveMsgFileDialog.RestoreDirectory = true;
			this.saveMsgFileDialog.FileName = "NewNMEAFile.txt";
			if ((this.saveMsgFileDialog.ShowDialog() == DialogResult.OK))
			{
				Stream stream = this.saveMsgFileDialog.OpenFile();
				if ((stream != null))
				{
					stream.Close();
					fileName = this.saveMsgFileDialog.FileName;
				}
			}
			return fileName;
		}

		public string GetRawFilePath(string defUserDir)
		{
			string fileName = null;
			this.saveRawDataFileDialog = new SaveFileDialog();
			this.saveRawDataFileDialog.InitialDirectory = defUserDir;
			this.saveRawDataFileDialog.Title = "Select path and file name to log raw data";
			this.saveRawDataFileDialog.Filter = "text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.saveRawDataFileDialog.FilterIndex = 1;
			this.saveRawDataFileDialog.RestoreDirectory = true;
			this.saveRawDataFileDialog.FileName = "RawDataFile.txt";
			if ((this.saveRawDataFileDialog.ShowDialog() == DialogResult.OK))
			{
				Stream stream = this.saveRawDataFileDialog.OpenFile();
				if ((stream != null))
				{
					stream.Close();
					fileName = this.saveRawDataFileDialog.FileName;
				}
			}
			return fileName;
		}

		public string GetFileConvSrcFilePath(string userPath)
		{
			string fileName = null;
			try
			{
				this.fileConvSrcFileDialog = new OpenFileDialog();
				this.fileConvSrcFileDialog.InitialDirectory = userPath;
				this.fileConvSrcFileDialog.Title = "Select path and file to convert";
				this.fileConvSrcFileDialog.Filter = "text files (*.txt)|*.txt|All files (*.*)|*.*";
				this.fileConvSrcFileDialog.FilterIndex = 1;
				this.fileConvSrcFileDialog.RestoreDirectory = true;
				this.fileConvSrcFileDialog.FileName = "*.txt";
				if ((this.fileConvSrcFileDialog.ShowDialog() == DialogResult.OK))
				{
					Stream stream = this.fileConvSrcFileDialog.OpenFile();
					if ((stream != null))
					{
						stream.Close();
						fileName = this.fileConvSrcFileDialog.FileName;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " object: " + ex.Message);
			}
			return fileName;
		}

		/// <summary>
		/// Example: ".KML" gives the filter "KML files (*.KML)|*.KML|All files (*.*)|*.*". The
		/// comparison is case-sensitive, so ".kml" gets the "All files" label.
		/// </summary>
		public string GetFileConvOutFilePath(string fExt, string userPath)
		{
			string fileName = null;
			try
			{
				this.fileConvOutFileDialog = new SaveFileDialog();
				this.fileConvOutFileDialog.InitialDirectory = userPath;
				this.fileConvOutFileDialog.Title = "Select path and file to save";
				string filterName = null;
				if ((fExt == ".nmea"))
				{
					filterName = "nmea files";
				}
				else if ((fExt == ".KML"))
				{
					filterName = "KML files";
				}
				else
				{
					filterName = "All files";
				}
				this.fileConvOutFileDialog.Filter = filterName + " (*" + fExt + ")|*" + fExt + "|All files (*.*)|*.*";
				this.fileConvOutFileDialog.FilterIndex = 1;
				this.fileConvOutFileDialog.RestoreDirectory = true;
				this.fileConvOutFileDialog.FileName = "*" + fExt;
				if ((this.fileConvOutFileDialog.ShowDialog() == DialogResult.OK))
				{
					fileName = this.fileConvOutFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " object: " + ex.Message);
			}
			return fileName;
		}

		/// <summary>
		/// Reopens the stored port at the new baud; currPortCfg.baud changes only when both the
		/// open and the timer start succeed. Unlike OpenCommPort, the replay file is left open and
		/// no connect event is raised.
		/// </summary>
		public bool ReConnectPortNewBaud(string baud)
		{
			bool reconnected = false;
			if ((this.currPortCfg != null))
			{
				if ((this.serialIO != null))
				{
					this.serialIO.CloseComPort();
					if ((this.serialIO != null))
					{
						this.serialIO.Dispose();
					}
					this.serialIO = null;
					if ((DataSrc.m_NMEAParser32 != null))
					{
						DataSrc.m_NMEAParser32.ResetData();
					}
					if ((DataSrc.m_NMEAJalvemex != null))
					{
						DataSrc.m_NMEAJalvemex.ResetMoDRData();
					}
				}
				// A 100 ms pause separates closing the old port from opening the new one.
				Thread.Sleep(100);
				this.serialIO = new SerialIO(this);
				if ((this.serialIO != null))
				{
					CurrPortCfg cfg = this.currPortCfg;
					if (this.serialIO.OpenComPort(cfg.pName, baud, cfg.parity, cfg.numBits, cfg.stopBits))
					{
						if (this.serialIO.StartSerialTimer())
						{
							this.currPortCfg.baud = baud;
							reconnected = true;
						}
					}
					else
					{
						MessageBox.Show("Reconnect/Open Port Error!\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			return reconnected;
		}

		/// <summary>
		/// Returns the parsed baud even when the reconnect failed, so callers such as
		/// AutoSwitchPortBaudrate still update the display.
		/// </summary>
		public string ChangePCPortBaudrate(string sCommand)
		{
			string strBaud = null;
			if ((sCommand != null))
			{
				strBaud = this.CheckAndGetBaudStrPerModule(sCommand);
				if ((strBaud != null) && !this.ReConnectPortNewBaud(strBaud))
				{
					MessageBox.Show("ChangePCPortBaudrate Error!\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			return strBaud;
		}

		/// <summary>
		/// Reads the target baud from an outgoing command in one of three formats and returns null
		/// when there is none or the rate is not allowed. Convert.ToUInt32 throws on a non-numeric
		/// field, and Substring throws on a short PSTMSETPAR string; both reach the caller.
		/// </summary>
		public string CheckAndGetBaudStrPerModule(string sCommand)
		{
			string strBaud = null;
			if ((sCommand == null))
			{
				return strBaud;
			}
			if (((sCommand != null) && sCommand.Contains("$PMTK251")))
			{
				int comma = sCommand.IndexOf(',');
				if ((comma > -1))
				{
					// Example: "$PMTK251,115200*1F" has its comma at 8, leaving "115200*1F"; the
					// text before '*' is "115200", which is in the list and is returned.
					string afterComma = sCommand.Substring((comma + 1), (sCommand.Length - comma - 1));
					int star = afterComma.IndexOf('*');
					if ((star > -1))
					{
						string strRate = afterComma.Substring(0, star);
						uint rate = Convert.ToUInt32(strRate);
						switch (rate)
						{
							case 9600:
							case 19200:
							case 38400:
							case 57600:
							case 115200:
							case 230400:
							{
								strBaud = strRate;
								break;
							}
						}
					}
				}
			}
			else if (sCommand.Contains("$PSRF100"))
			{
				// The rate is the third field. Example: "$PSRF100,1,38400,8" has commas at 8 and
				// 10, leaving "38400,8", so the rate read is "38400". This list also allows 4800,
				// which the PMTK branch does not.
				int comma = sCommand.IndexOf(',');
				if ((comma > -1))
				{
					int comma2 = sCommand.IndexOf(',', (comma + 1));
					if ((comma2 > -1))
					{
						string afterComma2 = sCommand.Substring((comma2 + 1), (sCommand.Length - comma2 - 1));
						int comma3 = afterComma2.IndexOf(',');
						if ((comma3 > -1))
						{
							string strRate = afterComma2.Substring(0, comma3);
							uint rate = Convert.ToUInt32(strRate);
							switch (rate)
							{
								case 4800:
								case 9600:
								case 19200:
								case 38400:
								case 57600:
								case 115200:
								case 230400:
								{
									strBaud = strRate;
									break;
								}
							}
						}
					}
				}
			}
			else if (sCommand.Contains("$PSTMSETPAR"))
			{
				int comma = sCommand.IndexOf(',');
				// Same "102" test as AutoSwitchPortBaudrate; the baud comes from the single
				// character after the next comma.
				if (((comma > -1) && sCommand.Substring((comma + 2), 3).Equals("102")))
				{
					string afterComma = sCommand.Substring((comma + 1), (sCommand.Length - comma - 1));
					int comma2 = afterComma.IndexOf(',');
					if ((comma2 > -1))
					{
						// Example: "$PSTMSETPAR,1102,A" leaves "1102,A" after the first comma; the
						// character after its comma is "A", giving "115200". Characters other than
						// 4 to 9 and A give null.
						string code = afterComma.Substring((comma2 + 1), 1);
						if (code.Equals("4"))
						{
							strBaud = "4800";
						}
						else if (code.Equals("5"))
						{
							strBaud = "9600";
						}
						else if (code.Equals("6"))
						{
							strBaud = "14400";
						}
						else if (code.Equals("7"))
						{
							strBaud = "19200";
						}
						else if (code.Equals("8"))
						{
							strBaud = "38400";
						}
						else if (code.Equals("9"))
						{
							strBaud = "57600";
						}
						else if (code.Equals("A"))
						{
							strBaud = "115200";
						}
					}
				}
			}
			return strBaud;
		}

		/// <summary>
		/// Builds the PMTK251 command for a baud by fixed lookup, checksum included; any baud not
		/// listed returns null.
		/// </summary>
		public string GetMTKBaudString(uint baud)
		{
			string strCmd = null;
			if ((baud == 38400))
			{
				strCmd = "$PMTK251,38400*27";
			}
			else if ((baud == 4800))
			{
				strCmd = "$PMTK251,4800*14";
			}
			else if ((baud == 9600))
			{
				strCmd = "$PMTK251,9600*17";
			}
			else if ((baud == 19200))
			{
				strCmd = "$PMTK251,19200*22";
			}
			else if ((baud == 57600))
			{
				strCmd = "$PMTK251,57600*2C";
			}
			else if ((baud == 115200))
			{
				strCmd = "$PMTK251,115200*1F";
			}
			else if ((baud == 230400))
			{
				strCmd = "$PMTK251,230400*1D";
			}
			return strCmd;
		}

		public void SimSetup(string sSetup)
		{
			this.m_SimSetup = sSetup;
		}

		/// <summary>
		/// Maps a module name to its vendor and sets it in the parser; used after a connect and
		/// when a replay file is loaded.
		/// </summary>
		public void SetChipsetVendor(string sModule)
		{
			MODULE_SEL_TYPE vendor = this.prodCtrl.GetChipsetVendor(sModule);
			DataSrc.m_NMEAParser32.SetChipsetVendorInParser(vendor);
		}

		public string[] GetModuleList()
		{
			return this.prodCtrl.GetModuleList();
		}

		public string[] GetChipsetList()
		{
			return this.prodCtrl.GetChipsetList();
		}

		public string GetChsNamePerModType(string modType)
		{
			return this.prodCtrl.GetChsNamePerModType(modType);
		}

		public List<string> GetModulesPerChipset(string chsType)
		{
			return this.prodCtrl.GetModulesPerChipset(chsType);
		}

		public string GetPrimaryModuleName(string chsType)
		{
			return this.prodCtrl.GetPrimaryModuleName(chsType);
		}

		public string GetAllModulesPerChipset(string str)
		{
			return prodCtrl.GetAllModulesPerChipset(str);
		}

		public MODULE_SEL_TYPE GetChipsetVendor(string str)
		{
			return this.prodCtrl.GetChipsetVendor(str);
		}

		/// <summary>
		/// Gives a fixed key for the SIRF, STM and MTK vendors and null for any other vendor.
		/// </summary>
		public string GetChipsetVendorFileKey(string str)
		{
			string fileKey = null;
			MODULE_SEL_TYPE vendor = this.prodCtrl.GetChipsetVendor(str);
			if ((vendor != MODULE_SEL_TYPE.TYPE_SIRF))
			{
				if ((vendor != MODULE_SEL_TYPE.TYPE_STM))
				{
					if ((vendor == MODULE_SEL_TYPE.TYPE_MTK))
					{
						fileKey = "SL869-V2";
					}
					return fileKey;
				}
				else
				{
					fileKey = "SL869";
					return fileKey;
				}
			}
			else
			{
				fileKey = "JF2";
			}
			return fileKey;
		}

		public void SelProduct()
		{
			SelProductEvHandler handler = this._SelProductEvent;
			if ((handler != null))
			{
				handler(this);
			}
		}

		public void SetProductInConn(string str)
		{
			if ((this.connectToGPSWnd != null))
			{
				this.connectToGPSWnd.SetNewProductSel(str);
			}
		}

		public string GetSimGENScnFilePath(string sInitDir)
		{
			string fileName = null;
			try
			{
				this.SimGENScnFileDialog = new OpenFileDialog();
				this.SimGENScnFileDialog.InitialDirectory = sInitDir;
				this.SimGENScnFileDialog.Title = "Open a GNSS Simulator Scenario File";
				this.SimGENScnFileDialog.Filter = "Scenario files (*.scn)|*.scn|All files (*.*)|*.*";
				this.SimGENScnFileDialog.FilterIndex = 1;
				this.SimGENScnFileDialog.RestoreDirectory = true;
				this.SimGENScnFileDialog.FileName = "*.scn";
				if ((this.SimGENScnFileDialog.ShowDialog() == DialogResult.OK))
				{
					fileName = this.SimGENScnFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " " + " object: " + ex.Message);
			}
			return fileName;
		}

		/// <summary>
		/// The error value travels as the first integer. Handlers run on the calling thread, with
		/// no Invoke through the form.
		/// </summary>
		public void ReplayFileComplete(int errSet)
		{
			IntTypeEventArgs args = new IntTypeEventArgs(errSet, 0);
			ReplayFileCloseEvHandler handler = this._ReplayFileCloseEvent;
			if ((handler != null))
			{
				handler(this, args);
			}
		}

		public string GetEngBaseFilePath(string userPath)
		{
			string fileName = null;
			try
			{
				this.engBaseFileDialog = new OpenFileDialog();
				this.engBaseFileDialog.InitialDirectory = userPath;
				this.engBaseFileDialog.Title = "Select path and file name as the base";
				this.engBaseFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
				this.engBaseFileDialog.FilterIndex = 1;
				this.engBaseFileDialog.RestoreDirectory = true;
				this.engBaseFileDialog.FileName = "NewNMEAFile.txt";
				if ((this.engBaseFileDialog.ShowDialog() == DialogResult.OK))
				{
					fileName = this.engBaseFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("{0}\r\n" + this.GetType().FullName + " object: " + ex.Message);
			}
			return fileName;
		}

		/// <summary>
		/// Both parsers get the same flag; InitDataSrc must have created them.
		/// </summary>
		public void SetEngProc(bool value)
		{
			DataSrc.m_NMEAParser32.SetEngProc(value);
			DataSrc.m_NMEAJalvemex.SetEngProc(value);
		}

		/// <summary>
		/// Passes the data and its type to engDataCtrl, which exists until ReleaseResources drops
		/// it.
		/// </summary>
		public void PostForEngProcessing(object pData, ENG_SRCDATA_TYPE type)
		{
			this.engDataCtrl.EngDataProc(pData, type);
		}

		/// <summary>
		/// Only the disposing path releases anything; a call with false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Signature of ConnectToGPSOKEvent, whose arguments carry the port name, baud, module
		/// type, parity, bit count and stop bits of the new connection.
		/// </summary>
		public delegate void ConnectToGPSOKEventHandler(object sender, SerialPortEventArgs e);

		public delegate void ReplayFileCloseEvHandler(object sender, IntTypeEventArgs e);

		public delegate void SelProductEvHandler(object sender);
	}
}
