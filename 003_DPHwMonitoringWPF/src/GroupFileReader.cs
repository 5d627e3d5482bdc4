/*
 * Reads the group description CSV, where each line is name;position;repetition, and stores the
 * groups in an array indexed by position. Blank lines and lines starting with # are skipped. The
 * constructor does all the work. It throws if the file cannot be read, if it holds no group, or if
 * the positions do not fill 0 to count minus one.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DPHwMonitoringWPF;

public class GroupFileReader
{
	private readonly SettingsGroup[] settingsGroups;

	public GroupFileReader(string pathToCsvFile)
	{
		var groupsList = new List<SettingsGroup>();
		try
		{
			using var fileReader = new StreamReader(pathToCsvFile);
			while (true)
			{
				var line = fileReader.ReadLine();
				if (line == null)
				{
					break;
				}

				if (string.IsNullOrEmpty(line) || line.StartsWith("#"))
					continue;
				groupsList.Add(CreateSettingsGroup(line));
			}
		}
		catch (IOException e)
		{
			throw new Exception("Failed to read the CSV file", e);
		}

		var nbGroup = groupsList.Count;
		if (nbGroup == 0)
		{
			throw new Exception("Invalid group description file \"" + pathToCsvFile + "\". No group found!");
		}

		this.settingsGroups = new SettingsGroup[nbGroup];
		try
		{
			foreach (var group in groupsList)
			{
				// Position is used as the array index, so it must lie in 0..count-1; any other
				// value raises IndexOutOfRangeException, which is rethrown with the file name.
				this.settingsGroups[group.Position] = group;
			}
		}
		catch (IndexOutOfRangeException e)
		{
			throw new Exception("Invalid group description file \"" + pathToCsvFile + "\"; Invalid position", e);
		}

		// Two lines with the same position leave another slot null, e.g. positions 0, 0, 2 on
		// three lines leave slot 1 empty and fail here.
		for (var idx = 0; idx < nbGroup; idx++)
		{
			if (this.settingsGroups[idx] == null)
			{
				throw new Exception("Invalid group description file \"" + pathToCsvFile + "\"");
			}
		}
	}

	public SettingsGroup[] GetGroups()
	{
		return this.settingsGroups;
	}

	private static SettingsGroup CreateSettingsGroup(string line)
	{
		var tokens = line.Split(';');
		if (tokens.Length != 3)
		{
			throw new Exception($"Invalid line with {tokens.Length} tokens, expected 3.");
		}

		// Names are lower-cased, and GroupGenerator compares them exactly with the lower-cased
		// group names from the settings file.
		var name = tokens[0].ToLower();
		var position = int.Parse(tokens[1]);
		var repetition = int.Parse(tokens[2]);

		return new SettingsGroup(name, position, repetition);
	}
}
