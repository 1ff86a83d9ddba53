namespace OblaLio.Sketch
{
	/// <summary>
	/// A sketch constraint that repeats its prototypes on a grid spanned by two vectors.
	/// </summary>
	public interface ITwoDPatternConstraintProxy : ISketchConstraintProxy, IGenericConstraintProxy
	{
	}
}
