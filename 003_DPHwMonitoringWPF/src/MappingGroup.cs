/*
 * Holds one group's field mappings keyed by parameter name and tracks the byte size of one
 * iteration of the group.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DPHwMonitoringWPF;

public class MappingGroup
{
	private readonly Dictionary<string, Mapping> _mappings;
	private int _sizeInBytes;

	public MappingGroup(string name)
	{
		this._mappings = new Dictionary<string, Mapping>();
		this.Name = name;
	}

	public string Name { get; }

	/// <summary>
	/// Each field with bit offset 0 opens a 4-byte word and adds 4 to the size, while fields packed
	/// into that word add nothing. A repeated name replaces the earlier mapping but still counts
	/// toward the size.
	/// </summary>
	public void Add(Mapping mapping)
	{
		if (mapping.OffsetInBits == 0)
		{
			this._sizeInBytes += 4;
		}

		this._mappings[mapping.ParamName] = mapping;
	}

	public Mapping Get(string paramName)
	{
		return this._mappings.GetValueOrDefault(paramName);
	}

	/// <summary>
	/// The regex matches anywhere in the name unless the pattern is anchored.
	/// </summary>
	public int CountParam(string pattern)
	{
		var count = 0;
		foreach (var paramName in this._mappings.Keys)
		{
			if (Regex.IsMatch(paramName, pattern))
			{
				count++;
			}
		}

		return count;
	}

	public int GetIterationSizeInBytes()
	{
		return this._sizeInBytes;
	}

	public IEnumerable<Mapping> GetValues()
	{
		return this._mappings.Values;
	}
}
