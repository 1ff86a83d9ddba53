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
		Error,
		// The Melmedex connector's spellings: updated is up to date, obsolete needs an update;
		// processed (its changes taken in, a refresh pending) is a state of its own, the next
		// number (FeatureTrackStateHelper maps none of the program's states to it).
		fsUpdated = UpToDate,
		fsObsolete = UpdateRequired,
		fsProcessed = 3
	}
}
