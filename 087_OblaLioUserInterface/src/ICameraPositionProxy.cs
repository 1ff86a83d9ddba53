namespace OblaLio.UserInterface
{
	/// <summary>
	/// The position (eye point) of the scene's camera as a selectable evaluation.
	/// </summary>
	public interface ICameraPositionProxy : IEvaluation
	{
	}
}
