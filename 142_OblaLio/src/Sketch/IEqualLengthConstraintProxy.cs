namespace OblaLio.Sketch
{
	/// <summary>
	/// A sketch constraint that makes the selected curves equally long.
	/// </summary>
	public interface IEqualLengthConstraintProxy : ISketchConstraintProxy, IGenericConstraintProxy
	{
	}
}
