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
        public double dLatitude;
        public double dLongitude;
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
        /// comma, without the checksum.
        /// </summary>
        public void ProcessMODRMessage(string command, string data)
        {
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
