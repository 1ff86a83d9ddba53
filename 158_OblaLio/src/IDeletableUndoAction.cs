/*
 * An undo action that can also be deleted through Delete.
 */
namespace OblaLio {
	public interface IDeletableUndoAction : IUndoAction{
		void Delete();
	}
}
