using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Queries of the sketch curves that the sketch-curve containers under an object hold.
    /// </summary>
    internal static class DesignCurveHelper
    {
        public static ICollection<ISketchCurve> GetSketchCurves(IEvaluation subject)
        {
            return CollectionHelper.Create(WalkSketchCurves(subject));
        }

        /// <summary>
        /// The part's sketch curves that lie in the plane. For an occurrence the plane is taken
        /// into master space, the master's curves are tested there, and their occurrences are
        /// returned.
        /// </summary>
        public static ICollection<ISketchCurve> GetSketchCurvesInPlane(OblaLio.IPart part, OblaLio.Geometry.IPlane plane)
        {
            var occ = part as OblaLio.IPartOcc;
            if (occ != null)
            {
                plane = plane.CreateTransformedCopy(occ.TransformFromMaster.Inverse);
                part = occ.Master;
            }
            LazyList<ISketchCurve> curves = new LazyList<ISketchCurve>();
            foreach (ISketchCurve curve in WalkSketchCurves(part))
            {
                if (plane.ContainsCurve(curve.TrimmedCurve))
                    curves.Add(curve);
            }
            if (occ == null)
                return curves.List;
            var path = Occurrence.GetPathToMaster(occ);
            return curves.Select(curve => Occurrence.GetEquivalentOccurrence<ISketchCurve, OblaLio.IInstance>(path, curve)).ToArray();
        }

        public static IEnumerable<ISketchCurve> WalkSketchCurves(IEvaluation subject)
        {
            return subject.GetChildren<ISketchCurveContainer>().SelectMany(container => container.SketchCurves);
        }

        /// <summary>
        /// Adds the wrappers of the objects in the wrapper's sketch-curve containers to the given
        /// children; base wrappers are left out.
        /// </summary>
        public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
        {
            foreach (ISketchCurveContainer container in wrapper.Subject.GetChildren<ISketchCurveContainer>())
            {
                foreach (IEvaluation curve in container.GetChildren<IEvaluation>())
                {
                    IDocObject obj = DocObjectGeneral.Wrap(curve);
                    if (!DocObjectHelper.IsBaseWrapper(obj))
                        CollectionHelper.AddAssertUnique(children, obj);
                }
            }
            return children;
        }
    }
}
