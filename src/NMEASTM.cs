namespace PriraLor
{
    /// <summary>
    /// The last values of the STM dead-reckoning sentences.
    /// </summary>
    public class NMEASTM
    {
        /// <summary>
        /// Takes one $PSTMDR... or $PSTM3D... sentence, its command (such as "PSTMDRSTATE") and
        /// the data after the first comma, without the checksum.
        /// </summary>
        public void ProcessSTMMessage(string command, string data)
        {
        }
    }
}
