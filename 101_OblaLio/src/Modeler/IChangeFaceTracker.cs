/*
 * TrackChangeFace tells whether face changes are tracked; OnChangeFace receives a changed face.
 */
namespace OblaLio.Modeler
{
  public interface IChangeFaceTracker : ITracker
  {
    bool TrackChangeFace { get; }

    void OnChangeFace(IFace face);
  }
}
