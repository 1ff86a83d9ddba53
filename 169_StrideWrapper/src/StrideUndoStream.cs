/*
 * Keeps the undo history of one target as a doubly linked list of StrideDelta nodes starting at
 * m_rootAction, each tagged with a state number, and tracks which state is active. AddAction
 * appends after the active delta and drops any redo tail. Goto walks the list with RollForward or
 * RollBackward until the requested state is active, then reports it to StrideModeler as the
 * current mark. DeleteStateAndOlder trims history from the front. Goto picks its direction from
 * state numbers growing along the list, which AddAction keeps by drawing them from one counter
 * shared by every stream.
 */
using System;

using OblaLio;
using OblaLio.Modeler;
using StrideWrapper;


public class StrideUndoStream : IDisposable
{
    int m_target;

    /// <summary>
    /// State number of the delta whose change is currently applied; Goto and AddAction find the
    /// current delta by searching the list for this number.
    /// </summary>
    int m_activeState;

    StrideDelta m_rootAction;

    /// <summary>
    /// Static, so state numbers increase across all streams in the process. The first AddAction
    /// yields 1, which leaves 0 to the initial EmptyDelta.
    /// </summary>
    static int m_stateCounter = 0;
    /// <summary>
    /// Searches linearly from the root for the delta numbered m_activeState. It returns null when
    /// no delta carries that number, and callers report that as an unexpected case.
    /// </summary>
    StrideDelta TryGetCurrentDelta()
    {
        StrideDelta a_current = this.m_rootAction;
        int m_active_state_local = this.m_activeState;
        while (a_current != null) {
        	if (a_current.m_state == m_active_state_local) {
        		return(a_current);
        	}
        	a_current = a_current.m_next;
        }
        return null;
    }

    public StrideUndoStream(int target)
    {
        m_target = target;
        m_activeState = 0;
        // The new EmptyDelta keeps the default m_state of 0, which matches m_activeState, so it is
        // the current delta until the first AddAction.
        m_rootAction = new EmptyDelta(this);
    }

    void ReleaseManagedResources()
    {
        StrideDelta a_current = this.m_rootAction;
        if (a_current != null) {
        	StrideDelta a_prev;
        	do {
        		a_prev = a_current; //OblaLio.Modeler.StrideUndoStream.m_rootAction
        		// The next link is read before the node is disposed, so disposing a node cannot
        		// cut the walk short.
        		a_current = a_current.m_next;
        		if (a_prev != null) {
        			a_prev.Dispose();
        		}
        	} while (a_current != null);
        }
    }

    void ReleaseUnmanagedResources()
    {

    }


    //====================================================================
    // Description: Move deltas forward/backward to reach the desired new state.
    //====================================================================
    public void Goto(int newState)
    {
        if (m_activeState != newState)
        {
            // An unknown state is reported and leaves the stream unchanged, so the walk below
            // never has to search past the end of the list.
            if (!ContainsState(newState))
            {
                Debug.UnexpectedCase();
            }
            else
            {
                StrideDelta a_current = TryGetCurrentDelta();
                if (a_current == null)
                {
                    Debug.UnexpectedCase();
                }
                else
                {
                    // Example: with list 0, 3, 7, 0 active and newState 7, the walk rolls 3
                    // forward, then 7. Going back from 7 to 0 rolls 7 back, then 3, and ends on
                    // the root. A delta is undone while it is current and redone as it becomes
                    // current.
                    bool a_forward = newState > m_activeState;
                    while (newState != m_activeState)
                    {
                        if (a_forward)
                        {
                            a_current = a_current.m_next;
                            a_current.RollForward();
                        }
                        else
                        {
                            a_current.RollBackward();
                            a_current = a_current.m_previous;
                        }
                        m_activeState = a_current.m_state;
                    }
                    if (newState != m_activeState)
                    {
                        Debug.UnexpectedCase();
                    }
                    // The mark is published only after a move; Goto with the already active state
                    // does nothing and sets no mark.
                    StrideModeler.Instance.SetCurrentMark(new StrideUndoMark(m_target, newState, false));
                }
            }
        }
    }

    public void DebugDumpStates()
    {
        string teststring;
    	StrideDelta a_current;
        teststring = "Delta States: ";
    	a_current = this.m_rootAction; //OblaLio.Modeler.StrideUndoStream.m_rootAction
    	if (a_current != null) {
    		do {
    			int a_id;
    			a_id = a_current.m_state;
    			if (a_id == this.m_activeState) {
    				// The active state is shown in parentheses, so list 0, 3, 7 with 3 active
    				// traces as Delta States:  0, (3), 7,
    				teststring = teststring + string.Format(" ({0}),", a_id);
    			}
    			else {
    				teststring = teststring + string.Format(" {0},", a_id);
    			}
    			a_current = a_current.m_next;
    		} while (a_current != null);
    	}

        System.Diagnostics.Trace.WriteLine(teststring);
    }

    //--------------------------------------------------------------------
    // Method: ContainsState
    //--------------------------------------------------------------------
    public bool ContainsState(int state)
    {
        StrideDelta a_current = this.m_rootAction;
        while (a_current != null) {
        	if (a_current.m_state == state) {
        		return true;
        	}
        	a_current = a_current.m_next;
        }
        return false;

    }
    //--------------------------------------------------------------------
    // Property: ActiveState
    //--------------------------------------------------------------------
    public int ActiveState
    {
        get { return m_activeState; }
    }

    /// <summary>
    /// Appends a recorded change after the current delta and makes it current. Deltas after the
    /// current one can no longer be redone: they are severed and released first.
    /// </summary>
    public void AddAction(StrideDelta delta)
    {
        StrideDelta a_current = TryGetCurrentDelta();
        if (a_current == null)
        {
            Debug.UnexpectedCase();
            return;
        }
        // Example: with list 0, 3, 7 and 3 active, delta 7 is severed and released. The new delta
        // takes the next counter value, say 8, and the list becomes 0, 3, 8 with 8 active.
        StrideDelta a_redo = a_current.m_next;
        while (a_redo != null)
        {
            StrideDelta a_next = a_redo.m_next;
            a_redo.Sever();
            a_redo.Dispose();
            a_redo = a_next;
        }
        delta.m_state = ++m_stateCounter;
        delta.m_previous = a_current;
        a_current.m_next = delta;
        m_activeState = delta.m_state;
    }

    //--------------------------------------------------------------------
    // Method: DeleteStateAndOlder
    //--------------------------------------------------------------------
    public void DeleteStateAndOlder(int state)
    {
        // The delta numbered state is found before anything is released, so an unknown state is
        // reported and nothing changes.
        StrideDelta dooam_stop_delta = null;
        StrideDelta a_current = m_rootAction;
        while (a_current != null)
        {
            if (a_current.m_state == state)
            {
                dooam_stop_delta = a_current;
                break;
            }
            a_current = a_current.m_next;
        }
        if (dooam_stop_delta == null)
        {
            Debug.UnexpectedCase("state not found");
        }
        else
        {
            StrideDelta dooam_first_survivor_delta;
            a_current = m_rootAction;
            if (a_current != null)
            {
                bool a_finished_1;
                // Releases each delta from the root through the one numbered state. Example: for
                // list 0, 3, 7, 9 and state 3, deltas 0 and 3 are released, leaving 7 and 9.
                do
                {
                    a_finished_1 = a_current.m_state == state ? true : false;
                    StrideDelta a_prev = a_current; //OblaLio.Modeler.StrideUndoStream.m_rootAction
                    a_current = a_current.m_next;
                    if (a_prev != null)
                    {
                        a_prev.Dispose();
                    }
                }
                while (!(a_finished_1 == true) && a_current != null);
            }
            dooam_first_survivor_delta = dooam_stop_delta.m_next;
            // Nothing newer survived, so a fresh EmptyDelta numbered with the active state becomes
            // the whole list; Goto and AddAction can then still find a current delta.
            if (dooam_first_survivor_delta == null)
            {
                EmptyDelta dooam_new_delta = new EmptyDelta(this);
                m_rootAction = dooam_new_delta; //OblaLio.Modeler.StrideUndoStream.m_rootAction
                int dooam_tmp_0 = m_activeState; //OblaLio.Modeler.StrideUndoStream.m_activeState
                dooam_new_delta.m_state = dooam_tmp_0; //OblaLio.Modeler.EmptyDelta.m_state
            }
            else
            {
                m_rootAction = dooam_first_survivor_delta; //OblaLio.Modeler.StrideUndoStream.m_rootAction
                dooam_first_survivor_delta.m_previous = 
                    null; //OblaLio.Modeler.StrideDelta.m_previous
                if (state == m_activeState)
                {
                    // The active delta was released, so an EmptyDelta with the active state is
                    // put in front of the surviving redo deltas. Only then: if an older active
                    // state was released with newer ones, the survivors do not follow it.
                    EmptyDelta dooam_active_delta = new EmptyDelta(this);
                    dooam_active_delta.m_state = m_activeState;
                    dooam_active_delta.m_next = dooam_first_survivor_delta;
                    dooam_first_survivor_delta.m_previous = dooam_active_delta;
                    m_rootAction = dooam_active_delta;
                }
            }
        }
    }
    //***********************************************************************
    // Standard declarations for the .dispose() method for IDisposable objects
    //***********************************************************************

    //--------------------------------------------------------------------
    // Method: Dispose
    //--------------------------------------------------------------------
    protected virtual void Dispose(bool disposing)
    {
        // Disposing the stream disposes every delta in its list, oldest first.
        if (disposing) {

            ReleaseManagedResources();

        }
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
