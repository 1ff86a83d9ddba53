/*
 * Identifies a dimension curve handle by storing only the moniker of its dimension presentation.
 * It resolves by resolving that presentation and taking the presentation's DimensionCurveHandle.
 * Equality, hashing, resolvability and inter-document information all delegate to the stored
 * moniker. Most members tolerate a null inner moniker, such as the one the protected constructor
 * leaves, by returning false, null or a fixed hash instead of throwing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The moniker for a Dimension Curve Handle on a Dimension Presentation.
    /// </summary>
    [Serializable]
    public class DimensionCurveHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        #region Private Fields
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        #endregion

        #region Constructors
        public DimensionCurveHandleMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
        }

        protected DimensionCurveHandleMoniker()
            : base()
        {
        }
        #endregion

        #region Methods
        public override bool Equals(object obj)
        {
            DimensionCurveHandleMoniker<TEvaluation> other = obj as DimensionCurveHandleMoniker<TEvaluation>;
            if (other == null)
                return false;

            // object.Equals tolerates nulls, so two monikers whose inner monikers are both null
            // compare equal.
            return object.Equals(this.dimensionPresentationMoniker, other.dimensionPresentationMoniker);
        }

        public override int GetHashCode()
        {
            try
            {
                return this.dimensionPresentationMoniker.GetHashCode();
            }
            catch (NullReferenceException)
            {

                // A fixed value for a null inner moniker, consistent with Equals treating all such
                // monikers as equal.
                return -1243;
            }

        }
        #endregion Methods

        #region IMoniker
        public override IEvaluation Resolve(IEvalContext context)
        {
            try
            {
                // A NullReferenceException raised anywhere in this lookup, not only one from a
                // null inner moniker, yields null.
                IDimensionPresentation dim = this.dimensionPresentationMoniker.Resolve(context);
                if (dim == null)
                    return null;
                return dim.DimensionCurveHandle;
            }
            catch (NullReferenceException)
            {
                return null;
            }

        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Maps each surviving presentation to its curve handle, so the result has one entry
            // per survivor.
            return CollectionHelper.ConvertAll<IDimensionPresentation, IEvaluation>(this.dimensionPresentationMoniker.ResolveSurvivors(context), dimPresentation => dimPresentation.DimensionCurveHandle);

        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IDimensionCurveHandle handle = eval as IDimensionCurveHandle;
            if (handle == null)
                return false;

            // This compares with Equals, not by reference, so an equal but separate moniker instance
            // matches.
            return object.Equals(handle.Parent.Moniker, this.dimensionPresentationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            if (dimensionPresentationMoniker == null)
            {
                return false;
            }
            return dimensionPresentationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return dimensionPresentationMoniker != null && this.dimensionPresentationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                try
                {
                    return this.dimensionPresentationMoniker.InterDocRelationship;
                }
                catch (NullReferenceException)
                {

                    // Null here means there is no inner moniker, which matches
                    // HasInterDocRelationshipCore returning false in that case.
                    return null;
                }

            }
        }

        #endregion
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the type parameter changes; the new moniker points at the same presentation
            // moniker.
            return new DimensionCurveHandleMoniker<TOtherEvaluation>(dimensionPresentationMoniker);
        }

        public override string ToString()
        {
            // The result is the base text followed by ", dimPresent=" and the inner moniker's
            // ToString, which is empty when the inner moniker is null.
            return $"{base.ToString()}, dimPresent={dimensionPresentationMoniker}";
        }
    }
}
