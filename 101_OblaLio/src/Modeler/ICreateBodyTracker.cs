/*
 * TrackCreateBody tells whether body creation is tracked; OnCreateBody receives a new body.
 */
namespace OblaLio.Modeler
{
  public interface ICreateBodyTracker : ITracker
  {
    bool TrackCreateBody { get; }

    void OnCreateBody(IBody body);
  }
}
