/*
 * Each test builds a fresh Monitoring fixture: a temporary HAL home with the monitoring API
 * started. The tests then check how ProbeManager lists, decodes and selects probes, and how
 * GroupGenerator and MappingManager lay out groups.csv and settings.csv. They also check the
 * messages thrown for malformed CSV lines. Tests in this assembly run one at a time, so two
 * fixtures never exist at once.
 */
using DataProviderAPI;
using DPGPerformanceMonitoring;
using DPHwMonitoringWPF;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MonitoringTests
{
	/// <summary>
	/// A fresh HAL home with the monitoring API started, as App starts it before MainWindow builds
	/// its ProbeManager.
	/// </summary>
	private sealed class Monitoring : IDisposable
	{
		private readonly DPHwMonitoringApi _api = new();

		public HalHome Home { get; } = new();

		public Monitoring()
		{
			// MappingManager opens fwRoot + "\\groups.csv" and fwRoot + "\\settings.csv"; on Linux
			// these name the files "fw\groups.csv" and "fw\settings.csv" in the folder above fw, so
			// the firmware root's two files are laid out there too.
			foreach (string name in new[] { "groups.csv", "settings.csv" })
			{
				File.Copy(Path.Combine(Home.Folder, "fw", name), Path.Combine(Home.Folder, "fw\\" + name));
			}
			// The API must start before any test body runs; a failed start fails the test in its
			// setup.
			Assert.True(_api.Start());
		}

		public string Fw(string name) => Path.Combine(Home.Folder, "fw", name);

		public void Dispose()
		{
			// Teardown runs in reverse of setup: the API stops before its home folder is removed.
			_api.Stop();
			Home.Dispose();
		}
	}

	/// <summary>
	/// Null, 0 and negative values count as invalid; a double such as 0.4 converts to 0 and is
	/// invalid too, and a non-numeric string makes Convert throw.
	/// </summary>
	private static readonly Func<object, bool> ValidIfNotZero = value => value != null && Convert.ToInt32(value) > 0;

	[Fact]
	public unsafe void ProbeListShowsDeviceProbesThenSettingProbesDecodedFromTheSentSettings()
	{
		using var monitoring = new Monitoring();
		byte[] settings = File.ReadAllBytes(monitoring.Fw("HALSettings.bin"));
		using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
		{
			fixed (byte* p = settings)
			{
				// The snapshot is sent before the ProbeManager exists, so the setting probes below
				// decode these bytes.
				Assert.True(dp.UpdateSettings(p, (uint)settings.Length, null, 0));
			}
		}

		// as MainWindow.Window_Loaded and initializeProbesSetting build the list
		var manager = new ProbeManager();
		var probes = manager.GetProbes();
		var mapping = manager.GetMappingManager();
		manager.AddSettingProbe(mapping.CreateProbeSetting("setting_static", "c_timer_soft", ValidIfNotZero, "Settings: c_timer_soft"));
		var tsn = mapping.CreateProbeSetting("setting_dynamic", "sq_tfm_seq_tsn", ValidIfNotZero, "Settings: sq_tfm_seq_tsn #0");
		manager.AddSettingProbe(tsn);
		// Its validity function ignores the probe's own value and follows tsn.Valid.
		manager.AddSettingProbe(mapping.CreateProbeSetting("setting_dynamic", "sq_prf_value", tsn, value => tsn.Valid, "AcqInfo - Salvo TFM #0: Shot PRF (Settings: sq_prf_value)"));
		manager.UpdateProbes();

		// The device probes come first, then the setting probes in the order they were added.
		Assert.Equal(new[]
		{
			"Acquisition - Running", "Acquisition - Frames written", "Ring buffer - Fill", "Ring buffer - Data waiting",
			"Firmware - Current slot", "Settings: c_timer_soft", "Settings: sq_tfm_seq_tsn #0",
			"AcqInfo - Salvo TFM #0: Shot PRF (Settings: sq_prf_value)"
		}, probes.Select(probe => probe.Name));
		Assert.False(Assert.IsType<bool>(probes[0].Value));
		// Data waiting is a long in bytes, and it is 0 because nothing is being acquired.
		Assert.Equal(0L, probes[3].Value);
		Assert.Equal("B", probes[3].Unit);
		Assert.Equal("APP slot 0", probes[4].Value);
		Assert.Equal(30, probes[5].Value);
		Assert.Equal("ms", probes[5].Unit);
		Assert.Equal(2, probes[6].Value);
		// the TFM probe reads iteration 2 - 1 of sq_prf_value (25000) as 100 MHz / x
		Assert.True(probes[7].Valid);
		// Expected text comes from ToString("F2") under the current culture, so the decimal
		// separator matches the probe's formatting.
		Assert.Equal(4000.0.ToString("F2"), probes[7].Value);
		Assert.Equal("Hz", probes[7].Unit);
		Assert.False(manager.IsRecordingEnabled());
	}

	[Fact]
	public void SelectionIsRestoredByNamesIgnoringCase()
	{
		using var monitoring = new Monitoring();
		var manager = new ProbeManager();
		manager.GetProbes();
		var mapping = manager.GetMappingManager();
		manager.AddSettingProbe(mapping.CreateProbeSetting("setting_static", "c_timer_soft", ValidIfNotZero, "Settings: c_timer_soft"));
		manager.AddSettingProbe(mapping.CreateProbeSetting("setting_static", "hv_pulse_voltage_conv", ValidIfNotZero, "Settings: hv_pulse_voltage_conv"));

		// names as FilterConfig.ConvertToProbeNames splits "A£B£": a trailing empty name
		manager.ReinitializeSelection(new[] { "settings: C_TIMER_SOFT", "Acquisition - Running", "" });
		Assert.Equal(new[] { "Acquisition - Running", "Settings: c_timer_soft" }, manager.GetSelectedProbes().Select(probe => probe.Name));

		// A second call replaces the earlier selection instead of adding to it.
		manager.ReinitializeSelection(new[] { "Settings: hv_pulse_voltage_conv", "" });
		Assert.Equal(new[] { "Settings: hv_pulse_voltage_conv" }, manager.GetSelectedProbes().Select(probe => probe.Name));
	}

	[Fact]
	public void GroupsAndIterationsArePlacedOneAfterAnother()
	{
		using var monitoring = new Monitoring();
		var generator = new GroupGenerator(new FileInfo(monitoring.Fw("groups.csv")), new FileInfo(monitoring.Fw("settings.csv")));
		Assert.Equal(new[] { "header", "setting_static", "setting_dynamic" }, generator.Groups.Select(group => group.MappingGroup.Name));
		// Each group starts where the previous one ends: header 0 + 12 = 12, setting_static 12 +
		// 24 = 36.
		Assert.Equal(new[] { 0, 12, 36 }, generator.Groups.Select(group => group.PositionOfFirstIteration));
		Assert.Equal(new[] { 12, 24, 64 }, generator.Groups.Select(group => group.SizeInBytes));

		var manager = new MappingManager();
		// setting_static starts at 12, so this field sits 4 bytes into the group.
		Assert.Equal(16, manager.GetMapping("setting_static", "hv_pulse_voltage_conv").GlobalOffsetInBytes);
		// setting_dynamic has an iteration stride of 8 bytes: 40 + 7 * 8 = 96, and that 4-byte
		// word ends at 100 = 36 + 64, the end of the group.
		Assert.Equal(new[] { 40, 48, 96 }, new[] { 0, 1, 7 }.Select(i => manager.GetMapping("setting_dynamic", "sq_prf_value", i).GlobalOffsetInBytes));
		var gain = manager.GetMapping("setting_dynamic", "sq_gain", 1);
		// Iteration 1 starts at 36 + 8 = 44, and sq_gain is the 8 bits starting at bit 8 of it.
		Assert.Equal((44, 8, 8), (gain.GlobalOffsetInBytes, gain.OffsetInBits, gain.NbBits));
	}

	[Fact]
	public void SettingProbeReadsTheLastWordOfTheSnapshotThroughThePrfFormula()
	{
		using var monitoring = new Monitoring();
		byte[] settings = File.ReadAllBytes(monitoring.Fw("HALSettings.bin"));
		var probe = new MappingManager().CreateProbeSetting("setting_dynamic", "sq_prf_value", 7, ValidIfNotZero, "Settings: sq_prf_value #7");

		probe.UpdateValue(settings);

		Assert.Equal(settings.Length - 4, probe.Mapping!.GlobalOffsetInBytes);
		Assert.True(probe.Valid);
		// The word at iteration 7 holds 12500, and 100,000,000 / 12500 gives 8000.00.
		Assert.Equal((100.0 * 1000 * 1000 / 12500).ToString("F2"), probe.Value);
	}

	[Fact]
	public void MappingGroupThatGroupsCsvDoesNotPlaceIsLeftOut()
	{
		using var monitoring = new Monitoring();
		// This writes the backslash-named copy that MappingManager opens. setting_dynamic is not
		// listed, yet setting_static still starts at 12.
		File.WriteAllText(Path.Combine(monitoring.Home.Folder, "fw\\groups.csv"), "header;0;1\nsetting_static;1;1\n");

		var manager = new MappingManager();

		Assert.Equal(12, manager.GetMapping("setting_static", "c_timer_soft").GlobalOffsetInBytes);
	}

	[Theory]
	[InlineData("header;0\n", "Invalid line with 2 tokens, expected 3.")]
	[InlineData("# no group\n\n", "No group found!")]
	[InlineData("header;0;1\nsetting_static;2;1\n", "; Invalid position")]
	[InlineData("header;0;1\nsetting_static;0;1\nsetting_dynamic;2;8\n", "groups.csv\"")]
	[InlineData("header;0;1\nsetting_static;1;-1\nsetting_dynamic;2;8\n", "can use -1 as repeatition value")]
	public void InvalidGroupsCsvIsRejected(string groups, string message)
	{
		using var monitoring = new Monitoring();
		// GroupGenerator is given the path under fw directly, so here that file is overwritten,
		// not the backslash-named copy.
		File.WriteAllText(monitoring.Fw("groups.csv"), groups);

		var error = Assert.Throws<Exception>(() => new GroupGenerator(new FileInfo(monitoring.Fw("groups.csv")), new FileInfo(monitoring.Fw("settings.csv"))));

		// Each case breaks groups.csv in one way, and only the end of the thrown message is
		// compared.
		Assert.EndsWith(message, error.Message);
	}

	[Theory]
	[InlineData("magic;32;0;header;unsigned\n", "Invalid line with 5 tokens, expected at least 6.")]
	[InlineData("magic;32;0;header;unsigned;0\nMAGIC;16;0;setting_static;unsigned;0\n", "<magic> is not unique in the group <setting_static>")]
	public void InvalidSettingsCsvIsRejected(string settings, string message)
	{
		using var monitoring = new Monitoring();
		File.WriteAllText(monitoring.Fw("settings.csv"), settings);

		var error = Assert.Throws<Exception>(() => new GroupGenerator(new FileInfo(monitoring.Fw("groups.csv")), new FileInfo(monitoring.Fw("settings.csv"))));

		// magic and MAGIC sit in different groups yet clash, so the uniqueness check spans groups
		// and ignores case.
		Assert.EndsWith(message, error.Message);
	}
}
