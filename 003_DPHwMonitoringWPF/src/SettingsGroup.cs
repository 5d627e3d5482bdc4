/*
 * One row of the group file: the lower-cased name, its place in layout order, and the iteration
 * count, where -1 means one per timeslot.
 */
namespace DPHwMonitoringWPF;

public class SettingsGroup
{
	public string Name { get; }

	public int Repetition { get; }

	public int Position { get; }

	public SettingsGroup(string name, int position, int repetition)
	{
		this.Name = name;
		this.Position = position;
		this.Repetition = repetition;
	}
}
