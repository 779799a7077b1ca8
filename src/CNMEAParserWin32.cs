/*
 * Parses NMEA sentences that arrive one at a time through ProcessStdNMEACommand, and keeps the
 * latest GGA, RMC, GSA and per-constellation GSV results in buffer objects that the Get*Data
 * methods hand out. All GSA sentences of one epoch are merged into four used-satellite lists. Each
 * GSV sentence is then checked against those lists to mark which of its satellites are used in the
 * solution. After every accepted GSV sentence, ProcessGNSSGSV rebuilds one merged satellite list
 * from the four constellation buffers. When SetEngProc has switched engineering processing on,
 * C/N0 statistics, UTC steps and raw buffers are posted to the DataSrc given to the constructor.
 * ResetData must have allocated the buffers before any sentence is parsed, and repeated calls to
 * CheckAndUpdateGSVData clear a constellation whose GSV sequences stop completing.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;


namespace PriraLor
{
    public class CNMEAParserWin32 : CNMEAParser
    {
        /// <summary>
        /// Numbers the four constellations from 0, in the order GPS, GLONASS, Galileo, BeiDou.
        /// </summary>
        private enum GNSS_GSASTATE : int
        {
            GNSS_GSASTATE_GPS = 0,
            GNSS_GSASTATE_GLO,
            GNSS_GSASTATE_GAL,
            GNSS_GSASTATE_BDS
        }

        /// <summary>
        /// Incremented once per ProcessStdNMEACommand call, before the sentence is looked at, so
        /// unknown and rejected sentences count too.
        /// </summary>
        private UInt32 m_uCommandsProcessed;
        private NP_DATA_GGA m_dataGGA;
        /// <summary>
        /// Accumulates the used-satellite ids of all GSA sentences of one epoch, one list and count
        /// per constellation. The lists are cleared when a GSA follows a non-GSA sentence.
        /// </summary>
        private NP_DATA_GSA m_dataGSA;
        /// <summary>
        /// Merged satellite list, built from the four per-constellation GSV buffers in GPS,
        /// GLONASS, Galileo, BeiDou order. ResetData sizes it for 4 × 48 entries, so every buffer
        /// can contribute its full capped count.
        /// </summary>
        private NP_DATA_GSV m_dataGSV;
        /// <summary>
        /// Per-constellation GSV buffers, each filled four satellites per sentence by ProcessGSV,
        /// with the in-view count capped at 48.
        /// </summary>
        private NP_DATA_GSV m_dataGPGSV;
        private NP_DATA_GSV m_dataGLGSV;
        private NP_DATA_GSV m_dataGAGSV;
        private NP_DATA_GSV m_dataBDGSV;
        /// <summary>
        /// Latest RMC result. Its fixCheck value is written only by setFixValue, never by the
        /// parser.
        /// </summary>
        private NP_DATA_RMC m_dataGPRMC;

        /// <summary>
        /// Both the dialog and the debug log writer are released in Dispose(true) when they are
        /// set, before the base class is disposed.
        /// </summary>
        private SaveFileDialog saveDbgFileDialog;
        private StreamWriter _logDebugFileData;

        /// <summary>
        /// Number of satellites with a positive C/N0 in the last completed GSV sequence, as counted
        /// by ProcessGSV.
        /// </summary>
        private UInt32 m_TrkSatsCount;
        /// <summary>
        /// Smallest and largest positive C/N0 of the last completed sequence. They are reset to the
        /// sentinels 99 and 0, and those sentinels remain when no satellite has a signal.
        /// </summary>
        private Int32 m_SatCnoMin;
        private Int32 m_SatCnoMax;
        /// <summary>
        /// Each constellation has three counters: completed sequences with satellites in view, the
        /// value of that count seen by the previous CheckAndUpdateGSVData call, and how many calls
        /// in a row saw no increase.
        /// </summary>
        private UInt32 m_GPSTrkRollCnt;
        private UInt32 m_LastGPSTrkRollCnt;
        private UInt32 m_ArmGPSTrkCnt;
        private UInt32 m_GLOTrkRollCnt;
        private UInt32 m_LastGLOTrkRollCnt;
        private UInt32 m_ArmGLOTrkCnt;
        private UInt32 m_GALTrkRollCnt;
        private UInt32 m_LastGALTrkRollCnt;
        private UInt32 m_ArmGALTrkCnt;
        private UInt32 m_BDSTrkRollCnt;
        private UInt32 m_LastBDSTrkRollCnt;
        private UInt32 m_ArmBDSTrkCnt;
        /// <summary>
        /// Chipset choice that drives satellite id mapping and, for GN talkers, the id ranges used
        /// to find the constellation. It stays TYPE_NONE until SetChipsetVendorInParser is called.
        /// </summary>
        private MODULE_SEL_TYPE m_ModuleSelType;
        /// <summary>
        /// Seconds of the day of the previous GGA while engineering processing is on. A value of 0
        /// means no previous time, so the next step is posted as 0.
        /// </summary>
        private UInt32 m_UTCSecLast;
        /// <summary>
        /// Holds 1 while a GSV sequence has started and not yet reached its last sentence. Together
        /// with m_CurrTypeGSV it is shared by all constellations, so only one sequence can be open
        /// at a time.
        /// </summary>
        private Int32 m_bNewGSVSeq;
        private SAT_SRC_TYPE m_CurrTypeGSV;
        public Boolean m_EngRun;
        private Boolean m_EngProcOn;
        /// <summary>
        /// True when the previous sentence was a GSA, so the next GSA adds to the epoch's used
        /// lists instead of clearing them first.
        /// </summary>
        private Boolean m_bLastWasGSA;
        /// <summary>
        /// Receives window refreshes, monitor input and engineering posts. Only the DataSrc
        /// constructor sets it.
        /// </summary>
        private DataSrc theData;

        /// <summary>
        /// Returns 1 when nSatID appears in any of the four GSA used lists, otherwise 0; ids of 0
        /// or below always give 0. Only indexes 0 to 23 of each list are scanned. Ids on both sides
        /// are compared after MapToClientSingleSV, and a match in any constellation's list counts,
        /// so equal ids from two constellations are not told apart.
        /// </summary>
        private Int32 IsSatUsedInSolution(Int32 nSatID)
        {
            Int32 i;
            Int32 retCode = 0;

            if (nSatID > 0)
            {
                i = 0;
                do
                {
                    if ((nSatID == m_dataGSA.GPGSASatsInSolution[i]) || (nSatID == m_dataGSA.GLGSASatsInSolution[i]) ||
                            (nSatID == m_dataGSA.GAGSASatsInSolution[i]) || (nSatID == m_dataGSA.BDGSASatsInSolution[i]))
                    {
                        retCode = 1;
                        break;
                    }
                    i++;
                } while (i < 24);
            }

            return retCode;
        }

        /// <summary>
        /// Has an empty body. The getters, setFixValue and ClearGSVSatInfo bracket their buffer
        /// access between this call and DataUnlock.
        /// </summary>
        private void DataLock()
        {
        }

        private void DataUnlock()
        {
        }

        /// <summary>
        /// Takes the DataSrc that receives all output, copies its m_EngRun flag, and calls
        /// ResetData so every buffer exists before the first sentence. If any step throws, the base
        /// part is disposed before the exception is rethrown, so a half-built object does not keep
        /// base resources.
        /// </summary>
        public CNMEAParserWin32(DataSrc data)
            : base(data)
        {
            try
            {
                theData = data;
                m_EngRun = data.m_EngRun;
                m_ModuleSelType = MODULE_SEL_TYPE.TYPE_NONE;
                ResetData();
                m_UTCSecLast = 0;
                m_bNewGSVSeq = 0;
                m_CurrTypeGSV = SAT_SRC_TYPE.SRC_NONE;
                m_EngProcOn = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        //interop use
        public CNMEAParserWin32()
        {
            // The parameterless form leaves theData null and the data buffers unallocated, so
            // ResetData has to run before any sentence is parsed. On failure it disposes the base
            // part and rethrows, like the other constructor.
            try
            {
                m_ModuleSelType = MODULE_SEL_TYPE.TYPE_NONE;
                m_EngProcOn = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// When disposing is true, the save dialog and the debug log writer are closed and
        /// released, and the finally block still reaches the base Dispose if one of them throws.
        /// When it is false, only the base class is told, as managed fields are not touched on the
        /// finalizer path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    if (null != saveDbgFileDialog)
                    {
                        saveDbgFileDialog.Dispose();
                        saveDbgFileDialog = null;
                    }


                    if (null != _logDebugFileData)
                    {
                        _logDebugFileData.Close();
                        if (null != _logDebugFileData)
                        {
                            _logDebugFileData.Dispose();
                        }
                        _logDebugFileData = null;
                    }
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

        /// <summary>
        /// Parses one GSA sentence into a fresh NP_DATA_GSA, then appends its used ids to the
        /// satType list in m_dataGSA. The tracking mode, fix mode and three DOPs are overwritten by
        /// every GSA. ProcessStdNMEACommand clears the lists at the first GSA of an epoch, so a GPS
        /// GSA followed by a GLONASS GSA fills both lists side by side.
        /// </summary>
        private unsafe NMEA_RETCODE ProcessGNSSGSA(sbyte* lpszData, SAT_SRC_TYPE satType)
        {
            Int32 iCount;
            UInt32 i;

            NMEA_RETCODE retCode = NMEA_RETCODE.MSG_ERRPOR;
            NP_DATA_GSA DataGSA = new NP_DATA_GSA();

            try
            {
                // Process the GSA message first
                retCode = ProcessGSA(DataGSA, lpszData, satType);
                // On a parse error, m_dataGSA is left exactly as it was.
                if (retCode != NMEA_RETCODE.MSG_ERRPOR)
                {
                    m_dataGSA.nTrackingMode = DataGSA.nTrackingMode;
                    m_dataGSA.nFixMode = DataGSA.nFixMode;

                    iCount = 0;

                    switch (satType)
                    {
                        case SAT_SRC_TYPE.SRC_GPS:
                            {
                                iCount = (int)m_dataGSA.GPSSatsCount;
                                // Ids are appended only while the total stays below 48. Example:
                                // with 40 ids stored, a sentence with 7 more is added (47 total),
                                // but one with 8 is dropped whole. The DOPs below are still
                                // updated either way.
                                if (48u > (DataGSA.GPSSatsCount + iCount))
                                {
                                    for (i = 0; i < DataGSA.GPSSatsCount; ++i)
                                    {
                                        m_dataGSA.GPGSASatsInSolution[iCount] = DataGSA.GPGSASatsInSolution[i];
                                        iCount++;
                                    }
                                    m_dataGSA.GPSSatsCount += DataGSA.GPSSatsCount;
                                }
                                else
                                { }
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GLONASS:
                            {
                                // GLONASS, Galileo and BeiDou use the same append rule, each with
                                // its own list and count.
                                iCount = (int)m_dataGSA.GLOSatsCount;
                                if (48u > (DataGSA.GLOSatsCount + iCount))
                                {
                                    for (i = 0; i < DataGSA.GLOSatsCount; ++i)
                                    {
                                        m_dataGSA.GLGSASatsInSolution[iCount] = DataGSA.GLGSASatsInSolution[i];
                                        iCount++;
                                    }
                                    m_dataGSA.GLOSatsCount += DataGSA.GLOSatsCount;
                                }
                                else
                                { }
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GALILEO:
                            {
                                iCount = (int)m_dataGSA.GALSatsCount;
                                if (48u > (DataGSA.GALSatsCount + iCount))
                                {
                                    for (i = 0; i < DataGSA.GALSatsCount; ++i)
                                    {
                                        m_dataGSA.GAGSASatsInSolution[iCount] = DataGSA.GAGSASatsInSolution[i];
                                        iCount++;
                                    }
                                    m_dataGSA.GALSatsCount += DataGSA.GALSatsCount;
                                }
                                else
                                { }
                            }
                            break;
                        case SAT_SRC_TYPE.SRC_BDS:
                            {
                                iCount = (int)m_dataGSA.BDSSatsCount;
                                if (48u > (DataGSA.BDSSatsCount + iCount))
                                {
                                    for (i = 0; i < DataGSA.BDSSatsCount; ++i)
                                    {
                                        m_dataGSA.BDGSASatsInSolution[iCount] = DataGSA.BDGSASatsInSolution[i];
                                        iCount++;
                                    }
                                    m_dataGSA.BDSSatsCount += DataGSA.BDSSatsCount;
                                }
                                else
                                { }
                            }
                            break;
                        default:
                            return retCode;
                    }

                    // The DOPs come from whichever GSA of the epoch was parsed last.
                    m_dataGSA.dPDOP = DataGSA.dPDOP;
                    m_dataGSA.dHDOP = DataGSA.dHDOP;
                    m_dataGSA.dVDOP = DataGSA.dVDOP;
                }
                else
                {
                    return retCode;
                }
            }
            catch (System.Exception ex)
            {
                // Errors are shown in a message box and swallowed. The returned code is whatever
                // ProcessGSA produced.
                MessageBox.Show("ProcessGNSSGSA Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }
            return retCode;
        }

        /// <summary>
        /// Runs ProcessGSV on the buffer that matches satType. It then rebuilds the merged list
        /// m_dataGSV from all four buffers after every accepted sentence, not only when a sequence
        /// ends. satTrkCount is written by ProcessGSV only when the sequence completes.
        /// </summary>
        private unsafe NMEA_RETCODE ProcessGNSSGSV(sbyte* lpszData, SAT_SRC_TYPE satType, Int32* satTrkCount)
        {
            Int32 i, nCount;
            Int32 SatStrongestSignal = 0;
            Int32 SatStrongestSignalGLO = 0;
            Int32 SatStrongestSignalGAL = 0;
            Int32 SatStrongestSignalBDS = 0;
            Int32 BDSWeakestSignal = 99;
            Int32 GALWeakestSignal = 99;
            Int32 GLOWeakestSignal = 99;
            Int32 GPSWeakestSignal = 99;
            Int32 aiLen;
            Int32 nsatsipGPS = 0;
            Int32 nsatsipGLO = 0;
            Int32 nsatsipGAL = 0;
            Int32 nsatsipBDS = 0;
            SatsUseInfo EngPush;
            Int32 SignalValQ;

            float fAvg;
            float fAvgGLO;
            float fAvgGAL;
            float fAvgBDS;

            NMEA_RETCODE retCode = NMEA_RETCODE.MSG_ERRPOR;

            try
            {
                EngPush = new SatsUseInfo();

                // Process the GSV message first
                switch (satType)
                {
                    case SAT_SRC_TYPE.SRC_GPS:
                        retCode = ProcessGSV(
                                m_dataGPGSV,
                                lpszData,
                                satType,
                                satTrkCount);
                        // Only a completed sequence that has satellites in view counts as activity
                        // for CheckAndUpdateGSVData; an empty sequence does not.
                        if (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE)
                        {
                            if (m_dataGPGSV.nTotalNumSatsInView > 0)
                            {
                                m_GPSTrkRollCnt++;
                            }
                        }
                        break;

                    case SAT_SRC_TYPE.SRC_GLONASS:
                        retCode = ProcessGSV(
                                m_dataGLGSV,
                                lpszData,
                                satType,
                                satTrkCount);
                        if (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE)
                        {
                            if (m_dataGLGSV.nTotalNumSatsInView > 0)
                            {
                                m_GLOTrkRollCnt++;
                            }
                        }
                        break;

                    case SAT_SRC_TYPE.SRC_GALILEO:
                        retCode = ProcessGSV(
                                m_dataGAGSV,
                                lpszData,
                                satType,
                                satTrkCount);
                        if (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE)
                        {
                            if (m_dataGAGSV.nTotalNumSatsInView > 0)
                            {
                                m_GALTrkRollCnt++;
                            }
                        }
                        break;

                    case SAT_SRC_TYPE.SRC_BDS:
                        retCode = ProcessGSV(
                                m_dataBDGSV,
                                lpszData,
                                satType,
                                satTrkCount);
                        if (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE)
                        {
                            if (m_dataBDGSV.nTotalNumSatsInView > 0)
                            {
                                m_BDSTrkRollCnt++;
                            }
                        }
                        break;

                    default:
                        retCode = NMEA_RETCODE.MSG_ERRPOR;
                        break;
                }

                // A rejected sentence leaves both the merged list and the counters untouched.
                if (retCode == NMEA_RETCODE.MSG_ERRPOR)
                    return retCode;

                // One scratch array of 48 C/N0 values is reused for each constellation. aiLen
                // restarts at 0 each time, so GetAverageVal only sees values from the current
                // constellation.
                float[] arrCnoVal = new float[48];

                //copy GPS sats
                nCount = 0;
                // nCount is the next free slot in the merged list. It carries on across all four
                // loops, so GLONASS entries start right after the GPS ones.
                SatStrongestSignal = 0;
                GPSWeakestSignal = 99;
                aiLen = 0;
                SignalValQ = 0;
                // Each buffer contributes its first nTotalNumSatsInView entries, at most 48, so
                // the merged list holds at most 192 entries.
                for (i = 0; i < m_dataGPGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGPGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGPGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGPGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGPGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGPGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGPGSV.SatInfo[i];

                    // Entries with PRN 0 are still copied into the merged list but are left out of
                    // the statistics.
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignal)
                        {
                            SatStrongestSignal = SignalValQ;
                        }
                        // A C/N0 of 0 means no signal: it counts toward neither the minimum nor
                        // the average. A used satellite with 0 is still counted in nsatsipGPS.
                        // Example: values 30, 42 and 0 give a maximum of 42 and a minimum of 30,
                        // and only 30 and 42 go to GetAverageVal.
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GPSWeakestSignal)
                            {
                                GPSWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGPS;
                        }
                    }
                }

                // With no positive C/N0 the average is set to 0, and GetAverageVal is never called
                // with an empty range.
                if (aiLen > 0)
                {
                    fAvg = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvg = 0;
                }

                //copy GLONASS sats
                SatStrongestSignalGLO = 0;
                // GLONASS, Galileo and BeiDou repeat the GPS pass, each with its own strongest,
                // weakest, average and used counters.
                GLOWeakestSignal = 99;
                aiLen = 0;
                for (i = 0; i < m_dataGLGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGLGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGLGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGLGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGLGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGLGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGLGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalGLO)
                        {
                            SatStrongestSignalGLO = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GLOWeakestSignal)
                            {
                                GLOWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGLO;
                        }
                    }

                }

                if (aiLen > 0)
                {
                    fAvgGLO = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgGLO = 0;
                }

                //copy GALILEO sats
                SatStrongestSignalGAL = 0;
                GALWeakestSignal = 99;
                aiLen = 0;
                for (i = 0; i < m_dataGAGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGAGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGAGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGAGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGAGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGAGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGAGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalGAL)
                        {
                            SatStrongestSignalGAL = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GALWeakestSignal)
                            {
                                GALWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGAL;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvgGAL = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgGAL = 0;
                }

                //copy BeiDou sats
                SatStrongestSignalBDS = 0;
                BDSWeakestSignal = 99;
                aiLen = 0;
                for (i = 0; i < m_dataBDGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataBDGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataBDGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataBDGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataBDGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataBDGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataBDGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalBDS)
                        {
                            SatStrongestSignalBDS = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < BDSWeakestSignal)
                            {
                                BDSWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipBDS;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvgBDS = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgBDS = 0;
                }


                // Statistics are posted only for the constellation whose sequence just completed,
                // and only if it has at least one used satellite. Its weakest value stays at 99
                // when none of its satellites has a positive C/N0.
                if ((m_EngProcOn == true) && (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE))
                {
                    switch (satType)
                    {
                        case SAT_SRC_TYPE.SRC_GPS:
                            if (nsatsipGPS > 0)
                            {
                                EngPush.Used = nsatsipGPS;
                                EngPush.CNoMax = SatStrongestSignal;
                                EngPush.CNoAvr = fAvg;
                                EngPush.CNoMin = GPSWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GPSUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GLONASS:
                            if (nsatsipGLO > 0)
                            {
                                EngPush.Used = nsatsipGLO;
                                EngPush.CNoMax = SatStrongestSignalGLO;
                                EngPush.CNoAvr = fAvgGLO;
                                EngPush.CNoMin = GLOWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GLOUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GALILEO:
                            if (nsatsipGAL > 0)
                            {
                                EngPush.Used = nsatsipGAL;
                                EngPush.CNoMax = SatStrongestSignalGAL;
                                EngPush.CNoAvr = fAvgGAL;
                                EngPush.CNoMin = GALWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GALUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_BDS:
                            if (nsatsipBDS > 0)
                            {
                                EngPush.Used = nsatsipBDS;
                                EngPush.CNoMax = SatStrongestSignalBDS;
                                EngPush.CNoAvr = fAvgBDS;
                                EngPush.CNoMin = BDSWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_BDSUSE);
                            }
                            break;

                        default: break;
                    }
                }

                //clear unsued
                for (i = nCount; i < m_dataGSV.SatInfo.Length; ++i)
                {
                    // Zeroes the slots past the merged entries, so satellites from a longer
                    // earlier list do not linger. i and nCount advance together, so nCount always
                    // indexes the same slot as i.
                    m_dataGSV.SatInfo[nCount].nAzimuth = 0;
                    m_dataGSV.SatInfo[nCount].nElevation = 0;
                    m_dataGSV.SatInfo[nCount].nPRN = 0;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = 0;
                    nCount += 1;
                }


                // The merged in-view count is the sum of the four buffer counts, which equals the
                // number of entries copied above.
                m_dataGSV.nTotalNumSatsInView = m_dataBDGSV.nTotalNumSatsInView + m_dataGAGSV.nTotalNumSatsInView + m_dataGLGSV.nTotalNumSatsInView + m_dataGPGSV.nTotalNumSatsInView;
                // Wraps around on overflow instead of throwing.
                m_dataGSV.uRxCount = unchecked(m_dataGSV.uRxCount + 1);

                return retCode;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ProcessGNSSGSV Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }

            return retCode;
        }

        /// <summary>
        /// Rebuilds the merged list and statistics the same way ProcessGNSSGSV does, but without
        /// parsing. It neither zeroes the slots after the merged entries nor sets the merged
        /// in-view count, so ClearGSVSatInfo clears m_dataGSV before calling it and sets the count
        /// afterwards. Posting depends only on m_EngProcOn, not on a completed sequence, and
        /// SRC_NONE posts nothing.
        /// </summary>
        private void PushGSVMultiMsgComplete(SAT_SRC_TYPE satType)
        {
            try
            {
                Int32 i;
                Int32 nCount;
                Int32 SatStrongestSignal = 0;
                Int32 SatStrongestSignalGLO = 0;
                Int32 SatStrongestSignalGAL = 0;
                Int32 SatStrongestSignalBDS = 0;
                Int32 BDSWeakestSignal = 99;
                Int32 GALWeakestSignal = 99;
                Int32 GLOWeakestSignal = 99;
                Int32 GPSWeakestSignal = 99;
                Int32 aiLen;
                SatsUseInfo EngPush = new SatsUseInfo();

                float[] arrCnoVal = new float[48];

                Int32 nsatsipGPS = 0;
                Int32 nsatsipGLO = 0;
                Int32 nsatsipGAL = 0;
                Int32 nsatsipBDS = 0;

                //copy GPS sats
                nCount = 0;
                SatStrongestSignal = 0;

                GPSWeakestSignal = 99;
                aiLen = 0;
                Int32 SignalValQ = 0;
                float fAvg, fAvgGLO;
                for (i = 0; i < m_dataGPGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGPGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGPGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGPGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGPGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGPGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGPGSV.SatInfo[i];

                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignal)
                        {
                            SatStrongestSignal = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GPSWeakestSignal)
                            {
                                GPSWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGPS;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvg = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvg = 0;
                }

                //copy GLONASS sats
                SatStrongestSignalGLO = 0;
                GLOWeakestSignal = 99;
                aiLen = 0;
                float fAvgGAL, fAvgBDS;
                for (i = 0; i < m_dataGLGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGLGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGLGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGLGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGLGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGLGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGLGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalGLO)
                        {
                            SatStrongestSignalGLO = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GLOWeakestSignal)
                            {
                                GLOWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGLO;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvgGLO = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgGLO = 0;
                }

                //copy GALILEO sats
                SatStrongestSignalGAL = 0;
                GALWeakestSignal = 99;
                aiLen = 0;
                for (i = 0; i < m_dataGAGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataGAGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataGAGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataGAGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataGAGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataGAGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataGAGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalGAL)
                        {
                            SatStrongestSignalGAL = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < GALWeakestSignal)
                            {
                                GALWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipGAL;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvgGAL = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgGAL = 0;
                }

                //copy BeiDou sats
                SatStrongestSignalBDS = 0;
                BDSWeakestSignal = 99;
                aiLen = 0;
                for (i = 0; i < m_dataBDGSV.nTotalNumSatsInView; ++i)
                {
                    m_dataGSV.SatInfo[nCount].bUsedInSolution = m_dataBDGSV.SatInfo[i].bUsedInSolution;
                    m_dataGSV.SatInfo[nCount].nAzimuth = m_dataBDGSV.SatInfo[i].nAzimuth;
                    m_dataGSV.SatInfo[nCount].nElevation = m_dataBDGSV.SatInfo[i].nElevation;
                    m_dataGSV.SatInfo[nCount].nPRN = m_dataBDGSV.SatInfo[i].nPRN;
                    m_dataGSV.SatInfo[nCount].nSignalQuality = m_dataBDGSV.SatInfo[i].nSignalQuality;
                    nCount += 1;

                    NP_SAT_INFO tmpSatInfo = m_dataBDGSV.SatInfo[i];
                    if (0 != tmpSatInfo.nPRN)
                    {
                        SignalValQ = tmpSatInfo.nSignalQuality;
                        if (SignalValQ > SatStrongestSignalBDS)
                        {
                            SatStrongestSignalBDS = SignalValQ;
                        }
                        if (SignalValQ > 0)
                        {
                            if (aiLen < 48)
                            {
                                arrCnoVal[aiLen] = SignalValQ;
                                aiLen += 1;
                            }
                            if (SignalValQ < BDSWeakestSignal)
                            {
                                BDSWeakestSignal = SignalValQ;
                            }
                        }
                        if (tmpSatInfo.bUsedInSolution == 1)
                        {
                            ++nsatsipBDS;
                        }
                    }
                }

                if (aiLen > 0)
                {
                    fAvgBDS = PriraLorFuncs.GetAverageVal(arrCnoVal, aiLen);
                }
                else
                {
                    fAvgBDS = 0;
                }

                if (m_EngProcOn == true)
                {
                    switch (satType)
                    {
                        case SAT_SRC_TYPE.SRC_GPS:
                            if (nsatsipGPS > 0)
                            {
                                EngPush.Used = nsatsipGPS;
                                EngPush.CNoMax = SatStrongestSignal;
                                EngPush.CNoAvr = fAvg;
                                EngPush.CNoMin = GPSWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GPSUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GLONASS:
                            if (nsatsipGLO > 0)
                            {
                                EngPush.Used = nsatsipGLO;
                                EngPush.CNoMax = SatStrongestSignalGLO;
                                EngPush.CNoAvr = fAvgGLO;
                                EngPush.CNoMin = GLOWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GLOUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_GALILEO:
                            if (nsatsipGAL > 0)
                            {
                                EngPush.Used = nsatsipGAL;
                                EngPush.CNoMax = SatStrongestSignalGAL;
                                EngPush.CNoAvr = fAvgGAL;
                                EngPush.CNoMin = GALWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_GALUSE);
                            }
                            break;

                        case SAT_SRC_TYPE.SRC_BDS:
                            if (nsatsipBDS > 0)
                            {
                                EngPush.Used = nsatsipBDS;
                                EngPush.CNoMax = SatStrongestSignalBDS;
                                EngPush.CNoAvr = fAvgBDS;
                                EngPush.CNoMin = BDSWeakestSignal;
                                theData.PostForEngProcessing(EngPush, ENG_SRCDATA_TYPE.SATS_BDSUSE);
                            }
                            break;

                        default: break;
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Errors are reported in a message box and not rethrown.
                MessageBox.Show("PushGSVMultiMsgComplete Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }
        }

        /// <summary>
        /// Hands out the live GGA object rather than a snapshot, and always returns 1. Later
        /// parsing updates what the caller holds until ResetData replaces the object.
        /// </summary>
        public int GetGGAData(
                out NP_DATA_GGA pGGAData)
        {
            DataLock();
            pGGAData = m_dataGGA;
            DataUnlock();
            return 1;
        }


        /// <summary>
        /// Same contract as GetGGAData, for the accumulated GSA used lists and DOPs.
        /// </summary>
        public int GetGSAData(
                out NP_DATA_GSA pGSAData)
        {
            DataLock();
            pGSAData = m_dataGSA;
            DataUnlock();
            return 1;
        }


        /// <summary>
        /// Returns the merged list built from all four constellations.
        /// </summary>
        public int GetGSVData(
                out NP_DATA_GSV pGSVData)
        {
            DataLock();
            pGSVData = m_dataGSV;
            DataUnlock();
            return 1;
        }

        /// <summary>
        /// Per-constellation GSV buffers, also handed out as live objects.
        /// </summary>
        public int GetGPGSVData(
                out NP_DATA_GSV pGSVData)
        {
            DataLock();
            pGSVData = m_dataGPGSV;
            DataUnlock();
            return 1;
        }

        public int GetGAGSVData(
                out NP_DATA_GSV pGSVData)
        {
            DataLock();
            pGSVData = m_dataGAGSV;
            DataUnlock();
            return 1;
        }

        public int GetGLGSVData(
                out NP_DATA_GSV pGSVData)
        {
            DataLock();
            pGSVData = m_dataGLGSV;
            DataUnlock();
            return 1;
        }

        public int GetBDGSVData(
                out NP_DATA_GSV pGSVData)
        {
            DataLock();
            pGSVData = m_dataBDGSV;
            DataUnlock();
            return 1;
        }

        /// <summary>
        /// RMC counterpart of the getters above. Its fixCheck value comes only from setFixValue.
        /// </summary>
        public int GetGPRMCData(
                out NP_DATA_RMC pRMCData)
        {
            DataLock();
            pRMCData = m_dataGPRMC;
            DataUnlock();
            return 1;
        }

        /// <summary>
        /// Stores the fix state as 1 or 0 in the RMC buffer. It then clears the used-in-solution
        /// flag of the first 48 entries of each per-constellation GSV buffer; the merged list keeps
        /// its flags until the next rebuild. Each buffer must hold at least 48 entries for the loop
        /// to stay in range.
        /// </summary>
        public void setFixValue([MarshalAs(UnmanagedType.U1)] Boolean fix)
        {
            DataLock();
            m_dataGPRMC.fixCheck = fix ? 1 : 0;
            Int32 i = 0;
            do
            {
                m_dataGPGSV.SatInfo[i].bUsedInSolution = 0;
                m_dataGLGSV.SatInfo[i].bUsedInSolution = 0;
                m_dataGAGSV.SatInfo[i].bUsedInSolution = 0;
                m_dataBDGSV.SatInfo[i].bUsedInSolution = 0;
                i++;
            }
            while (i < 48);
            DataUnlock();
        }

        // ResetData
        // 	Reset and initalize all members to zero.
        // Input: None
        // Returns: None
        //
        public void ResetData()
        {
            Reset();
            m_CurrProto = COMPORT_PROTOCOL.PROTOCOL_UNKNOWN;

            // Each old buffer is disposed before its replacement is allocated. A caller still
            // holding a buffer from a getter is left with the disposed object, not the new one.
            if (null != m_dataGGA)
            {
                m_dataGGA.Dispose();
                m_dataGGA = null;
            }

            if (null != m_dataGSA)
            {
                m_dataGSA.Dispose();
                m_dataGSA = null;
            }

            if (null != m_dataGSV)
            {
                m_dataGSV.Dispose();
                m_dataGSV = null;
            }

            if (null != m_dataGPGSV)
            {
                m_dataGPGSV.Dispose();
                m_dataGPGSV = null;
            }

            if (null != m_dataGLGSV)
            {
                m_dataGLGSV.Dispose();
                m_dataGLGSV = null;
            }

            if (null != m_dataGAGSV)
            {
                m_dataGAGSV.Dispose();
                m_dataGAGSV = null;
            }

            if (null != m_dataBDGSV)
            {
                m_dataBDGSV.Dispose();
                m_dataBDGSV = null;
            }

            if (null != m_dataGPRMC)
            {
                m_dataGPRMC.Dispose();
                m_dataGPRMC = null;
            }

            // Forces a blocking collection of all generations after the old buffers are released
            // and before new ones are allocated.
            GC.Collect();


            m_dataGGA = new NP_DATA_GGA();
            m_dataGSA = new NP_DATA_GSA();
            // The merged list holds the four constellations' lists of up to 48 each.
            m_dataGSV = new NP_DATA_GSV(4 * 48);
            // The setFixValue loop and the 48 cap in ProcessGSV expect each buffer's default size
            // to hold 48 satellites.
            m_dataGPGSV = new NP_DATA_GSV();
            m_dataGLGSV = new NP_DATA_GSV();
            m_dataGAGSV = new NP_DATA_GSV();
            m_dataBDGSV = new NP_DATA_GSV();
            m_dataGPRMC = new NP_DATA_RMC();

            // All roll and arm counters start at 0, so CheckAndUpdateGSVData does nothing until a
            // sequence completes.
            m_TrkSatsCount = 0;
            m_GPSTrkRollCnt = 0;
            m_LastGPSTrkRollCnt = 0;
            m_ArmGPSTrkCnt = 0;
            m_GLOTrkRollCnt = 0;
            m_LastGLOTrkRollCnt = 0;
            m_ArmGLOTrkCnt = 0;
            m_GALTrkRollCnt = 0;
            m_LastGALTrkRollCnt = 0;
            m_ArmGALTrkCnt = 0;
            m_BDSTrkRollCnt = 0;
            m_LastBDSTrkRollCnt = 0;
            m_ArmBDSTrkCnt = 0;
        }

        /// <summary>
        /// Lets the caller acknowledge a GGA by writing 0. ProcessGGA writes 1 for each GGA that
        /// has a nonzero quality.
        /// </summary>
        public void SetNewGGA(Int32 value)
        {
            m_dataGGA.bNewGGA = value;
        }

        public Int32 IsNewGGA()
        {
            return m_dataGGA.bNewGGA;
        }

        /// <summary>
        /// Exposes the base setting under the same name; the U1 marshaling lets interop callers
        /// pass a one-byte boolean.
        /// </summary>
        public void SetAutoDetCount([MarshalAs(UnmanagedType.U1)] Boolean flag)
        {
            base.SetAutoDetCount(flag);
        }

        public void SetTTFFPending()
        {
            base.SetTTFFPending();
        }

        public void StopTTFFProc()
        {
            base.StopTTFFProc();
        }
        
        /// <summary>
        /// Event-handler form of ClearGSVSatInfo: the event's Param1 is cast to the constellation
        /// to clear.
        /// </summary>
        public void ClearGSVSatInfoData(object sender, IntTypeEventArgs arg)
        {
            ClearGSVSatInfo((SAT_SRC_TYPE)arg.Param1);
        }

        /// <summary>
        /// Called by ProcessGSV at the end of each sequence. If no satellite there has a positive
        /// C/N0, ProcessStdNMEACommand reports 99 and 0 as the minimum and maximum.
        /// </summary>
        public void ResetSatCnoMinMax()
        {
            m_SatCnoMin = 99;
            m_SatCnoMax = 0;
        }

        /// <summary>
        /// Each value is tested against both bounds, so after a reset the first value sets both.
        /// </summary>
        public void UpdateCnoMinMax(Int32 val)
        {
            if (m_SatCnoMin > val)
            {
                m_SatCnoMin = val;
            }
            if (m_SatCnoMax < val)
            {
                m_SatCnoMax = val;
            }
        }

        /// <summary>
        /// Each call compares a constellation's completed-sequence count with its value at the
        /// previous call. Two calls in a row with no new completed sequence clear that
        /// constellation's satellites and reset its counter. Example: the count is 5 at one call,
        /// still 5 at the next (arm 1), and still 5 at the one after (arm 2), which triggers the
        /// clear; the counter and the last value then drop to 0.
        /// </summary>
        public void CheckAndUpdateGSVData(SAT_SRC_TYPE satType)
        {
            UInt32 nArm, nGPSRolCnt;
            UInt32 nGLORolCnt, nGALRolCnt;
            UInt32 nBDSRolCnt;

            try
            {
                switch (satType)
                {
                    case SAT_SRC_TYPE.SRC_GPS:
                        nGPSRolCnt = m_GPSTrkRollCnt;
                        // A count of 0 means no sequence has completed since the last clear or
                        // reset, so nothing is armed.
                        if (nGPSRolCnt > 0)
                        {
                            if (nGPSRolCnt <= m_LastGPSTrkRollCnt)
                            {
                                nArm = m_ArmGPSTrkCnt + 1;
                                m_ArmGPSTrkCnt = nArm;
                                if (nArm >= 2)
                                {
                                    m_ArmGPSTrkCnt = 0;
                                    m_GPSTrkRollCnt = 0;
                                    ClearGSVSatInfo(SAT_SRC_TYPE.SRC_GPS);
                                }
                            }
                            else
                            {
                                // Any new completed sequence disarms the check.
                                m_ArmGPSTrkCnt = 0;
                            }
                        }
                        // Stored after a possible clear, so a cleared constellation records 0.
                        m_LastGPSTrkRollCnt = m_GPSTrkRollCnt;
                        break;

                    // GLONASS, Galileo and BeiDou follow the same two-stale-calls rule, each with
                    // its own counters.
                    case SAT_SRC_TYPE.SRC_GLONASS:
                        nGLORolCnt = m_GLOTrkRollCnt;
                        if (nGLORolCnt > 0)
                        {
                            if (nGLORolCnt <= m_LastGLOTrkRollCnt)
                            {
                                nArm = m_ArmGLOTrkCnt + 1;
                                m_ArmGLOTrkCnt = nArm;
                                if (nArm >= 2)
                                {
                                    m_ArmGLOTrkCnt = 0;
                                    m_GLOTrkRollCnt = 0;
                                    ClearGSVSatInfo(SAT_SRC_TYPE.SRC_GLONASS);
                                }
                            }
                            else
                            {
                                m_ArmGLOTrkCnt = 0;
                            }
                        }
                        m_LastGLOTrkRollCnt = m_GLOTrkRollCnt;
                        break;

                    case SAT_SRC_TYPE.SRC_GALILEO:
                        nGALRolCnt = m_GALTrkRollCnt;
                        if (nGALRolCnt > 0)
                        {
                            if (nGALRolCnt <= m_LastGALTrkRollCnt)
                            {
                                nArm = m_ArmGALTrkCnt + 1;
                                m_ArmGALTrkCnt = nArm;
                                if (nArm >= 2)
                                {
                                    m_ArmGALTrkCnt = 0;
                                    m_GALTrkRollCnt = 0;
                                    ClearGSVSatInfo(SAT_SRC_TYPE.SRC_GALILEO);
                                }
                            }
                            else
                            {
                                m_ArmGALTrkCnt = 0;
                            }
                        }
                        m_LastGALTrkRollCnt = m_GALTrkRollCnt;
                        break;

                    case SAT_SRC_TYPE.SRC_BDS:
                        nBDSRolCnt = m_BDSTrkRollCnt;
                        if (nBDSRolCnt > 0)
                        {
                            if (nBDSRolCnt <= m_LastBDSTrkRollCnt)
                            {
                                nArm = m_ArmBDSTrkCnt + 1;
                                m_ArmBDSTrkCnt = nArm;
                                if (nArm >= 2)
                                {
                                    m_ArmBDSTrkCnt = 0;
                                    m_BDSTrkRollCnt = 0;
                                    ClearGSVSatInfo(SAT_SRC_TYPE.SRC_BDS);
                                }
                            }
                            else
                            {
                                m_ArmBDSTrkCnt = 0;
                            }
                        }
                        m_LastBDSTrkRollCnt = m_BDSTrkRollCnt;
                        break;

                    default: break;
                }
            }
            catch (System.Exception  ex)
            {
                MessageBox.Show("CheckAndUpdateGSVData Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }
        }

        public void SetUseTimestamp([MarshalAs(UnmanagedType.U1)] Boolean flag)
        {
            base.SetUseTimestamp(flag);
        }

        /// <summary>
        /// Sets the chipset used for id mapping and for the GN range lookup. Sentences parsed
        /// before this call are handled as TYPE_NONE.
        /// </summary>
        public void SetChipsetVendorInParser(MODULE_SEL_TYPE type)
        {
            m_ModuleSelType = type;
        }
        
        public MODULE_SEL_TYPE GetModTypeSel()
        {
            return m_ModuleSelType;
        }

        /// <summary>
        /// Maps a receiver satellite id to the client id; 0 and negative ids give 0, which callers
        /// treat as no satellite. On MTK, 90 is added to Galileo ids (3 becomes 93) and 200 to
        /// BeiDou ids (59 becomes 259). On TP1, BeiDou ids of 400 and up lose 400 before 200 is
        /// added (405 becomes 205, while 12 becomes 212). STM and other modules pass ids through
        /// unchanged.
        /// </summary>
        public int MapToClientSingleSV(Int32 satId, SAT_SRC_TYPE satType)
        {
            Int32 mappedSvId = 0;

            if (satId > 0)
            {
                switch (m_ModuleSelType)
                {
                    case MODULE_SEL_TYPE.TYPE_MTK:
                        if (satType == SAT_SRC_TYPE.SRC_GALILEO)   //93->3
                        {
                            mappedSvId = satId + 90;
                        }
                        else if (satType == SAT_SRC_TYPE.SRC_BDS) //259->59
                        {
                            mappedSvId = satId + 200;
                        }
                        else
                        {
                            mappedSvId = satId;
                        }
                        break;

                    case MODULE_SEL_TYPE.TYPE_STM:
                        {
                            mappedSvId = satId;
                        }
                        break;

                    case MODULE_SEL_TYPE.TYPE_TP1:
                        {
                            //for BDS prns are 401..437
                            if (satType == SAT_SRC_TYPE.SRC_BDS)
                            {
                                if (satId >= 400)
                                    satId -= 400;
                                mappedSvId = satId + 200;
                            }
                            else
                            {
                                mappedSvId = satId;
                            }
                        }
                        break;

                    default:
                        {
                            mappedSvId = satId;
                        }
                        break;
                }

            }

            return mappedSvId;
        }

        /// <summary>
        /// Applies the same MTK and TP1 shifts in place to the first 24 entries of a GSA id list,
        /// skipping entries of 0 or below. STM and other modules leave the list as it is, and a
        /// null list is ignored. An id that is already mapped would be shifted again, so each list
        /// must go through this only once.
        /// </summary>
        public void MapToClientSVId(ref Int32[] gsaSatsList, SAT_SRC_TYPE satType)
        {
            Int32 iRow, sv, tmpSv;

            if (null != gsaSatsList)
            {
                switch (m_ModuleSelType)
                {
                    case MODULE_SEL_TYPE.TYPE_MTK:
                        {
                            for (iRow = 0; iRow < 24; iRow++)
                            {
                                tmpSv = gsaSatsList[iRow];
                                if (tmpSv > 0)
                                {
                                    if (satType == SAT_SRC_TYPE.SRC_GALILEO)   //93->3
                                    {
                                        gsaSatsList[iRow] = (tmpSv + 90);
                                    }
                                    else if (satType == SAT_SRC_TYPE.SRC_BDS) //259->59
                                    {
                                        gsaSatsList[iRow] = (tmpSv + 200);
                                    }
                                    else
                                    {
                                        gsaSatsList[iRow] = tmpSv;
                                    }
                                }
                            }
                        }
                        break;
                    case MODULE_SEL_TYPE.TYPE_TP1:
                        if (satType == SAT_SRC_TYPE.SRC_BDS)
                        {
                            for (iRow = 0; iRow < 24; iRow++)
                            {
                                sv = gsaSatsList[iRow];
                                if (sv > 0)
                                {
                                    tmpSv = sv;
                                    if (tmpSv >= 400)
                                        tmpSv -= 400;
                                    gsaSatsList[iRow] = (tmpSv + 200);
                                }
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns m_GGAFixType from the base class; ProcessGGA in this class does not write it.
        /// </summary>
        public int GetGGAFixType()
        {
            return m_GGAFixType;
        }

        /// <summary>
        /// Passes the NMEA version choice straight to the base class.
        /// </summary>
        public void SetNMEAVersion(NMEA_VER_STD ver)
        {
            base.SetNMEAVersion( ver);
        }

        /// <summary>
        /// Switching engineering processing either way also forgets the previous GGA time, so the
        /// first UTC step posted afterwards is 0.
        /// </summary>
        public void SetEngProc([MarshalAs(UnmanagedType.U1)] Boolean value)
        {
            m_EngProcOn = value;
            m_UTCSecLast = 0;
        }
    

        /// <summary>
        /// Standard sentences of any talker (GP, GL, GA, BD/GB, GN) fill the NP_DATA_* buffers and
        /// refresh the windows with their GetNMEAID code; the DR and IMU sentences go to their
        /// holders; $PMTK goes to the host manager. Returns MSG_ERRPOR only for a known sentence
        /// that does not parse, so unknown sentences still count for TTFF restart detection.
        /// </summary>
        public override unsafe NMEA_RETCODE ProcessStdNMEACommand(string lpszCommand, string lpszData,
                                                      sbyte* nDtValid, int* fixType, double* alt,
                                                      int* satTrkCount, int* cnoMin, int* cnoMax)
        {
            // Unknown or ignored sentences pass through every branch and return MSG_OK.
            NMEA_RETCODE retCode = NMEA_RETCODE.MSG_OK;
            // This rebuilt sentence, without a checksum, is what the monitors and the PMTK path
            // receive.
            string strSentence = "$" + lpszCommand + "," + lpszData;
            int nmeaId = PriraLorFuncs.GetNMEAID(lpszCommand);
            // The sentence type is the last three letters of a five-letter command, so GNGSA gives
            // GSA. Commands of any other length match no standard type.
            string strType = (lpszCommand.Length == 5) ? lpszCommand.Substring(2) : "";
            SAT_SRC_TYPE satType;
            // Native ANSI copies of the data and the command feed the pointer-based GSA, GSV and
            // talker parsers. The finally block frees both on every path, including exceptions.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(lpszData);
            IntPtr ptrCmd = Marshal.StringToHGlobalAnsi(lpszCommand);
            sbyte* pData = (sbyte*)ptr.ToPointer();

            try
            {
                m_uCommandsProcessed++;
                // Any non-GSA sentence, including an unknown one, ends the epoch's run of GSA
                // sentences.
                if (strType != "GSA")
                {
                    m_bLastWasGSA = false;
                }

                if (lpszCommand.StartsWith("PSTM") && (nmeaId >= 20) && (nmeaId <= 25))
                {
                    // Windows are refreshed only when the proprietary handler reports that it
                    // accepted the sentence.
                    if (DataSrc.m_NMEAStm.ProcessSTMMessage(lpszCommand, lpszData))
                        theData.UpdateAllWindows(nmeaId);
                }
                else if ((nmeaId == 100) || (nmeaId == 101))
                {
                    if (DataSrc.m_NMEAJalvemex.ProcessMODRMessage(lpszCommand, lpszData))
                        theData.UpdateAllWindows(nmeaId);
                }
                else if (lpszCommand.StartsWith("PMTK") && (theData.theForm != null))
                {
                    // The checksum is computed over the ASCII bytes after '$' and appended after
                    // '*' as two uppercase hex digits. The result goes to the proprietary parser
                    // and then to the pass-through.
                    byte[] body = System.Text.Encoding.ASCII.GetBytes(strSentence.Substring(1));
                    string strFull = strSentence + "*" + ComputeChkSum(body, 0, (uint)body.Length).ToString("X2");
                    theData.ParsePropNMEAMessage(strFull);
                    theData.PassThruProcessing(strFull);
                }
                else if (strType == "GGA")
                {
                    // On success, the fix quality and ellipsoid altitude are returned through the
                    // pointer arguments before the monitors run.
                    retCode = ProcessGGA(lpszData);
                    if (retCode != NMEA_RETCODE.MSG_ERRPOR)
                    {
                        *fixType = m_dataGGA.nGPSQuality;
                        *alt = m_dataGGA.dAltitudeEllipsoid;
                        theData.UpdateAltEllip(*alt);
                        theData.NavInfoMonitor(strSentence);
                        theData.NavStateProcessing(strSentence);
                        if (m_EngProcOn == true)
                        {
                            // The UTC field is read raw from the data. An empty field skips both
                            // UTC posts, but the GGA buffer is still posted.
                            string strUTC = GetField(lpszData.Split(','), 0);
                            if (strUTC.Length > 0)
                            {
                                // Seconds of the day: 12:34:56 gives 45296, and a following
                                // 12:34:57 posts a step of 1. Across midnight the step is
                                // negative: 23:59:59 followed by 00:00:00 posts -86399. A GGA at
                                // 00:00:00 also leaves m_UTCSecLast at 0, so the step after it is
                                // posted as 0.
                                UInt32 utcSec = (UInt32)(m_dataGGA.nHour * 3600 + m_dataGGA.nMinute * 60 + m_dataGGA.nSecond);
                                theData.PostForEngProcessing(strUTC, ENG_SRCDATA_TYPE.UTC_TIME);
                                theData.PostForEngProcessing((m_UTCSecLast != 0) ? (Int32)utcSec - (Int32)m_UTCSecLast : 0, ENG_SRCDATA_TYPE.UTC_STEP);
                                m_UTCSecLast = utcSec;
                            }
                            theData.PostForEngProcessing(m_dataGGA, ENG_SRCDATA_TYPE.GGA_DATA);
                        }
                        theData.UpdateAllWindows(nmeaId);
                    }
                }
                else if (strType == "RMC")
                {
                    retCode = ProcessRMC(lpszData);
                    if (retCode != NMEA_RETCODE.MSG_ERRPOR)
                    {
                        *nDtValid = (sbyte)m_dataGPRMC.nDataValid;
                        if (m_EngProcOn == true)
                        {
                            theData.PostForEngProcessing(m_dataGPRMC, ENG_SRCDATA_TYPE.RMC_DATA);
                        }
                        theData.UpdateAllWindows(nmeaId);
                    }
                }
                else if (strType == "GSA")
                {
                    // The first GSA of an epoch starts the used lists afresh; the GSA sentences
                    // that follow it (one per constellation) add to them.
                    if (m_bLastWasGSA == false)
                    {
                        Array.Clear(m_dataGSA.GPGSASatsInSolution, 0, 48);
                        Array.Clear(m_dataGSA.GLGSASatsInSolution, 0, 48);
                        Array.Clear(m_dataGSA.GAGSASatsInSolution, 0, 48);
                        Array.Clear(m_dataGSA.BDGSASatsInSolution, 0, 48);
                        m_dataGSA.GPSSatsCount = m_dataGSA.GLOSatsCount = m_dataGSA.GALSatsCount = m_dataGSA.BDSSatsCount = 0;
                    }
                    m_bLastWasGSA = true;
                    string[] fields = lpszData.Split(',');
                    // Field 17 is the optional system id (1 GPS, 2 GLONASS, 3 Galileo, 4 BeiDou).
                    // Without it, the talker decides, and a GN talker is resolved from the first
                    // satellite id in field 2. SRC_NONE makes ProcessGSA reject the sentence.
                    int sysId = GetIntField(fields, 17);
                    satType = (sysId == 1) ? SAT_SRC_TYPE.SRC_GPS : (sysId == 2) ? SAT_SRC_TYPE.SRC_GLONASS :
                              (sysId == 3) ? SAT_SRC_TYPE.SRC_GALILEO : (sysId == 4) ? SAT_SRC_TYPE.SRC_BDS :
                              GetSatSrcType(GetIntField(fields, 2), (sbyte*)ptrCmd.ToPointer());
                    // ProcessGSV marks satellites as used by looking them up in these lists, so
                    // only GSA sentences received before a GSV sentence affect it.
                    retCode = ProcessGNSSGSA(pData, satType);
                    if (retCode != NMEA_RETCODE.MSG_ERRPOR)
                    {
                        // Counts accepted GSA sentences, which can be several per epoch.
                        m_dataGSA.uRxCount = unchecked(m_dataGSA.uRxCount + 1);
                        if (m_EngProcOn == true)
                        {
                            theData.PostForEngProcessing(m_dataGSA, ENG_SRCDATA_TYPE.GSA_DATA);
                        }
                        theData.UpdateAllWindows(nmeaId);
                    }
                }
                else if (strType == "GSV")
                {
                    // A GSV sentence is typed by its talker alone; a GN talker is looked up with
                    // id 0.
                    satType = GetSatSrcType(0, (sbyte*)ptrCmd.ToPointer());
                    retCode = ProcessGNSSGSV(pData, satType, satTrkCount);
                    if (retCode != NMEA_RETCODE.MSG_ERRPOR)
                    {
                        *cnoMin = m_SatCnoMin;
                        *cnoMax = m_SatCnoMax;
                        // The C/N0 minimum and maximum are written back on every accepted sentence
                        // but change only when a sequence completes. The tracking monitor is fed
                        // only at that point.
                        if (retCode == NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE)
                        {
                            theData.TrkInfoMonitor(strSentence, *satTrkCount, *cnoMin, *cnoMax);
                        }
                        if (m_EngProcOn == true)
                        {
                            // Runs on every accepted GSV sentence, so each sentence's satellites
                            // are posted as they arrive rather than once per sequence.
                            PostGSVForEng(satType);
                        }
                        theData.UpdateAllWindows(nmeaId);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ProcessStdNMEACommand Error: \r\n" + this.GetType().FullName + " " + ex.Message);
                // Any exception becomes MSG_ERRPOR after the message box.
                retCode = NMEA_RETCODE.MSG_ERRPOR;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
                Marshal.FreeHGlobal(ptrCmd);
            }
            return retCode;
        }

        /// <summary>
        /// In-view count at the first sentence of a sequence, and the "SVId,CNo" pairs of this
        /// sentence for the _SatsInfo.csv: the first sentence carries the GPS/GLO/GAL/BDS prefix,
        /// the others a leading comma to be appended.
        /// </summary>
        private void PostGSVForEng(SAT_SRC_TYPE satType)
        {
            NP_DATA_GSV gsv;
            ENG_SRCDATA_TYPE inViewType, infoType;
            string strInfo;

            // Any type other than GPS, GLONASS or Galileo is posted under the BeiDou types.
            switch (satType)
            {
                case SAT_SRC_TYPE.SRC_GPS:
                    gsv = m_dataGPGSV; inViewType = ENG_SRCDATA_TYPE.SATS_GPSINVW; infoType = ENG_SRCDATA_TYPE.SATS_GPSINFO; strInfo = "GPS";
                    break;
                case SAT_SRC_TYPE.SRC_GLONASS:
                    gsv = m_dataGLGSV; inViewType = ENG_SRCDATA_TYPE.SATS_GLOINVW; infoType = ENG_SRCDATA_TYPE.SATS_GLOINFO; strInfo = "GLO";
                    break;
                case SAT_SRC_TYPE.SRC_GALILEO:
                    gsv = m_dataGAGSV; inViewType = ENG_SRCDATA_TYPE.SATS_GALINVW; infoType = ENG_SRCDATA_TYPE.SATS_GALINFO; strInfo = "GAL";
                    break;
                default:
                    gsv = m_dataBDGSV; inViewType = ENG_SRCDATA_TYPE.SATS_BDSINVW; infoType = ENG_SRCDATA_TYPE.SATS_BDSINFO; strInfo = "BDS";
                    break;
            }

            // Example: sentence 2 of a GPS sequence with 6 in view posts ",PRN,CNO,PRN,CNO" for
            // slots 4 and 5. Sentence 1 posts the count of 6, then "GPS" followed by four pairs.
            if (gsv.nMsgNumber == 1)
            {
                theData.PostForEngProcessing(gsv.nTotalNumSatsInView, inViewType);
            }
            else
            {
                strInfo = "";
            }
            // The loop stops at the end of this sentence's four slots, at the in-view count, or at
            // 48, whichever comes first.
            for (int i = (gsv.nMsgNumber - 1) * 4; (i < gsv.nMsgNumber * 4) && (i < gsv.nTotalNumSatsInView) && (i < 48); i++)
            {
                strInfo += "," + gsv.SatInfo[i].nPRN + "," + gsv.SatInfo[i].nSignalQuality;
            }
            theData.PostForEngProcessing(strInfo, infoType);
        }

        /// <summary>
        /// Missing trailing fields read as empty, so short sentences give zeros rather than an
        /// exception.
        /// </summary>
        private static string GetField(string[] fields, int index)
        {
            return (index < fields.Length) ? fields[index] : "";
        }

        /// <summary>
        /// Empty or non-numeric fields give 0, so a real 0 cannot be told apart from a missing
        /// value.
        /// </summary>
        private static int GetIntField(string[] fields, int index)
        {
            int val;
            return Int32.TryParse(GetField(fields, index), out val) ? val : 0;
        }

        /// <summary>
        /// Parsed with the invariant culture, so '.' is the decimal mark whatever the system
        /// locale; failures give 0.
        /// </summary>
        private static double GetDoubleField(string[] fields, int index)
        {
            double val;
            return Double.TryParse(GetField(fields, index), System.Globalization.NumberStyles.Float,
                                   System.Globalization.CultureInfo.InvariantCulture, out val) ? val : 0;
        }

        /// <summary>
        /// ddmm.mmmm (or dddmm.mmmm) and its hemisphere letter to signed degrees.
        /// </summary>
        private static double GetLatLonField(string[] fields, int index)
        {
            // Example: 5130.500 with N gives 51 + 30.5 / 60 = 51.5083 degrees, and S or W flips
            // the sign. An empty field gives 0.
            double val = GetDoubleField(fields, index);
            double deg = Math.Floor(val / 100.0);
            deg += (val - deg * 100.0) / 60.0;
            string hemi = GetField(fields, index + 1);
            return (hemi == "S" || hemi == "W") ? -deg : deg;
        }

        private static void GetTimeField(string[] fields, int index, out int hour, out int minute, out int second)
        {
            // Fractions of a second are dropped: 123519.75 gives 12, 35 and 19. An empty field
            // gives 0, 0 and 0.
            int hms = (int)GetDoubleField(fields, index);
            hour = hms / 10000;
            minute = (hms / 100) % 100;
            second = hms % 100;
        }

        // $xxGGA,hhmmss.ss,llll.ll,a,yyyyy.yy,a,q,nn,hdop,alt,M,sep,M,age,ref
        private NMEA_RETCODE ProcessGGA(string lpszData)
        {
            // Fewer than 11 fields is an error and leaves the buffer unchanged. Otherwise every
            // field is rewritten, with missing numbers becoming 0.
            string[] fields = lpszData.Split(',');
            if (fields.Length < 11)
            {
                return NMEA_RETCODE.MSG_ERRPOR;
            }
            GetTimeField(fields, 0, out m_dataGGA.nHour, out m_dataGGA.nMinute, out m_dataGGA.nSecond);
            m_dataGGA.dLatitude = GetLatLonField(fields, 1);
            m_dataGGA.dLongitude = GetLatLonField(fields, 3);
            m_dataGGA.nGPSQuality = GetIntField(fields, 5);
            m_dataGGA.nNumOfSatsInUse = GetIntField(fields, 6);
            m_dataGGA.dHDOP = GetDoubleField(fields, 7);
            m_dataGGA.dAltitudeMSL = GetDoubleField(fields, 8);
            m_dataGGA.dAltitudeGeoid = GetDoubleField(fields, 10);
            // Ellipsoid height is the mean-sea-level altitude plus the geoid separation: 545.4 and
            // 46.9 give 592.3.
            m_dataGGA.dAltitudeEllipsoid = m_dataGGA.dAltitudeMSL + m_dataGGA.dAltitudeGeoid;
            // A GGA without a fix holds no position, so it is no new one.
            if (m_dataGGA.nGPSQuality != 0)
                m_dataGGA.bNewGGA = 1;
            // Wraps around on overflow instead of throwing.
            m_dataGGA.uRxCount = unchecked(m_dataGGA.uRxCount + 1);
            return NMEA_RETCODE.MSG_OK;
        }

        // $xxRMC,hhmmss.ss,A,llll.ll,a,yyyyy.yy,a,speed,course,ddmmyy,magvar,a[,mode[,navstatus]]
        private NMEA_RETCODE ProcessRMC(string lpszData)
        {
            // Fewer than 9 fields is an error. The magnetic variation and any later fields are not
            // read.
            string[] fields = lpszData.Split(',');
            if (fields.Length < 9)
            {
                return NMEA_RETCODE.MSG_ERRPOR;
            }
            GetTimeField(fields, 0, out m_dataGPRMC.nHour, out m_dataGPRMC.nMinute, out m_dataGPRMC.nSecond);
            m_dataGPRMC.nDataValid = (GetField(fields, 1).Length > 0) ? fields[1][0] : 'V';
            m_dataGPRMC.dLatitude = GetLatLonField(fields, 2);
            m_dataGPRMC.dLongitude = GetLatLonField(fields, 4);
            m_dataGPRMC.dGroundSpeed = GetDoubleField(fields, 6);
            m_dataGPRMC.dCourse = GetDoubleField(fields, 7);
            // The date is ddmmyy: day and month come from the first four digits, and the year is
            // 2000 plus the last two. An empty field gives 0 for all three.
            int date = GetIntField(fields, 8);
            m_dataGPRMC.nDay = date / 10000;
            m_dataGPRMC.nMonth = (date / 100) % 100;
            m_dataGPRMC.nYear = (date > 0) ? 2000 + date % 100 : 0;
            m_dataGPRMC.uRxCount = unchecked(m_dataGPRMC.uRxCount + 1);
            return NMEA_RETCODE.MSG_OK;
        }

        // $xxGSA,a,x,id*12,pdop,hdop,vdop[,systemid]: the used ids go to the list of satType.
        private unsafe NMEA_RETCODE ProcessGSA(NP_DATA_GSA pGSAData, sbyte* lpszData, SAT_SRC_TYPE satType)
        {
            // Needs at least 17 fields: mode, fix mode, twelve id slots and three DOPs. The
            // optional system id is read by the caller instead.
            string[] fields = new string(lpszData).Split(',');
            int[] satsList;
            uint count = 0;

            if (fields.Length < 17)
            {
                return NMEA_RETCODE.MSG_ERRPOR;
            }
            switch (satType)
            {
                case SAT_SRC_TYPE.SRC_GPS: satsList = pGSAData.GPGSASatsInSolution; break;
                case SAT_SRC_TYPE.SRC_GLONASS: satsList = pGSAData.GLGSASatsInSolution; break;
                case SAT_SRC_TYPE.SRC_GALILEO: satsList = pGSAData.GAGSASatsInSolution; break;
                case SAT_SRC_TYPE.SRC_BDS: satsList = pGSAData.BDGSASatsInSolution; break;
                default: return NMEA_RETCODE.MSG_ERRPOR;
            }
            // Keeps the first character of field 0 as a number, or 0 when the field is empty.
            pGSAData.nTrackingMode = (GetField(fields, 0).Length > 0) ? fields[0][0] : 0;
            pGSAData.nFixMode = GetIntField(fields, 1);
            // Non-empty ids in fields 2 to 13 are mapped and packed from index 0. Example: ids 5,
            // empty, 12 fill slots 0 and 1 and give a count of 2.
            for (int i = 2; i < 14; i++)
            {
                int satId = MapToClientSingleSV(GetIntField(fields, i), satType);
                if (satId > 0)
                {
                    satsList[count++] = satId;
                }
            }
            switch (satType)
            {
                case SAT_SRC_TYPE.SRC_GPS: pGSAData.GPSSatsCount = count; break;
                case SAT_SRC_TYPE.SRC_GLONASS: pGSAData.GLOSatsCount = count; break;
                case SAT_SRC_TYPE.SRC_GALILEO: pGSAData.GALSatsCount = count; break;
                default: pGSAData.BDSSatsCount = count; break;
            }
            pGSAData.dPDOP = GetDoubleField(fields, 14);
            pGSAData.dHDOP = GetDoubleField(fields, 15);
            pGSAData.dVDOP = GetDoubleField(fields, 16);
            return NMEA_RETCODE.MSG_OK;
        }

        /// <summary>
        /// $xxGSV,total,num,inview,{id,elev,azim,cno}*1..4[,signalid]. Sentence 1 starts a
        /// sequence and clears the buffer; a later sentence must follow its predecessor of the
        /// same constellation, or it is an error. The last sentence returns
        /// MSG_GSV_MULTI_COMPLETE with the count of satellites with a C/N0 in satTrkCount.
        /// </summary>
        private unsafe NMEA_RETCODE ProcessGSV(NP_DATA_GSV pGSVData, sbyte* lpszData, SAT_SRC_TYPE satType, Int32* satTrkCount)
        {
            // Field 0 is the sentence count, field 1 the sentence number, field 2 the in-view
            // count, and then four fields per satellite starting at field 3.
            string[] fields = new string(lpszData).Split(',');
            int nTotal = GetIntField(fields, 0);
            int nMsg = GetIntField(fields, 1);
            int i, slot;

            // A sentence number below 1 or above the total is rejected, and so is a total of 0
            // from an empty field.
            if ((fields.Length < 3) || (nMsg < 1) || (nMsg > nTotal))
            {
                return NMEA_RETCODE.MSG_ERRPOR;
            }
            // A first sentence always restarts the buffer, even in the middle of another sequence.
            if (nMsg == 1)
            {
                ClearSatInfo(pGSVData);
                m_bNewGSVSeq = 1;
                m_CurrTypeGSV = satType;
            }
            else if ((m_bNewGSVSeq == 0) || (m_CurrTypeGSV != satType) || (pGSVData.nMsgNumber != nMsg - 1))
            {
                // A later sentence is rejected unless a sequence is open, it belongs to the same
                // constellation, and its number is one more than the last one stored. A single
                // missed sentence therefore drops the rest of that sequence.
                return NMEA_RETCODE.MSG_ERRPOR;
            }
            pGSVData.nMsgNumber = nMsg;
            // Capped at 48 so the buffer loops and the merged list stay within bounds.
            pGSVData.nTotalNumSatsInView = Math.Min(GetIntField(fields, 2), 48);
            // A satellite is taken only if its C/N0 field is present. Sentence 2 fills slots 4 to
            // 7, sentence 3 slots 8 to 11, and anything past slot 47 is ignored.
            for (i = 0; ((6 + i * 4) < fields.Length) && (i < 4); i++)
            {
                slot = (nMsg - 1) * 4 + i;
                if (slot >= 48)
                {
                    break;
                }
                // The element is a reference, so the writes below go straight into the buffer.
                NP_SAT_INFO sat = pGSVData.SatInfo[slot];
                sat.nPRN = MapToClientSingleSV(GetIntField(fields, 3 + i * 4), satType);
                sat.nElevation = GetIntField(fields, 4 + i * 4);
                sat.nAzimuth = GetIntField(fields, 5 + i * 4);
                sat.nSignalQuality = GetIntField(fields, 6 + i * 4);
                // Used status comes from the GSA lists as they stand when this sentence arrives.
                sat.bUsedInSolution = IsSatUsedInSolution(sat.nPRN);
            }
            pGSVData.uRxCount = unchecked(pGSVData.uRxCount + 1);

            // If this is not the last sentence, the method returns MSG_OK and leaves the
            // statistics alone.
            if (nMsg < nTotal)
            {
                return NMEA_RETCODE.MSG_OK;
            }
            // Closing the sequence means the next sentence for any constellation must be number 1.
            m_bNewGSVSeq = 0;
            ResetSatCnoMinMax();
            m_TrkSatsCount = 0;
            // Counts and measures only satellites with a positive C/N0, within the in-view count.
            for (i = 0; i < pGSVData.nTotalNumSatsInView; i++)
            {
                if (pGSVData.SatInfo[i].nSignalQuality > 0)
                {
                    m_TrkSatsCount++;
                    UpdateCnoMinMax(pGSVData.SatInfo[i].nSignalQuality);
                }
            }
            *satTrkCount = (Int32)m_TrkSatsCount;
            return NMEA_RETCODE.MSG_GSV_MULTI_COMPLETE;
        }

        /// <summary>
        /// The constellation of a sentence from its talker (the command, with or without '$').
        /// A GN talker is resolved by nSatID against the selected module's id ranges.
        /// </summary>
        public unsafe SAT_SRC_TYPE GetSatSrcType(int nSatID, sbyte* lpszCommand)
        {
            // The talker is the first two characters; a command shorter than two characters gives
            // SRC_NONE.
            string strCmd = new string(lpszCommand).TrimStart('$');
            string talker = (strCmd.Length >= 2) ? strCmd.Substring(0, 2) : "";
            int svnMax, svnMin;

            switch (talker)
            {
                case "GP": return SAT_SRC_TYPE.SRC_GPS;
                case "GL": return SAT_SRC_TYPE.SRC_GLONASS;
                case "GA": return SAT_SRC_TYPE.SRC_GALILEO;
                case "BD":
                case "GB": return SAT_SRC_TYPE.SRC_BDS;
                case "GN":
                    // Ranges are tried in GPS, GLONASS, Galileo, BeiDou order, and the first range
                    // that contains nSatID wins. An id outside all ranges gives SRC_NONE.
                    foreach (SAT_SRC_TYPE type in new SAT_SRC_TYPE[] { SAT_SRC_TYPE.SRC_GPS, SAT_SRC_TYPE.SRC_GLONASS, SAT_SRC_TYPE.SRC_GALILEO, SAT_SRC_TYPE.SRC_BDS })
                    {
                        NMEAVerCompl.GetSVIDRangePerModule(&svnMax, &svnMin, type, m_ModuleSelType);
                        if ((nSatID >= svnMin) && (nSatID <= svnMax))
                        {
                            return type;
                        }
                    }
                    break;
            }
            return SAT_SRC_TYPE.SRC_NONE;
        }

        /// <summary>
        /// Zeroes every entry and the in-view count, but leaves nMsgNumber and uRxCount as they
        /// are.
        /// </summary>
        private static void ClearSatInfo(NP_DATA_GSV gsv)
        {
            gsv.nTotalNumSatsInView = 0;
            foreach (NP_SAT_INFO sat in gsv.SatInfo)
            {
                sat.nPRN = 0;
                sat.nElevation = 0;
                sat.nAzimuth = 0;
                sat.nSignalQuality = 0;
                sat.bUsedInSolution = 0;
            }
        }

        /// <summary>
        /// Empties the satellites of one constellation (1, 3, 4; 2 is BeiDou) or of all (7), and
        /// rebuilds the merged list from the rest.
        /// </summary>
        public void ClearGSVSatInfo(SAT_SRC_TYPE satType)
        {
            DataLock();
            if ((satType == SAT_SRC_TYPE.SRC_GPS) || (satType == SAT_SRC_TYPE.SRC_ALL))
                ClearSatInfo(m_dataGPGSV);
            if ((satType == SAT_SRC_TYPE.SRC_GLONASS) || (satType == SAT_SRC_TYPE.SRC_ALL))
                ClearSatInfo(m_dataGLGSV);
            if ((satType == SAT_SRC_TYPE.SRC_GALILEO) || (satType == SAT_SRC_TYPE.SRC_ALL))
                ClearSatInfo(m_dataGAGSV);
            if ((satType == SAT_SRC_TYPE.SRC_BDS) || (satType == SAT_SRC_TYPE.SRC_ALL))
                ClearSatInfo(m_dataBDGSV);
            // The merged list is emptied in every case. For a single constellation it is then
            // rebuilt from the remaining buffers; that rebuild does not clear trailing slots,
            // which is why the list is cleared first.
            ClearSatInfo(m_dataGSV);
            if (satType != SAT_SRC_TYPE.SRC_ALL)
            {
                // SRC_NONE rebuilds without posting statistics. The in-view sum is set afterwards
                // because the rebuild does not set it.
                PushGSVMultiMsgComplete(SAT_SRC_TYPE.SRC_NONE);
                m_dataGSV.nTotalNumSatsInView = m_dataBDGSV.nTotalNumSatsInView + m_dataGAGSV.nTotalNumSatsInView + m_dataGLGSV.nTotalNumSatsInView + m_dataGPGSV.nTotalNumSatsInView;
            }
            DataUnlock();
        }
    }
}
