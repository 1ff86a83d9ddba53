/*
 * An undo action for an inner replay block, with a block title and an error hook.
 */
namespace OblaLio {
	public interface IReplayInnerBlockUndoAction : IUndoAction{
		string BlockTitle { get; }
		void OnError();
	}
}
