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

        private int m_BinIndex;     // bytes of the MTK binary packet collected in m_MsgBuf

        /// <summary>
        /// The serial port and the replay file (DataSrc.ReadNMEA) come here. Bytes from 0x04 on
        /// are an MTK binary packet (0x04 0x24, length of the whole packet, message id, data,
        /// XOR checksum from the length on, 0x0D 0x0A), collected across calls; all others go to
        /// ProcessNMEA.
        /// </summary>
        public unsafe void PumpProtocol(byte[] data, uint len)
        {
            if (data == null)
            {
                return;
            }
            len = Math.Min(len, (uint)data.Length);
            fixed (byte* pData = data)
            {
                uint runStart = 0;
                for (uint i = 0; i < len; i++)
                {
                    if ((m_BinIndex == 0) && (pData[i] != 0x04))
                    {
                        continue;
                    }
                    if (i > runStart)
                    {
                        ProcessNMEA(pData + runStart, i - runStart, false);
                    }
                    runStart = i + 1;
                    PumpBinByte(pData[i]);
                }
                if (len > runStart)
                {
                    ProcessNMEA(pData + runStart, len - runStart, false);
                }
            }
        }

        /// <summary>
        /// Message 2 is the ack of an EPO packet: sequence (2 bytes) and result; it goes to the
        /// host manager through ImportMessage.
        /// </summary>
        private void PumpBinByte(byte ch)
        {
            m_MsgBuf[m_BinIndex++] = ch;
            if ((m_BinIndex == 2) && (ch != 0x24))
            {
                m_BinIndex = 0;
            }
            if (m_BinIndex < 4)
            {
                return;
            }
            int pktLen = m_MsgBuf[2] | (m_MsgBuf[3] << 8);
            if ((pktLen < 9) || (pktLen > m_MsgBuf.Length))
            {
                m_BinIndex = 0;
                return;
            }
            if (m_BinIndex < pktLen)
            {
                return;
            }
            m_BinIndex = 0;
            if ((ComputeChkSum(m_MsgBuf, 2, (uint)(pktLen - 3)) != m_MsgBuf[pktLen - 3]) ||
                (m_MsgBuf[pktLen - 2] != 0x0D) || (m_MsgBuf[pktLen - 1] != 0x0A))
            {
                return;
            }
            m_CurrProto = COMPORT_PROTOCOL.PROTOCOL_BINARY;
            int msgId = m_MsgBuf[4] | (m_MsgBuf[5] << 8);
            if ((msgId == 2) && (pktLen >= 12) && (dataSrc != null))
            {
                m_MTKIO.EpoAcq.msgId = msgId;
                m_MTKIO.EpoAcq.epoSeq = m_MsgBuf[6] | (m_MsgBuf[7] << 8);
                m_MTKIO.EpoAcq.result = m_MsgBuf[8];
                dataSrc.ImportMessage((int)MODULE_SEL_TYPE.TYPE_MTK, msgId);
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

            if (dataSrc != null)
            {
                dataSrc.WriteRcTBoxRx(strPkt, strPkt.Length);
                dataSrc.WriteRcTBoxCustom(strPkt, strPkt.Length);
                if ((dataSrc.fileIo != null) && dataSrc.fileIo.IsMsgRecordFileOpened())
                {
                    dataSrc.fileIo.WriteMsgRecordLog((m_LogTimestamp ? PriraLorFuncs.GetPCTimestamp() + "," : "") + strPkt + "\r\n");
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
            if (isRMC && (m_NmeaVer == NMEA_VER_STD.VER_NONE) && (dataSrc != null) && (dataSrc.theForm != null))
            {
                NMEA_VER_STD ver = NMEAVerCompl.GetNMEAVer(strCmd, strData);
                if (ver != NMEA_VER_STD.VER_NONE)
                {
                    dataSrc.SetNMEAVersion(ver);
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
