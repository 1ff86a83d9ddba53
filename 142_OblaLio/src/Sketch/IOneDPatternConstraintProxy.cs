namespace OblaLio.Sketch
{
	/// <summary>
	/// A sketch constraint that repeats its prototypes along one vector.
	/// </summary>
	public interface IOneDPatternConstraintProxy : ISketchConstraintProxy, IGenericConstraintProxy
	{
	}
}
