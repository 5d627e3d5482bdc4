/*
 * Drives a board through the native cgos.dll. The constructor initializes the library and opens
 * the first CPU-class board, storing its handle in hCgos. Every I/O and I2C method then passes
 * that handle, with unit 0, to a native call. Native calls here report failure by returning 0: the
 * GPIO methods turn that into exceptions, while the I2C methods return it as a bool. Dispose runs
 * last: it closes the board, clears the handle and uninitializes the library.
 */
using System;
using System.Runtime.InteropServices;

namespace HWAPI_SimulatorGUI
{
    class CGOS
    {
        static UInt32 CGOS_INVALID_HANDLE = 0;
        /// <summary>
        /// Filled in through ref by CgosBoardOpen in the constructor and reset to
        /// CGOS_INVALID_HANDLE by Dispose. Every wrapper method passes it to the native call as it
        /// is.
        /// </summary>
        private UInt32 hCgos = CGOS.CGOS_INVALID_HANDLE;
        /// <summary>
        /// Board class and open flags passed to CgosBoardOpen together with board number 0.
        /// </summary>
        static UInt32 CGOS_BOARD_CLASS_CPU = 1;
        static UInt32 CGOS_BOARD_OPEN_FLAGS_DEFAULT = 0;
        
        const string MODULE_NAME = "cgos.dll";

        /* cgos.dll definitions */
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosLibInitialize();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosBoardOpen(UInt32 dwClass, UInt32 dwNum, UInt32 dwFlags, ref UInt32 phCgos);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosIOCount(UInt32 phCgos);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosIOGetDirection(UInt32 hCgos,
                                                        UInt32 dwUnit,
                                                        ref UInt32 dwData);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosIOSetDirection(UInt32 hCgos,
                                                UInt32 dwUnit,
                                                UInt32 dwData);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosIORead(UInt32 hCgos,
                                                UInt32 dwUnit,
                                                ref UInt32 dwData);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosIOWrite(UInt32 hCgos,
                                                UInt32 dwUnit,
                                                UInt32 dwData);

        /// <summary>
        /// Pointer parameters are only valid while the caller keeps the buffer pinned; the public
        /// I2C methods do this with fixed.
        /// </summary>
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static unsafe extern UInt32 CgosI2CWrite(UInt32 hCgos,
                                                UInt32 dwUnit,
                                                byte addr,
                                                byte* wbuffer,
                                                UInt32 wsize);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static unsafe extern UInt32 CgosI2CWriteReadCombined(UInt32 hCgos,
                                                UInt32 dwUnit,
                                                byte addr,
                                                byte* wbuffer,
                                                UInt32 wsize,
                                                byte* rbuffer,
                                                UInt32 rsize);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosBoardClose(UInt32 hCgos);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 CgosLibUninitialize();

        /// <summary>
        /// Initialization must come before CgosBoardOpen. If the open fails, the library has
        /// already been initialized and is uninitialized again before the exception.
        /// </summary>
        public CGOS()
        {
            if (CgosLibInitialize() == 0)
            {
                throw new System.Exception("Initialization failed!");
            }

            // Board number 0 selects the first board of the CPU class; on success the native call
            // writes the handle into hCgos.
            if (CGOS.CgosBoardOpen(CGOS.CGOS_BOARD_CLASS_CPU, 0, CGOS.CGOS_BOARD_OPEN_FLAGS_DEFAULT, ref this.hCgos) == 0)
            {
                CgosLibUninitialize();
                throw new System.Exception("open failed!");
            }
        }

        private UInt32 setBit(UInt32 data, int bitPos, bool state)
        {
            if (state == true)
            {
                return data | (UInt32)(1 << bitPos);
            }
            else
            {
                return data & ~(UInt32)(1 << bitPos);
            }
        }

        /// <summary>
        /// The handle is cleared only after a successful close, so a second call skips
        /// CgosBoardClose but still calls CgosLibUninitialize. If the close fails, the exception is
        /// thrown before uninitializing, which leaves the library initialized and the handle still
        /// set.
        /// </summary>
        public void Dispose()
        {
            if (this.hCgos != CGOS.CGOS_INVALID_HANDLE)
            {
                if (CgosBoardClose(this.hCgos) == 0)
                {
                    throw new System.Exception("close failed!");
                }
                this.hCgos = CGOS.CGOS_INVALID_HANDLE;
            }

            if (CgosLibUninitialize() == 0)
            {
                throw new System.Exception("Uninitialization failed!");
            }
        }

        /// <summary>
        /// Returns the native result as is, with no zero check and no exception path.
        /// </summary>
        public UInt32 IOCount()
        {
            return CGOS.CgosIOCount(this.hCgos);
        }

        public bool[] getIOState()
        {
            UInt32 state = 0;
            // Reads all GPIO lines of unit 0 as one 32-bit word.
            if (CGOS.CgosIORead(this.hCgos, 0, ref state) == 0)
            {
                throw new System.Exception("get IO state failed!");
            }

            bool[] ret = new bool[32];
            // Bit i becomes element i; for example, a state of 0x5 gives true at indexes 0 and 2
            // and false everywhere else.
            for (int i = 0; i < 32; i++)
            {
                ret[i] = (((state >> i) & 0x1) == 0x1);
            }

            return ret;
        }

        public void setIOState(UInt32 ioIdx, bool ioState)
        {
            UInt32 state = 0;
            // Read-modify-write: the current word is read first so that only the bit for ioIdx
            // changes when the whole word is written back.
            if (CGOS.CgosIORead(this.hCgos, 0, ref state) == 0)
            {
                throw new System.Exception("get IO state failed!");
            }

            if (ioState == true)
            {
                // Example: with state 0x5, setting ioIdx 1 gives 0x7, while clearing ioIdx 0
                // instead gives 0x4. C# masks an int shift count to its low five bits, so ioIdx 33
                // acts on bit 1.
                state |= (UInt32)(1 << (int)ioIdx);
            }
            else
            {
                state &= ~(UInt32)(1 << (int)ioIdx);
            }

            if (CGOS.CgosIOWrite(this.hCgos, 0, state) == 0)
            {
                throw new System.Exception("set IO state failed!");
            }
        }

        public unsafe bool I2CWrite(byte addr, byte[] buffer)
        {
            // fixed pins the array so the garbage collector cannot move it during the native call;
            // an empty array yields a null pointer with length 0.
            fixed (byte* wbuffer = buffer)
            {
                return CGOS.CgosI2CWrite(this.hCgos, 0, addr, wbuffer, (uint)buffer.Length) != 0;
            }
        }

        public unsafe bool I2CReadWrite(byte addr, byte[] wbuffer, byte[] rbuffer)
        {
            // Both arrays are pinned together. The length of rbuffer sets how many bytes are read,
            // and the native call fills rbuffer in place; a nonzero result means success.
            fixed (byte* wpbuffer = wbuffer, rpbuffer = rbuffer)
            {
                return CGOS.CgosI2CWriteReadCombined(this.hCgos,
                                    0,
                                    addr,
                                    wpbuffer,
                                    (uint)wbuffer.Length,
                                    rpbuffer,
                                    (uint)rbuffer.Length) != 0;
            }
        }
    }
}
