/*
 * Holds the state of a byte-level NMEA sentence parser and the logic that detects receiver
 * restarts and times the first fix after one. Reset creates the 8192-byte message buffer and puts
 * the state machine in NP_STATE_START1. ParseBuffer hands raw bytes to ProcessNMEA, and
 * ProcessStdNMEACommand is the virtual hook for one decoded sentence, returning MSG_ERRPOR in this
 * base class. The restart and first-fix checks compare each GGA fix type or RMC status with the
 * previous values kept in m_LastFixType and m_LastDtValid. TTFF timing runs through
 * SetTTFFPending, an optional UpdateTTFFStartTime, then PostTTFFTypeTime, which reports elapsed
 * milliseconds to dataSrc.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Text;

namespace PriraLor
{
    public partial class CNMEAParser : IDisposable
    {
        private byte[] m_MsgBuf;		// serial line data buffer for "real-time" NMEA command
        private NP_STATE m_State;		//parser state
        private ushort m_nCmdLen;		// command length
        private ushort m_nIndex;		// command buffer index
        private ushort m_nPktIndex;	        // packet index stored in m_pKt[]
        private int m_ChkSum;		        // computed checksum value
        private byte[] m_pCommand;          // NMEA command (such as "GPGGA")
        private byte[] m_pData;             //  NMEA data (such as latitude and longitude)
        private byte[] m_pPktData;          // stored full command+ checksum data 
        public uint m_dwCommandCount;		// standard NMEA (not SiRF binary) message counter
        /// <summary>
        /// Receives TTFF results from PostTTFFTypeTime; only the DataSrc constructor assigns it.
        /// </summary>
        protected DataSrc dataSrc;

        /// <summary>
        /// Flags for the current TTFF measurement, read and cleared by the TTFF methods; Dispose
        /// sets it to null, so those methods must not be called afterwards.
        /// </summary>
        private TTFFData ttffData;
        /// <summary>
        /// Reference point for TTFF: DateTime.Now from SetTTFFPending or a caller's time from
        /// UpdateTTFFStartTime, later subtracted in PostTTFFTypeTime.
        /// </summary>
        private DateTime m_TtffStartTime;

        public MTKIO m_MTKIO;
        bool m_LogTimestamp;
        public COMPORT_PROTOCOL m_CurrProto;
        /// <summary>
        /// Set only by SetAutoDetCount: 0 when its flag is true, 50 when false.
        /// </summary>
        int m_AutoDetCount;
        /// <summary>
        /// Previous GGA fix type; IsRestartSignal compares the new fix type with it, while
        /// UpdateLastFixStatus and IsFirstTimeFix overwrite it. Starts as FIXTYPE_INVALID.
        /// </summary>
        NMEA_GGA_FIXTYPE m_LastFixType;
        /// <summary>
        /// Previous RMC status, compared with (sbyte)'A' and (sbyte)'V' in IsRestartSignal and
        /// updated by UpdateLastFixStatus and IsFirstTimeFix.
        /// </summary>
        sbyte m_LastDtValid;
        sbyte m_RMCDtValid;
        public int m_GGAFixType;
        /// <summary>
        /// Set by SetNMEAVersion; the constructors start it at VER_NONE.
        /// </summary>
        NMEA_VER_STD m_NmeaVer;

        /// <summary>
        /// Results are meant to be written through the pointer arguments, but this base version
        /// writes none of them and returns MSG_ERRPOR for any input, so a subclass must override it
        /// to get a result.
        /// </summary>
        virtual public unsafe NMEA_RETCODE ProcessStdNMEACommand(string lpszCommand, string lpszData,
                                                      sbyte* nDtValid, int* fixType, double* alt,
                                                      int* satTrkCount, int* cnoMin, int* cnoMax)
        {
            return NMEA_RETCODE.MSG_ERRPOR;
        }

        /// <summary>
        /// The body is empty, so calling it has no effect.
        /// </summary>
        public void DumpColData(Byte[] data, uint len)
         {
         }

        /// <summary>
        /// Buffers are allocated before Reset, which creates m_MsgBuf itself. This is the only
        /// constructor that sets dataSrc, which PostTTFFTypeTime calls.
        /// </summary>
        public CNMEAParser(DataSrc data)
        {
            m_pCommand = new byte[30];	// NMEA command (such as "GPGGA")
            m_pData = new byte[528];          // NMEA data (e.g., lat, lon)
            m_pPktData = new byte[272];       // store full cmd+chksum
            Reset();

            dataSrc = data;
            ttffData = new TTFFData();
            m_MTKIO = new MTKIO();
            m_LogTimestamp = false;
            m_CurrProto = COMPORT_PROTOCOL.PROTOCOL_UNKNOWN;
            m_LastFixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
            m_LastDtValid = 0x56;
            m_GGAFixType = 0;
            m_RMCDtValid = 0x56;
            m_NmeaVer = NMEA_VER_STD.VER_NONE;
        }

        /// <summary>
        /// Same setup as the DataSrc constructor, except that dataSrc stays null and m_ChkSum is
        /// zeroed explicitly.
        /// </summary>
        public CNMEAParser()
        {
            m_pCommand = new byte[30];	// NMEA command (such as "GPGGA")
            m_pData = new byte[528];          // NMEA data (e.g., lat, lon)
            m_pPktData = new byte[272];       // store full cmd+chksum
            Reset();

            ttffData = new TTFFData();
            m_ChkSum = 0;
            m_MTKIO = new MTKIO();
            m_LogTimestamp = false;
            m_CurrProto = COMPORT_PROTOCOL.PROTOCOL_UNKNOWN;
            m_LastFixType = NMEA_GGA_FIXTYPE.FIXTYPE_INVALID;
            m_LastDtValid = 0x56;
            m_GGAFixType = 0;
            m_RMCDtValid = 0x56;
            m_NmeaVer = NMEA_VER_STD.VER_NONE;
        }
        private void ReleaseTTFFData()
        {
            if (ttffData != null)
            {
                // TTFFData as declared below does not implement IDisposable, so the cast yields
                // null, Dispose is not called, and only the reference is cleared.
                IDisposable disposable = ttffData as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
                ttffData = null;
            }
        }
        /// <summary>
        /// Replaces the buffer with a fresh zeroed 8192-byte one and sets the state to
        /// NP_STATE_START1, with index, command length and command counter at zero. m_nPktIndex and
        /// m_ChkSum keep their values.
        /// </summary>
        public void Reset()
        {
            if (m_MsgBuf != null)
            {
                m_MsgBuf = null;
            }

            m_MsgBuf = new byte[8192];     // reset the message buffer	
            m_State = NP_STATE.NP_STATE_START1;
            m_nIndex = 0;
            m_nCmdLen = 0;
            m_dwCommandCount = 0;
        }

        public unsafe int ParseBuffer(byte* pBuff, uint dwLen)
        {
            // Passes the whole buffer to ProcessNMEA with false as the third argument; the method
            // returns 1 whatever happens there.
            ProcessNMEA(pBuff, dwLen, false);

            return 1;
        }

        public unsafe sbyte* GetNMEACommand()
        {
            // Decodes all 30 bytes of m_pCommand as UTF-8, so unused zero bytes become NUL
            // characters. The string is then copied into unmanaged ANSI memory from
            // Marshal.StringToHGlobalAnsi. The returned pointer refers to that block, and
            // Marshal.FreeHGlobal is the matching release call.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(System.Text.Encoding.UTF8.GetString(m_pCommand));
            
            return (sbyte *)(ptr.ToPointer());
        }

        public void SetAutoDetCount([MarshalAs(UnmanagedType.U1)] bool flag)
        {   
            m_AutoDetCount = flag ? 0 : 50;
        }

        // for TTFF
        public void SetTTFFPending()
        {
            // Clearing first resets RestDetType to DET_NONE and StartTimeUpdated to false. Only
            // then is the pending flag raised and the clock started.
            ttffData.ClearTTFFData();
            ttffData.TTFFPending = true;
            m_TtffStartTime = DateTime.Now;
        }
        public void PostTTFFTypeTime(int fixType, DateTime time)
        {
            // Only a time after the start produces a report; an earlier or equal time is ignored.
            // Example: start 10:00:00.000 and time 10:00:35.250 give 35250 ms, and adding 100
            // sends 35350 to dataSrc.
            if (time > m_TtffStartTime)
            {
                uint currTtff;
                TimeSpan UTCTimeDiff = time - m_TtffStartTime;
                // The cast to uint drops the fractional milliseconds.
                currTtff = (uint)UTCTimeDiff.TotalMilliseconds;
                currTtff += 100; //TTFF time correction 100 ms
                ttffData.StartTimeUpdated = false;

                dataSrc.SetPosFixTTFF(fixType, currTtff);
            }

        }
        public void UpdateTTFFStartTime(DateTime time)
        {
            m_TtffStartTime = time;
            ttffData.StartTimeUpdated = true;
        }
        public void StopTTFFProc()
        {
            ttffData.ClearTTFFData();
        }
       

        /// <summary>
        /// XORs data[pos] through data[len - 1], so len is an end index, not a count. Example:
        /// bytes 0x41 and 0x42 give 0x03. Null data or pos equal to len returns 0. With pos past
        /// len, the unsigned difference wraps and passes the check, but the loop runs zero times,
        /// so the result is still 0.
        /// </summary>
        public int ComputeChkSum(Byte[] data, uint pos, uint len)
        {
            uint i; /* General "for" loop index varible */
            int CSum = 0; /* The checksum */

            /* Verify validity of passed data */
            if ((data != null) && ((len - pos) > 0))
            {
                /* Compute checksum and send message to the buffer */
                for (i = pos; i < len; i++)
                    CSum ^= data[i];
            }

            return CSum;
        }

        public void SetUseTimestamp([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            m_LogTimestamp = flag;
        }

        // for now, does not consider MTK format
        // <4> GPS fix quality indicator:
        // 0 = Invalid; 
        // 1 = GPS fix;
        // 2 = DGPS Fix; 
        // 6 = Dead Reckoning (DR) fix;
        public RESTART_DET_TYPE IsRestartSignal(string pCommand, sbyte rmcDtValid, NMEA_GGA_FIXTYPE fixType)
        {
            RESTART_DET_TYPE retFlag = RESTART_DET_TYPE.DET_NONE;
            string gpsTag;

            if (pCommand != null)
            {
                // pCommand needs at least five characters. Substring(2, 3) takes the three letters
                // after the talker prefix, so "GPGGA" gives "GGA", and a shorter string throws
                // ArgumentOutOfRangeException. This method only reads the stored last values;
                // UpdateLastFixStatus is what updates them.
                gpsTag = pCommand.Substring(2, 3);

                // && binds tighter than ||, so a GGA restart is any nonzero fix dropping to 0, or
                // a change from 1 to 2, 1 to 6, or 2 to 6. Example: last 2 and now 0 gives
                // DET_GGA; last 2 and now 1 gives DET_NONE.
                if (gpsTag.Equals("GGA") &&
                    (m_LastFixType != 0
                     && fixType == 0
                     ||
                     m_LastFixType == NMEA_GGA_FIXTYPE.FIXTYPE_VALID
                     && fixType == NMEA_GGA_FIXTYPE.FIXTYPE_DGPS_VALID
                     ||
                     m_LastFixType == NMEA_GGA_FIXTYPE.FIXTYPE_VALID
                     && fixType == NMEA_GGA_FIXTYPE.FIXTYPE_DR_VALID
                     ||
                     m_LastFixType == NMEA_GGA_FIXTYPE.FIXTYPE_DGPS_VALID
                     && fixType == NMEA_GGA_FIXTYPE.FIXTYPE_DR_VALID))

                    retFlag = RESTART_DET_TYPE.DET_GGA;

                // for RMC "A" -> "V"
                else if (gpsTag.Equals("RMC"))
                {
                    // Only the change from 'A' to 'V' counts; 'V' followed by 'V' gives DET_NONE.
                    if (m_LastDtValid == (sbyte)'A'
                        && rmcDtValid == (sbyte)'V')
                        retFlag = RESTART_DET_TYPE.DET_RMC;
                }
            }
            return retFlag;
        }

        public RESTART_DET_TYPE IsRestartState(string pCommand, string pData)
        {
            RESTART_DET_TYPE retFlag = RESTART_DET_TYPE.DET_NONE;

            if (pCommand != null && pData != null)
            {
                // Because && binds tighter, the GNSSLIB test applies only to PSTMVER. GPTXT,
                // PMTK011 or PSRF150 give DET_PROP whatever the data, while PSTMVER needs GNSSLIB
                // in pData. Both strings must be non-null, even for commands that ignore pData.
                if (pCommand.Contains("GPTXT") ||
                    pCommand.Contains("PMTK011") ||
                    pCommand.Contains("PSRF150") ||
                    pCommand.Contains("PSTMVER") && pData.Contains("GNSSLIB"))
                    retFlag = RESTART_DET_TYPE.DET_PROP;
            }
            return retFlag;
        }

        /*This routine is for TTFF detection after startup*/
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFirstTimeFix(string pCommand, sbyte rmcDtValid, NMEA_GGA_FIXTYPE fixType)
        {
            bool ret = false;
            string gpsTag;

            if(pCommand != null)
            {
                gpsTag = pCommand.Substring(2, 3);

                // RestDetType selects which sentence ends the wait. DET_RMC needs an RMC with
                // status 'A'; DET_GGA and DET_PROP need a GGA fix type above 0. On a match the new
                // value is stored as the last state, so a later IsRestartSignal compares against
                // it. DET_NONE reports no fix.
                switch (ttffData.RestDetType)
                {
                    case RESTART_DET_TYPE.DET_RMC:
                        if (gpsTag.Contains("RMC") && rmcDtValid == (sbyte)'A')
                        {
                            m_LastDtValid = (sbyte)'A';
                            ret = true;
                        }
                        break;

                    case RESTART_DET_TYPE.DET_GGA:
                    case RESTART_DET_TYPE.DET_PROP:
                        if (gpsTag.Equals("GGA") && fixType > 0)
                        {
                            m_LastFixType = fixType;
                            ret = true;
                        }
                        break;
                   
                    default:
                        break;
                }
            }
            return ret;
        }

        public void UpdateLastFixStatus(string pCommand, sbyte rmcDtValid, NMEA_GGA_FIXTYPE fixType)
        {
            string gpsTag;

            if (pCommand != null)
            {
                gpsTag = pCommand.Substring(2, 3);

                // Other sentence types leave both stored values unchanged. As in IsRestartSignal,
                // pCommand needs at least five characters.
                if (gpsTag.Equals("RMC"))
                    m_LastDtValid = rmcDtValid;
                else if (gpsTag.Equals("GGA"))
                    m_LastFixType = fixType;
            }
        }

        public void SetNMEAVersion(NMEA_VER_STD ver)
        {
            m_NmeaVer = ver;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseTTFFData();
            }
        }

        public void Dispose()
        {
            // Releases the TTFF data, after which ttffData is null.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Private to CNMEAParser; the constructor and ClearTTFFData set the same four defaults.
        /// </summary>
        private class TTFFData
        {
            //members
            public bool TTFFPending;
            public RESTART_DET_TYPE RestDetType;
            public uint MarkScanCount;
            public bool StartTimeUpdated;

            // methods
            public TTFFData()
            {
                TTFFPending = false;
                RestDetType = RESTART_DET_TYPE.DET_NONE;
                MarkScanCount = 0;
                StartTimeUpdated = false;
            }

            public void ClearTTFFData()
            {
                TTFFPending = false;
                RestDetType = RESTART_DET_TYPE.DET_NONE;
                MarkScanCount = 0;
                StartTimeUpdated = false;
            }
        };

        
    }

    /// <summary>
    /// States of the byte parser in ProcessNMEA.
    /// </summary>
    public enum NP_STATE
    {
        NP_STATE_START1 = 0,
        NP_STATE_COMMAND,
        NP_STATE_DATA,
        NP_STATE_CHECKSUM_1,
        NP_STATE_CHECKSUM_2
    }

    public enum NMEA_RETCODE
    {
        /// <summary>
        /// Value 0, returned by the base ProcessStdNMEACommand.
        /// </summary>
        MSG_ERRPOR = 0,
        MSG_OK,
        MSG_GSV_MULTI_COMPLETE
    }

    /// <summary>
    /// The GGA fix quality field.
    /// </summary>
    public enum NMEA_GGA_FIXTYPE
    {
        /// <summary>
        /// Values follow the GGA quality numbers listed above IsRestartSignal, so 6 follows 2 with
        /// no values between them.
        /// </summary>
        FIXTYPE_INVALID = 0,
        FIXTYPE_VALID = 1,
        FIXTYPE_DGPS_VALID = 2,
        FIXTYPE_DR_VALID = 6
    }

    public enum RESTART_DET_TYPE
    {
        /// <summary>
        /// DET_GGA and DET_RMC come from IsRestartSignal and DET_PROP from IsRestartState;
        /// IsFirstTimeFix handles DET_GGA and DET_PROP the same way.
        /// </summary>
        DET_NONE = 0,
        DET_GGA,
        DET_RMC,
        DET_PROP
    }

    public enum COMPORT_PROTOCOL
    {
        /// <summary>
        /// Held in the public m_CurrProto, which both constructors start at PROTOCOL_UNKNOWN.
        /// </summary>
        PROTOCOL_UNKNOWN = 0,
        PROTOCOL_NMEA,
        PROTOCOL_BINARY
    }

    /// <summary>
    /// Constellations; 7 stands for all of them.
    /// </summary>
    public enum SAT_SRC_TYPE
    {
        SRC_NONE = 0,
        SRC_GPS = 1,
        SRC_BDS = 2,
        SRC_GLONASS = 3,
        SRC_GALILEO = 4,
        SRC_ALL = 7
    }
}
