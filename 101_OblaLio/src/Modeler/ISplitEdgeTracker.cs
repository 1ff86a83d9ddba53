/*
 * Tracker with an enabling flag and a callback that passes an original edge and its fragments.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  public interface ISplitEdgeTracker : ITracker
  {
    bool TrackSplitEdge { get; }

    void OnSplitEdge(IEdge original, ICollection<IEdge> fragments);
  }
}
