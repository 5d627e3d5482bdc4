/*
 * Keeps the probe list shown to the user: hardware probes read from the monitoring API, followed
 * by setting probes decoded from the current settings bytes. UpdateProbes refreshes the mapping
 * first, then the setting values, then the hardware readings. Selection is tracked by name on the
 * combined list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DPGPerformanceMonitoring;

namespace DPHwMonitoringWPF;

internal class ProbeManager
{
	private readonly DPHwMonitoringApi _dpapi = new();
	private readonly MappingManager _mappingManager = new();
	private readonly ObservableCollection<Probe> _probes = [];
	private readonly ObservableCollection<IProbe> _settingProbes = [];
	private readonly ObservableCollection<IProbe> _allProbes = [];
	private byte[] _currentSettings;

	/// <summary>
	/// Rebuilds the combined list with hardware probes first and setting probes after them.
	/// </summary>
	public ObservableCollection<IProbe> GetProbes()
	{
		_allProbes.Clear();
		foreach (IProbe probe in GetDpProbes())
		{
			_allProbes.Add(probe);
		}

		foreach (IProbe probe in _settingProbes)
		{
			_allProbes.Add(probe);
		}

		return _allProbes;
	}

	public void AddSettingProbe(ProbeSetting probe)
	{
		if (probe == null)
		{
			return;
		}

		_settingProbes.Add(probe);
		_allProbes.Add(probe);
	}

	private ObservableCollection<Probe> GetDpProbes()
	{
		DPHwMonitoringApi._Probe[] probeData = _dpapi.GetProbes();
		bool allObs = false;
		// A change in probe count rebuilds the list; otherwise each slot gets a new wrapper in
		// place.
		if (_probes.Count != probeData.Length)
		{
			allObs = true;
			_probes.Clear();
		}

		for (int probeIdx = 0; probeIdx < probeData.Length; probeIdx += 1)
		{
			if (allObs)
			{
				_probes.Add(new Probe(probeData[probeIdx]));
			}
			else
			{
				_probes[probeIdx] = new Probe(probeData[probeIdx]);
			}
		}

		return _probes;
	}

	/// <summary>
	/// The mapping is updated first, so setting probes read against the current firmware layout.
	/// </summary>
	public void UpdateProbes()
	{
		_mappingManager.UpdateMapping();
		UpdateSettingProbes();
		UpdateDpProbes();
	}

	private void UpdateDpProbes()
	{
		DPHwMonitoringApi._Probe[] probeData = _dpapi.GetProbes();
		// If the count changed, the whole combined list is rebuilt. Otherwise readings go into the
		// existing wrappers position by position, which relies on the API returning probes in the
		// same order.
		if (probeData.Length != _probes.Count)
		{
			GetProbes();
		}
		else
		{
			using var probesIter = _probes.GetEnumerator();
			foreach (DPHwMonitoringApi._Probe probeDatum in probeData)
			{
				probesIter.MoveNext();
				probesIter.Current.UpdateValue(probeDatum);
			}
		}
	}

	private void UpdateSettingProbes()
	{
		_currentSettings = _dpapi.GetCurrentSettings();
		foreach (IProbe probe in _settingProbes)
		{
			// When the API returns no settings bytes, every setting probe's value is cleared.
			if (_currentSettings == null)
			{
				(probe as ProbeSetting)?.ClearValue();
			}
			else
			{
				(probe as ProbeSetting)?.UpdateValue(_currentSettings);
			}
		}
	}

	public bool IsRecordingEnabled()
	{
		return _dpapi.IsRecordingEnabled();
	}

	public void ClearSelection()
	{
		foreach (IProbe probe in _allProbes)
		{
			if (probe != null)
				probe.Selected = false;
		}
	}

	public void SelectProbe(string probeName)
	{
		// Only the first probe whose name matches, ignoring case, gets selected.
		foreach (IProbe probe in _allProbes)
		{
			if (probe == null || probe.Name.Equals(probeName, StringComparison.InvariantCultureIgnoreCase))
			{
				if (probe != null)
					probe.Selected = true;
				break;
			}
		}
	}

	public IEnumerable<IProbe> GetSelectedProbes()
	{
		// The filter is deferred, so the result reflects the selection at the time it is
		// enumerated.
		return _allProbes.AsQueryable().Where(probe => probe != null && probe.Selected);
	}

	public void ReinitializeSelection(string[] probeNames)
	{
		ClearSelection();
		foreach (var probeName in probeNames)
		{
			SelectProbe(probeName);
		}
	}

	public MappingManager GetMappingManager()
	{
		return _mappingManager;
	}
}
