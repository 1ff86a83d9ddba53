/*
 * Holds an ordered, fixed-size set of datum features with their modifiers, as a datum reference.
 * Each constructor that takes entries wraps every one in a new DatumFeatureWithModifier, so the
 * reference holds its own entry objects rather than the caller's. The parameterless constructor
 * leaves the array null, and Count, the indexer, IsEmpty and the enumerator all treat that null
 * array as an empty reference.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    public class DatumFeatureReference : IDatumReference
    {
        /// <summary>
        /// Shared instance built with the parameterless constructor, so its array is null and it
        /// reports Count 0 and IsEmpty true.
        /// </summary>
        public static IDatumReference Empty = new DatumFeatureReference();

        readonly IDatumFeatureWithModifier[] datumFeatures;

        public DatumFeatureReference()
        {
            // For evel constructors
        }

        public DatumFeatureReference(params IDatumFeatureWithModifier[] datumFeatures)
        {
            this.datumFeatures = new IDatumFeatureWithModifier[datumFeatures.Length];
            for (int i = 0; i < datumFeatures.Length; i++)
                this.datumFeatures[i] = new DatumFeatureWithModifier(datumFeatures[i]);
        }

        public DatumFeatureReference(ICollection<IDatumFeatureWithModifier> datumFeatures)
        {
            this.datumFeatures = new IDatumFeatureWithModifier[datumFeatures.Count];
            int i = 0;
            foreach (IDatumFeatureWithModifier item in datumFeatures)
                this.datumFeatures[i++] = new DatumFeatureWithModifier(item);
        }

        /// <summary>
        /// Copies through the other reference's Count and indexer, so any IDatumReference
        /// implementation can be the source; entries keep their order and are rewrapped.
        /// </summary>
        public DatumFeatureReference(IDatumReference other)
        {
            Argument.IsNotNull("other",other);
            datumFeatures = new IDatumFeatureWithModifier[other.Count];
            for (int i = 0; i < other.Count; i++)
                datumFeatures[i] = new DatumFeatureWithModifier(other[i]);
        }

        public int Count
        {
            get
            {
                if (datumFeatures != null)
                    return datumFeatures.Length;
                return 0;
            }
        }

        public IDatumFeatureWithModifier this[int index]
        {
            get
            {
                // A missing array or an out-of-range index yields null instead of throwing; with
                // three entries, index 3 or -1 both return null.
                if (datumFeatures == null || index < 0 || index >= datumFeatures.Length)
                    return null;
                return datumFeatures[index];
            }
        }

        public bool IsEmpty
        {
            get { return datumFeatures == null || datumFeatures.Length == 0; }
        }

        public IEnumerator<IDatumFeatureWithModifier> GetEnumerator()
        {
            if (datumFeatures != null)
                foreach (IDatumFeatureWithModifier item in datumFeatures)
                    yield return item;
            yield break;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
