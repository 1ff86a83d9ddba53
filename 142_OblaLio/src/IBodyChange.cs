/*
 * Contract for a change to a body: the faces it affects, their replacement geometry with a
 * transform, and face trimming.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IBodyChange
    {
        INominalBody Body { get; }
        ICollection<INominalFace> AffectedFaces { get; }
        ICollection<NominalFaceGeometry> GetReplacement(out Matrix transform, out bool trimmedOrDeleted);
        bool TrimFaces();
    }
}
