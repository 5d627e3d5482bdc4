/*
 * Exposes a set of native monitoring calls from one unmanaged library to managed code through
 * P/Invoke, each call returning a boolean success flag. Start and Stop pass the native initialize
 * and terminate results through to the caller. Each getter reads one unsigned 32-bit value through
 * a by-reference argument and maps a failed call to zero. LockMonitoring forwards one value and
 * ignores the result. The class keeps no fields, so any state lives inside the native module.
 */
using System;
using System.Runtime.InteropServices;

namespace DPGPerformanceMonitoring
{
    class DPG2MonApi
    {
        /// <summary>
        /// The runtime resolves this library name when one of these functions is first called, not
        /// when the class is created. If the library cannot be found, that call throws
        /// DllNotFoundException. If an export is absent, the call throws
        /// EntryPointNotFoundException.
        /// </summary>
        private const string MODULE_NAME = "DataProviderGen2.dll";
        /// <summary>
        /// With no MarshalAs attribute, the bool return is marshaled as a 4-byte Win32 BOOL, where
        /// any nonzero value means true. The Ansi character set has no effect here because no
        /// signature carries a string.
        /// </summary>
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_Initialize();
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_Terminate();
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferWriteOffset(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferReadOffset(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferSize(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWSize(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWProduced(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWReadOffset(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWFrameCount(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWInterruptCount(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_GetRingBufferFWInterruptAckCount(ref UInt32 value);
        [DllImport(MODULE_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool DPG2MON_SetRingBufferSlowDownTime(UInt32 sleep_ms);


        /// <summary>
        /// Returns the native initialize result as is. A false result is not turned into an
        /// exception.
        /// </summary>
        public bool Start()
        {
            return DPG2MON_Initialize();
        }

        /// <summary>
        /// Returns the native terminate result without further checks.
        /// </summary>
        public bool Stop()
        {
            return DPG2MON_Terminate();
        }

        public UInt32 GetRingBufferWriteOffset()
        {
            // Starts at zero so the slot holds a defined value before the native side writes to
            // it.
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferWriteOffset( ref value ))
            {
                return value;
            }
            else
            {
                // A failed call and a real reading of zero both return 0, so callers cannot tell
                // them apart. The getters below all follow this same pattern.
                return 0;
            }
        }

        public UInt32 GetRingBufferReadOffset()
        {
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferReadOffset( ref value ))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }
        
        public UInt32 GetRingBufferSize()
    {
        UInt32 value = 0;

        if (DPG2MON_GetRingBufferSize(ref value))
        {
            return value;
        }
        else
        {
            return 0;
        }
    }
        public UInt32 GetRingBufferFWSize()
        {
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferFWSize(ref value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        public UInt32 GetRingBufferFWProduced()
    {
        UInt32 value = 0;

        if (DPG2MON_GetRingBufferFWProduced(ref value))
        {
            return value;
        }
        else
        {
            return 0;
        }
    }

    public UInt32 GetRingBufferFWReadOffset()
{
    UInt32 value = 0;

    if (DPG2MON_GetRingBufferFWReadOffset(ref value))
    {
        return value;
    }
    else
    {
        return 0;
    }
}

        public UInt32 GetRingBufferFWFrameCount()
        {
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferFWFrameCount(ref value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        public UInt32 GetRingBufferFWInterruptCount()
        {
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferFWInterruptCount(ref value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        public UInt32 GetRingBufferFWInterruptAckCount()
        {
            UInt32 value = 0;

            if (DPG2MON_GetRingBufferFWInterruptAckCount(ref value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Passes lockTime through unchanged as the native function's only argument. Its boolean
        /// result is discarded, so a failure never reaches the caller.
        /// </summary>
        public void LockMonitoring(UInt32 lockTime)
        {
            DPG2MON_SetRingBufferSlowDownTime(lockTime);
        }
    }
}
