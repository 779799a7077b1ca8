using Microsoft.Win32;

namespace PriraLor
{
    /// <summary>
    /// Carries an MTK ephemeris acquisition status: message ID, sequence number and result, all 0
    /// on creation.
    /// </summary>
    public class EpoAcqStruct
    {
        public int msgId = 0;
        public int epoSeq = 0;
        public int result = 0;
    }

	public class  MTKIO 		 
	{
		public EpoAcqStruct EpoAcq;

        public MTKIO()
        {
            EpoAcq = new EpoAcqStruct();
        }
	};

    /// <summary>
    /// The vendor's EPO module. Its EPOMod_ functions are in stubs/EPOModule.cs.
    /// </summary>
    public static partial class Module1
    {
        public static void Sleep(int ms)
        {
            System.Threading.Thread.Sleep(ms);
        }
    }
}
