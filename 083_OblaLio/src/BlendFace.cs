/*
 * Gives a generated blend face an address built from three parts: the moniker of its parent
 * generated part, the moniker of the nominal edge it came from, and that edge's fragment index.
 * BlendFace builds a BlendFaceMoniker from these. Resolving the moniker goes the other way: it
 * finds the part in the given context, finds the edge in the part's own context, and then asks the
 * part for the blend face of that edge and fragment. Equality and hashing use all three parts.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    internal class BlendFace : GeneratedFace, IBlendFace
    {
        /// <summary>
        /// Holds the source edge and fragment index used by NominalSource, FragmentIndex and the
        /// moniker.
        /// </summary>
        private EdgeFragment edgeFragment;

        /// <summary>
        /// Builds the moniker relative to the caller's context, while Moniker uses this face's own
        /// Context.
        /// </summary>
        public IMoniker<IBlendFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlendFace>(sourceContext);
        }

        public IMoniker<IBlendFace> Moniker
        {
            get { return GetMoniker<IBlendFace>(Context); }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlendFaceOcc((IComponent) instance, this);
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Only the parent part's moniker depends on sourceContext; the edge's own moniker is
            // used because Resolve looks the edge up inside the part's context.
            return new BlendFaceMoniker<TEvaluation>(GetParent<IGeneratedPart>().GetTargetMoniker(sourceContext),
                edgeFragment.OriginalEdge.Moniker, edgeFragment.FragmentIndex);
        }

        public BlendFace(GeneratedBody parent, EdgeFragment edgeFragment) : base(parent)
        {
            this.edgeFragment = edgeFragment;
        }

        public INominalEdge NominalSource
        {
            get { return edgeFragment.OriginalEdge; }
        }

        public int FragmentIndex
        {
            get { return edgeFragment.FragmentIndex; }
        }

        /// <summary>
        /// Gives IGeneratedObject callers the same edge as the typed NominalSource.
        /// </summary>
        IEvaluation IGeneratedObject.NominalSource
        {
            get { return NominalSource; }
        }
    }

    [Serializable]
    public class BlendFaceMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IGeneratedPart> genPartMoniker;
        private readonly IMoniker<INominalEdge> sourceEdgeMoniker;
        private readonly int fragmentIndex;

        public BlendFaceMoniker(IMoniker<IGeneratedPart> genPartMoniker,
            IMoniker<INominalEdge> sourceEdgeMoniker,
            int fragmentIndex)
        {
            this.genPartMoniker = genPartMoniker;
            this.sourceEdgeMoniker = sourceEdgeMoniker;
            this.fragmentIndex = fragmentIndex;
        }

        protected BlendFaceMoniker()
        {
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IGeneratedPart genPart = genPartMoniker.Resolve(context);
            // A part that cannot be found gives null instead of an exception, and so does a
            // missing edge below.
            if (genPart == null)
                return null;
            IEvalContext genPartContext = genPart.Context;
            // The edge is looked up in the resolved part's context, not in the caller's.
            INominalEdge sourceEdge = sourceEdgeMoniker.Resolve(genPartContext);
            if (sourceEdge == null)
                return null;
            return genPart.GetBlendFace(sourceEdge, fragmentIndex);
        }

        /// <summary>
        /// Returns one blend face per surviving edge, all with the same fragment index, so an edge
        /// that split into two survivors gives two entries; if the part is missing, the result is
        /// empty.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IGeneratedPart genPart = genPartMoniker.Resolve(context);
            if (genPart == null)
                return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
            IEvalContext genPartContent = genPart.Context;
            return
                OblaLio.Collections.CollectionHelper.ConvertAll<INominalEdge, IEvaluation>(
                    sourceEdgeMoniker.ResolveSurvivors(genPartContent), delegate(INominalEdge sourceEdge)
                    {
                        return genPart.GetBlendFace(sourceEdge, fragmentIndex);
                    });
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the two monikers are checked; the fragment index takes no part in this test.
            return genPartMoniker.IsResolvable(doc, def) && sourceEdgeMoniker.IsResolvable(doc, def);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Only a concrete BlendFace can match; other face types always return false.
            BlendFace blendFace = eval as BlendFace;
            if (blendFace == null)
                return false;
            return fragmentIndex == blendFace.FragmentIndex
                   && genPartMoniker.ResolvesTo(blendFace.GetParent<IGeneratedPart>())
                   && sourceEdgeMoniker.ResolvesTo(blendFace.NominalSource);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return genPartMoniker != null && genPartMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return genPartMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// Only the type argument changes, so the result resolves to the same face.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BlendFaceMoniker<TOtherEvaluation>(genPartMoniker, sourceEdgeMoniker, fragmentIndex);
        }

        public override bool Equals(object obj)
        {
            // A moniker with a different type argument never counts as equal, even when all three
            // fields match.
            BlendFaceMoniker<TEvaluation> other = obj as BlendFaceMoniker<TEvaluation>;
            if (other == null)
                return false;
            return fragmentIndex == other.fragmentIndex && genPartMoniker.Equals(other.genPartMoniker) &&
                   sourceEdgeMoniker.Equals(other.sourceEdgeMoniker);
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes, so monikers that are equal always have equal hashes.
            return fragmentIndex.GetHashCode() ^ genPartMoniker.GetHashCode() ^ sourceEdgeMoniker.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("BlendFaceMoniker: genPartMoniker=({0}), sourceEdgeMoniker=({1}), fragmentIndex={2}",
                genPartMoniker, sourceEdgeMoniker, fragmentIndex);
        }
    }
}
