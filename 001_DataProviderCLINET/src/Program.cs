/*
 * Reads two system info items from a data provider and prints each item's availability, maximum
 * size and the bytes read, in hex. Each read follows a fixed order: check availability, get the
 * maximum size, allocate a buffer that large, pin it, then read into it. Any provider call that
 * returns false throws a bare Exception. A second routine, not called from Main, walks every enum
 * value, writes a test pattern, reads it back and then blocks forever.
 */
using DataProviderAPI;
using DataProviderAPI.native;
using System;

namespace DataProviderCLI.NET
{
    class Program
    {
        static void Main(string[] args)
        {
            Export_SystemInfoId(DPAPI_SystemInfo.SystemInfoId.SYSTEM_INFO_UNIQUE_DEVICE_ID);
            Export_SystemInfoId(DPAPI_SystemInfo.SystemInfoId.SYSTEM_INFO_BLUETOOTH_STATE);
        }

        static unsafe void Export_SystemInfoId(DPAPI_SystemInfo.SystemInfoId systemInfoId)
        {
            // The provider is disposed when the using block ends, so each call to this method
            // creates and releases its own instance.
            using (IDataProvider dpApi = DataProviderFactory.CreateDataProvider())
            {
                bool available = false;
                // The return value reports whether the query itself succeeded, and the ref flag
                // reports availability. A failed query throws, while an unavailable item just
                // skips the read.
                if (!dpApi.IsSystemInfoAvailable(systemInfoId, ref available))
                    throw new Exception();
                Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  available=" + available.ToString());

                if (available)
                {
                    uint sizeMax = 0;
                    if (!dpApi.GetSystemInfoSizeMax(systemInfoId, ref sizeMax))
                        throw new Exception();
                    Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  sizeMax=" + sizeMax);

                    // sizeMax only sizes the buffer. The size returned by the read can be smaller
                    // and bounds the printout. If sizeMax is 0, the array is empty and fixed
                    // yields a null pointer.
                    byte[] value = new byte[sizeMax];
                    // Pinning stops the garbage collector from moving the array while native code
                    // writes through the pointer.
                    fixed (byte* valuePtr = value)
                    {
                        uint size = 0;
                        if (!dpApi.ReadSystemInfo(systemInfoId, valuePtr, sizeMax, ref size))
                            throw new Exception();
                        Console.WriteLine("Read systemInfoId =" + systemInfoId.ToString() + "  size=" + size);
                        // Bytes print in hex without padding, so 0x0A shows as "A ", and no
                        // newline follows the last byte.
                        for (uint i = 0; i < size; i++)
                            Console.Write("{0:X} ", valuePtr[i]);
                    }
                }
            }
        }

        /// <summary>
        /// simulator only test
        /// </summary>
        static unsafe void TestSystemInfoId_EmuOnly(string[] args)
        {
            // There is no using here, so the provider is never disposed.
            IDataProvider dpApi = DataProviderFactory.CreateDataProvider();
            Console.WriteLine(dpApi.GetFwInfo(1, 0).ToString());
            foreach (DPAPI_SystemInfo.SystemInfoId systemInfoId in Enum.GetValues(typeof(DPAPI_SystemInfo.SystemInfoId)))
            {
                bool available = false;
                if (!dpApi.IsSystemInfoAvailable(systemInfoId, ref available))
                    throw new Exception();
                Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  available=" + available.ToString());

                if(available)
                {
                    uint sizeMax = 0;
                    if (!dpApi.GetSystemInfoSizeMax(systemInfoId, ref sizeMax))
                        throw new Exception();
                    Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  sizeMax=" + sizeMax);

                    byte[] value = new byte[sizeMax];
                    fixed (byte* valuePtr = value)
                    {
                        uint size = 0;
                        if (!dpApi.ReadSystemInfo(systemInfoId, valuePtr, sizeMax, ref size))
                            throw new Exception();
                        Console.WriteLine("Read systemInfoId =" + systemInfoId.ToString() + "  size=" + size);
                        // Only the first 15 bytes are printed.
                        for (uint i = 0; i < size && i < 15; i++)
                            Console.Write("{0:X} ", valuePtr[i]);

                        // create test content
                        for (uint i = 0; i < sizeMax; i++)
                            value[i] = (byte)(100 + i);
                        Console.WriteLine("Write systemInfoId =" + systemInfoId.ToString() + "  size=" + sizeMax);
                        if (!dpApi.WriteSystemInfo(systemInfoId, valuePtr, sizeMax))
                            throw new Exception();

                        // read it back
                        if (!dpApi.ReadSystemInfo(systemInfoId, valuePtr, sizeMax, ref size))
                            throw new Exception();
                        Console.WriteLine("Read systemInfoId =" + systemInfoId.ToString() + "  size=" + size);
                        for (uint i = 0; i < size && i < 15; i++)
                            Console.Write("{0:X} ", valuePtr[i]);
                    }
                }
            }
            // wait for the ability to save data not yet saved
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
