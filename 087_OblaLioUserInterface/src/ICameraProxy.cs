namespace OblaLio.UserInterface
{
	/// <summary>
	/// The scene's camera as a selectable evaluation (<see cref="CameraProxy"/>).
	/// </summary>
	public interface ICameraProxy : IEvaluation
	{
	}
}
