/*
 * An undo action that does nothing when applied, is never empty, and returns itself as its redo
 * action.
 */
using OblaLio;

public class AcisModelerUndoAction : IUndoAction
{
    public IUndoAction GetRedoAction()
    {
        return this;
    }

    public void Apply()
    {
    }

    public bool IsEmpty()
    {
        return false;
    }
}
