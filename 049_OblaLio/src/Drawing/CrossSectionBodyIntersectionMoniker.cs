using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Identifies a cross-section body intersection through the monikers of its view
    /// cross-section info and of its body; it resolves through the info's intersection table.
    /// </summary>
    [Serializable]
    public class CrossSectionBodyIntersectionMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        protected CrossSectionBodyIntersectionMoniker()
        {
        }

        public CrossSectionBodyIntersectionMoniker(IMoniker<IViewCrossSectionInfo> infoMoniker, IMoniker<INominalBody> bodyMoniker)
        {
            this.infoMoniker = infoMoniker;
            this.bodyMoniker = bodyMoniker;
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            if (infoMoniker == null || bodyMoniker == null)
                return null;

            IViewCrossSectionInfo info = infoMoniker.Resolve(context);
            if (info == null)
                return null;

            INominalBody body = bodyMoniker.Resolve(context);
            if (body == null)
                return null;

            ICrossSectionBodyIntersection bodyIntersection;
            return info.TryGetCrossSectionBodyIntersection(body, out bodyIntersection) ? bodyIntersection : null;
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            var result = Resolve(context);
            return result != null ? new[] { result } : EmptyCollection<IEvaluation>.Default;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return infoMoniker != null && infoMoniker.IsResolvable(doc, def)
                && bodyMoniker != null && bodyMoniker.IsResolvable(doc, def);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            ICrossSectionBodyIntersection bodyIntersection = eval as ICrossSectionBodyIntersection;
            if (bodyIntersection == null || infoMoniker == null || bodyMoniker == null)
                return false;

            return infoMoniker.ResolvesTo(bodyIntersection.Parent) && bodyMoniker.ResolvesTo(bodyIntersection.NomBody);
        }

        /// <summary>
        /// The info moniker is asked first, the body moniker only when there is no info moniker.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                if (infoMoniker != null)
                    return infoMoniker.HasInterDocRelationship;
                return bodyMoniker != null && bodyMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (infoMoniker != null)
                    return infoMoniker.InterDocRelationship;
                return bodyMoniker == null ? null : bodyMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new CrossSectionBodyIntersectionMoniker<TOtherEvaluation>(infoMoniker, bodyMoniker);
        }

        public override bool Equals(object obj)
        {
            var other = obj as CrossSectionBodyIntersectionMoniker<TEvaluation>;
            return other != null && object.Equals(infoMoniker, other.infoMoniker) && object.Equals(bodyMoniker, other.bodyMoniker);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            if (infoMoniker != null)
                hash ^= infoMoniker.GetHashCode();
            if (bodyMoniker != null)
                hash ^= bodyMoniker.GetHashCode();
            return hash;
        }

        private IMoniker<IViewCrossSectionInfo> infoMoniker;
        private IMoniker<INominalBody> bodyMoniker;
    }
}
