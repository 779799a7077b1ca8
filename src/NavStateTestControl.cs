using System;
using System.Windows.Forms;
using System.IO;	// For File IO using Streams


namespace PriraLor
{
		// Used in testing Jalvemex Module for NavState Detecting capabilities under variety of environment 
		// and different modes of operation. This is not realted to Fix Status.
	class NavStateTestControl : IDisposable
	{
		/// <summary>
		/// Restarted on every message; it fires only when no message arrives within the interval.
		/// </summary>
		private System.Windows.Forms.Timer TID_MSG_CONT_CHECK;			// Used to fire events when msg timeout occurs.

		private string m_NMEAGGABuff;
		private int m_PreambleCount;		 // For Delay of being ready
		private bool m_Ready;
		private int m_SeqNum;
		private bool m_MsgContinuous;
		private bool m_NavState;

		// Previous states shared by all instances, kept between calls ..
		private static int mcs_GPS_Session_PrevState = 0;
		/// <summary>
		/// The previous values are static, so every instance shares them and each instance's call
		/// changes what the next one compares against.
		/// </summary>
		private static int GPS_NUM_BEFORE_CHANGE = 0;
		private static int GLONASS_NUM_BEFORE_CHANGE = 0;
		private static int BDS_NUM_BEFORE_CHANGE = 0;

		// For System Testing : Pass to DataSrc to notify FixState Changed ..
		private DataSrc theData;

		// Function to monitor NavState (GGA Fix Status) Continous ..
		// as the Message is received .. NavState is updated ..
		public NavStateType UpdateAndCheckState(string newMsg)
		{
			NavStateType r = NavStateType.STATUS_NOCHANGE;		// Nothing special !
			bool curNavState, prevNavState;

			// Attach Timer to Continue Checking..
			if (TID_MSG_CONT_CHECK != null)  // Created in constructor..
			{
				// Good part about timer is that it can be stopped/restarted whenver ..
				TID_MSG_CONT_CHECK.Stop();

				// Empty string marks a call without a new message.
				if ( newMsg != "" )		// Timeout (no Msg) or NavMsg first time!!
				{
					m_NMEAGGABuff = newMsg;		// Has new GGA message

					// Determine curNavState
					curNavState = GetNavState();		// Does Parsing from Message..
					// prevNavState <-> curNavState updates..

					// Determine what action to generate based on Resume/Off ..


						if ( m_MsgContinuous == false )			 // First Msg after a Timeout ..
						{
							r = NavStateType.STATUS_MSG_RESUME;		// Status Continued..
						}
						else			//  was continous !
						{
							prevNavState = m_NavState;
							if ( prevNavState == false && curNavState == true )
							{
								r = NavStateType.STATUS_NAV_RESUME;
							}
							else if ( prevNavState == true && curNavState == false )
							{
								r = NavStateType.STATUS_NAV_OFF;
							}
						}
					// Reset vars
					m_MsgContinuous = true;			// Msg Continous ... 
					// Stored after comparing, so the next message is compared with this one.
					m_NavState = curNavState;	// For futher Updates ..

					// Start timer again ..
					TID_MSG_CONT_CHECK.Start();
				}
				else		// Last Msg Received has a NavState Timeout
				{
					TID_MSG_CONT_CHECK.Start();
				}
			}

			return r;
		}  // UpdateAndCheckState() 

		// Mode : 1 = Transition based, 2 = Immediate notification ..
		public int CheckNavState(string newMsg, int updateMode)
		{
	
			int eGpsFix_NoChange = 99;		// NoChange is not part of Jalvemex fix type-def !
			int r;
			int eGpsFix;

			r = eGpsFix_NoChange;		// Default is no change !!

			eGpsFix = System.Convert.ToInt32(PriraLorFuncs.GetStrFieldByDelimCount (newMsg, 6, ","));
			if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_IMMEDIATE )
			{
				r = eGpsFix;
			}
			else if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_TRANSITION )
			{
				if ( eGpsFix != mcs_GPS_Session_PrevState )
				{

					// Set Flag to turn ON/OFF Realtime NavState Test Mode
					if ( eGpsFix == 0 || mcs_GPS_Session_PrevState == 0 )
					r = eGpsFix;
				}
			}

			// Updated in every mode, so switching modes compares against the last value seen.
			mcs_GPS_Session_PrevState = eGpsFix;

			return r;
		}  // CheckNavState()
	
		// Checks for Transition of Satellite Tracking Count ..
		public int CheckTrkState(SAT_SRC_TYPE satSrc, int satTrkCount, int updateMode)
		{
			int r = 99;				// Default has to be an outlier value that can never occur

			// Dual Constellation Case ..

			if ( satSrc == SAT_SRC_TYPE.SRC_GPS )				// Assume Existing Case before Jalvemex04
			{
				if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_IMMEDIATE )		// Immediate notification of Sat Tracking Count ..
				{
					r = satTrkCount;
				}
				else if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_TRANSITION )		// Transition based  : Zero to Non-Zero
				{
					if ( satTrkCount != GPS_NUM_BEFORE_CHANGE )
					{
						if ( (satTrkCount == 0) || (GPS_NUM_BEFORE_CHANGE == 0) )
							r = satTrkCount;
					}
				}
				GPS_NUM_BEFORE_CHANGE = satTrkCount;
			}
			else if ( satSrc == SAT_SRC_TYPE.SRC_GLONASS )
			{
				if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_IMMEDIATE )		// Immediate notification of Sat Tracking Count ..
				{
					r = satTrkCount;
				}
				else if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_TRANSITION )		// Transition based  : Zero to Non-Zero
				{
					if ( satTrkCount != GLONASS_NUM_BEFORE_CHANGE )
					{
						if ( (satTrkCount == 0) || (GLONASS_NUM_BEFORE_CHANGE == 0) )
							r = satTrkCount;
					}
				}
				GLONASS_NUM_BEFORE_CHANGE = satTrkCount;
			} else if ( satSrc == SAT_SRC_TYPE.SRC_BDS )
			{
				if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_IMMEDIATE )		// Immediate notification of Sat Tracking Count ..
				{
					r = satTrkCount;
				}
				else if ( updateMode == (int)NAV_TRK_UPDATE_TYPE.UPDATE_TRANSITION )		// Transition based  : Zero to Non-Zero
				{
					if ( satTrkCount != BDS_NUM_BEFORE_CHANGE )
					{
						if ( (satTrkCount == 0) || (BDS_NUM_BEFORE_CHANGE == 0) )
							r = satTrkCount;
					}
				}
				BDS_NUM_BEFORE_CHANGE = satTrkCount;
			}

			return r;
		}  // CheckTrkState()

		public string RetrieveMsg()
		{
			return m_NMEAGGABuff;
		}

		public void UpdateSeqNum()
		{
			m_SeqNum = m_SeqNum + 1;
		}

		public void StopNavStateSvc()
		{
			TID_MSG_CONT_CHECK.Stop();
		}

		/// <summary>
		/// Reads GGA fields 0, 1, 2, 4 and 6 of the buffered message: tag, UTC time, latitude,
		/// longitude and fix status. fixStatus must point to writable memory. A non-numeric field 6
		/// throws instead of returning false.
		/// </summary>
		public unsafe bool ExtractFromMessage(out string msgTag, out string utcTime, out string lat, out string lon, int* fixStatus)
		{
			bool ok = true;
			string separator = ",";

			msgTag = PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 0, separator);
			utcTime = PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 1, separator);
			lat = PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 2, separator);
			lon = PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 4, separator);
	
			*fixStatus = System.Convert.ToInt32(PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 6, separator));

			return ok;
		}  // ExtractFromMessage()

		private void BuffMsg(string newMsg)
		{
			m_NMEAGGABuff = newMsg;
		}

		// To detect timeout condition ..
		private void OnTimer(object myObject, EventArgs myEventArgs)
		{    
			try
			{
				if ( ReferenceEquals(myObject,TID_MSG_CONT_CHECK) )
				{
					TID_MSG_CONT_CHECK.Stop();
					// The next message will therefore be reported as STATUS_MSG_RESUME.
					m_MsgContinuous = false;		// Msg Discontinous .. Timeout

							// For System Testing : Pass message to DataSrc to notify FixState Changed ..
						if ( theData != null )
						theData.MsgContTimeout();			// Added as a part of System Testing ...

				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("NavState Testing OnTimer Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}  // OnTimer() ..

		private void ClearBuffer() { if ( m_NMEAGGABuff != null ) { m_NMEAGGABuff = null; } }

		// Get NavState from NMEA GGA Fix Status buffer ..
		private bool GetNavState()
		{
			bool r = false;
			string fixStatus;
			int fixNum;
			string separator = ",";

			fixStatus = PriraLorFuncs.GetStrFieldByDelimCount (m_NMEAGGABuff, 6, separator);
			fixNum = System.Convert.ToInt32(fixStatus);
			// Fix quality 1 to 6 counts as navigating; 0 and anything above 6 do not.
			if ( fixNum >= 1 && fixNum <= 6 )
			{
				r = true;		// Have Nav Bits
			}

			return r;

		}  // GetNavState(


		public NavStateTestControl(DataSrc data)
		{
			// For System Testing ..
			theData = data;

			// Until the first message arrives, RetrieveMsg returns these 100 NUL characters
			// instead of null.
			m_NMEAGGABuff = new string('\0', 100);			// Creating a buffer of 100 chars (bytes) wide ..
			TID_MSG_CONT_CHECK = new System.Windows.Forms.Timer();
			// Longer than the one-second message period, so small delays in arrival do not trigger
			// a timeout.
			TID_MSG_CONT_CHECK.Interval = 1750;				// 1.75 seconds .. 1 sec msg time could be variable ..
			TID_MSG_CONT_CHECK.Tick += new EventHandler(OnTimer);
			m_Ready = false;
			m_PreambleCount = 0;
			m_SeqNum = 0;
			m_MsgContinuous = false;
			m_NavState = false;


		} // NavStateTestControl()

#region Properties
		public int SeqNum  // read-only member definition
		{
			get { return m_SeqNum; }  // only a get member
		} // SeqNum

		// Becomes ready after more than 5 reads.
		public bool Ready  // read-only member definition
		{
			get 
			{
				if (m_Ready == false )				// Not ready as of yet ..
				{
					m_PreambleCount = m_PreambleCount + 1;
					m_Ready = m_PreambleCount > 5;
				}

				return m_Ready; 
			}
		} // Ready
#endregion

		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( m_NMEAGGABuff != null ) 
				{
					m_NMEAGGABuff = null; 
				} 

				// free managed resources
				TID_MSG_CONT_CHECK.Dispose();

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

	} // NavStateTestControl

	public enum NavStateType
	{
		STATUS_NOCHANGE = 0,
		STATUS_NAV_OFF,
		STATUS_NAV_RESUME,
		STATUS_MSG_RESUME
	}

	/// <summary>
	/// How CheckNavState and CheckTrkState report: 1 on a transition to or from zero, 2 at once.
	/// </summary>
	public enum NAV_TRK_UPDATE_TYPE
	{
		UPDATE_NONE = 0,
		UPDATE_TRANSITION = 1,
		UPDATE_IMMEDIATE = 2
	}
}
