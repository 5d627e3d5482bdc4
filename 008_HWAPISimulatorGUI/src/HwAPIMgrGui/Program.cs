/*
 * Main creates the three device wrappers and passes the raw arguments to Run. Run picks a handler
 * from the first two words and returns the text to print. The finally block then disposes the
 * wrappers in reverse order of creation, whether Run returned or threw. Bad input from the helpers
 * or from Run (an unknown name, a bit other than 0 or 1, a non-hex byte, too few words) comes back
 * as an exception, which Main turns into the usage text and exit code 2. A device call that
 * reports failure prints "failed" and still exits 0.
 */
using System;
using System.Globalization;
using System.Linq;
using HWAPI_SimulatorGUI;

namespace HwAPIMgrGui
{
    /// <summary>
    /// Console start: creates HWAPI, CGOS and EAPI, runs the one call the arguments name, prints
    /// what comes back and disposes them. Addresses and bytes are hex, other numbers decimal.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Printed for any rejected command line; each case that Run accepts has a line here.
        /// </summary>
        const string USAGE = @"usage: HwAPIMgrGui.exe <command>
  hwapi gpio-get <GS_AlarmState|GS_BacklightState|GS_Spare1|GS_Spare2>
  hwapi gpio-set <GS_...> <0|1>
  hwapi temperature <TP_Cpu|TP_Fpga>
  hwapi voltage <VP_Fpga>
  hwapi battery
  hwapi backlight-get
  hwapi backlight-set <level 0..100>
  hwapi i2c-write <addr> <byte>...
  hwapi i2c-writeread <addr> <read count> <byte>...
  cgos io-count
  cgos io-get
  cgos io-set <bit 0..31> <0|1>
  cgos i2c-write <addr> <byte>...
  cgos i2c-writeread <addr> <read count> <byte>...
  eapi i2c-writeread <addr> <read count> <byte>...
addr and bytes in hex, e.g. cgos i2c-write A0 10 01 02";

        static int Main(string[] args)
        {
            HWAPI hwapi = new HWAPI();
            CGOS cgos = new CGOS();
            EAPI eapi = new EAPI();
            try
            {
                Console.WriteLine(Program.Run(hwapi, cgos, eapi, args));
                return 0;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                // Only these four exception types count as a bad command line. Any other exception
                // from a device call still leaves Main, after the finally block has disposed the
                // wrappers.
                Console.WriteLine(Program.USAGE);
                return 2;
            }
            finally
            {
                eapi.Dispose();
                cgos.Dispose();
                hwapi.Dispose();
            }
        }

        private static unsafe string Run(HWAPI hwapi, CGOS cgos, EAPI eapi, string[] a)
        {
            bool state;
            double value;
            int level;
            byte[] w, r;

            // The key is the first two words, so with fewer than two arguments a[1] throws
            // IndexOutOfRangeException, reported as usage. Extra words after the ones a command
            // reads are ignored, except in the i2c commands, where every remaining word is a data
            // byte.
            switch (a[0] + " " + a[1])
            {
                case "hwapi gpio-get":
                    return hwapi.GetGPIOState(Program.Parse<HWAPI.GPIOState>(a[2]), out state) ? (state ? "1" : "0") : "failed";
                case "hwapi gpio-set":
                    return hwapi.SetGPIOState(Program.Parse<HWAPI.GPIOState>(a[2]), Program.Bit(a[3])) ? "ok" : "failed";
                case "hwapi temperature":
                    return hwapi.GetTemperature(Program.Parse<HWAPI.TemperatureProbe>(a[2]), out value) ? value.ToString("F2") + " C" : "failed";
                case "hwapi voltage":
                    return hwapi.GetVoltage(Program.Parse<HWAPI.VoltageProbe>(a[2]), out value) ? value.ToString("F3") + " V" : "failed";
                case "hwapi battery":
                    HWAPI.BatteriesInfo_t info = new HWAPI.BatteriesInfo_t();
                    // info is created first and passed by ref for GetBatteryInfo to fill; only the
                    // power type comes back through out.
                    if (hwapi.GetBatteryInfo(out HWAPI.PowerType powerType, ref info) == false)
                    {
                        return "failed";
                    }
                    return "power: " + powerType
                        + "\nequivalent: " + Program.Battery(info.rBatteryEquivalent)
                        + "\nbattery 1: " + Program.Battery(info.rBattery1)
                        + "\nbattery 2: " + Program.Battery(info.rBattery2);
                case "hwapi backlight-get":
                    return hwapi.GetStatusBacklightScreen(out level) ? level.ToString() : "failed";
                case "hwapi backlight-set":
                    return hwapi.SetStatusBacklightScreen(int.Parse(a[2])) ? "ok" : "failed";
                case "hwapi i2c-write":
                    w = Program.Bytes(a, 3);
                    // fixed pins the array so the pointer stays valid during the native call. With
                    // no data bytes, w is empty and fixed yields a null pointer with length 0.
                    fixed (byte* pw = w)
                    {
                        return hwapi.I2CWriteWithRetry(Program.Hex(a[2]), pw, w.Length) ? "ok" : "failed";
                    }
                case "hwapi i2c-writeread":
                    w = Program.Bytes(a, 4);
                    // The read count is decimal, not hex. A negative count makes the array
                    // allocation throw OverflowException, shown as usage, and 0 prints an empty
                    // line on success.
                    r = new byte[int.Parse(a[3])];
                    fixed (byte* pw = w, pr = r)
                    {
                        return hwapi.I2CWriteReadCombined(Program.Hex(a[2]), pw, w.Length, pr, r.Length) ? Program.Hex(r) : "failed";
                    }
                case "cgos io-count":
                    return cgos.IOCount().ToString();
                case "cgos io-get":
                    // The array is printed reversed, so its element 0 appears last, under the "bit
                    // 0" label.
                    return string.Concat(cgos.getIOState().Reverse().Select(b => b ? '1' : '0')) + " (bit 31 .. bit 0)";
                case "cgos io-set":
                    uint bit = uint.Parse(a[2]);
                    // Bits 32 and up are rejected before setIOState is called; a negative number
                    // already fails in uint.Parse with OverflowException.
                    cgos.setIOState(bit < 32 ? bit : throw new ArgumentException(), Program.Bit(a[3]));
                    return "ok";
                case "cgos i2c-write":
                    return cgos.I2CWrite(Program.Hex(a[2]), Program.Bytes(a, 3)) ? "ok" : "failed";
                case "cgos i2c-writeread":
                    r = new byte[int.Parse(a[3])];
                    // CGOS takes managed arrays, so no pinning is needed; r is printed only when
                    // the call reports success.
                    return cgos.I2CReadWrite(Program.Hex(a[2]), Program.Bytes(a, 4), r) ? Program.Hex(r) : "failed";
                case "eapi i2c-writeread":
                    w = Program.Bytes(a, 4);
                    r = new byte[int.Parse(a[3])];
                    fixed (byte* pw = w, pr = r)
                    {
                        return eapi.I2CWriteReadCombined(Program.Hex(a[2]), pw, w.Length, pr, r.Length) ? Program.Hex(r) : "failed";
                    }
                default:
                    throw new ArgumentException();
            }
        }

        private static T Parse<T>(string name)
        {
            // IsDefined matches the exact, case-sensitive member name, so "gs_alarmstate" or a
            // numeric string such as "0" is rejected rather than parsed.
            return Enum.IsDefined(typeof(T), name) ? (T)Enum.Parse(typeof(T), name) : throw new ArgumentException();
        }

        private static bool Bit(string s)
        {
            if (s != "0" && s != "1")
            {
                throw new ArgumentException();
            }
            return s == "1";
        }

        private static byte Hex(string s)
        {
            // Takes hex digits without a 0x prefix: "A0" gives 160, "1FF" throws OverflowException
            // and "0xA0" throws FormatException.
            return byte.Parse(s, NumberStyles.HexNumber);
        }

        private static string Hex(byte[] bytes)
        {
            // Each byte becomes two upper-case digits separated by spaces: {0x0A, 0xFF} gives "0A
            // FF".
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        private static byte[] Bytes(string[] a, int first)
        {
            // Every word from index first to the end is parsed as a hex byte; with none, the
            // result is an empty array.
            return a.Skip(first).Select(Program.Hex).ToArray();
        }

        private static string Battery(HWAPI.BatteryInfo_t b)
        {
            // An absent battery shows only "absent"; its other fields are not read.
            return b.bPresent == false ? "absent" : $"level {b.iLevel} %, life {b.iLife} min, charging {b.bCharging}, {b.dTemp:F1} C, extractible {b.bExtractible}";
        }
    }
}
