namespace OblaLio.Drawing
{
	/// <summary>
	/// Orientation relationship given as a matrix relative to the model; its Transformation tells
	/// the projected orientation type of the view.
	/// </summary>
	public interface IRelativeMatrixViewRelationship : IMatrixViewRelationship
	{
	}
}
