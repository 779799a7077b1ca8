using Microsoft.Win32;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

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

}
