using System;

using OblaLio;

/// <summary>
/// Undoes kernel changes back to the stored mark on Dispose unless Commit ran first, so wrap the
/// edit in a using block and call Commit on success.
/// </summary>
internal unsafe class AcisTransaction : ITransaction, IDisposable
{
    public AcisTransaction(AcisUndoMark mark)
    {
        undoMark = mark;
        Module1.get_default_stream(0);
    }

    public virtual void Commit()
    {
        Module1.get_default_stream(0);
        // With the mark cleared, the later Dispose skips the rollback and the kept changes stay.
        undoMark = null;
        Face.DecacheData();
    }

    void RollBack()
    {
        Module1.get_default_stream(0);
        if (undoMark != null)
        {
            AcisModeler modeler = AcisModeler.ActiveInstance();

            // Problems can occur if the current undo mark is the same as ours:
            //  to the SC API, no changes have happened between the two marks,
            //  so the GotoMark method seems to do nothing. Solve this problem
            //  by checking if the marks have the same State ID and Target - if
            //  they do then recover (i.e. roll changes back in the current
            //  undo mark, not in a new mark).

            AcisUndoMark currentMark = (AcisUndoMark)modeler.CurrentUndoMark;
            if (currentMark.StateId() == undoMark.StateId() && currentMark.Target == undoMark.Target)
                modeler.Recover();
            else
                modeler.GotoMark(undoMark);
        }
    }

    #region IDisposable Members
    protected virtual void Dispose(bool disposing)
    {
        // Only an explicit Dispose rolls back; with disposing false nothing is undone.
        if (disposing)
            RollBack();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Members

    #region Private Member Variables
    private AcisUndoMark undoMark; // Stored undo mark
    #endregion
}
