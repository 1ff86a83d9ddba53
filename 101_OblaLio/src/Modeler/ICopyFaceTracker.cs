/*
 * TrackCopyFace tells whether face copies are tracked; OnCopyFace receives the old face and its
 * new copy.
 */
namespace OblaLio.Modeler
{
  public interface ICopyFaceTracker : ITracker
  {
    bool TrackCopyFace { get; }

    void OnCopyFace(IFace oldFace, IFace newFace);
  }
}
