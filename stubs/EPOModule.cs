// Stand-in for the vendor's native EPO module (Module1.EPOMod_*), which cannot be had here.
namespace PriraLor
{
    public static partial class Module1
    {
        public static void EPOMod_AbortUpdate()
        {
        }

        public static unsafe void EPOMod_ToolUpdateEPO(sbyte* fileName, int param1, int param2, bool flag)
        {
        }

        public static void EPOMod_TimeAiding()
        {
        }

        public static unsafe void EPOMod_RefPosAiding(sbyte* refPos)
        {
        }

        public static unsafe void EPOMod_HostUpdateEPO(sbyte* fileName, int param)
        {
        }

        public static uint EPOMod_SetProtoBinary(uint baud)
        {
            return 0;
        }

        public static uint EPOMod_SetProtoAscii(uint baud)
        {
            return 0;
        }
    }
}
