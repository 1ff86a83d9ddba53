using System;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Tracks the faces and edges of a target body (and its tool bodies) through a modeler
    /// operation, so nominal faces and edges keep their labels.
    /// </summary>
    public interface IBodyTracker : ISplitFaceTracker, IMergeFaceTracker, ICreateFaceTracker, IDeleteFaceTracker, IChangeFaceTracker, ISplitEdgeTracker, IMergeEdgeTracker, ICreateEdgeTracker, IDeleteEdgeTracker, IChangeEdgeTracker, IDisposable
    {
    }
}
