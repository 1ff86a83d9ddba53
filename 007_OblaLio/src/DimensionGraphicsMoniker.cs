/*
 * Identifies the graphics of a dimension by wrapping a moniker for that dimension's presentation
 * and passing resolution, equality, hashing and inter-document questions to it. Resolve and
 * ResolveSurvivors resolve the wrapped moniker and return the DimensionGraphics of each
 * presentation found. The wrapped moniker is the only state, and most members use it without a
 * null check, so it must be set before use; the protected constructor leaves it null.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

#pragma warning disable 1591 // no XML documentation

namespace OblaLio
{
    /// <summary>
    /// Represents dimensions moniker.
    /// </summary>
    /// <typeparam name="TEvaluation">Type of evaluation.</typeparam>
    [Serializable]
    public class DimensionGraphicsMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Equality, hashing, resolution and the inter-document properties are all answered from
        /// this moniker.
        /// </summary>
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;

        /// <summary>
        /// Initializes a new instance of the <see cref="DimensionGraphicsMoniker{TEvaluation}"/> class.
        /// </summary>
        /// <param name="dimensionPresentationMoniker">Moniker identifies dimension in the document.</param>
        public DimensionGraphicsMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
        }

        protected DimensionGraphicsMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            var dm = obj as DimensionGraphicsMoniker<TEvaluation>;
            if (dm == null)
                return false;

            // Only an instance with the same TEvaluation can be equal, so a copy made by
            // ConvertToTypedMoniker for another type is never equal to this one, even though it
            // wraps the same moniker.
            return dimensionPresentationMoniker.Equals(dm.dimensionPresentationMoniker);
        }

        /// <summary>
        /// Serves as a hash function for this object.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            return dimensionPresentationMoniker.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            var dim = dimensionPresentationMoniker.Resolve(context);
            // If the presentation does not resolve, null is returned before DimensionGraphics is
            // read.
            if (dim == null)
                return null;

            return dim.DimensionGraphics;
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving presentation is mapped to its DimensionGraphics, keeping the
            // survivors' order and count.
            return CollectionHelper.ConvertAll<IDimensionPresentation, IEvaluation>(
                dimensionPresentationMoniker.ResolveSurvivors(context),
                (dimensionPresentation) => dimensionPresentation.DimensionGraphics);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            var dimeval = eval as IDimensionGraphics;
            if (dimeval == null)
                return false;

            // A graphics object matches when its parent's moniker equals the wrapped one;
            // object.Equals also returns false when only one of the two is null.
            return object.Equals(dimeval.Parent.Moniker, dimensionPresentationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ((IMoniker)dimensionPresentationMoniker).IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // The null check lets this property return false on an instance built by the protected
            // constructor, where no moniker was set.
            get { return dimensionPresentationMoniker != null && ((IMoniker)dimensionPresentationMoniker).HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return ((IMoniker)dimensionPresentationMoniker).InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The new moniker wraps the same presentation moniker, so it resolves to the same
            // graphics under a different evaluation type.
            return new DimensionGraphicsMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker);
        }
    }
}
