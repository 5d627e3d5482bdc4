using System.Runtime.InteropServices;

namespace DataProviderAPI.native
{
    /// <summary>
    /// Acquisition entry points of the native DataProviderAPI.dll: settings, ring buffer stream
    /// and coders.
    /// </summary>
    public static class DPAPI_Acquisition
    {
        /// <summary>
        /// The buffer is native-owned and must be released with DP_ACQ_FreeBuffer.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern byte* DP_ACQ_CreateBuffer(uint size);

        /// <summary>
        /// Pass only a pointer from DP_ACQ_CreateBuffer, and only once; the garbage collector never
        /// frees it.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void DP_ACQ_FreeBuffer(byte* buffer);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_ACQ_StartAcquisition();

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_ACQ_StopAcquisition();

        /// <summary>
        /// Each size is the byte length of the buffer before it; managed arrays must stay pinned
        /// with fixed for the whole call.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_ACQ_UpdateSettings(byte* pAcqData, uint nAcqSize, byte* pTFMData, uint nTFMSize);

        /// <summary>
        /// The ring buffer must stay allocated and unmoved until DP_ACQ_EndStream; a buffer from
        /// DP_ACQ_CreateBuffer never moves.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe static extern bool DP_ACQ_BeginStream(byte* pRingBuffer, uint nRingBufferSize);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_ACQ_EndStream();

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DP_ACQ_UpdateStream(uint consumed);

        /// <summary>
        /// Unlike the other stream calls this returns a signed int, so negative values can come
        /// back.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DP_ACQ_CheckStream();

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DP_ACQ_GetTimerAcquisition();

        /// <summary>
        /// nSize is the byte length of pucBuffer, which must stay pinned during the call.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void DP_ACQ_GetCoderValues(byte* pucBuffer, uint nSize);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void DP_ACQ_SetCoderValues(byte* pucBuffer, uint nSize);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_ResetCoderValues(uint coderFlag);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_IncrementCoderValues(uint coderId, uint value);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_DecrementCoderValues(uint coderId, uint value);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool DP_ACQ_IsAcquisitionPaused();

        /// <summary>
        /// paused goes as a one-byte C bool, matching the I1 results.
        /// </summary>
        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_SetAcquisitionPaused([MarshalAs(UnmanagedType.I1)] bool paused);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_SetAcquisitionPauseResumeFromCoderEnable([MarshalAs(UnmanagedType.I1)] bool enable);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_StartStopCoder([MarshalAs(UnmanagedType.I1)] bool enable);

        [DllImport(DPAPI.MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DP_ACQ_StartStopTimer([MarshalAs(UnmanagedType.I1)] bool enable);
    }
}
