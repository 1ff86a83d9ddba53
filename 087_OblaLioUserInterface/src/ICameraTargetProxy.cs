namespace OblaLio.UserInterface
{
	/// <summary>
	/// The target point of the scene's camera as a selectable evaluation.
	/// </summary>
	public interface ICameraTargetProxy : IEvaluation
	{
	}
}
