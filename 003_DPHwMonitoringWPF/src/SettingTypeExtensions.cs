/*
 * Maps the type text of the settings CSV to SettingType.
 */
using System.Collections.Generic;

namespace DPHwMonitoringWPF;

public static class SettingTypeExtensions
{
	private static readonly Dictionary<string, SettingType> typeMap = new()
	{
		{ "unsigned", SettingType.Unsigned },
		{ "signed", SettingType.Signed },
		{ "float", SettingType.Float },
		{ "flags", SettingType.Flags }
	};

	/// <summary>
	/// Keys are lower-case and matched exactly, so "Signed" or an unknown word throws
	/// KeyNotFoundException.
	/// </summary>
	public static SettingType FromString(string value)
	{
		return typeMap[value];
	}
}
