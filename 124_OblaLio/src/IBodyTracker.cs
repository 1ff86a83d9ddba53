using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Tracks the faces and edges of a target body (and its tool bodies) through a modeler
    /// operation, so nominal faces and edges keep their labels.
    /// </summary>
    public interface IBodyTracker : ISplitFaceTracker, IMergeFaceTracker, ICreateFaceTracker, IDeleteFaceTracker, IChangeFaceTracker, ISplitEdgeTracker, IMergeEdgeTracker, ICreateEdgeTracker, IDeleteEdgeTracker, IChangeEdgeTracker, IDisposable
    {
        ICollection<IFace> CreatedFaces { get; }
        ICollection<IEdge> CreatedEdges { get; }
        ICollection<IFace> ChangedFaces { get; }
        ICollection<IEdge> ChangedEdges { get; }
        MultiValueDictionary<IFace, IFace> FaceToFragments { get; }
        MultiValueDictionary<IEdge, IEdge> EdgeToFragments { get; }

        ICollection<INominalBody> SeparateBodies();
    }
}
