using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// An unbounded surface of the program wrapped for V17 (as V19's is written); a sphere, torus,
    /// cone or cylinder is wrapped as its own class.
    /// </summary>
    public class Surface : Geometry
    {
        internal Surface(OblaLio.Geometry.ISurface subject)
            : base(subject)
        {
        }

        private OblaLio.Geometry.ISurface Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Surface Wrap(OblaLio.Geometry.ISurface subject)
        {
            if (subject == null)
                return null;
            if (subject is OblaLio.Geometry.Sphere)
                return new Sphere((OblaLio.Geometry.Sphere)subject);
            if (subject is OblaLio.Geometry.Torus)
                return new Torus((OblaLio.Geometry.Torus)subject);
            if (subject is OblaLio.Geometry.Cone)
                return new Cone((OblaLio.Geometry.Cone)subject);
            if (subject is OblaLio.Geometry.Cylinder)
                return new Cylinder((OblaLio.Geometry.Cylinder)subject);
            return new Surface(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Geometry.ISurface Unwrap(string argName, Surface wrapper)
        {
            return (OblaLio.Geometry.ISurface)Geometry.Unwrap(argName, wrapper);
        }

        /// <summary>Evaluates the surface at the given parameter.</summary>
        public SurfaceEvaluation Evaluate(PointUV param)
        {
            return RemoteObject.Result<SurfaceEvaluation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => SurfaceEvaluation.Wrap(Subject.Evaluate(new OblaLio.Geometry.ParamUV(param.U, param.V))));
        }

        /// <summary>The evaluation of the surface at its point nearest to the given point.</summary>
        public new SurfaceEvaluation ProjectPoint(Point point)
        {
            return RemoteObject.Result<SurfaceEvaluation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => SurfaceEvaluation.Wrap(((OblaLio.Geometry.IHasSurface)Subject).ProjectPoint(Point.Unwrap("point", point))));
        }

        /// <summary>
        /// The points where the curve, taken over its whole parameter range, meets this surface.
        /// </summary>
        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => WrapIntersections(OblaLio.Modeler.DefaultModeler.Modeler.Intersect(Subject, OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("curve", curve)))));
        }

        /// <summary>
        /// The surface side of each point is First, the curve side Second; the point is the
        /// curve side's.
        /// </summary>
        internal static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> WrapIntersections(ICollection<OblaLio.Geometry.ISurfaceCurveIntPoint> intersections)
        {
            return intersections.Select(intersection =>
                new IntPoint<SurfaceEvaluation, CurveEvaluation>(
                    SurfaceEvaluation.Wrap(intersection.First),
                    CurveEvaluation.Wrap(intersection.Second),
                    Point.Wrap(intersection.Second.Point))).ToArray();
        }
    }
}
