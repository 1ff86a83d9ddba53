namespace OblaLio.Api.V13.Modeler
{
    using System.Collections.Generic;
    using OblaLio.Api.V13.Geometry;
    using TransformedDataSpatial = OblaLio.Api.V13.TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>;

    /// <summary>
    /// A bounded area of a <see cref="OblaLio.Api.V13.Geometry.Surface">surface</see>: the wrapper
    /// of a modeler face (IDesignFace.Shape).
    /// </summary>
    public class Face : Base, ITrimmedSurface, IHasSeparationData
    {
        #region Wrapper Creator
        [Extension(typeof(OblaLio.Modeler.IFace))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Face((OblaLio.Modeler.IFace)subject);
            }
        }
        #endregion

        internal Face(OblaLio.Modeler.IFace subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Using a face whose body has been deleted throws instead of reading stale data.
        /// </summary>
        OblaLio.Modeler.IFace Subject
        {
            get
            {
                var subject = (OblaLio.Modeler.IFace)RawSubject;
                if (subject.IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return subject;
            }
        }

        /// <summary>
        /// Null gives null; every other face goes through the registered creator.
        /// </summary>
        internal static Face Wrap(OblaLio.Modeler.IFace subject)
        {
            if (subject == null)
                return null;
            return (Face)Base.CreateWrapper(subject);
        }

        /// <summary>
        /// A null wrapper gives null; a face that has been deleted throws, naming the argument.
        /// </summary>
        internal static OblaLio.Modeler.IFace Unwrap(string argName, Face wrapper)
        {
            if (wrapper == null)
                return null;
            var subject = (OblaLio.Modeler.IFace)wrapper.RawSubject;
            if (subject.IsDeleted)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return subject;
        }

        #region ITrimmedSurface Members

        /// <summary>Gets a parametrization of the point projected onto this face's surface</summary>
        public SurfaceEvaluation ProjectPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return new SurfaceEvaluation(Geometry, Subject.ProjectPoint(Point.Unwrap("point", point))); });
        }

        /// <summary>
        /// Gets the clipping box.
        /// </summary>
        public BoxUV BoxUV
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return BoxUV.Wrap(Subject.BoxUV); }); }
        }

        /// <summary>
        /// Returns true if the parameter, in the surface's UV space, is within the face.
        /// </summary>
        public bool ContainsParam(PointUV param)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return Subject.ContainsParam(PointUV.Unwrap("param", param)); });
        }

        /// <summary>
        /// Finds the intersection points of the face with a trimmed curve, in order along the curve.
        /// </summary>
        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedSurfaceHelper.IntersectCurve(Subject, TrimmedCurve.Unwrap("segment", segment)); });
        }

        #endregion

        /// <summary>
        /// The area of the face.
        /// </summary>
        public double Area
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Area; }); }
        }

        /// <summary>
        /// The perimeter of the face: the lengths of its boundary edges (an edge with the face on
        /// both sides is left out).
        /// </summary>
        public double Perimeter
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Modeler.FaceHelper.GetPerimeter(Subject, false); }); }
        }

        #region Shape Members

        /// <summary>
        /// The surface the face lies on.
        /// </summary>
        public Surface Geometry
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Surface.Wrap(Subject.Surface); }); }
        }

        OblaLio.Api.V13.Geometry.Geometry IShape.Geometry
        {
            get { return Geometry; }
        }

        /// <summary>
        /// Returns the surface if it is of the specified type, otherwise <c>null</c>.
        /// </summary>
        public TFilter GetGeometry<TFilter>() where TFilter : OblaLio.Api.V13.Geometry.Geometry
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedSurfaceHelper.GetSurface<TFilter>(Subject); });
        }

        /// <summary>
        /// True if the normal of the face is reversed with respect to the normal of its surface.
        /// </summary>
        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsReversed; }); }
        }

        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
        }

        #endregion

        #region IBounded Members

        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return BoundedHelper.GetBoundingBox(Subject, trans, tight); });
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.Point3D result;
                if (!Subject.TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out result))
                    throw Error.OperationFailed;
                return Point.Wrap(result);
            });
        }

        #endregion

        #region ISpatial Members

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

        #endregion

        /// <summary>
        /// The face itself with an identity transform: separation is measured in the face's own
        /// space.
        /// </summary>
        TransformedDataSpatial IHasSeparationData.TransformedData
        {
            get
            {
                return new TransformedDataSpatial
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject,
                };
            }
        }
    }
}
