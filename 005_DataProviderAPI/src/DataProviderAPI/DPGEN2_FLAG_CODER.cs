/*
 * Bit masks for the three coders, time and trigger, each a separate bit so several combine with
 * bitwise OR.
 */
namespace DataProviderAPI

{
    public static class DPGEN2_FLAG_CODER
    {
        /// <summary>
        /// Example: CODER_1 | CODER_TIME gives 0x09, and testing against either mask recovers that
        /// bit alone.
        /// </summary>
        public static uint CODER_1    =  0x00000001;
        public static uint CODER_2    =  0x00000002;
        public static uint CODER_3    =  0x00000004;
        public static uint CODER_TIME =  0x00000008;
        public static uint CODER_TRIG =  0x00000010;
    }
}
