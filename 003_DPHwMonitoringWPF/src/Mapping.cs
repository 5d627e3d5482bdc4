/*
 * Describes where one setting field sits: its byte offset within an iteration, its bit offset and
 * width within that word, and its type.
 */
namespace DPHwMonitoringWPF;

public class Mapping
{
	public string ParamName { get; }
	public int OffsetInBytes { get; }
	public byte OffsetInBits { get; }
	public byte NbBits { get; }
	public SettingType Type { get; }

	public int GlobalOffsetInBytes { get; }

	public Mapping(string paramName, int offsetInBytes, byte offsetInBits, byte nbBits, SettingType type)
	{
		this.ParamName = paramName;
		this.OffsetInBytes = offsetInBytes;
		this.OffsetInBits = offsetInBits;
		this.NbBits = nbBits;
		this.Type = type;
	}

	/// <summary>
	/// Copy that also carries an absolute offset into the settings bytes; the five-argument
	/// constructor leaves GlobalOffsetInBytes at 0.
	/// </summary>
	public Mapping(Mapping src, int globalOffsetInBytes) : this(src.ParamName, src.OffsetInBytes, src.OffsetInBits, src.NbBits, src.Type)
	{
		this.GlobalOffsetInBytes = globalOffsetInBytes;
	}

	public override string ToString()
	{
		return $"ParamName: {ParamName}, OffsetInBytes: {OffsetInBytes}, OffsetInBits: {OffsetInBits}, NbBits: {NbBits}, Type: {Type}, GlobalOffsetInBytes: {GlobalOffsetInBytes}";
	}
}
