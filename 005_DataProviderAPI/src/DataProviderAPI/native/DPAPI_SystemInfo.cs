using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DataProviderAPI.native
{
    /// <summary>
    /// System-information entry points of the native DataProviderAPI.dll: one stored area per
    /// SystemInfoId, and the CRC32 used to seal calibration data.
    /// </summary>
    public static class DPAPI_SystemInfo
    {
        /// <summary>
        /// Values must stay aligned with the native area ids. The Description is the caption a
        /// panel shows for the area.
        /// </summary>
        public enum SystemInfoId
        {
            [Description("Unique device id")]
            SYSTEM_INFO_UNIQUE_DEVICE_ID = 0,
            [Description("Bluetooth state")]
            SYSTEM_INFO_BLUETOOTH_STATE,
            [Description("System SN")]
            DPAPI_SYSTEMINFO_ID_SystemSN,
            [Description("Authentication key")]
            DPAPI_SYSTEMINFO_ID_AuthKey,
            [Description("RC1 key")]
            DPAPI_SYSTEMINFO_ID_RC1Key,
            [Description("RC2 key")]
            DPAPI_SYSTEMINFO_ID_RC2Key,
            [Description("Calibration")]
            DPAPI_SYSTEMINFO_ID_Calibration
        }

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_IsSystemInfoAvailable(SystemInfoId systemInfoId, [MarshalAs(UnmanagedType.I1)] ref bool available);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_GetSystemInfoSizeMax(SystemInfoId systemInfoId, ref uint sizeMax);

        /// <summary>
        /// Fails when the stored information is larger than sizeMax.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_ReadSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint sizeMax, ref uint size);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_WriteSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint size);

        /// <summary>
        /// Standard CRC-32 of the buffer.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_GetCRC32FromBuffer(byte* buffer, uint size, ref uint crc);
    }
}
