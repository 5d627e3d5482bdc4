/*
 * Wraps one hardware probe record from the monitoring API for display, exposing its validity,
 * name, unit and value. UpdateValue copies fresh readings into the wrapped record and raises
 * change notifications. Value and Unit cannot be set.
 */
using System;
using DPGPerformanceMonitoring;

namespace DPHwMonitoringWPF;

public class Probe : ProbeBase
{
	private DPHwMonitoringApi._Probe _source;

	public Probe(DPHwMonitoringApi._Probe source)
	{
		_source = source;
	}

	public override bool Valid => _source.valid;

	public override string Name => _source.tcLocation + " - " + _source.tcDescription;

	public override object Value
	{
		get => GetValue();

		set => throw new NotImplementedException();
	}

	public void UpdateValue(DPHwMonitoringApi._Probe source)
	{
		// The unit of the stored record decides which field is copied: the text for string probes,
		// the numeric reading for all other units.
		switch (this._source.eUnit)
		{
			case DPHwMonitoringApi.ProbeUnit_e.String:
				this._source.tcStrValue = source.tcStrValue;
				break;

			default:
				this._source.curValue = source.curValue;
				break;
		}

		this._source.valid = source.valid;
		OnPropertyChanged(nameof(Value));
		OnPropertyChanged(nameof(Valid));
	}

	public override string Unit
	{
		get => DPHwMonitoringApi.toString(_source.eUnit);

		set => throw new NotImplementedException();
	}

	private object GetValue()
	{
		switch (this._source.eUnit)
		{
			case DPHwMonitoringApi.ProbeUnit_e.Boolean:
				// Any reading other than zero is reported as true.
				return !(System.Math.Abs(this._source.curValue - 0.0f) < float.Epsilon);
			case DPHwMonitoringApi.ProbeUnit_e.String:
				return this._source.tcStrValue;
			case DPHwMonitoringApi.ProbeUnit_e.Byte:
				// Byte readings drop their fraction.
				return (long)this._source.curValue;
			default:
				// Other units give text with two decimals, e.g. 3.14159 gives "3.14", using the
				// current culture's separator.
				return this._source.curValue.ToString("F2");
		}
	}
}
