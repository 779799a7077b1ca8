using System;
using System.Text;

namespace PriraLor
{
    public partial class CNMEAParser
    {
        /// <summary>
        /// Byte state machine: '$', the command up to the first ',', the data up to '*', then two
        /// hex checksum digits. A sentence is complete at its second checksum digit, so lines
        /// without CR/LF work. A sentence whose checksum does not match the XOR of the bytes
        /// between '$' and '*' is dropped, as is one that outgrows the buffers. A '$' anywhere
        /// starts a new sentence.
        /// </summary>
        public unsafe void ProcessNMEA(byte* pBuff, uint dwLen, bool bFromFile)
        {
            for (uint i = 0; i < dwLen; i++)
            {
                byte ch = pBuff[i];

                if (ch == (byte)'$')
                {
                    m_State = NP_STATE.NP_STATE_COMMAND;
                    m_ChkSum = 0;
                    m_nIndex = 0;
                    m_nPktIndex = 0;
                    m_pPktData[m_nPktIndex++] = ch;
                    continue;
                }
                if (m_State == NP_STATE.NP_STATE_START1)
                {
                    continue;
                }
                else if ((ch < 0x20) || (m_nPktIndex >= m_pPktData.Length))
                {
                    // CR/LF or another control byte before the checksum ends the sentence unfinished
                    m_State = NP_STATE.NP_STATE_START1;
                    continue;
                }
                m_pPktData[m_nPktIndex++] = ch;

                switch (m_State)
                {
                    case NP_STATE.NP_STATE_COMMAND:
                        if ((ch == (byte)',') || (ch == (byte)'*'))
                        {
                            m_nCmdLen = m_nIndex;
                            m_nIndex = 0;
                            if (ch == (byte)',')
                            {
                                m_ChkSum ^= ch;
                                m_State = NP_STATE.NP_STATE_DATA;
                            }
                            else
                            {
                                m_State = NP_STATE.NP_STATE_CHECKSUM_1;
                            }
                        }
                        else if (m_nIndex < m_pCommand.Length)
                        {
                            m_ChkSum ^= ch;
                            m_pCommand[m_nIndex++] = ch;
                        }
                        else
                        {
                            m_State = NP_STATE.NP_STATE_START1;
                        }
                        break;

                    case NP_STATE.NP_STATE_DATA:
                        if (ch == (byte)'*')
                        {
                            m_State = NP_STATE.NP_STATE_CHECKSUM_1;
                        }
                        else if (m_nIndex < m_pData.Length)
                        {
                            m_ChkSum ^= ch;
                            m_pData[m_nIndex++] = ch;
                        }
                        else
                        {
                            m_State = NP_STATE.NP_STATE_START1;
                        }
                        break;

                    case NP_STATE.NP_STATE_CHECKSUM_1:
                        m_State = (HexVal(ch) < 0) ? NP_STATE.NP_STATE_START1 : NP_STATE.NP_STATE_CHECKSUM_2;
                        break;

                    case NP_STATE.NP_STATE_CHECKSUM_2:
                        m_State = NP_STATE.NP_STATE_START1;
                        if ((HexVal(ch) >= 0) &&
                            (((HexVal(m_pPktData[m_nPktIndex - 2]) << 4) | HexVal(ch)) == m_ChkSum))
                        {
                            ProcessSentence();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps the byte array for ProcessNMEA; this is the path of the serial port and the
        /// replay file (DataSrc.ReadNMEA).
        /// </summary>
        public unsafe void PumpProtocol(byte[] data, uint len)
        {
            if ((data != null) && (len > 0))
            {
                fixed (byte* pData = data)
                {
                    ProcessNMEA(pData, Math.Min(len, (uint)data.Length), false);
                }
            }
        }

        private static int HexVal(byte ch)
        {
            if ((ch >= (byte)'0') && (ch <= (byte)'9'))
                return ch - (byte)'0';
            if ((ch >= (byte)'A') && (ch <= (byte)'F'))
                return ch - (byte)'A' + 10;
            if ((ch >= (byte)'a') && (ch <= (byte)'f'))
                return ch - (byte)'a' + 10;
            return -1;
        }

        /// <summary>
        /// One sentence with a good checksum: show it in the monitors, write it to the message log,
        /// hand it to ProcessStdNMEACommand and follow the fix state for TTFF.
        /// </summary>
        private unsafe void ProcessSentence()
        {
            string strPkt = Encoding.ASCII.GetString(m_pPktData, 0, m_nPktIndex);
            string strCmd = Encoding.ASCII.GetString(m_pCommand, 0, m_nCmdLen);
            string strData = Encoding.ASCII.GetString(m_pData, 0, m_nIndex);
            sbyte dtValid = m_RMCDtValid;
            int fixType = m_GGAFixType;
            double alt = 0;
            int satTrkCount = 0, cnoMin = 0, cnoMax = 0;

            m_dwCommandCount++;
            m_CurrProto = COMPORT_PROTOCOL.PROTOCOL_NMEA;

            if (mxd != null)
            {
                mxd.WriteRcTBoxRx(strPkt, strPkt.Length);
                mxd.WriteRcTBoxCustom(strPkt, strPkt.Length);
                if ((mxd.fileIo != null) && mxd.fileIo.IsMsgRecordFileOpened())
                {
                    mxd.fileIo.WriteMsgRecordLog((m_LogTimestamp ? PriraLorFuncs.GetPCTimestamp() + "," : "") + strPkt + "\r\n");
                }
            }

            if (ProcessStdNMEACommand(strCmd, strData, &dtValid, &fixType, &alt, &satTrkCount, &cnoMin, &cnoMax) == NMEA_RETCODE.MSG_ERRPOR)
            {
                return;
            }

            bool isGGA = strCmd.Length == 5 && strCmd.EndsWith("GGA");
            bool isRMC = strCmd.Length == 5 && strCmd.EndsWith("RMC");
            if (isGGA)
                m_GGAFixType = fixType;
            else if (isRMC)
                m_RMCDtValid = dtValid;

            // The RMC field count tells the NMEA version; the form learns it once per source
            if (isRMC && (m_NmeaVer == NMEA_VER_STD.VER_NONE) && (mxd != null) && (mxd.theForm != null))
            {
                NMEA_VER_STD ver = NMEAVerCompl.GetNMEAVer(strCmd, strData);
                if (ver != NMEA_VER_STD.VER_NONE)
                {
                    mxd.SetNMEAVersion(ver);
                    m_NmeaVer = ver;
                }
            }

            // TTFF: after a restart command (SetTTFFPending) wait for the fix to drop or for the
            // chipset's startup message, then time the first fix that follows.
            if (ttffData.TTFFPending)
            {
                if (ttffData.RestDetType == RESTART_DET_TYPE.DET_NONE)
                {
                    ttffData.RestDetType = IsRestartState(strCmd, strData);
                    if ((ttffData.RestDetType == RESTART_DET_TYPE.DET_NONE) && (isGGA || isRMC))
                    {
                        ttffData.RestDetType = IsRestartSignal(strCmd, dtValid, (NMEA_GGA_FIXTYPE)fixType);
                    }
                }
                else if ((isGGA || isRMC) && IsFirstTimeFix(strCmd, dtValid, (NMEA_GGA_FIXTYPE)fixType))
                {
                    PostTTFFTypeTime(m_GGAFixType, DateTime.Now);
                    ttffData.ClearTTFFData();
                }
            }

            if (isGGA || isRMC)
            {
                UpdateLastFixStatus(strCmd, dtValid, (NMEA_GGA_FIXTYPE)fixType);
            }
        }
    }
}
