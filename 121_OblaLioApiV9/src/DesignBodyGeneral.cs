using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using Box = OblaLio.Api.V9.Geometry.Box;
using Direction = OblaLio.Api.V9.Geometry.Direction;
using Frame = OblaLio.Api.V9.Geometry.Frame;
using Matrix = OblaLio.Api.V9.Geometry.Matrix;
using Point = OblaLio.Api.V9.Geometry.Point;
using Space = OblaLio.Api.V9.Geometry.Space;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A design body seen through an occurrence: its faces and edges are the occurrences of the
    /// master's, its shape the master's body placed by the occurrence.
    /// </summary>
    internal class DesignBodyGeneral : DocObjectGeneral, IDesignBody
    {
        private TrimmedSpace shape;

        internal DesignBodyGeneral(INominalBodyOcc subject) : base(subject) { }

        internal new INominalBodyOcc RawSubject { get { return (INominalBodyOcc)base.RawSubject; } }

        INominalBodyOcc Subject { get { return (INominalBodyOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IDesignBody Wrap(INominalBody subject)
        {
            return (IDesignBody)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignBody> Wrap(ICollection<INominalBody> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignFace>(childType))
                return DocObjectHelper.Filter(Faces, childType);
            if (TypeHelper.IsType<IDesignEdge>(childType))
                return DocObjectHelper.Filter(Edges, childType);
            return base.GetChildren(childType);
        }

        #region IDesignBody Members

        public new Moniker<IDesignBody> Moniker { get { return Moniker<IDesignBody>.GetMoniker(Subject); } }

        public new IDesignBody Original { get { return (IDesignBody)base.Original; } }

        public new DesignBody Master { get { return (DesignBody)base.Master; } }

        public new IDesignBody GetOccurrence(IList<Instance> instancePath) { return (IDesignBody)base.GetOccurrence(instancePath); }

        public new IDesignBody GetOccurrence(Instance instance) { return (IDesignBody)base.GetOccurrence(instance); }

        public new IDesignBody GetOccurrence(IDocObject companionOcc) { return (IDesignBody)base.GetOccurrence(companionOcc); }

        public new IPart Parent { get { return (IPart)base.Parent; } }

        public ICollection<IDesignFace> Faces
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignFaceGeneral.Wrap(((INominalBody)Subject).Faces); }); }
        }

        public ICollection<IDesignEdge> Edges
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignEdgeGeneral.Wrap(((INominalBody)Subject).Edges); }); }
        }

        /// <summary>
        /// The style is the master's.
        /// </summary>
        public BodyStyle Style
        {
            get { return Master.Style; }
        }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans)); });
        }

        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Geometry.IScalable)Subject).Scale(new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
            });
        }

        /// <summary>
        /// Created once: the shape holds no state of its own besides this wrapper.
        /// </summary>
        public ITrimmedSpace Shape
        {
            get { return shape ?? (shape = new TrimmedSpace(this)); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        public MassProperties MassProperties
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.MassProperties? data = NominalMassProperties.TryCreate(Subject, true, null);
                    return data != null ? MassProperties.Wrap(data.Value.VolumeOrAreaProperties) : null;
                });
            }
        }

        #endregion

        #region IHasVisibility Members

        IHasLayer IHasVisibility.Master { get { return Master; } }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.GetVisible(Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.IsVisible(Subject, context); });
        }

        #endregion

        [Extension(typeof(INominalBodyOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignBodyGeneral((INominalBodyOcc)subject);
            }
        }

        /// <summary>
        /// The shape of an occurrence: the master's body seen through the occurrence's
        /// placement. Sizes and point queries go to the master's body in master space.
        /// </summary>
        private class TrimmedSpace : RemoteObject, ITrimmedSpace, IHasCollisionData, IHasSeparationData
        {
            private readonly DesignBodyGeneral wrapper;

            private INominalBodyOcc Subject { get { return wrapper.Subject; } }

            public TrimmedSpace(DesignBodyGeneral wrapper)
            {
                this.wrapper = wrapper;
            }

            public double Volume
            {
                get
                {
                    double scale = wrapper.TransformToMaster.Scale;
                    return wrapper.Master.Shape.Volume / (scale * scale * scale);
                }
            }

            public double SurfaceArea
            {
                get
                {
                    double scale = wrapper.TransformToMaster.Scale;
                    return wrapper.Master.Shape.SurfaceArea / (scale * scale);
                }
            }

            public Collision GetCollision(ITrimmedSpace other)
            {
                return Result(Access.Read, UseThread.Any, delegate { return TrimmedSpaceHelper.GetCollision(this, other); });
            }

            public Separation GetClosestSeparation(ITrimmedGeometry other)
            {
                return Result(Access.Read, UseThread.Any, delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
            }

            private static Space Geometry
            {
                get { return Result(Access.Read, UseThread.Any, delegate { return new Space(new OblaLio.Geometry.Space()); }); }
            }

            Space ISpaceShape.Geometry { get { return Geometry; } }

            OblaLio.Api.V9.Geometry.Geometry IShape.Geometry { get { return Geometry; } }

            TFilter IShape.GetGeometry<TFilter>()
            {
                return (object)Geometry as TFilter;
            }

            bool IShape.IsReversed { get { return false; } }

            public Box GetBoundingBox(Matrix trans)
            {
                return GetBoundingBox(trans, false);
            }

            public Box GetBoundingBox(Matrix trans, bool tight)
            {
                return Result(Access.Read, UseThread.Any, delegate { return BoundedHelper.GetBoundingBox(Subject, trans, tight); });
            }

            public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
            {
                Argument.DirectionIsNotZero("dirA", dirA);
                Argument.DirectionIsNotZero("dirB", dirB);
                Argument.DirectionIsNotZero("dirC", dirC);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
                Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
                return Result(Access.Read, UseThread.Any, delegate
                {
                    OblaLio.Geometry.Point3D point;
                    if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out point))
                        throw Error.OperationFailed;
                    return Point.Wrap(point);
                });
            }

            /// <summary>
            /// Projected in master space and moved back with the inverse placement.
            /// </summary>
            public Point ProjectPoint(Point point)
            {
                Matrix trans = wrapper.TransformToMaster;
                return trans.Inverse * wrapper.Master.Shape.ProjectPoint(trans * point);
            }

            public bool ContainsPoint(Point point)
            {
                return wrapper.Master.Shape.ContainsPoint(wrapper.TransformToMaster * point);
            }

            TransformedData<ISolidBody> IHasCollisionData.TransformedData
            {
                get
                {
                    INominalBodyOcc occ = Subject;
                    return new TransformedData<ISolidBody>
                    {
                        Transform = TransformOcc.GetTransformFromMaster(occ),
                        Data = ((IBodyForm)occ.Master.Form).Body
                    };
                }
            }

            TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
            {
                get
                {
                    INominalBodyOcc occ = Subject;
                    return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                    {
                        Transform = TransformOcc.GetTransformFromMaster(occ),
                        Data = ((IBodyForm)occ.Master.Form).Body
                    };
                }
            }
        }
    }
}
