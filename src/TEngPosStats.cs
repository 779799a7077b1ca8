/*
 * Builds one CSV row of position statistics at a time from messages tagged with a column index,
 * and writes rows through a TEngDataCtrl. Calls with append set only overwrite their column. While
 * the stats file is open, a call without append first writes out the row held so far, or the first
 * time only the header, and then stores its value. A value for column 0 clears the row first, so
 * the time column starts a new row. Before each row is written, the latitude and longitude
 * differences and the distance between the IMU and RMC positions are filled in when all four
 * coordinates are present.
 */
using System;
using System.Runtime.InteropServices;

namespace PriraLor
{
    public class TEngPosStats
    {
        /// <summary>
        /// False until the header has been written. Setting it back to false makes the next
        /// non-append call write the header again instead of a row.
        /// </summary>
        private bool m_EngPosStatsStart;
        public bool EngPosStatsStart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_EngPosStatsStart;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_EngPosStatsStart = value;
            }
        }

        private TEngDataCtrl m_EngDataCtrl;

        /// <summary>
        /// 34 column values in ENG_POSSTATS_TYPE order; an empty string means no value was
        /// received.
        /// </summary>
        private string[] engPosStatsData;

        public void AttachToEngPosStats(string message, ENG_POSSTATS_TYPE type,
                                [MarshalAs(UnmanagedType.U1)] bool append)
        {
            // A null or empty message changes nothing, and neither does any call on an instance
            // built without a controller.
            if (message != null && m_EngDataCtrl != null)
            {
                string out_str = "";
                if (message.Length != 0)
                {
                    if (append == false)
                    {
                        if (m_EngDataCtrl.IsEngPosStatsFileOpened())
                        {
                            // The call that writes the header writes no data row, but its value is
                            // still stored below.
                            if (m_EngPosStatsStart == false)
                            {
                                // Write Header
                                string strHeader = "UTCTime,TimeStep,RMCVal,GNSSQual," +
                                                    "GPInVw,GPUsed,GPCNoMax,GPCNoAvg,GPCNoMin," +
                                                    "GLInVw,GLUsed,GLCNoMax,GLCNoAvg,GLCNoMin,GAInVw,GAUsed,GACNoMax,GACNoAvg,GACNoMin," +
                                                    "BDInVw,BDUsed,BDCNoMax,BDCNoAvg,BDCNoMin,"+
                                                    "IMU1T_GNOnly_Lat,IMU1T_GNOnly_Lon,RMCLat,RMCLon,DeltaLat,DeltaLon,Distance_M, PDOP, HDOP, VDOP\n";
                                m_EngDataCtrl.WriteEngPosStatsFile(strHeader);
                                m_EngPosStatsStart = true;
                            }
                            else
                            {
                                bool allSet = true;
                                // Slots 24 to 27 are the IMU and RMC latitude and longitude. The
                                // deltas and distance are only recomputed when all four are
                                // non-empty; otherwise slots 28 to 30 keep what they held.
                                for (int k = 24; k <= 27; k++)
                                {
                                    if (engPosStatsData[k] == "")
                                    {
                                        allSet = false;
                                        break;
                                    }
                                }
                                if (allSet)
                                {
                                    double dlat, dlon, cosLat1, cosLat2, cosLat1MlCosLat2, cosLat1MlCosLat2MulCosDlon;
                                    double distance;
                                    double imuLat, imuLon, rmcLat, rmcLon, rmcLatRad, imuLatRad;
                                    // dlat and dlon are the RMC position less the IMU one, in
                                    // degrees.
                                    imuLat = Convert.ToDouble(engPosStatsData[24]);
                                    rmcLat = Convert.ToDouble(engPosStatsData[26]);
                                    imuLon = Convert.ToDouble(engPosStatsData[25]);
                                    rmcLon = Convert.ToDouble(engPosStatsData[27]);
                                    dlat = rmcLat - imuLat;
                                    engPosStatsData[28] = dlat.ToString();
                                    dlon = rmcLon - imuLon;
                                    engPosStatsData[29] = dlon.ToString();

                                    // Calc Distance
                                    imuLatRad       = imuLat * Math.PI / 180.0f;
                                    // Spherical law of cosines on a sphere of radius 6371000 m: R
                                    // * acos(sin lat1 sin lat2 + cos lat1 cos lat2 cos dlon).
                                    // Example: positions 0.001 degrees of latitude apart at the
                                    // same longitude are about 111.195 m apart.
                                    rmcLatRad       = rmcLat * Math.PI / 180.0f;
                                    cosLat1         = Math.Cos(rmcLatRad);
                                    cosLat2         = Math.Cos(imuLatRad);
                                    cosLat1MlCosLat2 = cosLat1 * cosLat2;
                                    cosLat1MlCosLat2MulCosDlon  = Math.Cos(dlon * Math.PI / 180.0f)* cosLat1MlCosLat2 ;
                                    // Rounding can take the cosine of two equal positions above 1.
                                    distance        = Math.Acos(Math.Min(1.0, Math.Sin(rmcLatRad) * Math.Sin(imuLatRad) +  cosLat1MlCosLat2MulCosDlon  )) * 6371000.0f;

                                    // One decimal, so 111.195 is written as 111.2.
                                    engPosStatsData[30] = distance.ToString("F1");
                                }

                                out_str += engPosStatsData[0];
                                // All 34 slots are written in order, empty ones as empty fields,
                                // so every row has as many columns as the header.
                                for (int i = 1; i < 34; i++)
                                {
                                    out_str += "," + engPosStatsData[i];
                                }

                                m_EngDataCtrl.WriteEngPosStatsFile(out_str + "\r\n");
                            }
                        }

                        string[] data = this.engPosStatsData;
                        // A column index of 34 or above is ignored rather than stored.
                        if (data != null && data.Length == 34 && (int)type < 34)
                        {
                            // Column 0 clears every slot before taking its value, so the time
                            // value begins a new row and values from the previous row are not
                            // carried over.
                            if ((int)type == 0)
                            {
                                for (int i = 0; i < 34; i++)
                                {
                                    engPosStatsData[i] = "";
                                }
                            }

                            engPosStatsData[(int)type] = message;
                        }
                    }
                    else
                    {
                        string[] data = this.engPosStatsData;
                        if (data != null && data.Length == 34 && (int)type < 34)
                        {
                            // Despite its name, append replaces the column's value and never
                            // writes a row.
                            data[(int)type] = message;
                        }
                    }
                }
            }
        }

        public TEngPosStats(TEngDataCtrl ctrl)
        {
            m_EngDataCtrl = ctrl;
            // Every slot starts as an empty string, which the emptiness checks above depend on.
            engPosStatsData = new string[34];
            for (int num = 0; num < 34; num++)
            {
                engPosStatsData[num] = "";
            }
            m_EngPosStatsStart = false;
        }

        /// <summary>
        /// Leaves the controller and the array null, so every attach call returns without effect.
        /// </summary>
        public TEngPosStats()
        {
        }
    }

    /// <summary>
    /// Column of the _PosStats.csv row, in the order of its header.
    /// </summary>
    public enum ENG_POSSTATS_TYPE
    {
        EPS_UTC = 0,
        EPS_UTCSTEP,
        EPS_RMCVAL,
        EPS_GGAGPSQUAL,
        EPS_GPINVW,
        EPS_GPUSED,
        EPS_GPCNMAX,
        EPS_GPCNAVG,
        EPS_GPCNMIN,
        EPS_GLINVW,
        EPS_GLUSED,
        EPS_GLCNMAX,
        EPS_GLCNAVG,
        EPS_GLCNMIN,
        EPS_GAINVW,
        EPS_GAUSED,
        EPS_GACNMAX,
        EPS_GACNAVG,
        EPS_GACNMIN,
        EPS_BDINVW,
        EPS_BDUSED,
        EPS_BDCNMAX,
        EPS_BDCNAVG,
        EPS_BDCNMIN,
        /// <summary>
        /// Slots 24 to 27 feed the distance calculation, which overwrites slots 28 to 30 whenever
        /// all four are set.
        /// </summary>
        EPS_IMULAT,
        EPS_IMULON,
        EPS_RMCLAT,
        EPS_RMCLON,
        EPS_DELTALAT,
        EPS_DELTALON,
        EPS_DISTANCE,
        EPS_PDOP,
        EPS_HDOP,
        EPS_VDOP
    }
}
