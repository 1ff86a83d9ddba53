/*
 * A serializable moniker that names an implicit annotation container by its parent's moniker plus
 * an index. Resolving goes through the parent and asks it for the container at that index.
 * Equality, hashing and the inter-document relationship all come from the parent moniker and the
 * index.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class ImplicitAnnotationContainerMoniker<TEvaluation> :
        Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public ImplicitAnnotationContainerMoniker(
            IMoniker<IImplicitAnnotationContainerParent> parentMoniker,
            int index)
        {
            this.parentMoniker = parentMoniker;
            this.index = index;
        }

        protected ImplicitAnnotationContainerMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            // Only a moniker of the same closed generic type can be equal.
            var details = obj as ImplicitAnnotationContainerMoniker<TEvaluation>;
            if (details == null)
                return false;

            return parentMoniker.Equals(details.parentMoniker) &&
                index == details.index;
        }

        public override int GetHashCode()
        {
            // The hash XORs parent and index hashes, so it agrees with Equals.
            return parentMoniker.GetHashCode() ^ index.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IImplicitAnnotationContainerParent img = parentMoniker.Resolve(context);
            // An unresolvable parent makes this moniker resolve to null.
            if (img == null)
                return null;
            return img.GetImplicitAnnotationContainer(index);
        }

        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(
            IEvalContext context)
        {
            var parents = parentMoniker.ResolveSurvivors(context);
            // Each surviving parent is mapped to its container at the same index.
            return OblaLio.Collections.CollectionHelper.ConvertAll(parents, view => (IEvaluation)view.GetImplicitAnnotationContainer(index));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            var container = eval as IImplicitAnnotationContainer;
            if (container == null)
                return false;

            // A container matches when its parent's moniker equals ours and its index is the same.
            return Object.Equals(container.Parent.Moniker, parentMoniker) &&
                container.Index == index;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return parentMoniker.IsResolvable(doc, def);
        }

        sealed protected override bool HasInterDocRelationshipCore
        {
            get { return parentMoniker != null && parentMoniker.HasInterDocRelationship; }
        }

        sealed public override InterDocRelationship InterDocRelationship
        {
            get
            {
                return parentMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The parent moniker and index are kept; only the evaluation type changes.
            return new ImplicitAnnotationContainerMoniker<TOtherEvaluation>(parentMoniker, index);
        }

        IMoniker<IImplicitAnnotationContainerParent> parentMoniker;
        int index;
    }
}
