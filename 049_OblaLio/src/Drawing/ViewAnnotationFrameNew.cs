using OblaLio.Geometry;
using OblaLio.Annotations;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Only created in the context of a drawing.
    /// </summary>
    /// <uniqueId>82ae8c3b-834c-478f-8a27-6c3f6d277611</uniqueId>
    public class ViewAnnotationFrameNew :
        TransformInstance,
        IViewAnnotationFrameNew,
        IPlanarEvaluation,
        IFramedEvaluation,
        IAnnotationHasDeterminants
    {
        /// <summary>
        /// Tracks update state so that CheckUpdate can notice when the cached bounding box is
        /// stale.
        /// </summary>
        private CachedDataState cachedDataState = new CachedDataState();

        /// <summary>
        /// Create an annotation frame for a view with the given parameters.
        /// </summary>
        /// <param name="parent">parental evaluation</param>
        /// <param name="view">drawing view to base the frame on</param>
        /// <returns>new view annotation frame</returns>
        public static IViewAnnotationFrameNew Create(IEvaluation parent, IDrawingView view)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(view), view);
            // The frame is keyed only by the view's orientation moniker. It is built as a
            // definition and then evaluated in the parent's context.
            return new ViewAnnotationFrameNewDef(parent.Definition, view.Orientation.Moniker).GetEvaluation(parent.Context);
        }

        protected internal ViewAnnotationFrameNew(IEvalContext context, IViewAnnotationFrameNewDef def)
            : base(context, def)
        {
        }

        // IEvaluation

        public IMoniker<IViewAnnotationFrameNew> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IViewAnnotationFrameNew>(sourceContext);
        }

        public IMoniker<IViewAnnotationFrameNew> Moniker
        {
            get
            {
                return base.GetMoniker<IViewAnnotationFrameNew>(Context);
            }
        }

        public new IViewAnnotationFrameNewDef Definition => (IViewAnnotationFrameNewDef)base.Definition;

        public new IDrawingSheet Parent
        {
            get
            {
                return (IDrawingSheet)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        IEvaluation IEvaluation.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Caches only the identity-transform box. Box.Empty marks it as not yet computed.
        /// </summary>
        OblaLio.Geometry.Box cachedBoundingBox = Box.Empty;

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The orientation element supplies this frame's transform and source, so its changes
            // must mark this frame out of date.
            var orientationElement = OrientationElement;
            if (orientationElement != null)
            {
                state.AddState(orientationElement.UpdateState);
            }
        }

        public new void Update()
        {
            base.Update();
            // Clears the cached box so that the next identity query recomputes it from the view.
            cachedBoundingBox = Box.Empty;
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => base.GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => base.GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IAnnotationFrame> IAnnotationFrame.Moniker => GetMoniker<IAnnotationFrame>(Context);

        IMoniker<IAnnotationFrame> IAnnotationFrame.GetTargetMoniker
            (IEvalContext sourceContext)
        {
            return base.GetMoniker<IAnnotationFrame>(sourceContext);
        }

        IAnnotationFrameDef IAnnotationFrame.Definition => Definition;

        IMoniker<IAnnotationFrame> IHasMoniker<IAnnotationFrame>.Moniker =>
            GetMoniker<IAnnotationFrame>(Context);

        IMoniker<IAnnotationFrame> IHasMoniker<IAnnotationFrame>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotationFrame>(sourceContext);
        }

        IMoniker<IComponent> IComponent.Moniker => GetMoniker<IComponent>(Context);

        IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IComponentDef IComponent.Definition => Definition;

        public OblaLio.Geometry.Matrix LastEvaluatedTransform
        {
            // Always identity, and the setter discards its value; the real mapping comes from
            // Transform.
            get { return OblaLio.Geometry.Matrix.Identity; }
            set { }
        }

        IMoniker<IComponent> IHasMoniker<IComponent>.Moniker => GetMoniker<IComponent>(Context);

        IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker => GetMoniker<IPlanarEvaluation>(Context);

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker => GetMoniker<IPlanarEvaluation>(Context);

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <summary>
        /// Indicates whether this instance increments the usage count of its source
        /// </summary>
        public override bool IncrementsSourceUsageCount
            => OrientationElement?.IncrementsSourceUsageCount ?? false;

        /// <summary>
        /// Gets the collection of determinating evaluations.
        /// </summary>
        /// <remarks>
        /// A determinating evaluation is one which is used in the computation of this
        /// evaluation. The most common example is the construction equation suite
        /// of a component, which determinates any component that its construction
        /// equations refer to.
        /// <para>
        /// Evaluations which are considered transient by
        /// <see cref="IEvaluation.BecameUpToDate"/> should not be included in the
        /// results of this method since they are considered non-persistent. An example
        /// would be the collision body of a body evaluation.
        /// </para>
        /// </remarks>
        public ICollection<IEvaluation> Determinants
        {
            get
            {
                IOrientationElement orientationElement = OrientationElement;
                return orientationElement != null ?
                    CollectionHelper.Collection<IEvaluation>(orientationElement) :
                    EmptyCollection<IEvaluation>.Default;
            }
        }

        /// <summary>
        /// Gets the resulting transformation mapping of the instance.
        /// </summary>
        /// <remarks>
        /// A null reference indicates an identity matrix, which is the default
        /// transformation mapping for every instance.
        /// </remarks>
        /// <example>
        /// For a component occurrence, since this property is part of the base interface
        /// for instances, it effectively indicates the mapping from the coordinate system
        /// of the master's root component to the coordinate system of the root
        /// component of the parent occurrence.  Or in other words:
        /// <code>
        /// 	Matrix transform = occ.Transformation;
        /// 	Point masterPoint = Point.Create (123, 4.56, -7.89);
        /// 	Point occPoint = transform * masterPoint;
        /// </code>
        /// </example>
        public OblaLio.Geometry.Matrix Transformation => Transform;


        /// <summary>
        /// Linear scan of the drawing's views for the one whose Orientation is this frame; null
        /// when there is no orientation element, no drawing or no match.
        /// </summary>
        IDrawingView FindView
        {
            get
            {
                IOrientationElement orientationElement = OrientationElement;
                if (orientationElement == null) return null;
                IDrawing parentDrawing = orientationElement.GetParent<IDrawing>();
                if (parentDrawing == null) return null;
                foreach (IDrawingView view in parentDrawing.Views)
                {
                    // Compares by reference, so a match requires this exact frame instance.
                    if (view.Orientation == this) return view;
                }
                return null;
            }
        }

        public IOrientationElement OrientationElement => OrientationElementMoniker?.Resolve(Context);

        IMoniker<IOrientationElement> OrientationElementMoniker => Definition.OrientationElementMoniker;

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <remarks>
        /// Setting the source is equivalent to modifying the moniker of an instance.
        /// This is the primitive operation that supports the actions of changing
        /// the master of an occurrence and changing replaced occurrences.
        /// Furthermore, this one is used when updating instances that targets change,
        /// such as occurrences targeting parts that have had replacements made.
        /// <para>
        /// Setting the Source can only be done if the instance is inactive.
        /// If the instance is inactive, setting the source is effectively making it
        /// active, since all inactive instances must have zero count and the source
        /// must be non-zero.
        /// </para>
        /// <para>
        /// In order for the source  to be set, the replacement must be valid as the
        /// master's definition.  This means that it cannot be deleted, this instance
        /// has loop detection through setting the source and the master has not
        /// been locked.  Violation of these constraints result in exceptions.
        /// </para>
        /// </remarks>
        public IPart Source
        {
            get
            {
                var orientationElement = OrientationElement;
                return orientationElement?.Source;
            }
            // Unlike the getter, this setter throws a NullReferenceException when the orientation
            // element is null.
            set => OrientationElement.Source = value;
        }

        IEvalSpace IInstance.Source
        {
            get
            {
                return Source;
            }
            set
            {
                Source = (IPart)value;
            }
        }

        public IPartOcc SourceOccurrence
        {
            get
            {
                // Casts to IPartOcc, so a non-part occurrence throws InvalidCastException.
                return (IPartOcc)GetOccurrence<IPart>(Source);
            }
        }

        /// <summary>
        /// Gets or sets the Transform.
        /// </summary>
        /// <remarks>
        /// Setting the transform is equivalent to modifying the moniker of an instance.
        /// This is the primitive operation that supports the actions of changing
        /// the master of an occurrence and changing replaced occurrences.
        /// <para>
        /// Setting the Transform can only be done if the instance is inactive.
        /// If the instance is inactive, setting the transform is effectively making it
        /// active, since all inactive instances must have zero count and the master
        /// must be non-zero.
        /// </para>
        /// <para>
        /// In order for the master to be set, it must be valid as the replacement.
        /// This means that the master cannot be deleted, this instance cannot be
        /// beneath the master and the master has not been locked.  Violation of
        /// these constraints result in exceptions.
        /// </para>
        /// </remarks>
        /// <example>
        /// For an occurrence, since this property is part of the base interface
        /// for instances, it effectively indicates the mapping from the coordinate system
        /// of the master's root component to the coordinate system of the root
        /// component of the parent occurrence.  Or in other words:
        /// <code>
        /// 	Matrix transform = occ.Transform;
        /// 	Point masterPoint = Point.Create (123, 4.56, -7.89);
        /// 	Point occPoint = transform * masterPoint;
        /// </code>
        /// </example>
        public override OblaLio.Geometry.Matrix Transform
        {
            get
            {
                var orientationElement = OrientationElement;
                // With no orientation element the frame falls back to identity instead of failing.
                return orientationElement == null ? OblaLio.Geometry.Matrix.Identity : orientationElement.Transform;
            }
            set => throw Error.ReadOnly;
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="trans">The transformation.</param>
        /// <returns>The box.</returns>
        /// <example>
        /// An example is given for Body.GetBoundingBox (Matrix).
        /// </example>
        public Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
        {
            // Must run before the cache is read, so that stale cached data is discarded first.
            CheckUpdate();

            IDrawingView view = FindView;
            // With no owning view there is nothing to bound, so an empty box is returned.
            if (view == null) return Box.Empty;
            if (trans.IsIdentity)
            {
                // An empty result is never cached as computed; a view whose box is truly empty is
                // recomputed on every call.
                if (cachedBoundingBox.IsEmpty)
                {
                    cachedBoundingBox = DrawingViewHelper.GetModelBoundingBox(view, Matrix.Identity);
                }
                return cachedBoundingBox;
            }
            return DrawingViewHelper.GetModelBoundingBox(view, trans);
        }

        /// <summary>
        /// Gets the frame.
        /// </summary>
        /// <returns>Frame</returns>
        public IFrame Frame => OblaLio.Geometry.Frame.World;

        /// <summary>
        /// Gets a value indicating whether the annotation's plane is immutable.
        /// </summary>
        public bool IsPlaneImmutable => false;

        /// <summary>
        /// Gets the annotation's plane.
        /// </summary>
        public IPlane Plane => OblaLio.Geometry.Plane.PlaneXY;
    }
}
