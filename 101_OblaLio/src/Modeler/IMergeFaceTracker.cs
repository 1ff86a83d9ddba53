/*
 * Tracker contract for face merges: a flag plus a callback receiving the consumed faces and the
 * single result.
 */
using System.Collections.Generic;
namespace OblaLio.Modeler
{
    public interface IMergeFaceTracker : ITracker
    {
        bool TrackMergeFace { get; }
        void OnMergeFace(ICollection<IFace> consumed, IFace result);
    }
}
