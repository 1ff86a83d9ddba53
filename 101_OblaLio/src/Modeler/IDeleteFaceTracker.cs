/*
 * Tracker contract with a TrackDeleteFace flag and an OnDeleteFace callback that takes the face.
 */
namespace OblaLio.Modeler
{
    public interface IDeleteFaceTracker : ITracker
    {
        bool TrackDeleteFace { get; }
        void OnDeleteFace(IFace face);
    }
}
