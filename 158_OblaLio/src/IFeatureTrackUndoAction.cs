namespace OblaLio {
	/// <summary>
	/// Undo action of the feature track (the history of script blocks); the undo manager keeps these
	/// actions in an undo step of their own.
	/// </summary>
	public interface IFeatureTrackUndoAction : IUndoAction {
	}
}
