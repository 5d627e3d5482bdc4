using System.Runtime.InteropServices;

namespace DPGPerformanceMonitoring
{
    /// <summary>
    /// Wraps the native monitoring entry points of DataProviderAPI.dll. Start must succeed before
    /// probes, settings or identification are queried, and Stop ends that use.
    /// </summary>
    public class DPHwMonitoringApi
    {
        /// <summary>
        /// The native function returns a one-byte C bool, so the return is marshaled as I1 rather
        /// than the default four-byte Win32 BOOL.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool DP_Spy_Initialize();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DP_Spy_ProbeCount();

        /// <summary>
        /// The native side allocates the probe array and hands back its address and element count;
        /// the memory stays native-owned until DP_Spy_Probes_Free is called.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool DP_Spy_GetCurrentProbes(out IntPtr probes, out uint size);

        /// <summary>
        /// Passed by ref so the native side can release the block and clear the caller's pointer.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DP_Spy_Probes_Free(ref IntPtr probes);

        /// <summary>
        /// Both the result and the in/out flag are one-byte bools, so each carries an explicit I1
        /// marshaling.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool DP_Spy_ProbeRecordingEnabled([MarshalAs(UnmanagedType.I1)] ref bool enabled);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DP_Spy_Terminate();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint DP_Spy_GetSettingsSizeMax();

        /// <summary>
        /// Writes into a caller-owned buffer that must hold at least DP_Spy_GetSettingsSizeMax
        /// bytes, and reports the bytes actually used through nAcqSize.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private unsafe static extern bool DP_Spy_GetCurrentSettings(byte* settings, out uint nAcqSize);

        /// <summary>
        /// Unicode char set so the fixed-size path fields in _DPIndentification are marshaled as
        /// UTF-16 characters.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool DP_Spy_GetSystemIdentification(ref _DPIndentification identification);


        /// <summary>
        /// The layout must match the native probe record field for field. Pack 4 and the fixed
        /// string lengths set the stride that GetProbes uses to walk the array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct _Probe
        {
            /// <summary>
            /// The field has no CharSet, so it takes the default ANSI marshaling: 150 single-byte
            /// characters inline, including the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string tcLocation;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string tcDescription;
            public float minValue;
            public float maxValue;
            public float curValue;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string tcStrValue;
            public ProbeUnit_e eUnit;
            /// <summary>
            /// Marked U1 so the bool takes one byte, matching the native layout rather than the
            /// four-byte default.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool valid;
        }

        /// <summary>
        /// Field order and the 32767-character path buffers must match the native identification
        /// struct exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct _DPIndentification
        {
            /// <summary>
            /// Tells the native side how many characters each path buffer can hold;
            /// newDPIdentification sets it to PATH_SIZE_MAX.
            /// </summary>
            public int pathSizeMax;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32767)]
            public string? platformRoot;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32767)]
            public string? fwRoot;
        }

        /// <summary>
        /// Values are implicitly 0 to 14 in declaration order and must stay aligned with the native
        /// unit codes, so new members can only be appended.
        /// </summary>
        public enum ProbeUnit_e
        {
            NotDefined = 0,
            Boolean,
            String,
            Percent,
            Degree,
            Volt,
            Ampere,
            MilliAmpere,
            Watt,
            Second,
            Byte,
            MBytePerSecond,
            FPS,
            Hertz,
            MicroSecond
        }


        private const string MODULE_NAME = "DataProviderAPI.dll";
        /// <summary>
        /// Must equal the SizeConst of the path fields in _DPIndentification, since it is sent to
        /// the native side as their capacity.
        /// </summary>
        private const int PATH_SIZE_MAX = 32767;

        /// <summary>
        /// Returns the display suffix for a unit. Unitless kinds map to an empty suffix, and any
        /// value outside the enum maps to "?".
        /// </summary>
        public static string toString(ProbeUnit_e eUnit)
        {
            switch (eUnit)
            {
                case ProbeUnit_e.NotDefined: return ("");
                case ProbeUnit_e.Boolean: return ("");
                case ProbeUnit_e.String: return ("");
                case ProbeUnit_e.Percent: return ("%");
                case ProbeUnit_e.Degree: return ("°C");
                case ProbeUnit_e.Volt: return ("V");
                case ProbeUnit_e.Ampere: return ("A");
                case ProbeUnit_e.MilliAmpere: return ("mA");
                case ProbeUnit_e.Watt: return ("W");
                case ProbeUnit_e.Second: return ("s");
                case ProbeUnit_e.Byte: return ("B");
                case ProbeUnit_e.MBytePerSecond: return ("MB/s");
                case ProbeUnit_e.FPS: return ("f/s");
                case ProbeUnit_e.Hertz: return ("Hz");
                case ProbeUnit_e.MicroSecond: return ("µs");
                default: return ("?");
            }
        }

        /// <summary>
        /// Start use of remote API.
        /// </summary>
        ///
        /// <returns> true if successful, false otherwise </returns>
        public bool Start()
        {
            // Initialize monitoring API
            if (!DP_Spy_Initialize())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Terminate use of remote API and release all associated resource.
        /// </summary>
        ///
        /// <returns> true if successful, false otherwise </returns>
        public bool Stop()
        {
            DP_Spy_Terminate();
            return true;
        }

        /// <summary>
        /// Retrieve API information and its associated resource usage probes
        /// </summary>
        ///
        /// <returns> API resource usage or null if failure </returns>
        public _Probe[]? GetProbes()
        {
            // ptr is a walking cursor, while probesPtr keeps the base address because that is what
            // must be freed.
            IntPtr probesPtr = IntPtr.Zero;
            IntPtr ptr = IntPtr.Zero;
            uint size = 0;
            if (!DP_Spy_GetCurrentProbes(out probesPtr, out size))
            {
                return null;
            }

            // The cast is needed because the native count is unsigned.
            _Probe[] probes = new _Probe[(int)size];

            //
            // Build probes array from probes_ptr
            //
            ptr = probesPtr;
            // The marshaled size of _Probe is the stride between consecutive native records. It
            // depends on the Pack and SizeConst values above, so changing those shifts every
            // element after the first.
            int structSize = Marshal.SizeOf(typeof(_Probe));
            for (int i = 0; i < size; ++i)
            {
                // Copies each record into managed memory, so the strings are managed copies and
                // outlive the native free below.
                _Probe probe = (_Probe)Marshal.PtrToStructure(ptr, typeof(_Probe));
                probes[i] = probe;

                // Advances by the marshaled size, not the managed size, to reach the next native
                // record.
                ptr = new IntPtr(ptr.ToInt64() + structSize);
            }

            // Free probes_ptr
            DP_Spy_Probes_Free(ref probesPtr);

            // With a count of zero the result is an empty array rather than null, since null is
            // only returned when the native call fails.
            return probes;

        }

        /// <summary>
        /// Determine whether probes are being recorded or not
        /// </summary>
        ///
        /// <returns> true if recording probes otherwise false. An Exception will be thrown in case of error </returns>
        public bool IsRecordingEnabled()
        {
            // The native call fills the flag by reference; its return value only signals whether
            // the query worked.
            bool enabled = false;
            if (DP_Spy_ProbeRecordingEnabled(ref enabled))
            {
                return enabled;
            }
            // A failed query throws instead of returning false, so that false can only mean
            // recording is off.
            throw new Exception("Failed to retreive probe recording status.");
        }


        /// <summary>
        /// Retrieve current settings from current DataProvider module
        /// </summary>
        ///
        /// <returns> Settings returned in byte array or null if failure </returns>
        public unsafe byte[]? GetCurrentSettings()
        {
            // Allocates the largest possible settings size up front, because the actual size is
            // only known after the read.
            uint nAcqSize = DP_Spy_GetSettingsSizeMax();
            byte[] settings = new byte[nAcqSize];

            // Get settings
            fixed (byte* pDataByte = settings)
            {
                // nAcqSize is overwritten with the number of bytes actually used. The buffer is
                // pinned only for the duration of this call.
                bool ret = DP_Spy_GetCurrentSettings(pDataByte, out nAcqSize);
                if (!ret)
                {
                    return null;
                }

                // Return null settings if no acquisition set acquisition definition
                if (nAcqSize == 0)
                {
                    // A zero size means no acquisition definition is set, which callers see as
                    // null, the same result as a failure.
                    return null;
                }

                // Resize back settings to used area
                Array.Resize(ref settings, (int)nAcqSize);

                return settings;
            }
        }

        /// <summary>
        /// Create a new dp identification initialized
        /// </summary>
        /// <remarks>
        /// Strings are filled with 0
        /// </remarks>
        /// <returns> the new dp identification </returns>
        public _DPIndentification newDPIdentification()
        {
            // The paths are prefilled with PATH_SIZE_MAX null characters, so the marshaler sends
            // buffers of full capacity alongside the declared pathSizeMax.
            return (new _DPIndentification
            {
                pathSizeMax = PATH_SIZE_MAX,
                platformRoot = new string('\0', PATH_SIZE_MAX),
                fwRoot = new string('\0', PATH_SIZE_MAX)
            });
        }


        /// <summary>
        /// Retrieve remote system/platform identification
        /// </summary>
        /// <remarks>
        /// Identification is made of 2 paths, one for platform and one for fw application 
        /// </remarks>
        /// <returns> Indentification or null is case of error </returns>
        public _DPIndentification? GetIdentification()
        {
            _DPIndentification identification;
            identification = newDPIdentification();
            // Passed by ref so the native side fills the preallocated path buffers in place.
            if (DP_Spy_GetSystemIdentification(ref identification))
            {
                return identification;
            }

            return null;
        }


    }
}
