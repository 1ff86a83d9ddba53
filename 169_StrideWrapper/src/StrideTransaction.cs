/*
 * Groups modeler changes so that, unless Commit is called, disposing the transaction returns the
 * target's undo stream to the state it had when the transaction was created. A recovery state of
 * -1 marks both a committed transaction and a target that had no stream; in either case Dispose
 * does nothing.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Modeler;


public class StrideTransaction : OblaLio.ITransaction, IDisposable
{
    int m_target;
    int m_recoveryState;

    void RollBackIfNotCommitted()
    {
        // The stream may be gone by now. Then nothing is undone, but the transaction is still
        // marked as finished.
        if (this.m_recoveryState != -1) {
        	StrideUndoStream a_undoStream;
        	a_undoStream = StrideModeler.Instance.GetUndoStream(this.m_target);
        	if (a_undoStream != null) {
        		a_undoStream.Goto(this.m_recoveryState);
        	}
        	m_recoveryState = -1;
        }
    }


    public StrideTransaction(int target)
    {
		int a_tmp_3;
        m_target = target;
        StrideUndoStream a_undoStream;
        a_undoStream = StrideModeler.Instance.GetUndoStream(target);
        if (a_undoStream == null) {
        	a_tmp_3 = -1;
        }
        else {
        	a_tmp_3 = a_undoStream.ActiveState;
        }
        m_recoveryState = a_tmp_3;

    }

    //--------------------------------------------------------------------
    // Method: Commit
    //--------------------------------------------------------------------
    public virtual void Commit()
    {
        m_recoveryState = -1;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing) {

            RollBackIfNotCommitted();

        }
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
