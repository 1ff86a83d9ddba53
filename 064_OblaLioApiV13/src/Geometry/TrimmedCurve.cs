using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Represents a portion of a <see cref="Curve"/>: the wrapper of the program's trimmed curves
    /// (V13 has no separate curve segment class; later versions call it CurveSegment).
    /// </summary>
    public class TrimmedCurve : Base, ITrimmedCurve, IHasSeparationData
    {
        #region Wrapper Creator
        [Extension(typeof(OblaLio.Geometry.ITrimmedCurve))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new TrimmedCurve((OblaLio.Geometry.ITrimmedCurve)subject);
            }
        }
        #endregion

        internal TrimmedCurve(OblaLio.Geometry.ITrimmedCurve subject) : base(subject) { }

        OblaLio.Geometry.ITrimmedCurve Subject
        {
            get { return (OblaLio.Geometry.ITrimmedCurve)RawSubject; }
        }

        #region Wrap / Unwrap
        /// <summary>
        /// Null gives null; every other trimmed curve goes through the registered creator.
        /// </summary>
        internal static ITrimmedCurve Wrap(OblaLio.Geometry.ITrimmedCurve subject)
        {
            if (subject == null)
                return null;
            return (ITrimmedCurve)Base.CreateWrapper(subject);
        }

        internal static ICollection<ITrimmedCurve> Wrap(ICollection<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
        }

        internal static IList<ITrimmedCurve> Wrap(IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.Geometry.ITrimmedCurve>)subjects, subject => Wrap(subject));
        }

        /// <summary>
        /// Null passes through as null instead of raising an argument error.
        /// </summary>
        internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
        {
            if (wrapper == null)
                return null;
            return (OblaLio.Geometry.ITrimmedCurve)((Base)wrapper).RawSubject;
        }

        internal static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, ICollection<ITrimmedCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, IList<ITrimmedCurve> wrappers)
        {
            return CollectionHelper.ToArray((ICollection<ITrimmedCurve>)wrappers, wrapper => Unwrap(argName, wrapper));
        }
        #endregion

        /// <summary>
        /// Orthogonal projection of the supplied point.
        /// </summary>
        public CurveEvaluation ProjectPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return new CurveEvaluation(Subject.ProjectPoint(Point.Unwrap("point", point))); });
        }

        /// <summary>
        /// The parameter bounds of the trimmed curve.
        /// </summary>
        public Interval Bounds { get { return Interval.Wrap(Subject.Interval); } }

        /// <summary>
        /// The absolute value keeps the length non-negative for a backwards interval.
        /// </summary>
        public double Length { get { return System.Math.Abs(Subject.Length); } }

        public Point StartPoint { get { return Point.Wrap(Subject.StartPoint); } }

        public Point EndPoint { get { return Point.Wrap(Subject.EndPoint); } }

        public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.IntersectCurve(Subject, Unwrap("segment", segment)); });
        }

        public ICollection<ITrimmedCurve> Offset(Plane plane, double distance)
        {
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.Offset(Subject, Plane.Unwrap("plane", plane), distance); });
        }

        public ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint)
        {
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.Offset(Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param); });
        }

        public ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.OffsetChain(Subject, Plane.Unwrap("plane", plane), distance, Unwrap("others", others), cornerType); });
        }

        public ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("others", others);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    return TrimmedCurveHelper.OffsetChain(Subject, Plane.Unwrap("plane", plane),
                        Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param, Unwrap("others", others), cornerType);
                });
        }

        public SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.SelectFragment(Subject, param, Unwrap("cuts", cuts)); });
        }

        /// <summary>
        /// Fits this curve and the others, chain by chain, within the tolerance.
        /// </summary>
        public IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<ITrimmedCurve> others, FitMethod method)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.ApproximateChain(Subject, tolerance, others == null ? null : Unwrap("others", others), method); });
        }

        /// <summary>
        /// Returns a list of points along the trimmed curve, within the options' tolerances.
        /// </summary>
        public IList<Point> GetPolyline(PolylineOptions options)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return Point.Wrap((IList<OblaLio.Geometry.Point3D>)Subject.GetPolyline(PolylineOptionsHelper.ToInternal(options))); });
        }

        public bool IsCoincident(ITrimmedCurve other)
        {
            Argument.ObjectIsNotNull("other", other);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return OblaLio.Geometry.TrimmedCurve.AreCoincident(Subject, Unwrap("other", other)); });
        }

        public ITrimmedCurve ProjectToPlane(Plane plane)
        {
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedCurveHelper.ProjectToPlane(Subject, Plane.Unwrap("plane", plane)); });
        }

        /// <summary>
        /// The curve this trimmed curve lies on.
        /// </summary>
        public Curve Geometry
        {
            get { return (Curve)Base.CreateWrapper(Subject.Curve); }
        }

        Geometry IShape.Geometry { get { return Geometry; } }

        /// <summary>
        /// Returns the geometry if it is of the specified type, otherwise <c>null</c>.
        /// </summary>
        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            return (object)Geometry as TFilter;
        }

        /// <summary>
        /// The trimmed curve runs the way its curve runs.
        /// </summary>
        public bool IsReversed { get { return false; } }

        #region Separation Data
        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
        }

        /// <summary>
        /// A trimmed curve carries no placement of its own: identity transform.
        /// </summary>
        TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
        {
            get
            {
                return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject
                };
            }
        }
        #endregion

        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight); });
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    OblaLio.Geometry.Point3D extremePoint;
                    if (!Subject.TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out extremePoint))
                        throw Error.OperationFailed;
                    return Point.Wrap(extremePoint);
                });
        }

        Point ISpatial.ProjectPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return SpatialHelper.ProjectPoint(Subject, point); });
        }

        public bool ContainsPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return SpatialHelper.ContainsPoint(Subject, point); });
        }
    }
}
