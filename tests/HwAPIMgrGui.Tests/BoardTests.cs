/*
 * Tests exercise the CGOS, HWAPI and EAPI wrappers against one shared board. Each test creates its
 * wrappers, writes a value, reads it back through the same wrapper, and disposes the wrappers in a
 * finally block. The I2C tests write a register byte followed by data bytes to address 0xA0. A
 * following write-read that sends only that register byte then returns the data bytes. The last
 * test calls Program's non-public Main by reflection while capturing console output.
 */
using System;
using System.IO;
using System.Linq;
using HWAPI_SimulatorGUI;
using Xunit;

namespace HwAPIMgrGui.Tests
{
    /// <summary>
    /// One class, so the tests, which share the stand-ins' board, run one after the other.
    /// </summary>
    public class BoardTests
    {
        [Fact]
        public void CgosIOStateSetThenReadChangesOnlyTheChosenBit()
        {
            CGOS cgos = new CGOS();
            try
            {
                cgos.setIOState(5, true);
                bool[] before = cgos.getIOState();
                cgos.setIOState(3, true);
                bool[] set = cgos.getIOState();
                cgos.setIOState(3, false);
                bool[] cleared = cgos.getIOState();

                // After setting, bit 3 is on and every other bit matches before. For example, if
                // before has only bit 5 on, set has bits 3 and 5 on.
                Assert.Equal(Enumerable.Range(0, 32).Select(i => i == 3 || before[i]), set);
                // After clearing, bit 3 is off and the others still match before.
                Assert.Equal(Enumerable.Range(0, 32).Select(i => i != 3 && before[i]), cleared);
                Assert.True(cleared[5]);
            }
            finally
            {
                cgos.Dispose();
            }
        }

        [Fact]
        public unsafe void HwapiI2CWriteThenWriteReadReturnsTheBytes()
        {
            HWAPI hwapi = new HWAPI();
            try
            {
                // w starts with register byte 0x10 followed by three data bytes. ptr repeats 0x10,
                // so a three-byte read returns 0x11, 0x22 and 0x33.
                byte[] w = { 0x10, 0x11, 0x22, 0x33 }, ptr = { 0x10 }, r = new byte[3];
                // fixed pins the arrays so the pointers stay valid during the calls.
                fixed (byte* pw = w, pp = ptr, pr = r)
                {
                    Assert.True(hwapi.I2CWriteWithRetry(0xA0, pw, w.Length));
                    Assert.True(hwapi.I2CWriteReadCombined(0xA0, pp, ptr.Length, pr, r.Length));
                }
                Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, r);
            }
            finally
            {
                hwapi.Dispose();
            }
        }

        [Fact]
        public void CgosI2CWriteThenWriteReadReturnsTheBytes()
        {
            CGOS cgos = new CGOS();
            try
            {
                byte[] r = new byte[3];
                Assert.True(cgos.I2CWrite(0xA0, new byte[] { 0x20, 0x44, 0x55, 0x66 }));
                Assert.True(cgos.I2CReadWrite(0xA0, new byte[] { 0x20 }, r));
                Assert.Equal(new byte[] { 0x44, 0x55, 0x66 }, r);
            }
            finally
            {
                cgos.Dispose();
            }
        }

        [Fact]
        public unsafe void EapiI2CWriteThenWriteReadReturnsTheBytes()
        {
            EAPI eapi = new EAPI();
            try
            {
                // EAPI has only the write-read: a write-read with no read count writes.
                byte[] w = { 0x30, 0x77, 0x88 }, ptr = { 0x30 }, r = new byte[2];
                fixed (byte* pw = w, pp = ptr, pr = r)
                {
                    // With a read count of 0, this call only writes w.
                    Assert.True(eapi.I2CWriteReadCombined(0xA0, pw, w.Length, pr, 0));
                    Assert.True(eapi.I2CWriteReadCombined(0xA0, pp, ptr.Length, pr, r.Length));
                }
                Assert.Equal(new byte[] { 0x77, 0x88 }, r);
            }
            finally
            {
                eapi.Dispose();
            }
        }

        [Fact]
        public unsafe void I2CToAnUnknownAddressFailsThroughEachWrapper()
        {
            HWAPI hwapi = new HWAPI();
            CGOS cgos = new CGOS();
            EAPI eapi = new EAPI();
            try
            {
                // Address 0x42 is expected to be absent from the board, so each wrapper must
                // return false instead of data.
                byte[] w = { 0x00 }, r = new byte[1];
                fixed (byte* pw = w, pr = r)
                {
                    Assert.False(hwapi.I2CWriteReadCombined(0x42, pw, w.Length, pr, r.Length));
                    Assert.False(eapi.I2CWriteReadCombined(0x42, pw, w.Length, pr, r.Length));
                }
                Assert.False(cgos.I2CReadWrite(0x42, w, r));
            }
            finally
            {
                // Wrappers are disposed in the reverse order of their creation.
                eapi.Dispose();
                cgos.Dispose();
                hwapi.Dispose();
            }
        }

        [Fact]
        public void HwapiGpioSetThenGetReadsBack()
        {
            HWAPI hwapi = new HWAPI();
            try
            {
                Assert.True(hwapi.SetGPIOState(HWAPI.GPIOState.GS_Spare2, true));
                Assert.True(hwapi.GetGPIOState(HWAPI.GPIOState.GS_Spare2, out bool on));
                Assert.True(hwapi.SetGPIOState(HWAPI.GPIOState.GS_Spare2, false));
                Assert.True(hwapi.GetGPIOState(HWAPI.GPIOState.GS_Spare2, out bool off));
                Assert.True(on);
                Assert.False(off);
            }
            finally
            {
                hwapi.Dispose();
            }
        }

        [Fact]
        public void WrongArgumentPrintsTheUsage()
        {
            // The original writer is kept so it can be restored in the finally block, even if Main
            // throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Main is static and non-public, so reflection needs these binding flags. Bit 32
                // lies outside 0–31, the 32 bits read in the first test, and is expected to make
                // Main return 2.
                int rc = (int)typeof(Program).GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new[] { "cgos", "io-set", "32", "1" } });
                Assert.Equal(2, rc);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The captured text is checked after Console.Out has been restored.
            Assert.StartsWith("usage:", output.ToString());
        }
    }
}
