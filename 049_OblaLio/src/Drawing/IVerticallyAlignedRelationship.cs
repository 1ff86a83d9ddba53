namespace OblaLio.Drawing
{
	/// <summary>
	/// A placement relationship that keeps a view vertically aligned to its determinant view.
	/// </summary>
	public interface IVerticallyAlignedRelationship : IAlignedPlacementRelationship
	{
	}
}
