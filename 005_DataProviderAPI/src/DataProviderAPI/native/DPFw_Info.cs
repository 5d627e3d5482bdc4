using System.Runtime.InteropServices;

namespace DataProviderAPI.native
{
    /// <summary>
    /// Native firmware information of one flash slot; the layout must match the native struct
    /// field for field, with the strings inline as ANSI characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DPFw_Info
    {
        public int groupIdx;
        public int slotIdx;
        /// <summary>
        /// One-byte C bool.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool bitstreamAvailable;
        public int version;
        public int versionRaw;
        public int timestampRaw;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string timestampDecoded;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string categoryName;
    }
}
