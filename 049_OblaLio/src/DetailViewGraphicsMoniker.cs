using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// This moniker can uniquely identify a <see cref="DimensionGraphics"/> or <see cref="DetailViewGraphics"/> object.
    /// Implements
    /// <see cref="M:IMoniker.IsDirectlyResolvable(IDocument,IDefinition)" />
    /// to return <c>true</c> only if both the dimension presentation moniker and it's associated annotation plane
    /// moniker are resolvable.
    /// IMPLEMENTATION NOTES:
    /// The GetHashCode and Equals methods compare the DimensionGraphics object that this moniker is attached to. Two
    /// DimensionGraphics moniker's are equal only if they both refer to the same DimensionGraphics object.
    /// </summary>
    [System.Serializable]
    public class DetailViewGraphicsMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// This inner moniker is the whole identity: equality, hashing, resolution, survivor lookup
        /// and inter-document links all delegate to it. Only the protected reconstructor leaves it
        /// null, so it must be set before any member other than HasInterDocRelationshipCore is
        /// used, as those members dereference it without a null check.
        /// </summary>
        private IMoniker<IHasDetailViewEvaluation> dimensionPresentationMoniker;

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailViewGraphicsMoniker&lt;TEvaluation&gt;"/> class.
        /// </summary>
        /// <param name="dimensionPresentationMoniker">The dimension presentation moniker.</param>
        public DetailViewGraphicsMoniker(IMoniker<IHasDetailViewEvaluation> dimensionPresentationMoniker)
            => this.dimensionPresentationMoniker = dimensionPresentationMoniker;

        /// <summary>
        /// MONIKER SERIALIZATION: Reconstructor to use for serialization. See Moniker class for back-ground information on how
        /// to serialize monikers. This section explains what you need to know to make an existing moniker class fully serializable.
        ///
        /// Since the default constructor is used when serializing monikers, you can make fields that aren't simple types readonly. You
        /// can make readonly interdoc monikers with non-trivial default values in this constructor.
        /// </summary>
        protected DetailViewGraphicsMoniker() { }

        /// <summary>
        /// Implements structural equality.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) =>
            (obj is DetailViewGraphicsMoniker<TEvaluation> other) && this.dimensionPresentationMoniker.Equals(other.dimensionPresentationMoniker);

        /// <summary>
        /// Implements structural equality hash)
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() => this.dimensionPresentationMoniker.GetHashCode();

        /// <summary>
        /// Resolves this moniker to a specific evaluation.
        ///
        /// MUST BE OVERRIDDEN IN ALL NON-ABSTRACT MONIKER CLASSES
        /// </summary>
        /// <param name="context">Context to use for resolution.</param>
        /// <returns>Resolved evaluation. Returns null if the moniker is not resolvable in this context.</returns>
        public override IEvaluation Resolve(IEvalContext context) =>
            this.dimensionPresentationMoniker.Resolve(context) is IHasDetailViewEvaluation dimensionPresentation
            ? dimensionPresentation.DetailViewGraphics
            : null;

        /// <summary>
        /// Resolves the moniker to a group of probable survivor evaluations.
        /// </summary>
        /// <param name="context">Context to use for resolution.</param>
        /// <returns>A collection of the most-likely survivor evaluations. Returns an empty collection if no survivors.</returns>
        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) =>
            this.dimensionPresentationMoniker.ResolveSurvivors(context)
            .ConvertAll(dimensionPresentation => (IEvaluation)dimensionPresentation.DetailViewGraphics);

        /// <summary>
        /// Check to see if a specific evaluation corresponds to the target moniker evaluation.
        ///
        /// MUST BE OVERRIDDEN IN ALL NON-ABSTRACT MONIKER CLASSES
        /// </summary>
        /// <param name="eval">Evaluation to evaluation.</param>
        /// <returns>True iff the evaluation is equal in the given context.</returns>
        public override bool ResolvesTo(IEvaluation eval) =>
            eval is IDetailViewGraphics dvg && object.Equals(dvg.Parent.Moniker, this.dimensionPresentationMoniker);

        /// <summary>
        /// Returns true iff the moniker may be resolvable in the designs described by the given definition, without passing through an IDesignViewMoniker.
        /// True unless the moniker represents info that is not in the object model (e.g. monikers for mesh were top level objects or monikers for realization graphics).
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) =>
            this.dimensionPresentationMoniker.IsResolvable(doc, def);

        /// <summary>
        /// Implement the inter-document relationship via base class calls
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore =>
            this.dimensionPresentationMoniker is object && this.dimensionPresentationMoniker.HasInterDocRelationship;

        /// <summary>
        /// Implement the inter-document relationship via the base class call
        /// </summary>
        public sealed override InterDocRelationship InterDocRelationship =>
            this.dimensionPresentationMoniker.InterDocRelationship;

        /// <summary>
        /// Converts a generic DetailViewGraphicsMoniker to a strongly typed DetailViewGraphicsMoniker.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() =>
            new DetailViewGraphicsMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker);
    }
}
