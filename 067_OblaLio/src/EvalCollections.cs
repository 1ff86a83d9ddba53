/*
 * Two read-only views over a collection of evaluations: one yields each evaluation's definition
 * and the other each evaluation's moniker. Both compute items lazily while enumerating without
 * copying, so Count and contents follow the wrapped collection.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class DefCollection<TDefinition, TEvaluation> : OblaLio.Collections.ReadOnlyCollection<TDefinition>
        where TDefinition : IDefinition
        where TEvaluation : IEvaluation
    {
        private ICollection<TEvaluation> evals;

        public DefCollection(ICollection<TEvaluation> evals)
        {
            this.evals = evals;
        }

        public override bool Contains(TDefinition item)
        {
            return base.Contains(item);
        }

        public override int Count
        {
            get
            {
                return evals.Count;
            }
        }

        public override IEnumerator<TDefinition> GetEnumerator()
        {
            foreach (TEvaluation eval in evals)
            {
                // Casts each definition, so an evaluation whose definition is not a TDefinition
                // throws InvalidCastException mid-enumeration.
                yield return (TDefinition)eval.Definition;
            }
        }
    }

    internal class MonikerCollection<TEvaluation> : OblaLio.Collections.ReadOnlyCollection<IMoniker<TEvaluation>> where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
    {
        private ICollection<TEvaluation> evals;

        public MonikerCollection(ICollection<TEvaluation> evals)
        {
            this.evals = evals;
        }

        /// <summary>
        /// Matches by resolution rather than by moniker equality, scanning evaluations until one
        /// resolves to the item.
        /// </summary>
        public override bool Contains(IMoniker<TEvaluation> item)
        {
            foreach (TEvaluation eval in evals)
            {
                if (item.ResolvesTo(eval))
                {
                    return true;
                }
            }
            return false;
        }

        public override int Count
        {
            get
            {
                return evals.Count;
            }
        }

        public override IEnumerator<IMoniker<TEvaluation>> GetEnumerator()
        {
            foreach (IHasMoniker<TEvaluation> eval in evals)
            {
                yield return eval.Moniker;
            }
        }
    }
}
