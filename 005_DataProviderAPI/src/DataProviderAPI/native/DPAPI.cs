using System.Runtime.InteropServices;

namespace DataProviderAPI.native
{
    /// <summary>
    /// Session entry points of the native DataProviderAPI.dll. DP_Initialize must succeed before
    /// any other call, and DP_Terminate ends that use.
    /// </summary>
    public static class DPAPI
    {
        internal const string MODULE_NAME = "DataProviderAPI.dll";

        /// <summary>
        /// The folder is the HAL home, where the card keeps its lasting state; the log folder may
        /// be null.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_Initialize([MarshalAs(UnmanagedType.LPStr)] string pcHalHome, [MarshalAs(UnmanagedType.I1)] bool bRemote, [MarshalAs(UnmanagedType.LPStr)] string? pcLogFolder);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_OpenSession();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_CloseSession();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_Terminate();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_ProgramFPGA(int nGroupIdx, int nSlotIdx);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_RecoverDevice();
    }
}
