using System;

namespace PriraLor
{
    /// <summary>
    /// The last GGA sentence: time, position, fix quality and altitude.
    /// </summary>
    public class NP_DATA_GGA : IDisposable
    {
        public int nHour;
        public int nMinute;
        public int nSecond;
        public double dLatitude;            // degrees, south negative
        public double dLongitude;           // degrees, west negative
        public int nGPSQuality;             // NMEA_GGA_FIXTYPE
        public int nNumOfSatsInUse;
        public double dHDOP;
        public double dAltitudeMSL;         // metres above mean sea level
        public double dAltitudeGeoid;       // geoid separation, metres
        public double dAltitudeEllipsoid;   // MSL plus the geoid separation
        public int bNewGGA;                 // non-zero when a new GGA has arrived
        public uint uRxCount;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The satellites used in the fix, per constellation, with the fix mode and DOPs.
    /// </summary>
    public class NP_DATA_GSA : IDisposable
    {
        public int nTrackingMode;           // 'M' or 'A'
        public int nFixMode;                // 1 no fix, 2 2D, 3 3D
        public int[] GPGSASatsInSolution = new int[48];
        public int[] GLGSASatsInSolution = new int[48];
        public int[] GAGSASatsInSolution = new int[48];
        public int[] BDGSASatsInSolution = new int[48];
        public uint GPSSatsCount;
        public uint GLOSatsCount;
        public uint GALSatsCount;
        public uint BDSSatsCount;
        public double dPDOP;
        public double dHDOP;
        public double dVDOP;
        public uint uRxCount;

        public void Dispose()
        {
        }
    }

    public class NP_SAT_INFO
    {
        public int nPRN;
        public int nElevation;              // degrees
        public int nAzimuth;                // degrees
        public int nSignalQuality;          // C/N0, dB-Hz
        public int bUsedInSolution;         // 1 when used in the fix
    }

    /// <summary>
    /// The satellites in view of one constellation, or of all of them, from the GSV sentences.
    /// </summary>
    public class NP_DATA_GSV : IDisposable
    {
        public int nMsgNumber;
        public int nTotalNumSatsInView;
        public NP_SAT_INFO[] SatInfo;
        public uint uRxCount;

        public NP_DATA_GSV() : this(48)
        {
        }

        public NP_DATA_GSV(int nSlots)
        {
            SatInfo = new NP_SAT_INFO[nSlots];
            for (int i = 0; i < SatInfo.Length; i++)
            {
                SatInfo[i] = new NP_SAT_INFO();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The last RMC sentence: date and time, validity, position, speed and course.
    /// </summary>
    public class NP_DATA_RMC : IDisposable
    {
        public int nHour;
        public int nMinute;
        public int nSecond;
        public int nDataValid;              // 'A' valid, 'V' not valid
        public double dLatitude;
        public double dLongitude;
        public double dGroundSpeed;         // knots
        public double dCourse;              // degrees
        public int nDay;
        public int nMonth;
        public int nYear;
        public int fixCheck;
        public uint uRxCount;

        public void Dispose()
        {
        }
    }
}
