/*
 * An undo action that does nothing when applied and is its own redo.
 */
namespace OblaLio.Scripting
{
    public class EmptyAction : OblaLio.IUndoAction
    {
        public void Apply()
        {
        }

        public IUndoAction GetRedoAction()
        {
            return this;
        }
    }
}
