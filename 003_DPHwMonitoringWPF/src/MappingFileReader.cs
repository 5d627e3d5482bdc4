/*
 * Parses the settings CSV, where each line is name;bits;bit offset;group;type;default, into
 * per-group lists of entries kept in file order. The constructor only stores the path, so
 * Initialize must run before GetEntries or GetGroupName return anything. Group names are recorded
 * in the order they first appear.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DPHwMonitoringWPF;

public class MappingFileReader
{
	private readonly Dictionary<string, List<SettingEntry>> _entries;
	private readonly List<string> _groupName;
	private string pathToCsvFile;

	public MappingFileReader(string pathToCsvFile)
	{
		this.pathToCsvFile = pathToCsvFile;
		this._entries = new Dictionary<string, List<SettingEntry>>();
		this._groupName = new List<string>();
	}

	public void Initialize()
	{
		using var fileReader = new StreamReader(this.pathToCsvFile);
		List<SettingEntry> entryList = null;
		var paramNames = new HashSet<string>();
		string groupName = null;
		while (true)
		{
			var line = fileReader.ReadLine();
			if (line == null)
			{
				break;
			}

			if (line.StartsWith("#"))
				continue;
			if (string.IsNullOrEmpty(line)) continue;
			var entry = CreateEntry(line);

			// Consecutive lines of one group share the current list. When the group changes, an
			// existing list is reused, so a group split across the file is merged into one list.
			if (entry.Group != groupName)
			{
				groupName = entry.Group;
				if (groupName != null && !this._entries.TryGetValue(groupName, out entryList))
				{
					entryList = new List<SettingEntry>();
					this._entries[groupName] = entryList;
					this._groupName.Add(groupName);
				}
			}

			// The set spans the whole file, not one group, so a name that appears in any two
			// groups throws.
			if (!paramNames.Add(entry.ParamName))
			{
				throw new Exception(
					$"Invalid settings.csv file! <{entry.ParamName}> is not unique in the group <{entry.Group}>");
			}

			entryList?.Add(entry);
		}
	}

	public Dictionary<string, List<SettingEntry>> GetEntries()
	{
		return this._entries;
	}

	public List<string> GetGroupName()
	{
		return this._groupName;
	}

	private static SettingEntry CreateEntry(string line)
	{
		var tokens = line.Split(';');
		// Tokens after the sixth are ignored.
		if (tokens.Length < 6)
		{
			throw new Exception($"Invalid line with {tokens.Length} tokens, expected at least 6.");
		}

		var paramName = tokens[0].ToLower();
		// Bit count and bit offset must fit in a byte (0..255), or parsing throws.
		var nbBits = byte.Parse(tokens[1]);
		var offsetBits = byte.Parse(tokens[2]);
		var groupName = tokens[3].ToLower();
		// The type text must match a lower-case key exactly, or the lookup throws.
		var type = SettingTypeExtensions.FromString(tokens[4]);
		var defaultValue = int.Parse(tokens[5]);

		return new SettingEntry(paramName, nbBits, offsetBits, groupName, type, defaultValue);
	}

	public class SettingEntry
	{
		public SettingEntry(string paramName, byte nbBits, byte offsetBits, string group, SettingType type,
			int defaultValue)
		{
			ParamName = paramName;
			NbBits = nbBits;
			OffsetBits = offsetBits;
			Group = group;
			Type = type;
			DefaultValue = defaultValue;
		}

		public string ParamName { get; }

		public byte NbBits { get; }

		public byte OffsetBits { get; }

		public string Group { get; }

		public SettingType Type { get; }

		public int DefaultValue { get; }
	}
}
