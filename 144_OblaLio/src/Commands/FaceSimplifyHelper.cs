using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds (or simplifies) the faces whose surface the modeler can replace by a simpler one
    /// within the length accuracy, as <see cref="FixSimplifyCommand"/> does.
    /// </summary>
    public static class FaceSimplifyHelper
    {
        /// <summary>
        /// The faces that simplify. With <paramref name="findOnly"/> the faces are only tested and
        /// nothing changes; otherwise each face's surface is replaced, the changes reported to
        /// <paramref name="tracker"/> (a tracker of the face's body when null).
        /// </summary>
        public static ICollection<INominalFace> Simplify(ICollection<INominalFace> faces, bool findOnly, ITracker tracker)
        {
            List<INominalFace> simplified = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (face == null || face.IsDeleted)
                    continue;
                IFace modelerFace = face.ModelerFace;
                bool simplifies;
                if (findOnly)
                {
                    SimplifySurfaceOptions options = new SimplifySurfaceOptions { DistanceDeviation = Accuracy.LengthAccuracy };
                    SimplifySurfaceResults results;
                    simplifies = modelerFace.Body.SimplifyFaceSurface(modelerFace, options, out results) && results != null && results.Surface != null;
                }
                else
                {
                    simplifies = face.Parent.Form.Body.SimplifyFaceSurfaceModeler(modelerFace, tracker ?? new BodyTracker(face.Parent), Accuracy.LengthAccuracy);
                }
                if (simplifies)
                    simplified.Add(face);
            }
            return simplified;
        }
    }
}
