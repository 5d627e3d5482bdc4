/*
 * Wraps EAPI.dll for I2C access. The constructor initializes the library, I2CWriteReadCombined
 * forwards caller-pinned pointers to a raw combined write and read with id 0, and Dispose
 * uninitializes the library without checking its result. Unlike cgos.dll, this library signals
 * success with status 0.
 */
using System;
using System.Runtime.InteropServices;

namespace HWAPI_SimulatorGUI
{
    class EAPI
    {
        const string MODULE_NAME = "EAPI.dll";

        /* EAPI.dll definitions */
        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 EApiLibInitialize();

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static unsafe extern UInt32 EApiI2CWriteReadRaw(UInt32 id,
                                                    byte addr,
                                                    byte* wbuffer,
                                                    UInt32 wsize,
                                                    byte* rbuffer,
                                                    UInt32 rsizeBuffer,
                                                    UInt32 rsize);

        [DllImport(MODULE_NAME, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 EApiLibUnInitialize();

        public EAPI()
        {
            if (EApiLibInitialize() != 0)
            {
                throw new System.Exception("Initialization failed!");
            }
        }

        public void Dispose()
        {
            EApiLibUnInitialize();
        }

        public unsafe bool I2CWriteReadCombined(byte bAddr,
                            byte* pBytesWrite,
                            Int64 dwLenWrite,
                            byte* pBytesRead,
                            Int64 dwLenRead)
        {
            // The read length is passed both as the buffer size and as the requested count. In the
            // default unchecked context, the casts keep only the low 32 bits, so 0x100000005
            // becomes 5. The parameter list matches HWAPI.I2CWriteReadCombined_d.
            return EAPI.EApiI2CWriteReadRaw(0,
                                bAddr,
                                pBytesWrite,
                                (UInt32)dwLenWrite,
                                pBytesRead,
                                (UInt32)dwLenRead,
                                (UInt32)dwLenRead) == 0;
        }
    }
}
