using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Drawing
{
    /// <summary>
    /// This is the moniker for the handle at the tail of a cross section arrow that you can grab to change its length
    /// </summary>
    [Serializable]
    public class CrossSectionArrowLengthHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Identity is the arrow moniker plus the side, so the left and right handles of one arrow
        /// are distinct monikers.
        /// </summary>
        private IMoniker<ICrossSectionArrow> crossSectionArrowMoniker;
        private bool isLeft;

        public CrossSectionArrowLengthHandleMoniker(IMoniker<ICrossSectionArrow> crossSectionArrowMoniker, bool isLeft)
        {
            this.crossSectionArrowMoniker = crossSectionArrowMoniker;
            this.isLeft = isLeft;
        }

        /// <summary>
        /// Parameterless constructor for derived types and serialization; it leaves the fields
        /// unset.
        /// </summary>
        protected CrossSectionArrowLengthHandleMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            CrossSectionArrowLengthHandleMoniker<TEvaluation> casted = obj as CrossSectionArrowLengthHandleMoniker<TEvaluation>;
            if (casted == null) return false;
            // Throws a NullReferenceException if this moniker was built without an arrow moniker.
            return crossSectionArrowMoniker.Equals(casted.crossSectionArrowMoniker) && isLeft == casted.isLeft;
        }

        public override int GetHashCode()
        {
            // XOR with a bool hash flips only the low bit, so the left and right handles of one
            // arrow hash to neighbouring values.
            return crossSectionArrowMoniker.GetHashCode() ^ isLeft.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            ICrossSectionArrow crossSectionArrow = crossSectionArrowMoniker.Resolve(context);
            if (crossSectionArrow == null) return null;

            // A new handle is created on every resolve; handles are compared through monikers, not
            // references.
            return new CrossSectionArrowLengthHandle(crossSectionArrow, isLeft);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return crossSectionArrowMoniker.ResolveSurvivors(context).ConvertAll<ICrossSectionArrow, IEvaluation>(
                crossSectionArrow => new CrossSectionArrowLengthHandle(crossSectionArrow, isLeft));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            ICrossSectionArrowLengthHandle dim = eval as ICrossSectionArrowLengthHandle;
            if (dim == null) return false;
            // Compares the arrow monikers by value, as Equals above does.
            return crossSectionArrowMoniker.Equals(dim.Parent.Moniker) && dim.IsLeft == isLeft;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return crossSectionArrowMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // Null-checked here, unlike InterDocRelationship below, which throws if the arrow
                // moniker is null.
                return crossSectionArrowMoniker != null &&
                    crossSectionArrowMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return crossSectionArrowMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same arrow moniker and side, so the converted moniker resolves to the same
            // handle.
            return new CrossSectionArrowLengthHandleMoniker<TOtherEvaluation>(crossSectionArrowMoniker, isLeft);
        }
    }
}
