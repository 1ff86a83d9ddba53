using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Occurrence of a part sketch container. It adds typed views of the original, master,
    /// definition and parent.
    /// </summary>
    class PartSketchCurveContainerOcc : SketchCurveContainerOccBase, IPartSketchCurveContainerOcc
    {
        /// <summary>
        /// Standard instance constructor
        /// </summary>
        /// <param name="instance">Instance object that created this occurrence.</param>
        /// <param name="original">Original evaluation object</param>
        public PartSketchCurveContainerOcc(ITransformInstance instance,
            IPartSketchCurveContainer original)
            : base (instance, original)
        {
        }

        #region IHasMoniker<IPartSketchCurveContainer> Members

        /// <summary>
        /// Gets a moniker, relative to the specified context, that will refer to
        /// the same item as this item's <see cref="Moniker"/> does in this item's
        /// <see cref="Context"/>.
        /// </summary>
        /// <param name="sourceContext">
        /// The context from which the target moniker should be resolved.
        /// </param>
        /// <returns>
        /// The moniker that will refer to the target item, relative to the
        /// specified context.
        /// </returns>
        IMoniker<IPartSketchCurveContainer> IHasMoniker<IPartSketchCurveContainer>.GetTargetMoniker(IEvalContext sourceContext)
        {
            // The explicit implementations give typed monikers through
            // IHasMoniker<IPartSketchCurveContainer>. They resolve the same way as the base class
            // members.
            return this.GetMoniker<IPartSketchCurveContainer>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker for this occurrence.
        /// </summary>
        /// <value>
        /// The moniker that will locate this specific occurrence relative to its
        /// <see cref="Context">context</see>.
        /// </value>
        IMoniker<IPartSketchCurveContainer> IHasMoniker<IPartSketchCurveContainer>.Moniker
        {
            get { return this.GetMoniker<IPartSketchCurveContainer>(Context); }
        }

        #endregion IHasMoniker<IPartSketchCurveContainer> Members

        #region IPartSketchCurveContainerOcc Members

        /// <summary>
        /// Gets the original evaluation object on which this occurrence is based.
        /// </summary>
        /// <value>The original evaluation object on which this occurrence is based.</value>
        public new IPartSketchCurveContainer Original
        {
            // The constructor only accepts an IPartSketchCurveContainer as original, and this cast
            // relies on the base returning that object.
            get { return (IPartSketchCurveContainer)base.Original; }
        }

        /// <summary>
        /// Gets the master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        public new IPartSketchCurveContainer Master
        {
            get { return (IPartSketchCurveContainer)base.Master; }
        }

        /// <summary>
        /// Gets the definition of this container, which defines the underlying sketch.
        /// </summary>
        /// <value>
        /// The definition of this container, which defines the underlying sketch.
        /// </value>
        IPartSketchCurveContainerDef IPartSketchCurveContainer.Definition
        {
            get { return (IPartSketchCurveContainerDef)base.Definition; }
        }

        public new IPart Parent
        {
            // The getter throws InvalidCastException when the base parent is not an IPart. The
            // setter only accepts an IPart.
            get { return (IPart)base.Parent; }
            set { base.Parent = value;}
        }

        #endregion IPartSketchCurveContainerOcc Members

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the original of the new one, so occurrences can chain
            // through nested placements. Any instance that is not an ITransformInstance throws
            // InvalidCastException here.
            return new PartSketchCurveContainerOcc((ITransformInstance)instance, this);
        }
    }
}
