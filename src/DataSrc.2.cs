using System;

namespace PriraLor
{
    public partial class DataSrc
    {
        public void PostAndLogNavStateTestData(int trigger)
        {
        }
    }
}
