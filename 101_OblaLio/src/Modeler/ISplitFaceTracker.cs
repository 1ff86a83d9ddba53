/*
 * Tracker with an enabling flag and a callback that passes an original face and its fragments.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  public interface ISplitFaceTracker : ITracker
  {
    bool TrackSplitFace { get; }

    void OnSplitFace(IFace original, ICollection<IFace> fragments);
  }
}
