/*
 * TrackCopyEdge tells whether edge copies are tracked; OnCopyEdge receives the old edge and its
 * new copy.
 */
namespace OblaLio.Modeler
{
  public interface ICopyEdgeTracker : ITracker
  {
    bool TrackCopyEdge { get; }

    void OnCopyEdge(IEdge oldEdge, IEdge newEdge);
  }
}
