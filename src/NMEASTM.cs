using System.Globalization;

namespace PriraLor
{
    /// <summary>
    /// The last values of the STM dead-reckoning sentences. The code names no fields of these
    /// sentences, so each value is taken in order from the sentence's fields and named for what
    /// the DR control panel and the gyro view show.
    /// </summary>
    public class NMEASTM
    {
        // $PSTMDRSTATE: time, latitude, longitude, height, heading, speed.
        public double StateTime, StateLat, StateLon, StateHeight, StateHeading, StateSpeed;
        // $PSTMDRSTEP: time, distance, heading change.
        public double StepTime, StepDistance, StepHeadingChange;
        // $PSTMDRCAL: odometer, gyro gain and gyro offset calibration.
        public double CalOdo, CalGyroGain, CalGyroOffset;
        // $PSTM3DGYRO: time, gyro X, Y, Z, odometer count, reverse flag.
        public double GyroTime, GyroX, GyroY, GyroZ, OdoCount, OdoReverse;
        // $PSTM3DACC: time (not kept), accelerometer X, Y, Z.
        public double AccX, AccY, AccZ;

        /// <summary>
        /// Takes one $PSTMDR... or $PSTM3D... sentence, its command (such as "PSTMDRSTATE") and
        /// the data after the first comma, without the checksum. A sentence with too few fields
        /// or a field that is not a number is dropped, so the last values stay. $PSTMDRUPD feeds
        /// no window and keeps nothing. Returns whether the sentence was kept.
        /// </summary>
        public bool ProcessSTMMessage(string command, string data)
        {
            double[] v;
            if (command == "PSTMDRSTATE" && ReadFields(data, 6, out v))
            {
                StateTime = v[0]; StateLat = v[1]; StateLon = v[2];
                StateHeight = v[3]; StateHeading = v[4]; StateSpeed = v[5];
            }
            else if (command == "PSTMDRSTEP" && ReadFields(data, 3, out v))
            {
                StepTime = v[0]; StepDistance = v[1]; StepHeadingChange = v[2];
            }
            else if (command == "PSTMDRCAL" && ReadFields(data, 3, out v))
            {
                CalOdo = v[0]; CalGyroGain = v[1]; CalGyroOffset = v[2];
            }
            else if (command == "PSTM3DGYRO" && ReadFields(data, 6, out v))
            {
                GyroTime = v[0]; GyroX = v[1]; GyroY = v[2]; GyroZ = v[3];
                OdoCount = v[4]; OdoReverse = v[5];
            }
            else if (command == "PSTM3DACC" && ReadFields(data, 4, out v))
            {
                AccX = v[1]; AccY = v[2]; AccZ = v[3];
            }
            else
            {
                return false;
            }
            return true;
        }

        private static bool ReadFields(string data, int count, out double[] v)
        {
            v = new double[count];
            string[] fields = (data ?? "").Split(',');
            if (fields.Length < count)
                return false;
            for (int i = 0; i < count; i++)
            {
                if (!double.TryParse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                    return false;
            }
            return true;
        }
    }
}
