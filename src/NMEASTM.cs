namespace PriraLor
{
    /// <summary>
    /// The last values of the STM dead-reckoning sentences.
    /// </summary>
    public class NMEASTM
    {
    }
}
