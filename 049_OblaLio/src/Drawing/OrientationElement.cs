namespace OblaLio.Drawing
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;

    /// <summary>
    /// Represents the the orientation transform of an <see cref="IDrawingView"/> object.
    /// 
    /// <para>An orientation always points at the orientation by way of a <see cref="IStandardComponent"/> object, with all transforms
    /// always being computed from the <see cref="IStandardComponent"/> object. The actual values of the orientation transform 
    /// itself are calculated from the relationships that have been applied (<see cref="IOrientationViewRelationship"/>).
    /// If there are no relationships with any <see cref="IDrawingView"/>s then the orientation is considered to be independent.</para>
    /// 
    /// <para>The orientation transformation is also used to determine the projection and visibility of edges and faces.
    /// <see cref="IPlacementElement"/>s are used to adjust the actual position of an <see cref="IDrawingView"/> in a <see cref="IDrawingSheet"/> 
    /// (the element of the orientation simply projects the model onto a drawing to display it).</para>
    /// </summary>
    public class OrientationElement : TransformInstance, IOrientationElement
    {
        #region Private Fields

        /// <summary>
        /// Null means the transformation must be recomputed from the relationships; Update clears
        /// it and CheckUpdateTransformation sets it again.
        /// </summary>
        private bool? isValid;
        private CachedDataState cachedDataState;
        private IMoniker<IInstance> cachedInstanceMoniker;
        private IMoniker<ITransformInstance> cachedTransformInstanceMoniker;
        private IMoniker<IComponent> cachedComponentMoniker;
        private IPartOcc cachedSourceOccurrence;
        private IPart previousMasterSourcePart;

        #endregion

        #region Update

        protected virtual void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Besides this element's own state, records the update state of every view this
        /// orientation follows, so a change in one of them marks this orientation out of date.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IEvaluation determinant in UpdateStateDeterminants<IEvaluation>())
                state.AddState(determinant.UpdateState);
        }

        /// <summary>
        /// Clearing isValid makes the next read of Transform or IsValid recompute the orientation
        /// from the relationships.
        /// </summary>
        public new void Update()
        {
            base.Update();
            isValid = null;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates new instance of <see cref="OrientationElement"/>.
        /// </summary>
        /// <param name="parent">The owning <see cref="IEvaluation"/> object.</param>
        /// <param name="source">The source <see cref="IPart"/> object.</param>
        /// <remarks>
        /// <para>If the parent is already a <see cref="IDrawingView"/> object with an orientation attached
        /// (<see cref="IDrawingView.Orientation"/>) then that orientation is returned.</para>
        /// <para>The parent's ancestor must be a <see cref="IDrawing"/> object.</para>
        /// </remarks>
        public static IOrientationElement Create(IEvaluation parent, IPart source)
        {
            Argument.IsNotNull("parent", parent);

            // A view has at most one orientation: if the owning view already has one, it is
            // returned and source is not used.
            IDrawingView ownerView = parent.GetParentOrSelf<IDrawingView>();

            if (ownerView != null && ownerView.Orientation != null)
                return ownerView.Orientation;

            IDrawing drawing = parent.GetParentOrSelf<IDrawing>();

            // The standard component is held by the drawing, so an orientation cannot be made
            // without a drawing ancestor.
            if (drawing == null)
                throw Error.UnexpectedCaseException("no parent drawing");

            IStandardComponent component = drawing.DemandStandardComponent(source);
            return new OrientationElementDef(parent.Definition, component.GetTargetMoniker(parent.Context)).GetEvaluation(parent.Context);
        }

        protected internal OrientationElement(IEvalContext context, IOrientationElementDef def)
            : base(context, def)
        {

        }
        #endregion


        #region Overrides

        #region Override IEvaluation Monikers

        public IMoniker<IOrientationElement> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IOrientationElement>(sourceContext);
        }

        public new IMoniker<IOrientationElement> Moniker
        {
            get { return GetMoniker<IOrientationElement>(Context); }
        }

        #endregion

        public new IOrientationElementDef Definition
        {
            get { return (IOrientationElementDef)base.Definition; }
        }

        #region Overrides of IViewElement

        IMoniker<IViewElement> IHasMoniker<IViewElement>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IViewElement>(sourceContext);
        }

        IMoniker<IViewElement> IHasMoniker<IViewElement>.Moniker
        {
            get { return GetMoniker<IViewElement>(Context); }
        }

        IMoniker<IViewElement> IViewElement.Moniker
        {
            get { return GetMoniker<IViewElement>(Context); }
        }

        IMoniker<IViewElement> IViewElement.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IViewElement>(sourceContext);
        }

        IViewElementDef IViewElement.Definition
        {
            get { return Definition; }
        }

        #endregion

        #region Overrides of IInstance

        IMoniker<IInstance> IInstance.Moniker
        {
            get 
            { 
                // Each moniker is resolved against Context on first read and reused after that;
                // both interface views of the same moniker share one cache field.
                if (cachedInstanceMoniker == null)
                    cachedInstanceMoniker = GetMoniker<IInstance>(Context);

                return cachedInstanceMoniker; 
            }
        }

        IMoniker<IInstance> IHasMoniker<IInstance>.Moniker
        {
            get
            {
                if (cachedInstanceMoniker == null)
                    cachedInstanceMoniker = GetMoniker<IInstance>(Context);

                return cachedInstanceMoniker;
            }
        }

        #endregion

        #region Overrides of ITransformInstance

        IMoniker<ITransformInstance> ITransformInstance.Moniker
        {
            get
            {
                if (cachedTransformInstanceMoniker == null)
                    cachedTransformInstanceMoniker = GetMoniker<ITransformInstance>(Context);

                return cachedTransformInstanceMoniker;
            }
        }

        IMoniker<ITransformInstance> IHasMoniker<ITransformInstance>.Moniker
        {
            get
            {
                if (cachedTransformInstanceMoniker == null)
                    cachedTransformInstanceMoniker = GetMoniker<ITransformInstance>(Context);

                return cachedTransformInstanceMoniker;
            }
        }

        #endregion

        #region Overrides of IComponent

        IMoniker<IComponent> IComponent.Moniker
        {
            get
            {
                if (cachedComponentMoniker == null)
                    cachedComponentMoniker = GetMoniker<IComponent>(Context);

                return cachedComponentMoniker;
            }
        }

        IMoniker<IComponent> IHasMoniker<IComponent>.Moniker
        {
            get
            {
                if (cachedComponentMoniker == null)
                    cachedComponentMoniker = GetMoniker<IComponent>(Context);

                return cachedComponentMoniker;
            }
        }

        #endregion

        #endregion


        #region Private Methods
        /// <summary>
        /// Starts from the stored transformation and applies the relationships in list order. The
        /// result is written back only when it differs, so an unchanged orientation does not touch
        /// the definition.
        /// </summary>
        private void CheckUpdateTransformation()
        {
            CheckUpdate();
            if (!isValid.HasValue)
            {
                Matrix value = Definition.Transformation;
                OrientationState state = new OrientationState(this.Relationships, Context, value);
                Matrix evalOrientation = state.Compute();
                // Set before saving, so a computation that reports an error still stores its
                // result but reads as invalid.
                isValid = !state.ErrorFound;

                if (evalOrientation != value)
                    SaveTransformation(evalOrientation);
            }
        }
        #endregion

        #region Public Properties

        public bool IsValid
        {
            get
            {
                CheckUpdateTransformation();
                // Only reached if the recompute left no value; that counts as invalid.
                if (!isValid.HasValue)
                    return false;

                return isValid.Value;
            }
        }

        /// <summary>
        /// Gets or sets the geometric transformation for this object.
        /// </summary>
        public override Matrix Transform
        {
            get
            {
                // The recompute saves into the definition, so the definition holds the evaluated
                // orientation here.
                CheckUpdateTransformation();
                return Definition.Transformation;
            }
            set
            {
                // A null assignment is ignored.
                if (value == null)
                    return;

                // only works with rotation element
                Matrix rotation = value.RotationElement;
                if (rotation == this.Transform)
                    return;

                SetAbsoluteOrientation(rotation);
            }
        }

        public void SaveTransformation(Matrix evaluatedOrientation)
        {
            ((OrientationElementDef)Definition).SaveEvaluatedOrientation(evaluatedOrientation);
        }

        /// <summary>
        /// Gets or sets the list of view relationships that will determine the absolute coordinates 
        /// and orientation of this element.
        /// </summary>
        /// <remarks>
        /// Note that the relationships are evaluated in order.
        /// </remarks>
        public IList<IOrientationViewRelationship> Relationships
        {
            get { return Definition.Relationships; }
            set { Definition.Relationships = value; }
        }

        public bool IsIndependent
        {
            get
            {
                // True when no relationship yields a drawing view determinant, including when
                // there are no relationships at all.
                foreach (IDrawingView view in Determinants<IDrawingView>())
                    return false;
                return true; // nobody is determining me, so by default I am independent
            }
        }

        public IDrawingView SingleDeterminantView
        {
            // Null when no view or more than one distinct view determines this orientation; the
            // same view reached through several relationships still counts as one.
            get{IDrawingView retValView = null;
                foreach (IDrawingView view in Determinants<IDrawingView>())
                {
                    if (retValView == null)
                        retValView = view;
                    else if (retValView != view)
                        return null; // found more than one drawing view
                }
                return retValView;
            }
        }
        #endregion

        /// <summary>
        /// Yields the views of the parent drawing that share this exact orientation instance,
        /// compared by reference. Without a drawing parent it yields nothing.
        /// </summary>
        private IEnumerable<IDrawingView> WalkDependentViews() 
        {
            IDrawing parent = GetParent<IDrawing>();
            if (parent != null)
            {
                foreach (IDrawingView view in parent.Views)
                {
                    if (Object.ReferenceEquals(view.Orientation, this))
                    {
                        yield return view;
                    }
                }
            } // else orphan of some sort
        }

        /// <summary>
        /// Order matters: the relationship is added first, then this element's cache is cleared,
        /// then every view sharing this orientation is updated so they pick up the new transform at
        /// once.
        /// </summary>
        public void SetAbsoluteOrientation(Matrix newOrient)
        {
            // use the factory to add the appropriate relationship to this orientation, letting
            // it handle all of the special cases if need be.
            DrawingViewFactory.AddGeneralPlacementRelationship(this, newOrient);

            // make sure this and any other dependent views with the same transform are updated
            // immediately
            Update();
            foreach (IDrawingView view in WalkDependentViews())
                view.Update();
        }

        public bool DeterminedBy<TEvaluation>(TEvaluation determinant)
            where TEvaluation : class,
                                IEvaluation
        {
            return ViewRelationshipHelper.DeterminedBy(Relationships, determinant);
        }

        public IEnumerable<TEvaluation> Determinants<TEvaluation>()
            where TEvaluation : class,
                                IEvaluation
        {
            foreach (IViewRelationship relationship in Relationships)
                foreach (TEvaluation determinant in relationship.Determinants<TEvaluation>(this))
                    yield return determinant;
        }

        private IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>()
            where TEvaluation : class,
                                IEvaluation
        {
            foreach (IViewRelationship relationship in Relationships)
                foreach (TEvaluation determinant in relationship.UpdateStateDeterminants<TEvaluation>(this))
                    yield return determinant;
        }

        public void DetachFromDeterminant<TEvaluation>(TEvaluation determinant)
            where TEvaluation : class,
                                IEvaluation
        {
            // Only drawing view determinants can be detached; any other type throws.
            if (!(determinant is IDrawingView))
                throw new NotImplementedException();

            IList<IOrientationViewRelationship> newRelationships;

            // Relationships are replaced, and the cache cleared, only when the helper reports that
            // something was detached.
            if (ViewRelationshipHelper.DetachDeterminantFromRelationships(Relationships, determinant, this, out newRelationships))
            {
                Relationships = newRelationships;
                Update();
            }
        }

        public IStandardComponent StandardComponent
        {
            get
            {
                return Definition.StandardComponent.Resolve(Context);
            }
            set
            {
                // The value must not be null, since its moniker is read.
                Definition.StandardComponent = value.Moniker;
            }
        }

        #region IComponent Implementation

        public override bool IncrementsSourceUsageCount
        {
            get
            {
                // Resolves the standard component on every read.
                return Definition.StandardComponent.Resolve(Context).IncrementsSourceUsageCount;
            }
        }


        IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IComponentDef IComponent.Definition
        {
            get { return (IComponentDef)Definition; }
        }

        public IPart Source
        {
            get { return (IPart)base.Source; }
            set { base.Source = value; }
        }

        public IPartOcc SourceOccurrence
        {
            get
            {
                IPart source = Source;

                // The cache is keyed on the source reference. A cached null is never reused, so
                // with no source the occurrence is looked up again on every read and is still
                // null.
                if (cachedSourceOccurrence != null && previousMasterSourcePart == source)
                    return cachedSourceOccurrence;

                if (source == null)
                    cachedSourceOccurrence = null;
                else
                    cachedSourceOccurrence = (IPartOcc)GetOccurrence(source);

                 previousMasterSourcePart = source;

                return cachedSourceOccurrence;
            }
        }

        #endregion // IComponent Implementation

        public Box GetBoundingBox(Matrix trans)
        {
            // Reading Transform may recompute and save the orientation before the box is measured.
            return DrawingViewHelper.GetModelBoundingBox(Source, trans * Transform);
        }

        public Matrix LastEvaluatedTransform
        {
            get { return Matrix.Identity; }
            set { }
        }
    }
}
