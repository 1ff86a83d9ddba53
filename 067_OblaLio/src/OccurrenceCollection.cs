/*
 * Presents a collection of original evaluations as their occurrences within one instance.
 * Enumeration maps each original through IInstance.GetOccurrence as it is reached, Count is simply
 * the count of originals, and membership maps an occurrence back to its original.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class OccurrenceCollection<TEvaluation> : OblaLio.Collections.ReadOnlyCollection<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IInstance instance;
        private readonly ICollection<TEvaluation> originals;

        public OccurrenceCollection(IInstance instance, ICollection<TEvaluation> originals)
        {
            this.instance = instance;
            this.originals = originals;
        }

        /// <summary>
        /// An item is a member only if it is an occurrence whose RootInstance is this same instance
        /// object (reference identity, not Equals) and whose Original is among the originals; a
        /// bare original yields false.
        /// </summary>
        public override bool Contains(TEvaluation item)
        {
            IOccurrence<TEvaluation> occurrence = item as IOccurrence<TEvaluation>;
            return occurrence != null && object.ReferenceEquals(occurrence.RootInstance, instance) && originals.Contains(occurrence.Original);
        }

        public override int Count
        {
            get { return this.originals.Count; }
        }

        public override IEnumerator<TEvaluation> GetEnumerator()
        {
            foreach (TEvaluation original in originals)
            {
                yield return instance.GetOccurrence(original);
            }
        }
    }
}
