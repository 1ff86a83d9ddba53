using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Wrapper over a modeller face. Reads go through RemoteObject.Result with read access so they
    /// can be called from any thread; the wrapped subject is fetched inside each delegate, not
    /// before.
    /// </summary>
    public class Face : Topology, ITrimmedSurface, IHasArea, IHasSeparationData
    {
        internal Face(OblaLio.Modeler.IFace subject) : base(subject)
        {
        }
        internal new OblaLio.Modeler.IFace RawSubject { get { return (OblaLio.Modeler.IFace)base.RawSubject; } }
        /// <summary>
        /// Goes through the static Unwrap with argument name "this", so a bad wrapper is reported
        /// as a problem with the instance itself rather than with a parameter.
        /// </summary>
        private OblaLio.Modeler.IFace Subject { get { return Unwrap("this", this); } }
        internal static new Face Wrap(OblaLio.Modeler.IFace subject) { return (Face)Topology.Wrap(subject); }
        /// <summary>
        /// Each element is wrapped through the single-item Wrap, so the result holds the same
        /// number of items as the input, in the same order.
        /// </summary>
        internal static new ICollection<Face> Wrap(ICollection<OblaLio.Modeler.IFace> subjects) { return subjects.ToArray(Wrap); }
        internal static new IList<Face> Wrap(IList<OblaLio.Modeler.IFace> subjects) { return subjects.ToArray(Wrap); }
        internal new static OblaLio.Modeler.IFace Unwrap(string argName, Face wrapper) { return (OblaLio.Modeler.IFace)Topology.Unwrap(argName, wrapper); }
        internal static ICollection<OblaLio.Modeler.IFace> Unwrap(string argName, ICollection<Face> wrappers) { return wrappers.ToArray(wrapper => Face.Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.Modeler.IFace> Unwrap(string argName, IList<Face> wrappers) { return wrappers.ToArray(wrapper => Face.Unwrap(argName, wrapper)); }

        public ICollection<Edge> Edges { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Edge.Wrap(Subject.Edges)); } }

        // Conversion:
        public NurbsSurface SurfaceAsTrimmedSpline()
        {
            // The UV box starts empty and is passed by reference; whatever the modeller writes
            // back is discarded, and only the spline is returned.
            OblaLio.Geometry.BoxUV boxUV = new OblaLio.Geometry.BoxUV();
            return NurbsSurface.Wrap((OblaLio.Geometry.INurbsSurface)OblaLio.Modeler.DefaultModeler.Modeler.TrimmedNurbsFromFace(Subject, ref boxUV));
        }
        public NurbsSurface SurfaceAsTrimmedSpline2(out bool isReversed)
        {
            // Set before the call so the out parameter always has a value, even if the modeller
            // does not update it.
            isReversed = false;
            OblaLio.Geometry.BoxUV boxUV = new OblaLio.Geometry.BoxUV();
            return NurbsSurface.Wrap((OblaLio.Geometry.INurbsSurface)OblaLio.Modeler.DefaultModeler.Modeler.TrimmedNurbsFromFace2(Subject, ref boxUV, ref isReversed));
        }

        // Topological relations:
        public ICollection<Loop> Loops { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Loop.Wrap(Subject.Loops)); } }
        public ICollection<Face> AdjacentFaces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Wrap(Subject.AdjacentFaces)); } }
        /// <summary>
        /// Null when no shell of the owning body lists this face.
        /// </summary>
        public Shell Shell
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    OblaLio.Modeler.IFace face = Subject;
                    // The face's body is cast to the internal interface to reach its shells, so a
                    // body that does not implement it throws here. The shells are searched in
                    // order and the first one containing the face wins.
                    foreach (OblaLio.Modeler.IShell shell in ((OblaLio.Modeler.IBodyWithFacesInternal)face.Body).Shells)
                        if (shell.Faces.Contains(face))
                            return Shell.Wrap(shell);
                    return null;
                });
            }
        }
        /// <summary>
        /// The edge must not be null; it is checked before the read is queued.
        /// </summary>
        public Face GetAdjacentFace(Edge edge)
        {
            Argument.ObjectIsNotNull("edge", edge);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Wrap(Subject.GetAdjacentFace(Edge.Unwrap("edge", edge))));
        }

        // IHasSurface:
        public SurfaceEvaluation ProjectPoint(Point point)
        {
            // Like most members, this runs through RemoteObject.Result; it does no null check on
            // the point before unwrapping it.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.ISurfaceEvaluation subject = ((OblaLio.Geometry.IHasSurface)Subject).ProjectPoint(Point.Unwrap("point", point));
                // No projection gives null rather than an evaluation.
                if (subject is null) return null;
                // The evaluation is paired with the Geometry property, which is itself a separate
                // read.
                return new SurfaceEvaluation(Geometry, subject);
            });
        }
        public BoxUV BoxUV { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BoxUV.Wrap(((OblaLio.Geometry.ITrimmedSurface)Subject).BoxUV)); } }

        // ITrimmedSurface:
        public bool ContainsParam(PointUV param)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((OblaLio.Geometry.ITrimmedSurface)Subject).ContainsParam(PointUV.Unwrap("param", param)));
        }
        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedSurfaceHelper.IntersectCurve(Subject, TrimmedCurve.Unwrap("segment", segment)));
        }
        public double Area { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Area); } }
        /// <summary>
        /// The second argument to GetPerimeter is fixed to false here.
        /// </summary>
        public double Perimeter { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Modeler.FaceHelper.GetPerimeter(Subject, false)); } }
        public Surface Geometry { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Surface.Wrap(((OblaLio.Geometry.IHasSurface)Subject).Surface)); } }

        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedGeometryHelper.GetClosestSeparation(this, other));
        }

        Geometry.Geometry IShape.Geometry { get { return Geometry; } }

        /// <summary>
        /// Null when the surface is not of type TFilter, because the cast uses 'as'.
        /// </summary>
        public TFilter GetGeometry<TFilter>()
            where TFilter : Geometry.Geometry
        {
            return Geometry as TFilter;
        }
        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsReversed); }
        }

        /// <summary>
        /// Same as the two-argument overload with tight set to false.
        /// </summary>
        public Geometry.Box GetBoundingBox(Matrix trans)
        {
            return this.GetBoundingBox(trans, false);
        }

        public Geometry.Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight));
        }

        /// <summary>
        /// All three directions must be non-zero and mutually perpendicular; these are checked up
        /// front, before any read is queued.
        /// </summary>
        public Geometry.Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.Point3D subject;
                // A false result from the modeller is turned into an OperationFailed exception, so
                // this method never returns null for a failed lookup.
                if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out subject))
                    throw Error.OperationFailed;
                return Point.Wrap(subject);
            });
        }

        Geometry.Point ISpatial.ProjectPoint(Geometry.Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ProjectPoint(Subject, point));
        }

        public bool ContainsPoint(Geometry.Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ContainsPoint(Subject, point));
        }
        /// <summary>
        /// The face data is handed over with an identity transform, meaning its coordinates are
        /// used as they are. This getter reads the subject without RemoteObject.Result.
        /// </summary>
        TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
        {
            get
            {
                return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject,
                };
            }
        }

        /// <summary>
        /// Registers this creator for IFace subjects, so Topology.Wrap produces a Face for them and
        /// the cast in Wrap holds.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.IFace))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Face((OblaLio.Modeler.IFace)subject);
            }
        }
    }
}
