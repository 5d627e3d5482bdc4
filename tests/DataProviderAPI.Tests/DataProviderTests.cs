/*
 * Drives the data provider API, its command-line exporter and the hardware monitoring API end to
 * end, each test inside a HalHome scope. Export runs the exporter's entry point in-process and
 * returns what it printed. A test can therefore write through an IDataProvider between two runs
 * and compare the two texts. Read wraps the size query, pinned read and trim that several tests
 * repeat. The monitoring test shows the order the API needs: Start first, then settings and a
 * stream through a provider, then the probe and identification queries, and Stop last.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DataProviderAPI;
using DataProviderAPI.native;
using DPGPerformanceMonitoring;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataProviderTests
{
    /// <summary>
    /// Finds the non-public static Main by reflection and calls it with an empty argument array;
    /// anything Main throws reaches the caller wrapped in TargetInvocationException. Console.Out is
    /// process-wide, which is why the assembly attribute above turns off parallel test runs.
    /// </summary>
    private static string Export()
    {
        var main = Assembly.Load("DataProviderCLI.NET").GetType("DataProviderCLI.NET.Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        var output = new StringWriter();
        var previous = Console.Out;
        Console.SetOut(output);
        try
        {
            main.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            // Restored in finally, so a throwing Main does not leave later code writing into the
            // StringWriter.
            Console.SetOut(previous);
        }
        return output.ToString();
    }

    /// <summary>
    /// Asks for the area's maximum size, reads into a buffer that large and returns only the first
    /// size bytes the provider reports. For example, a 16-byte maximum with nothing stored gives an
    /// empty array. Both calls must return true or the test fails here.
    /// </summary>
    private static unsafe byte[] Read(IDataProvider dp, DPAPI_SystemInfo.SystemInfoId id)
    {
        uint sizeMax = 0, size = 0;
        Assert.True(dp.GetSystemInfoSizeMax(id, ref sizeMax));
        var bytes = new byte[sizeMax];
        // Pinned so the pointer handed to the provider stays valid while it writes into the array.
        fixed (byte* p = bytes)
        {
            Assert.True(dp.ReadSystemInfo(id, p, sizeMax, ref size));
        }
        return bytes.Take((int)size).ToArray();
    }

    [Fact]
    public unsafe void CliExportsBothItemsAndShowsWrittenBytesOnNextRun()
    {
        using (new HalHome())
        {
            // The first run must report the unique device id as available with 16 bytes, and the
            // bluetooth state as empty.
            string first = Export();
            Assert.Contains("systemInfoId =SYSTEM_INFO_UNIQUE_DEVICE_ID  available=True", first);
            Assert.Contains("systemInfoId =SYSTEM_INFO_UNIQUE_DEVICE_ID  sizeMax=16", first);
            Assert.Contains("Read systemInfoId =SYSTEM_INFO_UNIQUE_DEVICE_ID  size=16", first);
            Assert.Contains("Read systemInfoId =SYSTEM_INFO_BLUETOOTH_STATE  size=0", first);

            using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
            {
                // Two bytes are written through a provider that is disposed before the second
                // export runs.
                byte[] state = { 0x01, 0xAB };
                fixed (byte* p = state)
                {
                    Assert.True(dp.WriteSystemInfo(DPAPI_SystemInfo.SystemInfoId.SYSTEM_INFO_BLUETOOTH_STATE, p, 2));
                }
            }

            string second = Export();
            Assert.Contains("Read systemInfoId =SYSTEM_INFO_BLUETOOTH_STATE  size=2", second);
            // The exporter prints each byte in hex without zero padding, so 0x01 0xAB shows as "1
            // AB " at the very end of the output.
            Assert.EndsWith("1 AB ", second);
            // the unique id (printed before the bluetooth state) is made once and kept
            string bluetooth = "systemInfoId =SYSTEM_INFO_BLUETOOTH_STATE";
            Assert.Equal(first.Substring(0, first.IndexOf(bluetooth)), second.Substring(0, second.IndexOf(bluetooth)));
        }
    }

    [Fact]
    public unsafe void SystemInfoAreaIsWrittenReadBackAndBoundedBySizeMax()
    {
        using (new HalHome())
        using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
        {
            // The serial-number area must already be available in a fresh home.
            var id = DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_SystemSN;
            bool available = false;
            Assert.True(dp.IsSystemInfoAvailable(id, ref available));
            Assert.True(available);
            byte[] sn = System.Text.Encoding.ASCII.GetBytes("SN-0042");
            // The 33-byte write must be refused as larger than the area allows, while the 7-byte
            // serial written just before stays stored, as the read-back then checks.
            byte[] tooLong = new byte[33];
            fixed (byte* p = sn)
            fixed (byte* q = tooLong)
            {
                Assert.True(dp.WriteSystemInfo(id, p, (uint)sn.Length));
                Assert.False(dp.WriteSystemInfo(id, q, (uint)tooLong.Length));
            }
            Assert.Equal(sn, Read(dp, id));

            // A 4-byte buffer is smaller than the 7 stored bytes, so the read must fail rather
            // than return part of them.
            uint size = 0;
            byte[] small = new byte[4];
            fixed (byte* p = small)
            {
                Assert.False(dp.ReadSystemInfo(id, p, 4, ref size));
            }
        }
    }

    [Fact]
    public void FlashSlotIsUpdatedCheckedReadAndErased()
    {
        using (new HalHome())
        using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
        {
            string info = Path.Combine(AppContext.BaseDirectory, "firmware", "APP_2.0.info");
            string bin = Path.Combine(AppContext.BaseDirectory, "firmware", "APP_2.0.bin");
            // The layout has three firmware groups; group 1 is named APP and group 0 is not
            // bootable.
            Assert.Equal(3, dp.GetFlashFwGroupCount());
            Assert.Equal("APP", dp.GetFlashFwGroupName(1));
            Assert.False(dp.IsFlashFwGroupBootable(0));

            // CheckSlot returns true on the empty slot, false once UpdateSlot has written this
            // image, and true again after EraseSlot.
            Assert.True(dp.CheckSlot(1, 2, info, bin));
            Assert.True(dp.GetUpdateSlotDuration(1, 2, info, bin) > 0);
            Assert.True(dp.UpdateSlot(1, 2, info, bin));
            Assert.False(dp.CheckSlot(1, 2, info, bin));

            IFwInfo fw = dp.GetFwInfo(1, 2);
            Assert.True(fw.BitstreamAvailable);
            Assert.Equal("APP", fw.CategoryName);
            Assert.Equal(2, fw.Version);
            Assert.Equal("APP - 0x6955B900", fw.ToString());
            // The dump spans the whole slot: its first 9000 bytes must equal the image file and
            // every later byte must read 0xFF.
            byte[] dump = dp.GetFlashSlotDataDump(1, 2);
            Assert.Equal(File.ReadAllBytes(bin), dump.Take(9000));
            Assert.All(dump.Skip(9000), b => Assert.Equal(0xFF, b));

            // Programming from slot 2 makes it the current firmware slot; after the erase,
            // programming the same slot must fail.
            Assert.True(dp.ProgramFPGA(1, 2));
            Assert.Equal(2, dp.GetCurrentFwInfo().SlotIdx);

            Assert.True(dp.EraseSlot(1, 2));
            Assert.False(dp.GetFwInfo(1, 2).BitstreamAvailable);
            Assert.False(dp.ProgramFPGA(1, 2));
            Assert.True(dp.CheckSlot(1, 2, info, bin));
        }
    }

    [Fact]
    public unsafe void MonitoringGivesProbesSettingsAndIdentificationAfterStart()
    {
        // Start must succeed first; before any settings arrive, there are no current settings and
        // recording is off.
        using (var home = new HalHome())
        {
            var api = new DPHwMonitoringApi();
            Assert.True(api.Start());
            try
            {
                Assert.Null(api.GetCurrentSettings());
                Assert.False(api.IsRecordingEnabled());

                // The home's own settings file is sent through a separate provider.
                byte[] settings = File.ReadAllBytes(Path.Combine(home.Folder, "fw", "HALSettings.bin"));
                using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
                {
                    fixed (byte* p = settings)
                    {
                        Assert.True(dp.UpdateSettings(p, (uint)settings.Length, null, 0));
                    }
                    // Recording must read as enabled while the 16 KiB stream is open.
                    byte* ring = dp.CreateBuffer(1024 * 16);
                    Assert.True(dp.BeginStream(ring, 1024 * 16));
                    Assert.True(api.IsRecordingEnabled());
                    Assert.True(dp.EndStream());
                    dp.FreeBuffer(ring);
                }

                // After that provider is disposed, the monitor still returns exactly the settings
                // bytes that were sent. Exactly one probe carries a string value, the running
                // firmware name.
                Assert.Equal(settings, api.GetCurrentSettings());
                var probes = api.GetProbes();
                Assert.Contains(probes, p => p.tcLocation == "Acquisition" && p.eUnit == DPHwMonitoringApi.ProbeUnit_e.Boolean);
                var firmware = probes.Single(p => p.eUnit == DPHwMonitoringApi.ProbeUnit_e.String);
                Assert.True(firmware.valid);
                Assert.Equal("APP slot 0", firmware.tcStrValue);

                var identification = api.GetIdentification().Value;
                Assert.Equal(Path.Combine(home.Folder, "fw"), identification.fwRoot);
                Assert.Equal(Path.Combine(home.Folder, "platform"), identification.platformRoot);
            }
            finally
            {
                // Runs even when an assertion fails, so the monitor is not left started.
                api.Stop();
            }
        }
    }

    [Fact]
    public void ProviderNeedsAnExistingHalHome()
    {
        // An unset home and a folder that does not exist both make the factory throw; with the
        // missing folder, monitoring Start returns false.
        HalHome.Set(null);
        Assert.Throws<Exception>(() => DataProviderFactory.CreateDataProvider());
        HalHome.Set(Path.Combine(Path.GetTempPath(), "no_such_hal_home"));
        Assert.Throws<Exception>(() => DataProviderFactory.CreateDataProvider());
        Assert.False(new DPHwMonitoringApi().Start());
        // Left unset for the tests that follow.
        HalHome.Set(null);
    }

    [Fact]
    public void MonitoringCallsFailBeforeStart()
    {
        // Without Start, the query calls return null, while IsRecordingEnabled throws instead.
        var api = new DPHwMonitoringApi();
        Assert.Null(api.GetProbes());
        Assert.Null(api.GetCurrentSettings());
        Assert.Null(api.GetIdentification());
        Assert.Throws<Exception>(() => api.IsRecordingEnabled());
    }
}
