using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Puts a curve drawn over a solid onto its faces.
    /// </summary>
    internal static class SketchOnSolidHelper
    {
        /// <summary>
        /// The curve projected onto each face of the body that a vertex was picked on, in the
        /// curve's space; empty when no vertex lies on a face of the body.
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateFaceCurve(ITrimmedCurve curve, IList<KeyValuePair<Point3D, IEvaluation>> vertices, INominalBody body, ITracker tracker)
        {
            var result = new List<ITrimmedCurve>();
            Matrix fromMaster = body.GetTransformFromMaster();
            ITrimmedCurve masterCurve = fromMaster.IsIdentity ? curve : TrimmedCurve.Create(curve, fromMaster.Inverse);
            IEnumerable<INominalFace> faces = vertices.Select(v => v.Value).OfType<INominalFace>().Where(f => f.Parent == body).Distinct();
            foreach (INominalFace face in faces)
            {
                ICollection<ITrimmedCurve> projected = Occurrence.GetMaster(face).ModelerFace.ProjectCurveToSurface(masterCurve, tracker);
                if (projected == null)
                    continue;
                foreach (ITrimmedCurve piece in projected)
                    result.Add(fromMaster.IsIdentity ? piece : TrimmedCurve.Create(piece, fromMaster));
            }
            return result;
        }
    }
}
