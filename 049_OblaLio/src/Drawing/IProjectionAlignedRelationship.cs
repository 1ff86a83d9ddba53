namespace OblaLio.Drawing
{
	/// <summary>
	/// A placement relationship that keeps a view aligned with its determinant view's projection (ProjectionAlignedRelationship).
	/// </summary>
	public interface IProjectionAlignedRelationship : IAlignedPlacementRelationship
	{
	}
}
