/*
 * Resolves a setting name and iteration to an absolute byte offset in the firmware's settings
 * layout, and builds setting probes that look up their mapping lazily. The layout comes from
 * groups.csv and settings.csv under the firmware root that the monitoring API reports.
 * UpdateMapping reloads the layout when that root changes and empties the cache of resolved
 * mappings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DPGPerformanceMonitoring;

namespace DPHwMonitoringWPF;

internal class MappingManager
{
	private readonly DPHwMonitoringApi _dpapi = new();
	/// <summary>
	/// Cache keyed by group name, then setting name, then iteration; null results are stored too.
	/// </summary>
	private readonly Dictionary<string, Dictionary<string, Dictionary<int, Mapping>>> _mappings = new();
	private string _fwRoot;
	private GroupGenerator _groupGenerator;

	public MappingManager()
	{
		UpdateMapping();
	}

	public void UpdateMapping()
	{
		var fwInfo = _dpapi.GetIdentification();
		if (fwInfo != null)
		{
			var fwRoot = fwInfo.Value.fwRoot;
			// Reloads on first use, or when the root path differs ignoring case.
			if (_groupGenerator == null || !fwRoot.Equals(_fwRoot, StringComparison.InvariantCultureIgnoreCase))
			{
				_fwRoot = fwRoot;
				_groupGenerator = new GroupGenerator(new FileInfo(fwRoot + "\\groups.csv"),
					new FileInfo(fwRoot + "\\settings.csv"));
				_mappings.Clear();
			}
		}
		else
		{
			// Without identification, every GetMapping and CreateProbeSetting call returns null
			// until a later update finds the firmware.
			_groupGenerator = null;
		}
	}

	public Mapping GetMapping(string groupName, string settingName, int iteration = 0)
	{
		// An iteration of int.MaxValue always gives null.
		if (_groupGenerator == null || iteration == int.MaxValue)
			return null;
		if (!_mappings.ContainsKey(groupName))
		{
			_mappings[groupName] = new Dictionary<string, Dictionary<int, Mapping>>();
		}

		if (!_mappings[groupName].ContainsKey(settingName))
		{
			_mappings[groupName][settingName] = new Dictionary<int, Mapping>();
		}

		if (_mappings[groupName][settingName].ContainsKey(iteration))
		{
			return _mappings[groupName][settingName][iteration];
		}

		Group[] groups = _groupGenerator.Groups;
		var groupsOffset = 0;
		// If several groups match, the last one's start wins; if none match, the start stays 0.
		foreach (Group t in groups)
		{
			if (t.MappingGroup.Name != null && t.MappingGroup.Name.Equals(groupName, StringComparison.InvariantCultureIgnoreCase))
			{
				groupsOffset = t.PositionOfFirstIteration;
			}
		}

		Mapping mapping = null;
		List<MappingGroup> mappingGroups = _groupGenerator.GetMappingGroups();
		foreach (MappingGroup group in mappingGroups)
		{
			if (group.Name == null || !group.Name.Equals(groupName, StringComparison.InvariantCultureIgnoreCase)) continue;
			Mapping src = group.Get(settingName);
			// An unknown setting returns null without being cached, so it is looked up again on
			// the next call.
			if (src == null)
				return null;
			// Absolute offset = group start + iteration * iteration size + field offset, e.g. 16 +
			// 2 * 8 + 4 = 36.
			mapping = new Mapping(src, groupsOffset + iteration * group.GetIterationSizeInBytes() + src.OffsetInBytes);
			break;
		}

		_mappings[groupName][settingName][iteration] = mapping;

		return mapping;
	}

	/// <summary>
	/// Each overload wraps GetMapping in a lambda, so the mapping is resolved whenever the probe
	/// invokes it, against the layout current at that moment. This overload takes the iteration
	/// from getIteration applied to arg1.
	/// </summary>
	public ProbeSetting CreateProbeSetting(string groupName, string settingName, Func<ProbeSetting, int> getIteration,
		ProbeSetting arg1, Func<object, bool> isValid, string probeName)
	{
		if (_groupGenerator == null || getIteration == null || arg1 == null)
			return null;
		ProbeSetting probe = new ProbeSetting(() => GetMapping(groupName, settingName.ToLower(), getIteration(arg1)),
			probeName, isValid);
		// ReSharper disable once TooManyChainedReferences
		return InitProbeSetting(probe, settingName);
	}

	/// <summary>
	/// The other probe's value is read as a 1-based iteration, so a value of 1 maps to iteration 0.
	/// </summary>
	public ProbeSetting CreateProbeSetting(string groupName, string settingName, ProbeSetting iteration,
		Func<object, bool> isValid, string probeName)
	{
		if (_groupGenerator == null || iteration == null)
			return null;
		// ReSharper disable once TooManyChainedReferences
		ProbeSetting probe = new ProbeSetting(
			() => GetMapping(groupName, settingName.ToLower(), Convert.ToInt32(iteration.Value) - 1), probeName,
			isValid);
		return InitProbeSetting(probe, settingName);
	}

	public ProbeSetting CreateProbeSetting(string groupName, string settingName)
	{
		return CreateProbeSetting(groupName, settingName, 0, null, null);
	}

	public ProbeSetting CreateProbeSetting(string groupName, string settingName, Func<object, bool> isValid)
	{
		return CreateProbeSetting(groupName, settingName, isValid, null);
	}

	public ProbeSetting CreateProbeSetting(string groupName, string settingName, Func<object, bool> isValid,
		string probeName)
	{
		return CreateProbeSetting(groupName, settingName, 0, isValid, probeName);
	}

	public ProbeSetting CreateProbeSetting(string groupName, string settingName, int iteration,
		Func<object, bool> isValid, string probeName)
	{
		if (_groupGenerator == null)
			return null;
		// The setting name is lower-cased to match the lower-cased names from settings.csv; the
		// probe name falls back to the setting name.
		ProbeSetting probe = new ProbeSetting(() => GetMapping(groupName, settingName.ToLower(), iteration),
			probeName ?? settingName, isValid);
		return InitProbeSetting(probe, settingName);
	}

	private static ProbeSetting InitProbeSetting(ProbeSetting probe, string settingName)
	{
		if (probe == null)
			return null;
		// The setting name is compared exactly as passed, so case matters here. sq_prf_value gets
		// the formula 100e6 / x, e.g. x = 100000 reads as 1000 Hz.
		probe.Formula = settingName == "sq_prf_value" ? "100. * 1000. * 1000. / x" : probe.Formula;
		probe.Unit = settingName switch
		{
			"sq_prf_value" => "Hz",
			"c_timer_soft" => "ms",
			"c_timer_soft_display" => "ms",
			_ => probe.Unit
		};
		return probe;
	}
}
