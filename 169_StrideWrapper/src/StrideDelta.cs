/*
 * Defines the base for one recorded change in a StrideUndoStream's history. Each delta is a node
 * in a doubly linked list that the stream links and numbers. The stream calls RollForward to redo
 * the change and RollBackward to undo it, and it calls Sever before releasing a delta that can no
 * longer be redone.
 */
using System;

using OblaLio;
using OblaLio.Geometry;


public abstract class StrideDelta : System.IDisposable
{
    public StrideUndoStream m_stream;

    public int m_state;
    public StrideDelta m_previous;
    public StrideDelta m_next;

    public abstract void RollForward();
    public abstract void RollBackward();
    public abstract void Sever();

    void ReleaseManagedResources()
    {
    }

    void ReleaseUnmanagedResources()
    {

    }


    public StrideDelta(StrideUndoStream stream)
    {
        m_stream = stream;
        m_previous = null;
        m_next = null;
    }

    //***********************************************************************
    // Standard declarations for the .dispose() method for IDisposable objects
    //***********************************************************************

    //--------------------------------------------------------------------
    // Method: Dispose
    //--------------------------------------------------------------------
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
