/*
 * Tracker contract for edge merges: a flag plus a callback receiving the consumed edges and the
 * single result.
 */
using System.Collections.Generic;
namespace OblaLio.Modeler
{
    public interface IMergeEdgeTracker : ITracker
    {
        bool TrackMergeEdge { get; }
        void OnMergeEdge(ICollection<IEdge> consumed, IEdge result);
    }
}
