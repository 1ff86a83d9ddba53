/*
 * Gives a list of original evaluations an indexed view as occurrences within one instance. Reads
 * and enumeration turn each original into its occurrence through IInstance.GetOccurrence, Count
 * follows the originals list, and IndexOf and Contains map an occurrence back to its original.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class OccurrenceList<TEvaluation>: ReadOnlyList<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IInstance instance;
        private readonly IList<TEvaluation> originals;

        /// <summary>
        /// Arrays get an OccurrenceArray and every other list gets this class, so callers should
        /// build through Create rather than the private constructor.
        /// </summary>
        public static IList<TEvaluation> Create(IInstance instance, IList<TEvaluation> originals)
        {
            TEvaluation[] array = originals as TEvaluation[];
            return array != null ? new OccurrenceArray<TEvaluation>(instance, array) : new OccurrenceList<TEvaluation>(instance, originals);
        }
        private OccurrenceList(IInstance instance, IList<TEvaluation> originals)
        {
            this.instance = instance;
            this.originals = originals;
        }

        /// <summary>
        /// Returns the index of the occurrence's Original in the originals, which is also its
        /// position in this view; -1 for anything that is not an occurrence rooted at this same
        /// instance object.
        /// </summary>
        public override int IndexOf(TEvaluation item)
        {
            IOccurrence<TEvaluation> occurrence = item as IOccurrence<TEvaluation>;
            if (occurrence != null && object.ReferenceEquals(occurrence.RootInstance, instance))
            {
                return originals.IndexOf(occurrence.Original);
            }
            return -1;
        }

        /// <summary>
        /// Each read fetches the original at index and asks the instance for its occurrence, so
        /// positions line up one to one with the originals.
        /// </summary>
        public override TEvaluation this[int index]
        {
            get
            {
                return instance.GetOccurrence(originals[index]);
            }
            set
            {
                base[index] = value;
            }
        }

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
