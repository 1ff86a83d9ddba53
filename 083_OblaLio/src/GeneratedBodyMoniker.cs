/*
 * Identifies a generated body by a pair of inner monikers: one for the generated part and one for
 * its nominal source body. Resolution first finds the generated part in the caller's context. It
 * then resolves the source body in that part's own context and asks the part for the generated
 * body of that source. Equality, hashing, matching and resolvability all combine both inner
 * monikers.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [ Serializable ]
    public class GeneratedBodyMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IGeneratedPart> genPartMoniker;
        private readonly IMoniker<INominalBody> sourceBodyMoniker;

        public GeneratedBodyMoniker(IMoniker<IGeneratedPart> genPartMoniker, IMoniker<INominalBody> sourceBodyMoniker)
        {
            this.genPartMoniker = genPartMoniker;
            this.sourceBodyMoniker = sourceBodyMoniker;
        }

        /// <summary>
        /// A null at either step ends resolution with null. The source body moniker is resolved
        /// against genPart.Context, not the incoming context, so it is read relative to the
        /// generated part.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IGeneratedPart genPart = genPartMoniker.Resolve(context);
            if (genPart == null)
                return null;
            IEvalContext genPartContext = genPart.Context;
            INominalBody sourceBody = sourceBodyMoniker.Resolve(genPartContext);
            if (sourceBody == null)
                return null;
            return genPart.GetGeneratedBody(sourceBody);
        }

        /// <summary>
        /// Follows the same two steps as Resolve and maps every surviving source body to its
        /// generated body. A generated part that does not resolve gives the shared empty
        /// collection.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IGeneratedPart genPart = genPartMoniker.Resolve(context);
            if (genPart == null)
                return EmptyCollection<IEvaluation>.Default;
            IEvalContext genPartContext = genPart.Context;
            return sourceBodyMoniker.ResolveSurvivors(genPartContext).ConvertAll<INominalBody, IEvaluation>(
                delegate( INominalBody sourceBody ) { return genPart.GetGeneratedBody(sourceBody); });
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return genPartMoniker.IsResolvable(doc, def) && sourceBodyMoniker.IsResolvable(doc, def);
        }
        /// <summary>
        /// Matches only generated bodies whose parent and nominal source each satisfy the
        /// corresponding inner moniker.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            IGeneratedBody genBody = eval as IGeneratedBody;
            if (genBody == null)
                return false;
            return genPartMoniker.ResolvesTo(genBody.Parent) && sourceBodyMoniker.ResolvesTo(genBody.NominalSource);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return genPartMoniker != null && genPartMoniker.HasInterDocRelationship; }
        }

        public override InterDocRelationship InterDocRelationship
        {
            get { return genPartMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// The new moniker reuses the same two inner monikers; only the evaluation type argument
        /// changes.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new GeneratedBodyMoniker<TOtherEvaluation>(genPartMoniker, sourceBodyMoniker);
        }

        public override bool Equals(object obj)
        {
            // The cast is to the same closed generic type, so monikers with different TEvaluation
            // never compare equal, even when their inner monikers are equal.
            GeneratedBodyMoniker<TEvaluation> genBodyMoniker = obj as GeneratedBodyMoniker<TEvaluation>;
            if (genBodyMoniker == null)
                return false;

            return genPartMoniker.Equals(genBodyMoniker.genPartMoniker) && sourceBodyMoniker.Equals(genBodyMoniker.sourceBodyMoniker);
        }

        public override int GetHashCode()
        {
            // XOR of the two inner hashes keeps equal monikers hashing alike. Two monikers with
            // swapped inner parts hash the same, but Equals still tells them apart.
            return genPartMoniker.GetHashCode() ^ sourceBodyMoniker.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("GeneratedBodyMoniker: genPartMoniker=({0}), sourceBodyMoniker=({1})", genPartMoniker,
                                 sourceBodyMoniker);
        }
    }
}
