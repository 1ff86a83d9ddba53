namespace OblaLio.Api.V19
{
	/// <summary>
	/// Summary of the state of FeatureTrack in a document, in the order of the scripting
	/// FeatureTrackState that FeatureTrackStateHelper maps to it.
	/// </summary>
	public enum FeatureTrackState
	{
		/// <summary>
		/// No tested state causes an exception.
		/// </summary>
		UpToDate,
		/// <summary>
		/// A testable condition causes an exception, but it has not been tested.
		/// </summary>
		UpdateRequired,
		/// <summary>
		/// A caught condition has generated an exception.
		/// </summary>
		Error
	}
}
