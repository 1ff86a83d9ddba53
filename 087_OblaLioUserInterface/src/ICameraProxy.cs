namespace OblaLio.UserInterface
{
	/// <summary>
	/// The scene's camera as a selectable evaluation (<see cref="CameraProxy"/>).
	/// </summary>
	public interface ICameraProxy : IEvaluation
	{
		/// <summary>
		/// Follows the scene's new view projection (the scene calls it while flying through).
		/// </summary>
		void OnViewProjectionChanged(IGraphics scene);
	}
}
