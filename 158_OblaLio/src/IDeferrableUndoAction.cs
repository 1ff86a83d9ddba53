/*
 * An undo action that reports whether it can be undone and handles failure.
 */
namespace OblaLio{
	public interface IDeferrableUndoAction : IUndoAction{
		bool CanBeUndone { get; }
		void HandleUndoFailure();
	}
}
