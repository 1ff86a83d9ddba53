namespace OblaLio.Api.V23
{
	/// <summary>
	/// Summary of the state of FeatureTrack in a document, in the order of the scripting
	/// FeatureTrackState that FeatureTrackStateHelper maps to it.
	/// </summary>
	public enum FeatureTrackState
	{
		UpToDate,
		UpdateRequired,
		Error
	}
}
