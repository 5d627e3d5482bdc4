using System.Runtime.InteropServices;

namespace DataProviderAPI.native
{
    /// <summary>
    /// Flash entry points of the native DataProviderAPI.dll: groups of firmware slots, their
    /// information, update, check, erase and dumps.
    /// </summary>
    public static class DPAPI_Flash
    {
        /// <summary>
        /// info is filled in place, which relies on DPFw_Info matching the native layout.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_GetCurrentFwInfo(ref DPFw_Info info);

        /// <summary>
        /// The groupIdx arguments below refer to the groups counted here, and slotIdx to the slots
        /// counted by DP_GetFlashFwSlotCount for that group.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DP_GetFlashFwGroupCount();

        /// <summary>
        /// Returns a native-owned ANSI string, or a null pointer for an unknown group.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DP_GetFlashFwGroupName(int groupIdx);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_IsFlashFwGroupBootable(int groupIdx);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DP_GetFlashFwSlotCount(int groupIdx);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_GetFwInfo(int groupIdx, int slotIdx, ref DPFw_Info info);

        /// <summary>
        /// resetMandatory is passed by reference as a one-byte bool, so the native side writes its
        /// answer into the caller's variable.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_CheckSlot(int groupIdx, int slotIdx, [MarshalAs(UnmanagedType.LPStr)] string pcFwInfoFile, [MarshalAs(UnmanagedType.LPStr)] string pcFwBinFile, [MarshalAs(UnmanagedType.I1)] ref bool resetMandatory);

        /// <summary>
        /// Paths go as ANSI strings, so characters outside the current code page cannot reach the
        /// native side unchanged.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_UpdateSlot(int groupIdx, int slotIdx, [MarshalAs(UnmanagedType.LPStr)] string pcFwInfoFile, [MarshalAs(UnmanagedType.LPStr)] string pcFwBinFile, [MarshalAs(UnmanagedType.I1)] bool bVerify);

        /// <summary>
        /// duration is written back through ref; pass the same files and bVerify as the planned
        /// DP_UpdateSlot.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_GetUpdateSlotDuration(int groupIdx, int slotIdx, [MarshalAs(UnmanagedType.LPStr)] string pcFwInfoFile, [MarshalAs(UnmanagedType.LPStr)] string pcFwBinFile, [MarshalAs(UnmanagedType.I1)] bool bVerify, ref int duration);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_EraseSlot(int groupIdx, int slotIdx);

        /// <summary>
        /// Use this size for the destination given to DP_DumpFlash.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DP_GetDumpFlashSize();

        /// <summary>
        /// nSize is the byte length of pDestination, which must stay pinned during the call.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_DumpFlash(byte* pDestination, int nSize);

        /// <summary>
        /// Use this maximum to size the destination of DP_DumpSlot for this group.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DP_GetDataSlotSizeMax(int groupIdx);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_DumpSlot(int groupIdx, int slotIdx, byte* pDestination, int nSize);
    }
}
