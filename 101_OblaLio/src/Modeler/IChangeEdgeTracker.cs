/*
 * TrackChangeEdge tells whether edge changes are tracked; OnChangeEdge receives a changed edge.
 */
namespace OblaLio.Modeler
{
  public interface IChangeEdgeTracker : ITracker
  {
    bool TrackChangeEdge { get; }

    void OnChangeEdge(IEdge edge);
  }
}
