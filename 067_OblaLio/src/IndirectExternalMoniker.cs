/*
 * Resolves an evaluation in two steps: an instance moniker is resolved in the caller's context,
 * and the original moniker is then resolved in the context of that occurrence's Source container.
 * Resolve, ResolveSurvivors and direct definition lookup all chain the two monikers in that order.
 * ResolvesTo and the cross-document relationship each delegate to one moniker alone. Both monikers
 * are fixed by the constructor and may be null, which several members treat as "no result". Typed
 * conversion rebuilds the pair, converting only the original moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public sealed class IndirectExternalMoniker<TEvaluation> : DescriptiveMoniker<TEvaluation>,
        IHasOriginalMoniker<TEvaluation>, IHasInstanceMoniker
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Resolved first, and its result's Source supplies the context for originalMoniker; it is
        /// also the only source of the inter-document relationship.
        /// </summary>
        private readonly IMoniker<IInstance> instanceMoniker;
        /// <summary>
        /// Resolved inside the instance's container context; it alone decides ResolvesTo.
        /// </summary>
        private readonly IMoniker<TEvaluation> originalMoniker;

        public IndirectExternalMoniker(IMoniker<IInstance> instanceMoniker, IMoniker<TEvaluation> originalMoniker)
        {
            this.instanceMoniker = instanceMoniker;
            this.originalMoniker = originalMoniker;
        }

        /// <summary>
        /// Leaves both monikers null, which ResolvesTo, the inter-document members, GetHashCode and
        /// TryResolveDefinitionDirectly answer with false, null, zero or NotFoundError.
        /// </summary>
        private IndirectExternalMoniker() : this(null, null)
        {
        }


        #region IMoniker Members

        /// <summary>
        /// The instance moniker is not consulted, so a match depends only on originalMoniker.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            if (eval == null)
            {
                return false;
            }
            if (originalMoniker == null)
            {
                return false;
            }
            return originalMoniker.ResolvesTo(eval);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            var instanceMoniker = this.instanceMoniker;
            var originalMoniker = this.originalMoniker;
            return OccurrenceMonikerHelper.IsDirectlyResolvable(doc, def, instanceMoniker, originalMoniker);
        }

        protected override bool HasInterDocRelationshipCore
        {
            get
            {
                // A null instance moniker means no cross-document link.
                return this.instanceMoniker != null &&
                       this.instanceMoniker.HasInterDocRelationship;
            }
        }

        public override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (this.instanceMoniker == null)
                {
                    return null;
                }
                return this.instanceMoniker.InterDocRelationship;
            }
        }

        /// <summary>
        /// If the instance resolves to an occurrence O, the result is originalMoniker resolved in
        /// O.Source.Context; a null occurrence or a null Source yields null.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // --- Evaluate the instance reference ---
            // First, evaluate the parent instance, given the 
            // the current context
            var occurrence = this.instanceMoniker.Resolve(context);
            if (occurrence == null)
            {
                return null;
            }

            var subContainer = occurrence.Source;
            if (subContainer == null)
            {
                return null;
            }

            // Now that we know the parent instance, we can 
            // use it to form a new context for resolving evaluation
            var evalContext = subContainer.Context;
            // A null result passes through the cast, while a non-null result that is not a
            // TEvaluation throws InvalidCastException.
            return (TEvaluation)this.originalMoniker.Resolve(evalContext);
        }

        /// <summary>
        /// This follows the same two steps as Resolve, but a missing occurrence or Source gives the
        /// shared empty collection instead of null, and the survivors are converted from
        /// TEvaluation to IEvaluation.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            var occurrence = instanceMoniker.Resolve(context);
            if (occurrence == null || occurrence.Source == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            var subContainer = occurrence.Source;
            var evalContext = subContainer.Context;
            return CollectionHelper.ConvertAll<TEvaluation, IEvaluation>(originalMoniker.ResolveSurvivors(evalContext));
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The instance moniker is reused unchanged because it always targets IInstance; the
            // cast to the non-generic IMoniker reaches its ConvertToTypedMoniker.
            return new IndirectExternalMoniker<TOtherEvaluation>(instanceMoniker, ((IMoniker)originalMoniker).ConvertToTypedMoniker<TOtherEvaluation>());
        }

        #endregion

        #region Object Overrides

        public override string ToString()
        {
            // Brief output is switched on for the duration of the using block while the nested
            // monikers format themselves.
            using (new SetFlag(Moniker.BriefStringOutput, true, true))
            {
                return string.Format("OccurrenceMoniker: instance {{{0}}}, original {{{1}}}",
                                     this.instanceMoniker,
                                     this.originalMoniker);
            }
        }

        public override bool Equals(object obj)
        {
            // Equality requires the same closed generic type and both monikers equal pairwise.
            var moniker = obj as IndirectExternalMoniker<TEvaluation>;
            if (moniker == null)
            {
                return false;
            }
            return this.instanceMoniker.Equals(moniker.instanceMoniker) && this.originalMoniker.Equals(moniker.originalMoniker);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            // A null moniker contributes nothing to the XOR, so two null monikers give 0.
            if (this.instanceMoniker != null)
            {
                hash ^= this.instanceMoniker.GetHashCode();
            }
            if (this.originalMoniker != null)
            {
                hash ^= this.originalMoniker.GetHashCode();
            }
            return hash;
        }

        #endregion

        public IMoniker<IInstance> InstanceMoniker
        {
            get { return instanceMoniker; }
        }

        public IMoniker<TEvaluation> OriginalMoniker
        {
            get { return originalMoniker; }
        }

        /// <summary>
        /// The checks run in order: NotFoundError if either moniker is null,
        /// NonExplicitMonikerError if either is not explicit, then any error from the instance
        /// lookup.
        /// </summary>
        protected override ExplicitMonikerResolveStatus TryResolveDefinitionDirectly(IDocument doc, out IDefinition def)
        {
            if (this.instanceMoniker == null || this.originalMoniker == null)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            var explicitInstanceMoniker = this.instanceMoniker as IExplicitMoniker;
            var explicitOriginalMoniker = this.originalMoniker as IExplicitMoniker;
            if (explicitInstanceMoniker == null || explicitOriginalMoniker == null)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NonExplicitMonikerError;
            }
            IDefinition tempDef;
            var status = explicitInstanceMoniker.TryResolveDefinition(doc, out tempDef);
            if (status != ExplicitMonikerResolveStatus.NoError)
            {
                def = null;
                return status;
            }
            // The original is looked up in the document that owns the instance's definition, not
            // in doc.
            return explicitOriginalMoniker.TryResolveDefinition(tempDef.Document, out def);
        }
    }
}
