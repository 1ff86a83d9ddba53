using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Wrapper for a face occurrence. Queries on its shape go through the lazily created nested
    /// TrimmedSurface.
    /// </summary>
    internal class DesignFaceGeneral : DocObjectGeneral, IDesignFace, IHasTrimmedSurface, IHasTrimmedGeometry, IHasShape, IHasSurfaceShape, IHasArea
    {
        internal INominalFaceOcc RawSubject
        {
            get { return (INominalFaceOcc)base.RawSubject; }
        }
        private INominalFaceOcc Subject
        {
            get { return (INominalFaceOcc)Unwrap("this", this); }
        }

        internal DesignFaceGeneral(INominalFaceOcc subject)
            : base(subject)
        {
        }

        internal static IDesignFace Wrap(INominalFace subject)
        {
            return (IDesignFace)Wrap((IEvaluation)subject);
        }

        internal static ICollection<IDesignFace> Wrap(ICollection<INominalFace> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<IDesignFace> Wrap(IList<INominalFace> subjects)
        {
            return ((ICollection<INominalFace>)subjects).ToArray(Wrap);
        }

        internal static INominalFace Unwrap(string argName, IDesignFace wrapper)
        {
            return (INominalFace)Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<INominalFace> Unwrap(string argName, ICollection<IDesignFace> wrappers)
        {
            return wrappers.ToArray<IDesignFace, INominalFace>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<INominalFace> Unwrap(string argName, IList<IDesignFace> wrappers)
        {
            return ((ICollection<IDesignFace>)wrappers).ToArray<IDesignFace, INominalFace>(wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<IDesignFace> Moniker
        {
            get { return Moniker<IDesignFace>.GetMoniker(this.Subject); }
        }

        public IDesignFace Original
        {
            get { return (IDesignFace)base.Original; }
        }

        public DesignFace Master
        {
            get { return (DesignFace)base.Master; }
        }

        public IDesignFace GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignFace)base.GetOccurrence(instancePath);
        }

        public IDesignFace GetOccurrence(Instance instance)
        {
            return (IDesignFace)base.GetOccurrence(instance);
        }

        public IDesignFace GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignFace)base.GetOccurrence(companionOcc);
        }

        public new IDesignBody Parent
        {
            get { return (IDesignBody)base.Parent; }
        }

        public ICollection<IDesignEdge> Edges
        {
            get { return Result<ICollection<IDesignEdge>>(Access.Read, UseThread.Any, () => DesignEdgeGeneral.Wrap(Subject.Edges)); }
        }

        public ICollection<IDesignFace> AdjacentFaces
        {
            // Adjacent faces are wrapped through this class's registry Wrap, so masters and
            // occurrences can both come back.
            get { return Result<ICollection<IDesignFace>>(Access.Read, UseThread.Any, () => Wrap(Subject.AdjacentFaces)); }
        }

        private TrimmedSurface shape;
        public ITrimmedSurface Shape
        {
            // Created once and cached. Without a lock, two threads may each build one, which only
            // costs an extra instance because the object holds no state of its own.
            get { return shape ?? (shape = new TrimmedSurface(this)); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape
        {
            get { return Shape; }
        }

        IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        ISurfaceShape IHasSurfaceShape.Shape
        {
            get { return Shape; }
        }

        public double Area
        {
            // The wrapper's Area and Perimeter come from the mass-properties service, not from the
            // cached shape below.
            get { return Result(Access.Read, UseThread.Any, () => NominalMassProperties.GetArea(Subject)); }
        }

        public double Perimeter
        {
            get { return Result(Access.Read, UseThread.Any, () => NominalMassProperties.GetPerimeter(Subject)); }
        }

        [Extension(typeof(INominalFaceOcc))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V13.IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new DesignFaceGeneral((INominalFaceOcc)subject);
            }
        }

        /// <summary>
        /// View of the occurrence face's geometry, bounds and queries. It reads the subject through
        /// the wrapper on every call, so it always reflects the current face.
        /// </summary>
        private class TrimmedSurface : RemoteObject, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, IHasSeparationData
        {
            private readonly DesignFaceGeneral wrapper;

            private INominalFaceOcc Subject
            {
                get { return wrapper.Subject; }
            }

            public TrimmedSurface(DesignFaceGeneral wrapper)
            {
                this.wrapper = wrapper;
            }

            /// <summary>
            /// Runs outside Result, so no access mode or thread rule is applied; the same is true
            /// for the other members here not wrapped in Result.
            /// </summary>
            public SurfaceEvaluation ProjectPoint(Point point)
            {
                return new SurfaceEvaluation(Geometry, ((OblaLio.Geometry.IHasSurface)Subject.ModelerFace).ProjectPoint(Point.Unwrap("point", point)));
            }

            public BoxUV BoxUV
            {
                get { return OblaLio.Api.V13.Geometry.BoxUV.Wrap(Subject.ModelerFace.BoxUV); }
            }

            public double Area
            {
                get { return Subject.ModelerFace.Area; }
            }

            public double Perimeter
            {
                // The perimeter is taken from the master face and scaled by the
                // master-to-occurrence transform. This assumes the transform's scalar multiply
                // gives the length factor. For example, a scale of 2 with a master perimeter of 10
                // gives 20.
                get { return TransformOcc.GetTransformFromMaster(Subject) * wrapper.Master.Shape.Perimeter; }
            }

            public bool ContainsParam(PointUV param)
            {
                return Subject.ModelerFace.ContainsParam(PointUV.Unwrap("param", param));
            }

            public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
            {
                // Checked before Result so that a null segment is reported on the calling thread.
                Argument.ObjectIsNotNull("segment", segment);
                return Result<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>(Access.Read, UseThread.Any,
                                                                                         () => TrimmedSurfaceHelper
                                                                                                    .IntersectCurve(
                                                                                                        Subject.ModelerFace,
                                                                                                        TrimmedCurve
                                                                                                            .Unwrap("segment",
                                                                                                                    segment)));
            }

            public Surface Geometry
            {
                get { return Result<Surface>(Access.Read, UseThread.Any, () => OblaLio.Api.V13.Geometry.Surface.Wrap(Subject.ModelerFace.Surface)); }
            }

            public Separation GetClosestSeparation(ITrimmedGeometry other)
            {
                return Result<Separation>(Access.Read, UseThread.Any,
                                          () => TrimmedGeometryHelper.GetClosestSeparation(this, other));
            }

            OblaLio.Api.V13.Geometry.Geometry IShape.Geometry
            {
                get { return Geometry; }
            }

            public TFilter GetGeometry<TFilter>() where TFilter : OblaLio.Api.V13.Geometry.Geometry
            {
                // Returns null when the surface is not a TFilter, rather than throwing.
                return Geometry as TFilter;
            }

            public bool IsReversed
            {
                get { return Subject.ModelerFace.IsReversed; }
            }

            public Box GetBoundingBox(Matrix trans)
            {
                // Uses the default, non-tight box.
                return this.GetBoundingBox(trans, false);
            }

            public Box GetBoundingBox(Matrix trans, bool tight)
            {
                return Result(Access.Read, UseThread.Any, () => BoundedHelper.GetBoundingBox(Subject, trans, tight));
            }

            public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
            {
                // All three directions must be non-zero and pairwise perpendicular; they are
                // checked before read access.
                Argument.DirectionIsNotZero("dirA", dirA);
                Argument.DirectionIsNotZero("dirB", dirB);
                Argument.DirectionIsNotZero("dirC", dirC);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
                Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
                return Result<Point>(Access.Read, UseThread.Any, delegate
                {
                    OblaLio.Geometry.Point3D point;
                    // The first direction picks the extreme, and the later ones break ties. When
                    // no point is found, OperationFailed is thrown instead of returning null.
                    if (!Subject.TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB),
                                                 Direction.Unwrap("dirC", dirC), out point))
                        throw Error.OperationFailed;
                    return Point.Wrap(point);
                });
            }

            Point ISpatial.ProjectPoint(Point point)
            {
                return Point.Wrap(((OblaLio.Geometry.ISpatial)Subject.ModelerFace).ProjectPoint(Point.Unwrap("point", point)));
            }

            public bool ContainsPoint(Point point)
            {
                return Subject.ModelerFace.ContainsPoint(Point.Unwrap("point", point));
            }

            /// <summary>
            /// The separation queries use the master face plus its transform, so distance code
            /// works in master space and then maps the result.
            /// </summary>
            TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
            {
                get 
                {
                    // The subject is read once so that the transform and the master come from the
                    // same occurrence.
                    var subject = Subject;
                    return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                    {
                        Transform = TransformOcc.GetTransformFromMaster(subject),
                        Data = subject.Master.ModelerFace
                    };
                }
            }
        }
    }
}
