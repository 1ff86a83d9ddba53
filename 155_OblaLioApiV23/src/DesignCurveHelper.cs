using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Shared queries and copy logic for the sketch curves held in sketch-curve containers under an
    /// evaluation.
    /// </summary>
    internal static class DesignCurveHelper
    {
        public static ICollection<ISketchCurve> GetSketchCurves(IEvaluation subject)
        {
            return CollectionHelper.Create(WalkSketchCurves(subject));
        }

        /// <summary>
        /// For an occurrence, the plane is moved into master space, curves are tested there, then
        /// results are mapped back to occurrences.
        /// </summary>
        public static ICollection<ISketchCurve> GetSketchCurvesInPlane(OblaLio.IPart part, IPlane plane)
        {
            var occ = part as IPartOcc;
            if (occ != null)
            {
                // Uses the inverse of the master-to-occurrence transform so the plane and the
                // master curves share one coordinate frame.
                plane = plane.CreateTransformedCopy(occ.TransformFromMaster.Inverse);
                part = occ.Master;
            }
            LazyList<ISketchCurve> curves = new LazyList<ISketchCurve>();
            foreach (ISketchCurve curve in WalkSketchCurves(part))
            {
                if (plane.ContainsCurve(curve.TrimmedCurve))
                    curves.Add(curve);
            }
            // With no occurrence the master curves are returned directly.
            if (occ == null)
                return curves.List;
            var path = Occurrence.GetPathToMaster(occ);
            return curves.Select(r => Occurrence.GetEquivalentOccurrence<ISketchCurve, OblaLio.IInstance>(path, r)).ToArray();
        }

        public static IEnumerable<ISketchCurve> WalkSketchCurves(IEvaluation subject)
        {
            return subject.GetChildren<ISketchCurveContainer>().SelectMany(container => container.SketchCurves);
        }

        public static ISketchCurve Copy(ISketchCurve curve)
        {
            // Copies creation info and geometry, then custom attributes only if creation
            // succeeded; may return null.
            var copy = SketchCurve.CreateComplete(
                new SketchCurveCreationInfo(curve), OblaLio.Geometry.TrimmedCurve.Copy(curve.TrimmedCurve));
            if (copy != null)
                CustomAttribute.CopyAll(curve, copy);
            return copy;
        }

        public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
        {
            foreach (ISketchCurveContainer container in wrapper.Subject.GetChildren<ISketchCurveContainer>())
            {
                foreach (IEvaluation curve in container.GetChildren<IEvaluation>())
                {
                    IDocObject obj = DocObjectGeneral.Wrap(curve);
                    // Base wrappers are left out, and duplicates assert in debug.
                    if (!DocObjectHelper.IsBaseWrapper(obj))
                        children.AddAssertUnique(obj);
                }
            }
            return children;
        }

        public static ICollection<ISketchCurveGroup> GetSketchCurveGroups(IEvaluation subject)
        {
            return CollectionHelper.Create(WalkSketchCurveGroups(subject));
        }

        private static IEnumerable<ISketchCurveGroup> WalkSketchCurveGroups(IEvaluation subject)
        {
            return subject.GetChildren<ISketchCurveContainer>().SelectMany(container => container.GetChildren<ISketchCurveGroup>());
        }
    }
}
