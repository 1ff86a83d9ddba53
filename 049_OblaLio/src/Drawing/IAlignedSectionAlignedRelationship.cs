namespace OblaLio.Drawing
{
	/// <summary>
	/// A placement relationship that keeps an aligned section view aligned with its determinant view (AlignedSectionAlignedRelationship).
	/// </summary>
	public interface IAlignedSectionAlignedRelationship : IAlignedPlacementRelationship
	{
	}
}
