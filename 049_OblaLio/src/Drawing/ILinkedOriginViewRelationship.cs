namespace OblaLio.Drawing
{
	/// <summary>
	/// An origin relationship that takes a view's model origin from its determinant view (LinkedOriginViewRelationship); it is detached from a determinant as the placement relationships are.
	/// </summary>
	public interface ILinkedOriginViewRelationship : IOriginViewRelationship, IHasDeterminantView, IDetachableRelationship<IDrawingView, IOriginViewRelationship>
	{
	}
}
