/*
 * Replays a recorded NMEA log into DataSrc and writes six separate record logs. OpenReplayFile
 * opens the reader and sets up a Windows Forms timer. StartPlayFile starts that timer, and on each
 * tick ReadLog sends DataSrc.ReadNMEA every line up to the next line containing "RMC". At end of
 * file ReadLog closes the reader, which also stops the timer, and reports the outcome through
 * ReplayFileComplete. ReadFileLog is a pull-style alternative that returns the same kind of groups
 * as strings. Each record log has Open, IsOpened, Write and Close methods; Close and Dispose close
 * every stream at once.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;	// For File IO using Streams

namespace PriraLor
{
	public class Fio : IDisposable
	{
			/// <summary>
			/// All seven streams are static, so every Fio instance shares them. Opening a file
			/// through one instance replaces the stream the others see, and Close on any instance
			/// closes them all. A null field means the file is not open, and that is what each
			/// Is...Opened method tests.
			/// </summary>
			public static StreamReader _logReplayFileData = null;
			public static StreamWriter _logMsgRecordFileData = null;
			public static StreamWriter _logRawDataRecordFileData = null;
			public static StreamWriter _logNavTestFileData = null;
			public static StreamWriter _logTestModeFileData = null;
			public static StreamWriter _logEngSatsInfoFileData = null;
			public static StreamWriter _logEngPosStatsFileData = null;
		 
			private DataSrc theData;
			/// <summary>
			/// lastRMC and isRMC carry state between ReadFileLog calls. The GPRMC line that ended
			/// one group is held here and becomes the first line of the next group.
			/// </summary>
			private string lastRMC;						// Used to store last read RMC message
			private bool isRMC;								// True is current read NMEA Message string is RMC message.
			private string m_strRead;
			/// <summary>
			/// Cleared by StartPlayFile and set by ReadLog whenever a line containing "RMC" is
			/// read. It decides the flag passed to ReplayFileComplete at end of file.
			/// </summary>
			private bool m_NmeaSentenceFound;			// Used to determine if recorded file contains sentences.
			/// <summary>
			/// Created by OpenReplayFile on first use and reused after that. Its Tick drives
			/// ReadLog, so its Interval in milliseconds sets the pace: one RMC-terminated group per
			/// tick.
			/// </summary>
			public System.Windows.Forms.Timer TID_REPLAY_READ;
		// constructor
		public Fio(DataSrc data)
		{
			theData = data;	// set DataSrc Object to a private member
			isRMC = false;
			m_strRead = "";
			m_NmeaSentenceFound = false;
		}


		private void CloseFiles() { Close(); }

		// OnTimer
		public void OnTimer(object myObject, EventArgs myEventArgs)
		{    
			try
			{
				// The sender is compared by reference, so only ticks of the replay timer read the
				// file.
				if ( myObject == TID_REPLAY_READ ) {
						ReadLog();
				}
			}
			catch(Exception ex)
			{
				// Exceptions are shown in a dialog instead of escaping the Tick handler.
				MessageBox.Show("OnTimer Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Round-trips the text through ASCII, so each non-ASCII character comes back as '?'; for
		/// example "5°N" becomes "5?N". A null input gives null.
		/// </summary>
		public string EncodeToAsciiString(string str)
		{
			string r = null;
			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				r = encoding.GetString(encodedBytes);
			}
			return r;
		}

		 /// <summary>
		 /// Opens the file stopped; StartPlayFile plays it. The Tick handler is registered once
		 /// however often a file is opened.
		 /// </summary>
		 public void OpenReplayFile(string filename)
		{
			// Opening throws if the file cannot be opened. The exception is not caught here, so it
			// reaches the caller.
			_logReplayFileData = new StreamReader(filename);

			if ( TID_REPLAY_READ == null )
			{
				TID_REPLAY_READ = new Timer();
			}

			// Removing a handler that is not attached does nothing, so this pair also works on the
			// very first open.
			TID_REPLAY_READ.Tick -= new EventHandler(OnTimer);
			TID_REPLAY_READ.Tick += new EventHandler(OnTimer);
			// Sets one tick per second. Nothing is read until StartPlayFile or SetReplayInterval
			// starts the timer.
			TID_REPLAY_READ.Interval = 1000;
		}

		public void RewindReplayFile()
		{
			if (TID_REPLAY_READ != null)
			{
				// The timer stays stopped after the rewind, so StartPlayFile must be called to
				// play again.
				TID_REPLAY_READ.Stop();
				if (IsReplayFileOpened())
				{
					_logReplayFileData.BaseStream.Position = 0;
				 	// StreamReader reads ahead into its own buffer. After the base stream is
				 	// moved, that buffer must be discarded, or the next ReadLine would still
				 	// return text from the old position.
				 	_logReplayFileData.DiscardBufferedData();
 				}
			}

		}

		public void StartPlayFile()
		{
			if (TID_REPLAY_READ != null)
			{
				// Stopping and then starting resets the interval count, so the first read comes
				// one full interval after this call.
				if ( TID_REPLAY_READ.Enabled ) TID_REPLAY_READ.Stop();
				TID_REPLAY_READ.Start();
				// Clearing the flag here means the end-of-file report reflects only RMC lines read
				// since this start.
				m_NmeaSentenceFound = false;
			}
		}

		public void StopPlayFile()
		{
			// Pausing keeps the reader and its position, so StartPlayFile resumes at the next
			// unread line.
			if ( TID_REPLAY_READ != null ) TID_REPLAY_READ.Stop();
		}

		public bool IsReplayFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

				if (_logReplayFileData != null)
				{
					ok = true;
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show ("IsReplayFileOpened Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}

		public void SetReplayInterval(int timeInterval)
		{
			if (TID_REPLAY_READ !=  null)
			{
				// Stopping first makes the new Interval count from now. The timer is started again
				// even if playback was paused. System.Windows.Forms.Timer rejects an Interval
				// below 1 with an ArgumentOutOfRangeException.
				TID_REPLAY_READ.Stop();

				TID_REPLAY_READ.Interval = timeInterval;

				TID_REPLAY_READ.Start();
			}
		}

		/// <summary>
		/// Runs on each tick and reads lines until one containing "RMC" has been passed on; that
		/// line is included. Example: for lines GGA, GSA, RMC, GGA, the first tick sends three
		/// lines. The next tick sends the last GGA and then handles end of file.
		/// </summary>
		public void ReadLog()
		{
			uint dataLen = 0;
			bool fle_open = true;
			int EOF_flag = 1;
			string strForEOF = null;
			Byte[] data = null;
			Exception argexception = null;

			try
			{
				fle_open = true;
				dataLen = 0;
				// The loop also ends when the reader is null, so a tick after the file has been
				// closed does nothing.
				while (fle_open && (_logReplayFileData != null))
				{
					 strForEOF = _logReplayFileData.ReadLine();
					m_strRead = strForEOF;
					if ( strForEOF != null )
					{

					dataLen = (uint)(m_strRead.Length);
					// Empty lines are skipped and never reach DataSrc.
					if ( dataLen > 0 )
					{
						// Any line containing "RMC" anywhere ends the group, not only one starting
						// with GP. ReadFileLog, by contrast, looks for "GPRMC".
						if ( m_strRead.Contains("RMC") )
						{
							fle_open = false;
							if ( m_NmeaSentenceFound == false ) m_NmeaSentenceFound = true;
						}

						// DataSrc gets the line as ASCII bytes, with the length taken from the
						// string. ReadLine has already removed the line ending.
						data = Encoding.ASCII.GetBytes(m_strRead);
						theData.ReadNMEA(data, dataLen);
					}
					}
					else
					{
						fle_open = false;
						// Closing also stops the timer and removes its Tick handler, so no more
						// ticks reach ReadLog until OpenReplayFile registers the handler again.
						CloseReplayFile();
						// 0 tells DataSrc that at least one RMC line was replayed since
						// StartPlayFile; 1 means none was.
						EOF_flag = m_NmeaSentenceFound == true ? 0 : 1;
						theData.ReplayFileComplete(EOF_flag); 	// Notify DataSrc of EOF ..
					}
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("ReadLog Error:\n" + argexception.Message,
										"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the next group of lines, each followed by "\r\n". A group runs from one GPRMC
		/// line up to the next, and that next line is held in lastRMC to open the following group.
		/// Example for lines RMC1, GGA1, GSA1, RMC2, GGA2: the first call returns RMC1, GGA1, GSA1
		/// and holds RMC2. The second call returns RMC2, GGA2, reaches end of file and closes the
		/// reader.
		/// </summary>
		public string ReadFileLog()
		{
			uint dataLen = 0;
			bool fle_open = true;
			string buffTosnd = null;
			string strTemp, strForEOF, tempRMC, FrstRMC;
			int tempBufL;
			int count;
			string returnMsg = null;
			Exception argexception = null;
			bool bRMC;
			String findRMC;
			int currBufLen = 0;

			try
			{
				dataLen = 0;
				strTemp = "";
				strForEOF = "";
				tempRMC = null;
				FrstRMC = "";
				returnMsg = null;
				buffTosnd = "";
				count = 0;

				findRMC = "GPRMC";
				bRMC = false;
				tempBufL = 0;

				count = 0;
				/*End at file END*/
				while (_logReplayFileData.Peek() > -1)
				{
				
					strForEOF = _logReplayFileData.ReadLine();
					strTemp = strForEOF;

					 dataLen = (uint)(strForEOF.Length);
					
					// Only lines containing "GPRMC" start or end groups; lines with other talker
					// prefixes are treated as ordinary lines.
					if ( strForEOF.Contains(findRMC) == true)
					{
						count = count + 1;	// Counting how many Message in string variable.
						// The GPRMC line held from the last call is sent first, as its own group.
						if ( isRMC == true )
						{
							buffTosnd = lastRMC + "\r\n";
							tempBufL = buffTosnd.Length;
							isRMC = false;
						}
						// A non-zero tempBufL means the buffer already holds lines, so this GPRMC
						// line closes the group and is held for the next call. If nothing is held
						// and the buffer is empty, the line is appended instead.
						if (tempBufL != 0)
						{
								// Once find a new RMC sentence, mark end of current RMC-based group and send.
								FrstRMC = buffTosnd;
								lastRMC = strForEOF;
								isRMC = true;
								break;
						}		// First find new RMC then add into current buffer to send.
						
							// Reached only while the buffer is empty, so this GPRMC line becomes
							// the first line of the group.
							buffTosnd = buffTosnd + strForEOF + "\r\n";
							tempBufL = buffTosnd.Length;
			
						
					}
					else
					{
						count = count + 1;
						// Assumptions that RMC should be Frist sentence in the NMEA log file ...
						if ( isRMC == true )
						{
							buffTosnd = lastRMC + "\r\n";
							// The held line is counted as well, so count keeps pace with the lines
							// actually in the buffer.
							count = count + 1;
							isRMC = false;
						}
						
						buffTosnd = buffTosnd + strForEOF + "\r\n";
						tempBufL = buffTosnd.Length;
						// Caps a group at 12 counted lines, checked only after a non-GPRMC line.
						// Example: a GPRMC line followed by eleven others ends the group at the
						// eleventh (1 + 11 = 12), and the next call continues with the following
						// line.
						if (count >= 12)
						{
							FrstRMC = buffTosnd;

							break;
						}
					}

				}

				// At end of file the current buffer is returned and the reader is closed; an empty
				// file returns an empty string. Any later call fails at Peek on the null reader,
				// so the catch shows an error and returns null.
				if (_logReplayFileData.Peek() <= -1)	// If peek -1 == End Of File
				{	
					FrstRMC = buffTosnd;

					// If the loop stopped on a GPRMC line that was just held, that line is
					// appended here without a trailing "\r\n", because the reader is closed below.
					if (strForEOF != null && isRMC == true)
						FrstRMC = buffTosnd + strForEOF;
					
					CloseReplayFile();	// Close Replay ..
				}	

					
				return FrstRMC;
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("ReadFileLog Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
				return null;
			}

		}

		public bool CloseReplayFile()
		{
			bool ok = false;

			// Requires OpenReplayFile to have created the timer. With the handler removed, ticks
			// after a StartPlayFile call do nothing until OpenReplayFile adds the handler back.
			TID_REPLAY_READ.Stop();
			TID_REPLAY_READ.Tick -= new EventHandler(OnTimer);	// Unregister the registered event handler

			// close the file

			if (_logReplayFileData != null)
			{
				_logReplayFileData.Close();
				// The null here is what IsReplayFileOpened and the ReadLog loop test for.
				_logReplayFileData = null;		// Setting it to null so that can be set again !
				ok = true;
			}
			return ok;
		}  // CloseReplayFile()

		public void OpenMsgRecordFile(string filename)
		{
			Exception argexception = null;

			try
			{
				
					// Open Message Log File 
				_logMsgRecordFileData = new StreamWriter(filename);

					// StreamWriter creates the file or overwrites an existing one. If it throws,
					// the field keeps its previous value and the error appears in a dialog instead
					// of being thrown.
					if (_logMsgRecordFileData != null)
					{
						// With AutoFlush on, each Write goes straight to the file, so recorded
						// text reaches the file even if Close is never called.
						_logMsgRecordFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open Message Log File Error: \r\n" + argexception.Message);
			}
		}  // OpenMsgRecordFile()

		public bool IsMsgRecordFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

				if (_logMsgRecordFileData != null)
				{
					ok = true;
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show ("IsMsgRecordFileOpened Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsMsgRecordFileOpened()

		public void WriteMsgRecordLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Requires OpenMsgRecordFile to have been called first. A null string writes nothing,
			// and non-ASCII characters are written as '?'. No newline is added, so callers supply
			// their own.
			if  ( s != null ) _logMsgRecordFileData.Write(s);

		}  // WriteMsgRecordLog() ..

		public bool CloseMsgRecordFile()
		{
			bool ok = false;

			// Returns false when nothing was open, so a second call simply returns false.
			if (_logMsgRecordFileData != null)
			{
				_logMsgRecordFileData.Close();
				_logMsgRecordFileData = null;
				ok = true;
			}
			return ok;
		}  // CloseMsgRecordFile()

		public void OpenRawDataRecordFile(string filename)
		{
			Exception argexception = null;

			try
			{
				
					// Open Raw Data Log File 
				_logRawDataRecordFileData = new StreamWriter(filename);

					// Follows the same open pattern as the message log: the file is overwritten,
					// errors go to a dialog, and writes are flushed at once.
					if (_logRawDataRecordFileData != null)
					{
						_logRawDataRecordFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open All Serial Data File Error: \r\n" + argexception.Message);
			}
		}  // OpenRawDataRecordFile()

		public bool IsRawDataRecordFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

				if (_logRawDataRecordFileData != null)
				{
					ok = true;
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show ("IsRawDataRecordFileOpened Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsRawDataRecordFileOpened()

		public void WriteRawDataRecordLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Like WriteMsgRecordLog, this needs its Open call first and writes the text without
			// adding a newline.
			if  ( s != null ) _logRawDataRecordFileData.Write(s);

		}  // WriteRawDataRecordLog() ..

		public bool CloseRawDataRecordFile()
		{
			bool ok = false;

			if (_logRawDataRecordFileData != null)
			{
				_logRawDataRecordFileData.Close();
				_logRawDataRecordFileData = null;
				ok = true;
			}
			return ok;
		}  // CloseRawDataRecordFile()

		public void OpenNavStateRecordFile(string filename)
		{
			Exception argexception = null;

			try
			{
						// Open Nav State Log File 
				_logNavTestFileData = new StreamWriter(filename);

					// Same open pattern as the other record logs.
					if (_logNavTestFileData != null)
					{
						_logNavTestFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open Nav State Log File Error: \r\n" + argexception.Message);
			}
		}  // OpenNavStateRecordFile()

		public bool IsNavStateRecordFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

				if (_logNavTestFileData != null)
				{
					ok = true;
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("IsNavStateRecordFileOpened Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsNavStateRecordFileOpened()

		public void WriteNavStateRecordLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Needs OpenNavStateRecordFile first; null input writes nothing.
			if  ( s != null ) _logNavTestFileData.Write(s);

		}  // WriteNavStateRecordLog() ..

		public bool CloseNavStateRecordFile()
		{
			bool ok = false;

			if (_logNavTestFileData != null)
			{
				_logNavTestFileData.Close();
				_logNavTestFileData = null;
				ok = true;
			}

			return ok;
		}  // CloseNavStateRecordFile()

		public void OpenTestModeRecordFile(string filename)
		{
			Exception argexception = null;

			try
			{
			// Open Test Mode Log File 
				_logTestModeFileData = new StreamWriter(filename);

					if (_logTestModeFileData != null)
					{
						_logTestModeFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open Test Mode Log File Error: \r\n" + argexception.Message);
			}
		}  // OpenTestModeRecordFile()

		public bool IsTestModeRecordFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{
				if (_logTestModeFileData != null)
				{
					ok = true;
				}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("IsTestModeRecordFileOpened Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsTestModeRecordFileOpened()

		public void WriteTestModeRecordLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Needs OpenTestModeRecordFile first; null input writes nothing.
			if  ( s != null ) _logTestModeFileData.Write(s);

		}  // WriteTestModeRecordLog() ..

		public bool CloseTestModeRecordFile()
		{
			bool ok = false;

			if (_logTestModeFileData != null)
			{
				_logTestModeFileData.Close();
				_logTestModeFileData = null;
				ok = true;
			}

			return ok;
		}  // CloseTestModeRecordFile()

		public void OpenEngSatsInfoFile(string filename)
		{
			Exception argexception = null;

			try
			{
				// Open Eng SatsInfo File 
				_logEngSatsInfoFileData = new StreamWriter(filename);

					if (_logEngSatsInfoFileData != null)
					{
						_logEngSatsInfoFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open Eng SatsInfo File Error: \r\n" + argexception.Message);
			}
		}  // OpenEngSatsInfoFile()

		public bool IsEngSatsInfoFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

					if (_logEngSatsInfoFileData != null)
					{
						ok = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show ("_logEngSatsInfoFileData Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsEngSatsInfoFileOpened()

		public void WriteEngSatsInfoLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Needs OpenEngSatsInfoFile first; null input writes nothing.
			if  ( s != null ) _logEngSatsInfoFileData.Write(s);

		}  // WriteEngSatsInfoLog() ..

		public bool CloseEngSatsInfoFile()
		{
			bool ok = false;

			if (_logEngSatsInfoFileData != null)
			{
				_logEngSatsInfoFileData.Close();
				_logEngSatsInfoFileData = null;
				ok = true;
			}

			return ok;
		}  // CloseEngSatsInfoFile()

		public void OpenEngPosStatsFile(string filename)
		{
			Exception argexception = null;

			try
			{
				// Open Eng PosStats File 
				_logEngPosStatsFileData = new StreamWriter(filename);

					if (_logEngPosStatsFileData != null)
					{
						_logEngPosStatsFileData.AutoFlush = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show("Open Eng PosStats File Error: \r\n" + argexception.Message);
			}
		}  // OpenEngPosStatsFile()

		public bool IsEngPosStatsFileOpened()
		{
			bool ok = false;
			Exception argexception = null;

			ok = false;
			try
			{

					if (_logEngPosStatsFileData != null)
					{
						ok = true;
					}
			}
			catch (Exception ex)
			{
				argexception = ex;
				MessageBox.Show ("_logEngPosStatsFileData Error: \r\n" + this.GetType().FullName + " " + argexception.Message);
			}
			return ok;
		}  // IsEngPosStatsFileOpened()

		public void WriteEngPosStatsLog(string str)
		{
			string s = null;

			if ( str != null )
			{
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding ();
				Byte[] encodedBytes = encoding.GetBytes(str);
				s = encoding.GetString(encodedBytes);
			}

			// Needs OpenEngPosStatsFile first; null input writes nothing.
			if  ( s != null ) _logEngPosStatsFileData.Write(s);

		}  // WriteEngPosStatsLog() ..

		public bool CloseEngPosStatsFile()
		{
			bool ok = false;

			if (_logEngPosStatsFileData != null)
			{
				_logEngPosStatsFileData.Close();
				_logEngPosStatsFileData = null;
				ok = true;
			}

			return ok;
		}  // CloseEngPosStatsFile()

		public void Close()
		{
			// Finish the file at the end of session
			// close the file
			if (_logReplayFileData != null)
			{
				// Close shuts whichever of the seven streams are open and sets each to null, but
				// it leaves the replay timer running. A later tick finds the reader null, so
				// ReadLog does nothing.
				_logReplayFileData.Close();
				_logReplayFileData = null;
			}
			if (_logMsgRecordFileData != null)
			{
				_logMsgRecordFileData.Close();
				_logMsgRecordFileData = null;
			}
			if (_logRawDataRecordFileData != null)
			{
				_logRawDataRecordFileData.Close();
				_logRawDataRecordFileData = null;
			}
			if (_logNavTestFileData != null)
			{
				_logNavTestFileData.Close();
				_logNavTestFileData = null;
			}
			if (_logTestModeFileData != null)
			{
				_logTestModeFileData.Close();
				_logTestModeFileData = null;
			}
			 
			if (_logEngSatsInfoFileData != null)
			{
				_logEngSatsInfoFileData.Close();
				_logEngSatsInfoFileData = null;
			}

			if (_logEngPosStatsFileData != null)
			{
				_logEngPosStatsFileData.Close();
				_logEngPosStatsFileData = null;
			}
			

		} // Close()


		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			// Disposing closes every shared stream through Close, including streams opened through
			// other instances.
			if (disposing)
			{
						// free managed resources
				Close();

			}
		} // Dispose()

		public void Dispose()
		{
			// Take yourself off of the finalization queue
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		} // Dispose()

	} // Fio

}  // PriraLor
