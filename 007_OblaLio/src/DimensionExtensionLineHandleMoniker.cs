/*
 * Identifies a dimension extension line handle by the moniker of its presentation and whether it
 * is the start or the end line. Each resolve creates a new DimensionExtensionLineHandle on the
 * resolved presentation's graphics, so identity relies on Equals rather than on references.
 * Equality, hashing and resolvability compare or delegate to the stored moniker together with the
 * flag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class DimensionExtensionLineHandleMoniker<TEvaluation> : Moniker<TEvaluation>  where TEvaluation : class, IEvaluation
    {
        #region Private Fields
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        private bool isStart;
        #endregion

        #region Constructors
        public DimensionExtensionLineHandleMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker, bool isStart)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
            this.isStart = isStart;
        }

        protected DimensionExtensionLineHandleMoniker()
            : base()
        {
        }
        #endregion

        #region Methods
        public override bool Equals(object obj)
        {
            DimensionExtensionLineHandleMoniker<TEvaluation> other = obj as DimensionExtensionLineHandleMoniker<TEvaluation>;
            if (other == null)
                return false;

            // Both the presentation moniker and the end must match, so the start and end monikers
            // of one dimension are different.
            return this.dimensionPresentationMoniker.Equals(other.dimensionPresentationMoniker) && this.isStart == other.isStart;
        }

        public override int GetHashCode()
        {            
            // Combines the same two parts that Equals checks, keeping equal monikers at equal
            // hashes.
            return (this.dimensionPresentationMoniker.GetHashCode()) ^ this.isStart.GetHashCode();
        }
        #endregion Methods

        #region IMoniker
        public override IEvaluation Resolve(IEvalContext context)
        {
            IDimensionPresentation dim = this.dimensionPresentationMoniker.Resolve(context);
            if (dim == null)
                return null;
            // Each call returns a new handle; it compares equal to earlier results because
            // DimensionExtensionLineHandle.Equals checks the graphics parent and the flag, not the
            // handle reference.
            return new DimensionExtensionLineHandle(dim.DimensionGraphics, this.isStart);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving presentation yields one new handle for the same end as this moniker.
            return CollectionHelper.ConvertAll<IDimensionPresentation, IEvaluation>(this.dimensionPresentationMoniker.ResolveSurvivors(context), dimensionPresentation => new DimensionExtensionLineHandle(dimensionPresentation.DimensionGraphics, this.isStart));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IDimensionExtensionLineHandle extLine = eval as IDimensionExtensionLineHandle;
            if (extLine == null)
                return false;

            // The presentation monikers are compared with Equals, and the handle must be at the
            // same end (start or finish).
            return this.dimensionPresentationMoniker.Equals(extLine.Parent.Parent.Moniker) && extLine.IsStartExtension == this.isStart;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends only on the presentation; the start flag does not affect it.
            return dimensionPresentationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return dimensionPresentationMoniker != null && this.dimensionPresentationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.dimensionPresentationMoniker.InterDocRelationship; }
        }
        #endregion

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps both the presentation moniker and the start flag; only the type parameter
            // changes.
            return new DimensionExtensionLineHandleMoniker<TOtherEvaluation>(dimensionPresentationMoniker, isStart);
        }
    }
}
