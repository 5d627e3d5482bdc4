/*
 * Places one group in the settings byte layout. It holds the field layout, the byte offset where
 * the first iteration starts, and how many iterations follow back to back.
 */
namespace DPHwMonitoringWPF;

public class Group
{
	private readonly MappingGroup mappingGroup;
	private readonly int positionOfFirstIteration;
	private readonly int nbIteration;

	public Group(MappingGroup mappingGroup, int positionOfFirstIteration, int nbIteration)
	{
		this.mappingGroup = mappingGroup;
		this.positionOfFirstIteration = positionOfFirstIteration;
		this.nbIteration = nbIteration;
	}

	public MappingGroup MappingGroup => this.mappingGroup;

	public int CountParam(string pattern)
	{
		return this.mappingGroup.CountParam(pattern);
	}

	public int PositionOfFirstIteration => this.positionOfFirstIteration;

	public int NbIteration => this.nbIteration;

	/// <summary>
	/// All iterations together, e.g. 3 iterations of an 8-byte layout take 24 bytes.
	/// </summary>
	public int SizeInBytes => this.NbIteration * this.MappingGroup.GetIterationSizeInBytes();
}
