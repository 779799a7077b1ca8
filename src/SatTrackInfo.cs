/*
 * Plain holder pairing a GPS satellite count with one further integer value.
 */
namespace PriraLor
{
	public class SatTrackInfo
	{
		public int gpsSatCount;

		public int val;
	}
}
