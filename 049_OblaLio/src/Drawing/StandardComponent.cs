using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Represents an instance of a standard component i.e. an external component outside the tree of components that make up an assembly.
    /// </summary>
    public class StandardComponent : TransformInstance, IStandardComponent
    {
        // Since we're not in a parent/child relationship with TransformInstance, we don't have signalling of parameter edits.
        // Therefore, we need to implement lazy evaluation of the Source in SourceOccurrence

        private IPartOcc cachedSourceOccurrence = null;
        private IPart previousMasterSourcePart = null;
        private IMoniker<IInstance> cachedInstanceMoniker = null;
        private IMoniker<ITransformInstance> cachedTransformInstanceMoniker = null;
        private IMoniker<IComponent> cachedComponentMoniker = null;

        /// <summary>
        /// Override property to set 'IncrementsSourceUsageCount' to false.
        /// </summary>
        public override bool IncrementsSourceUsageCount
        {
            // Placing a standard component does not count as a use of its source part.
            get
            {
                // do not increment the source usage count
                return false;
            }
        }

        /// <summary>
        /// Override property to ensure that the transform for a standard component is always the identity.
        /// </summary>
        public override Matrix Transform
        {
            get
            {
                // the transform for a standard component is always the identity.
                return Matrix.Identity;
            }
            // Assignments are ignored, so reading Transform after setting it still gives identity.
            set
            {
                // Do Nothing.
            }
        }
        IComponentDef IComponent.Definition
        {
            get
            {
                return (IComponentDef)base.Definition;
            }
        }

         /// <summary>
        /// Returns the source part of the standard component.
        /// </summary>
        public new IPart Source
        {
            get
            {
                return (IPart)base.Source;
            }
            set
            {
                // A value that does not implement IEvalSpace makes this cast throw
                // InvalidCastException. A new Source also makes SourceOccurrence recompute on its
                // next read.
                base.Source = (IEvalSpace)value;
            }
        }

        /// <summary>
        /// Gets the part occurrence of the source part.
        /// </summary>
        public IPartOcc SourceOccurrence
        {
            get
            {
                IPart part = this.Source;
                // The cached occurrence is reused only while Source is the same object as when it
                // was cached. Nothing signals a change of Source, so this reference check is what
                // invalidates the cache. A null cached occurrence is never reused and is looked up
                // again on the next read.
                if (this.cachedSourceOccurrence != null && this.previousMasterSourcePart == part)
                {
                    return this.cachedSourceOccurrence;
                }
                if (part != null)
                {
                    // GetOccurrence returns the base type, and this cast assumes a part yields an
                    // IPartOcc.
                    this.cachedSourceOccurrence = (IPartOcc)(this.GetOccurrence<IPart>(part));
                }
                else
                {
                    this.cachedSourceOccurrence = null;
                }
                // This records the part even when it is null, so a later non-null Source fails the
                // comparison above and gets a fresh occurrence.
                this.previousMasterSourcePart = part;

                return this.cachedSourceOccurrence;
            }
        }
        /// <summary>
        /// Gets the bounding box for the component in the coordinate system specified by the given matrix.
        /// The geometry includes all children in the assembly.  The geometry will be evaluated if necessary.
        /// </summary>
        /// <param name="trans">A <see cref="Matrix"/> value that specifies the transformation to apply before calculating the bounding box. The given matrix is multiplied by the Drawing Component's transformation matrix to get the combined transform used.
        /// </param>
        /// <returns>The bounding box of the component's source in the coordinate system.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            // Transform is always identity here, so the box is just the source's box under trans.
            return DrawingViewHelper.GetModelBoundingBox(this.Source, trans * this.Transform);
        }

        /// <summary>
        /// Property to ensure that the last evaluated transform for a standard component is always identity.
        /// </summary>
        public new Matrix LastEvaluatedTransform
        {
            get
            {
                // When a drawing is placed on another drawing, you have to know the ccrrect transform for the Standard Component
                // which represents the Drawing. If this is a transform instance, it will get that transform, but
                // for a StandardComponent it won't.
                return Matrix.Identity;
            }
            // Assignments are ignored, so the evaluated transform always reads back as identity.
            set
            {
                // Do Nothing.
            }
        }
        /// <summary>
        /// Creates a standard component instance with default settings.
        /// </summary>
        /// <param name="parent">The drawing in which to place the standard component.</param>
        /// <param name="source">The source to use instead of the default.</param>
        public static IStandardComponent Create(IDrawing parent, IPart source)
        {
            Argument.IsNotNull("parent", parent);

            // The conversion has to come before the search below, because the existing children
            // are matched against the converted part.
            source = DrawingViewHelper.ConvertToModelSpace<IPart>(source);

            // Go through all children of the parent.
            foreach(IStandardComponent stdCmpt in parent.GetChildren<IStandardComponent>())
            {
                // If an existing child is found, return it.
                if ((stdCmpt as IComponent).Source == source)
                {
                    // Returning the existing placement means repeated calls for the same part give
                    // one component, not duplicates.
                    return stdCmpt;
                }
            }

            // Create a new standard component and return it.
            return new StandardComponentDef(parent.Definition, source.GetTargetMoniker(parent.Context).ConvertToTypedMoniker<IEvaluation>())
                .GetEvaluation(parent.Context);
        }

        protected internal StandardComponent(IEvalContext context, IStandardComponentDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Returns a moniker that points to this StandardComponent from a different context or version.
        /// </summary>
        /// <param name="sourceContext">The context of the moniker to be returned.</param>
        /// <returns>The StandardComponent's moniker</returns>
        public new IMoniker<IStandardComponent> GetTargetMoniker(IEvalContext sourceContext)
        {
            // This is built fresh on each call, because the context is chosen by the caller.
            return GetMoniker<IStandardComponent>(sourceContext);
        }

        /// <summary>
        /// Returns a moniker that points to this StandardComponent in its own context.
        /// </summary>
        public new IMoniker<IStandardComponent> Moniker
        {
            get { return GetMoniker<IStandardComponent>(Context); }
        }

        /// <summary>
        /// Returns the IStandardComponentDef for this evaluation.
        /// </summary>
        public new IStandardComponentDef Definition
        {
            get { return (IStandardComponentDef)base.Definition; }
        }

        /// <summary>
        /// The IDrawing object that contains this StandardComponent in the DataModel tree.
        /// </summary>
        public new IDrawing Parent
        {
            get { return (IDrawing)base.Parent; }
            set { base.Parent = value; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<IInstance> IInstance.Moniker
        {
            // The moniker is computed once in the current Context and then reused for the life of
            // this object. IInstance.Moniker and IHasMoniker<IInstance>.Moniker share the same
            // field, so both return the same instance.
            get { return cachedInstanceMoniker = (cachedInstanceMoniker == null) ? GetMoniker<IInstance>(Context) : cachedInstanceMoniker; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<IInstance> IHasMoniker<IInstance>.Moniker
        {
            get { return cachedInstanceMoniker = (cachedInstanceMoniker == null) ? GetMoniker<IInstance>(Context) : cachedInstanceMoniker; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<ITransformInstance> ITransformInstance.Moniker
        {
            // This field is shared with IHasMoniker<ITransformInstance>.Moniker, so both
            // properties return one cached moniker.
            get { return cachedTransformInstanceMoniker = (cachedTransformInstanceMoniker == null) ? GetMoniker<ITransformInstance>(Context) : cachedTransformInstanceMoniker; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<ITransformInstance> IHasMoniker<ITransformInstance>.Moniker
        {
            get { return cachedTransformInstanceMoniker = (cachedTransformInstanceMoniker == null) ? GetMoniker<ITransformInstance>(Context) : cachedTransformInstanceMoniker; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<IComponent> IComponent.Moniker
        {
            // This field is shared with IHasMoniker<IComponent>.Moniker, so both properties return
            // one cached moniker.
            get { return cachedComponentMoniker = (cachedComponentMoniker == null) ? GetMoniker<IComponent>(Context) : cachedComponentMoniker; }
        }

        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with Moniker
        /// </summary>
        IMoniker<IComponent> IHasMoniker<IComponent>.Moniker
        {
            get { return cachedComponentMoniker = (cachedComponentMoniker == null) ? GetMoniker<IComponent>(Context) : cachedComponentMoniker; }
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with GetTargetMoniker.
        /// </summary>
        IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext)
        {
            // This is not cached, because the result depends on the caller's context.
            return GetMoniker<IComponent>(sourceContext);
        }
        /// <summary>
        /// C# requires explicit reference to interface properties when implicit grouping occurs with GetTargetMoniker.
        /// </summary>
        IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }
    }
}
