using System.Globalization;

namespace PriraLor
{
    /// <summary>
    /// The last $PTWSIMURAW raw IMU sample.
    /// </summary>
    public class DATA_MODRIMURAW
    {
        public double dUTC;
        public uint uSensCount;
        public int iBarSenTemp;
        public double dBarom;
        public int iMemsSensTemp;
        public int iGyroX;
        public int iGyroY;
        public int iGyroZ;
        public int iAccX;
        public int iAccY;
        public int iAccZ;
    }

    /// <summary>
    /// The last IMU1T sentence.
    /// </summary>
    public class DATA_MODRIMU1T
    {
        public double dUTC;
        public double dLatitude;
        public double dLongitude;
        public double dAltitude;
        public double dSpeed;
        public double dHeading;
    }

    /// <summary>
    /// The last values of the MO-DR sentences $PTWSIMURAW and IMU1T.
    /// </summary>
    public class NMEATELIT
    {
        private DataSrc theData;
        private DATA_MODRIMURAW m_ImuRaw;
        private DATA_MODRIMU1T m_Imu1T;
        private bool m_EngProcOn;

        public NMEATELIT(DataSrc data)
        {
            theData = data;
            ResetMoDRData();
        }

        /// <summary>
        /// Takes one $PTWSIMURAW or IMU1T sentence, its command and the data after the first
        /// comma, without the checksum. Returns whether the sentence was kept.
        /// </summary>
        public bool ProcessMODRMessage(string command, string data)
        {
            string[] f = data.Split(',');
            double[] v = new double[f.Length];
            // A sentence with a missing or unreadable field is dropped; the last values stay.
            for (int i = 0; i < f.Length; i++)
            {
                if (!double.TryParse(f[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                    return false;
            }
            if (command.Contains("PTWSIMURAW"))
            {
                if (v.Length < 11)
                    return false;
                DATA_MODRIMURAW raw = new DATA_MODRIMURAW();
                raw.dUTC = v[0];
                raw.uSensCount = (uint)v[1];
                raw.iBarSenTemp = (int)v[2];
                raw.dBarom = v[3];
                raw.iMemsSensTemp = (int)v[4];
                raw.iGyroX = (int)v[5];
                raw.iGyroY = (int)v[6];
                raw.iGyroZ = (int)v[7];
                raw.iAccX = (int)v[8];
                raw.iAccY = (int)v[9];
                raw.iAccZ = (int)v[10];
                m_ImuRaw = raw;
            }
            else if (command.Contains("IMU1T"))
            {
                if (v.Length < 6)
                    return false;
                DATA_MODRIMU1T imu = new DATA_MODRIMU1T();
                imu.dUTC = v[0];
                imu.dLatitude = v[1];
                imu.dLongitude = v[2];
                imu.dAltitude = v[3];
                imu.dSpeed = v[4];
                imu.dHeading = v[5];
                m_Imu1T = imu;
                if (m_EngProcOn)
                    theData.PostForEngProcessing(imu, ENG_SRCDATA_TYPE.IMU1T_DATA);
            }
            return true;
        }

        public DATA_MODRIMURAW GetMODRImuRawData()
        {
            return m_ImuRaw;
        }

        public DATA_MODRIMU1T GetMODRImu1TData()
        {
            return m_Imu1T;
        }

        public void ResetMoDRData()
        {
            m_ImuRaw = new DATA_MODRIMURAW();
            m_Imu1T = new DATA_MODRIMU1T();
        }

        public void SetEngProc(bool value)
        {
            m_EngProcOn = value;
        }
    }
}
