namespace OblaLio.UserInterface
{
	/// <summary>
	/// How a feature track environment follows the commands run in its document: tracking them,
	/// paused or suspended, replaying, forced, in the background, geometry only, or read only.
	/// </summary>
	public enum FeatureTrackTrackingState
	{
		Initialized,
		Tracking,
		Paused,
		Suspended,
		Replay,
		Force,
		Background,
		Geometry,
		Disco,
		ReadOnly,
	}
}
