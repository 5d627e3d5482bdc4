/*
 * Builds the byte layout of all settings groups from two CSV files: the group file gives order and
 * repetition, and the settings file gives each group's fields. The constructor reads both files
 * and turns each settings-file group into a MappingGroup with per-field byte offsets. It then
 * places the groups named in the group file one after another, each repeated its repetition count.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DPHwMonitoringWPF;

public class GroupGenerator : IGroupGenerator
{
	private readonly FileInfo settingsGroupCsv;
	private readonly FileInfo settingsCsv;
	private readonly SettingsGroup[] settingsGroup;
	private readonly List<MappingGroup> mappingGroup;

	private readonly Group[] groups;

	public GroupGenerator(FileInfo settingsGroupCsv, FileInfo settingsCsv)
	{
		this.settingsGroupCsv = settingsGroupCsv;
		this.settingsCsv = settingsCsv;
		this.settingsGroup = new GroupFileReader(this.settingsGroupCsv.FullName).GetGroups();
		this.mappingGroup = CreateMappingGroupList();
		// Runs after both lists exist, since BuildGroups matches them by name; one timeslot is
		// passed, so the dynamic group gets one iteration.
		this.groups = this.BuildGroups(1);
	}

	public Group[] Groups => this.groups;

	private List<MappingGroup> CreateMappingGroupList()
	{
		var mappingGroups = new List<MappingGroup>();
		var mappingReader = new MappingFileReader(this.settingsCsv.FullName);
		try
		{
			mappingReader.Initialize();
		}
		catch (IOException e)
		{
			throw new Exception("Failed to initialize mapping configuration", e);
		}

		foreach (var groupName in mappingReader.GetGroupName())
		{
			if (groupName == null)
				continue;
			var entries = mappingReader.GetEntries()[groupName];
			var mappingGroup = new MappingGroup(groupName);
			var offset = 0;
			bool first = true;
			if (entries != null)
				foreach (var entry in entries)
				{
					// A field with bit offset 0 starts a new 4-byte word, so fields a, b (bit 8),
					// c (bit 0) get byte offsets 0, 0, 4; the first field stays at 0.
					if (!first && entry.OffsetBits == 0)
					{
						offset += 4; // there is space between two consecutive bit fields if associated to different setting
					}

					var mapping = new Mapping(entry.ParamName, offset, entry.OffsetBits, entry.NbBits, entry.Type);
					first = false;
					mappingGroup.Add(mapping);
					// we don't increment the offset as it is automatically incremented at the next new setting
				}

			mappingGroups.Add(mappingGroup);
		}

		return mappingGroups;
	}

	public List<MappingGroup> GetMappingGroups()
	{
		return this.mappingGroup;
	}

	public SettingsGroup[] GetSettingsGroups()
	{
		return this.settingsGroup;
	}

	/// <summary>
	/// Walks the settings groups in position order and gives each one the running byte offset; a
	/// settings group with no mapping group of the same name is skipped.
	/// </summary>
	private Group[] BuildGroups(int nbTimeslot)
	{
		// Mapping groups that no settings group names leave trailing slots, which are not returned.
		var groups = new Group[this.mappingGroup.Count];
		var index = 0;
		var offset = 0;

		foreach (var settingsGroup in this.settingsGroup)
		{
			foreach (var mappingGroup in this.mappingGroup)
			{
				if (!settingsGroup.Name.Equals(mappingGroup.Name)) continue;
				var nbIteration = settingsGroup.Repetition;
				// -1 means one iteration per timeslot and is accepted only for the dynamic group;
				// any other group with -1 aborts construction.
				if (nbIteration == -1)
				{
					if (settingsGroup.Name.Equals("setting_dynamic"))
					{
						nbIteration = nbTimeslot;
					}
					else
					{
						throw new Exception("Only SETTING_DYNAMIC group can use -1 as repeatition value");
					}
				}

				var grp = new Group(mappingGroup, offset, nbIteration);
				// The next group starts after all iterations of this one, e.g. an 8-byte layout
				// repeated 2 times moves the offset from 0 to 16.
				offset += mappingGroup.GetIterationSizeInBytes() * nbIteration;
				groups[index++] = grp;
				break;
			}
		}

		return groups[..index];
	}
}
