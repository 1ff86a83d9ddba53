/*
 * Tracker with an enabling flag and a callback that receives the old and the new body.
 */
namespace OblaLio.Modeler
{
  public interface IReplaceBodyTracker : ITracker
  {
    bool TrackReplaceBody { get; }

    void OnReplaceBody(IBody oldBody, IBody newBody);
  }
}
