namespace OblaLio.Drawing
{
	/// <summary>
	/// A placement relationship that keeps a view horizontally aligned to its determinant view.
	/// </summary>
	public interface IHorizontallyAlignedRelationship : IAlignedPlacementRelationship
	{
	}
}
