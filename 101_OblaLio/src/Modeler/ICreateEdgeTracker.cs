/*
 * TrackCreateEdge tells whether edge creation is tracked; OnCreateEdge receives a new edge.
 */
namespace OblaLio.Modeler
{
  public interface ICreateEdgeTracker : ITracker
  {
    bool TrackCreateEdge { get; }

    void OnCreateEdge(IEdge edge);
  }
}
