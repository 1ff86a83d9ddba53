using System;
using OblaLio.Modeler;

/// <summary>
/// The tracking of one modeler operation on the thread that runs it: the kernel's raw event callbacks (Acis.Module1)
/// hand face and edge events to its tracker, and drop them when no tracking is active.
/// </summary>
internal class EntityTracking
{
    [ThreadStatic]
    private static EntityTracking m_activeInstance;

    private ITracker m_tracker;

    /// <summary>
    /// The tracking of the operation running on this thread, or null when none is.
    /// </summary>
    public static EntityTracking ActiveInstance()
    {
        return m_activeInstance;
    }

    public ITracker Tracker
    {
        get { return m_tracker; }
    }
}
