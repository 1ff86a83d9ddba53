/*
 * Tracker contract with a TrackDeleteEdge flag and an OnDeleteEdge callback that takes the edge.
 */
namespace OblaLio.Modeler
{
    public interface IDeleteEdgeTracker : ITracker
    {
        bool TrackDeleteEdge { get; }
        void OnDeleteEdge(IEdge edge);
    }
}
