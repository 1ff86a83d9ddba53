using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A path a sweep follows: the selected curves joined end to end into one composite curve. The
    /// pull tool's sweep handles measure and snap along it, and find where it meets a plane, a curve
    /// or a face as the up-to point of a sweep.
    /// </summary>
    public class SweepTrajectory : CompositeCurve
    {
        public SweepTrajectory(IList<ITrimmedCurve> trimmedCurves)
        {
            foreach (ITrimmedCurve curve in trimmedCurves)
            {
                Add(curve);
            }
        }

        private SweepTrajectory(CompositeCurve curve)
            : base(curve)
        {
        }

        /// <summary>
        /// Joins the curves into trajectories, curves whose ends lie within the tolerance (squared,
        /// as CompositeCurveHelper takes it) of each other going into one.
        /// </summary>
        public static ICollection<SweepTrajectory> ComputeAllTrajectories(ICollection<ITrimmedCurve> curves, double vertexTolSquared)
        {
            if (curves == null || curves.Count == 0)
            {
                return new List<SweepTrajectory>();
            }
            return CompositeCurveHelper.Create(curves, vertexTolSquared).Select(c => new SweepTrajectory(c)).ToList();
        }

        /// <summary>
        /// As above, at the fit tolerance.
        /// </summary>
        public static ICollection<SweepTrajectory> ComputeAllTrajectories(ICollection<ITrimmedCurve> curves)
        {
            return ComputeAllTrajectories(curves, Accuracy.FitTolerance * Accuracy.FitTolerance);
        }

        /// <summary>
        /// The first point along the trajectory where it crosses the plane, inside the box unless
        /// the box is empty.
        /// </summary>
        public bool SplitByPlane(IPlane plane, Box box, out Point3D point)
        {
            foreach (ITrimmedCurve segment in GetTrimmedCurves())
            {
                foreach (ISurfaceCurveIntPoint intPoint in DefaultModeler.Modeler.Intersect(plane, segment))
                {
                    if (box.IsEmpty || box.Contains(intPoint.Point))
                    {
                        point = intPoint.Point;
                        return true;
                    }
                }
            }
            point = default(Point3D);
            return false;
        }

        /// <summary>
        /// The first point along the trajectory where it meets the curve.
        /// </summary>
        public bool SplitByCurve(ITrimmedCurve curve, out Point3D point)
        {
            foreach (ITrimmedCurve segment in GetTrimmedCurves())
            {
                foreach (ICurveCurveIntPoint intPoint in segment.IntersectCurves(curve))
                {
                    point = intPoint.Point;
                    return true;
                }
            }
            point = default(Point3D);
            return false;
        }

        /// <summary>
        /// The first point along the trajectory where it crosses the face's surface.
        /// </summary>
        public bool SplitByFace(INominalFace face, out Point3D point)
        {
            ISurface surface = face.ModelerFace.Surface;
            foreach (ITrimmedCurve segment in GetTrimmedCurves())
            {
                foreach (ISurfaceCurveIntPoint intPoint in DefaultModeler.Modeler.Intersect(surface, segment))
                {
                    point = intPoint.Point;
                    return true;
                }
            }
            point = default(Point3D);
            return false;
        }
    }
}
