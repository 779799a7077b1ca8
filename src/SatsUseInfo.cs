/*
 * Plain data holder: a Used count with maximum, average and minimum CNo values.
 */
namespace PriraLor
{
    public class SatsUseInfo
    {
        public int Used;
        public int CNoMax;
        public float CNoAvr;
        public int CNoMin;
    }
}
