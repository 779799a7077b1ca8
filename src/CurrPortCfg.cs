/*
 * Plain holder of one serial port's settings, with the baud rate kept as text.
 */
using System.IO.Ports;
namespace PriraLor
{
	public class CurrPortCfg
	{
		public string pName;

		public string baud;

		public Parity parity;

		public int numBits;

		public StopBits stopBits;
	}
}
