/*
 * TrackCreateFace tells whether face creation is tracked; OnCreateFace receives a new face.
 */
namespace OblaLio.Modeler
{
  public interface ICreateFaceTracker : ITracker
  {
    bool TrackCreateFace { get; }

    void OnCreateFace(IFace face);
  }
}
