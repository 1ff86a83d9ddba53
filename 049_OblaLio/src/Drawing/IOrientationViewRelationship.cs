namespace OblaLio.Drawing
{
	/// <summary>
	/// A view relationship that gives direction pairs from which the view's orientation is worked
	/// out.
	/// </summary>
	public interface IOrientationViewRelationship : IViewRelationship, IOrientationRelationship
	{
	}
}
