/*
 * Exposes an internal IPlane as a public Plane built on the Surface wrapper base, with Wrap and
 * Unwrap overloads for single items and collections and a nested Creator registered for IPlane.
 * New planes are made through a lazily created PlaneStatic factory, including the three axis
 * planes built from the world axes at the origin. Because the UV space is treated as flat, length
 * and offset are worked out directly from UV coordinates. Intersections run inside
 * RemoteObject.Result with read access: lines get a direct plane–line solution, and any other
 * curve goes to SurfaceHelper.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.UserScript)]
    public class Plane : Surface, IHasFrame
    {
        /// <summary>
        /// Cached factory, created on the first read of Static and reused by Create.
        /// </summary>
        private static PlaneStatic factory;

        internal Plane(IPlane subject)
          : base((ISurface) subject)
        {
        }

        private IPlane Subject
        {
            get
            {
                return Plane.Unwrap("this", this);
            }
        }

        internal static Plane Wrap(IPlane subject)
        {
            return (Plane) Surface.Wrap((ISurface) subject);
        }

        internal static ICollection<Plane> Wrap(ICollection<IPlane> subjects)
        {
            return CollectionHelper.ToArray<IPlane, Plane>(subjects, new Converter<IPlane, Plane>(Plane.Wrap));
        }

        internal static IList<Plane> Wrap(IList<IPlane> subjects)
        {
            return CollectionHelper.ToArray<IPlane, Plane>((ICollection<IPlane>) subjects, new Converter<IPlane, Plane>(Plane.Wrap));
        }

        internal static IPlane Unwrap(string argName, Plane wrapper)
        {
            return (IPlane) Surface.Unwrap(argName, (Surface) wrapper);
        }

        internal static ICollection<IPlane> Unwrap(string argName, ICollection<Plane> wrappers)
        {
            return CollectionHelper.ToArray<Plane, IPlane>(wrappers, (Converter<Plane, IPlane>) (wrapper => Plane.Unwrap(argName, wrapper)));
        }

        internal static IList<IPlane> Unwrap(string argName, IList<Plane> wrappers)
        {
            return CollectionHelper.ToArray<Plane, IPlane>((ICollection<Plane>) wrappers, (Converter<Plane, IPlane>) (wrapper => Plane.Unwrap(argName, wrapper)));
        }

        /// <summary>
        /// Builds a new Plane on each read rather than returning a shared instance; the frame's
        /// first axis is X and its second is Y.
        /// </summary>
        public static Plane PlaneXY
        {
            get
            {
                return Plane.Create(Frame.Create(Point.Origin, Direction.DirX, Direction.DirY));
            }
        }

        public static Plane PlaneYZ
        {
            get
            {
                return Plane.Create(Frame.Create(Point.Origin, Direction.DirY, Direction.DirZ));
            }
        }

        /// <summary>
        /// The axes go in the order Z then X, so the frame's first axis is Z and its second is X.
        /// </summary>
        public static Plane PlaneZX
        {
            get
            {
                return Plane.Create(Frame.Create(Point.Origin, Direction.DirZ, Direction.DirX));
            }
        }

        private static PlaneStatic Static
        {
            get
            {
                return Plane.factory ?? (Plane.factory = SingleCall.Create<PlaneStatic>());
            }
        }

        /// <summary>
        /// A null plane yields null rather than an exception.
        /// </summary>
        public static Plane operator *(Matrix trans, Plane plane)
        {
            if (!((Base) plane == (Base) null))
                return plane.CreateTransformedCopy(trans);
            return (Plane) null;
        }

        public Plane CreateTransformedCopy(Matrix trans)
        {
            return Plane.Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap(nameof (trans), trans)));
        }

        public static Plane Create(Frame frame)
        {
            return Plane.Static.Create(frame);
        }

        /// <summary>
        /// Plain Euclidean distance between UV points, such as (0,0) to (3,4) giving 5.
        /// </summary>
        public override double GetLength(PointUV paramA, PointUV paramB)
        {
            return (paramB - paramA).Magnitude;
        }

        /// <summary>
        /// Moves along a straight UV line and always succeeds: start (1,1), dir (1,0) and distance
        /// 2 give (3,1).
        /// </summary>
        public override bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
        {
            result = start + dir * distance;
            return true;
        }

        /// <summary>
        /// Returns intersection records that pair a surface evaluation, a curve evaluation and the
        /// 3D point.
        /// </summary>
        public override ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
        {
            Argument.ObjectIsNotNull(nameof (curve), (object) curve);
            return RemoteObject.Result<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>) (() =>
            {
                IPlane plane = this.Subject;
                ICurve curve1 = Curve.Unwrap(nameof (curve), curve);
                switch (curve1)
                {
                    // Lines are handled in closed form here; the geometry call returns null when
                    // there is no single crossing point.
                    case ILine line:
                        ICurveEvaluation curveEvaluation = OblaLio.Geometry.Plane.IntersectPlaneAndLine(plane, line);
                        if (curveEvaluation != null)
                        {
                            Point3D point = curveEvaluation.Point;
                            // The surface parameter comes from projecting the crossing point back
                            // onto the plane, so both evaluations refer to the same 3D point.
                            return (ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>)CollectionHelper.Create<IntPoint<SurfaceEvaluation, CurveEvaluation>>(new IntPoint<SurfaceEvaluation, CurveEvaluation>(new SurfaceEvaluation((Surface) this, ((IHasSurface) plane).ProjectPoint(point)), new CurveEvaluation(curveEvaluation), Point.Wrap(point)));
                        }
                        // No crossing gives an empty collection, not null.
                        return (ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>)EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
                    default:
                        // Curves other than lines are passed to the general surface–curve
                        // intersection.
                        return SurfaceHelper.IntersectCurve(plane, curve1);
                }
            }));
        }

        /// <summary>
        /// Try-pattern form of plane–line intersection: returns true and the point on success, and
        /// false with a default point otherwise.
        /// </summary>
        public bool TryIntersectLine(Line line, out Point point)
        {
            Argument.ObjectIsNotNull(nameof (line), (object) line);
            // Holds the result written inside the remote lambda; it is copied to the out parameter
            // only after the call reports success.
            Point point1 = Point.Origin;
            if (RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<bool>) (() =>
            {
                Point3D paraPoint;
                if (this.Subject.TryGetPointInPlane(Line.Unwrap(nameof (line), line), out paraPoint))
                {
                    point1 = Point.Wrap(paraPoint);
                    return true;
                }
                return false;
            })))
            {
                point = point1;
                return true;
            }
            // Sets the out parameter to its default and returns false.
            return TryGetHelper.Failed<Point>(out point);
        }

        public Frame Frame
        {
            get
            {
                // The fully qualified name is needed because the property is itself named Frame,
                // which would otherwise hide the type.
                return global::OblaLio.Api.V19.Geometry.Frame.Wrap(((OblaLio.Geometry.IHasFrame) this.Subject).Frame);
            }
        }

        /// <summary>
        /// Registered as the wrapper factory for IPlane subjects, so Surface.Wrap yields a Plane
        /// and the cast in Wrap holds.
        /// </summary>
        [Extension(typeof(IPlane))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return (Base) new Plane((IPlane) subject);
            }
        }
    }
}
