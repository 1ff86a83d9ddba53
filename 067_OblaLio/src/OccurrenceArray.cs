/*
 * Presents an instance's occurrences of an array of original evaluations as a read-only list. Only
 * the originals are stored, and each read maps an element through instance.GetOccurrence. IndexOf
 * and Contains reverse that mapping. An item matches only if it is an IOccurrence whose
 * RootInstance is this same instance, and its Original is then searched for in the array.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class OccurrenceArray<TEvaluation> : ReadOnlyList<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IInstance instance;
        private readonly TEvaluation[] originals;

        public OccurrenceArray(IInstance instance, TEvaluation[] originals)
        {
            this.instance = instance;
            this.originals = originals;
        }

        private IList<TEvaluation> OriginalList
        {
            get { return this.originals; }
        }

        /// <summary>
        /// Suppose the occurrence has RootInstance equal to this instance and Original equal to
        /// originals[2]; the result is 2. The same original under another instance, or a null item,
        /// gives -1.
        /// </summary>
        public override int IndexOf(TEvaluation item)
        {
            var type = item as IOccurrence<TEvaluation>;
            if (type != null)
            {
                if (type.RootInstance == this.instance)
                {
                    return this.OriginalList.IndexOf(type.Original);
                }
            }
            return -1;
        }

        public override TEvaluation this[int index]
        {
            // Each read asks the instance for the occurrence again, and an index out of range
            // fails on the array access.
            get { return this.instance.GetOccurrence<TEvaluation>(this.originals[index]); }
            set { base[index] = value; }
        }

        public override bool Contains(TEvaluation item)
        {
            var type = item as IOccurrence<TEvaluation>;
            return ((type != null) && (type.RootInstance == this.instance)) && this.OriginalList.Contains(type.Original);
        }

        public override int Count
        {
            get { return this.originals.Length; }
        }

        public override IEnumerator<TEvaluation> GetEnumerator()
        {
            for (int i = 0; i < this.originals.Length; i++)
            {
                yield return this.instance.GetOccurrence<TEvaluation>(this.originals[i]);
            }
        }
    }
}
