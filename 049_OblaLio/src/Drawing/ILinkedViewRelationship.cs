namespace OblaLio.Drawing
{
	/// <summary>
	/// Orientation relationship that links a view to the orientation of its determinant view.
	/// </summary>
	public interface ILinkedViewRelationship : IOrientationViewRelationship, IHasDeterminantView
	{
	}
}
