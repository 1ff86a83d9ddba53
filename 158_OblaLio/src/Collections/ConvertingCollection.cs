/*
 * Presents an ICollection<TIn> as an ICollection<TOut> without copying it. Reads pass each stored
 * item through outConverter, while Add, Contains and Remove turn their TOut argument back with
 * inConverter and hand it to the wrapped collection. Count and IsReadOnly come straight from the
 * wrapped collection, and every change lands there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class ConvertingCollection<TIn, TOut> : ICollection<TOut>
    {
        readonly Converter<TIn, TOut> outConverter;
        readonly Converter<TOut, TIn> inConverter;
        readonly ICollection<TIn> originalCollection;

        public ConvertingCollection(Converter<TIn, TOut> outConverter,
            Converter<TOut, TIn> inConverter, ICollection<TIn> originalCollection)
        {
            this.outConverter = outConverter;
            this.inConverter = inConverter;
            this.originalCollection = originalCollection;
        }

        public void Add(TOut item)
        {
            originalCollection.Add(inConverter(item));
        }

        public void Clear()
        {
            originalCollection.Clear();
        }

        /// <summary>
        /// Membership is decided by the wrapped collection's own equality on the converted value,
        /// so inConverter must map equal TOut items to equal TIn items for this to agree with
        /// enumeration.
        /// </summary>
        public bool Contains(TOut item)
        {
            return originalCollection.Contains(inConverter(item));
        }

        public void CopyTo(TOut[] array, int arrayIndex)
        {
            foreach (TOut item in this)
                array[arrayIndex++] = item;
        }

        public bool Remove(TOut item)
        {
            return originalCollection.Remove(inConverter(item));
        }

        public int Count
        {
            get { return originalCollection.Count; }
        }

        public bool IsReadOnly
        {
            get { return originalCollection.IsReadOnly; }
        }

        public IEnumerator<TOut> GetEnumerator()
        {
            foreach (TIn item in originalCollection)
            {
                TOut converted = outConverter(item);
                // Items whose conversion gives null are skipped, so enumeration, and CopyTo which
                // is built on it, can yield fewer items than the wrapped collection holds.
                if (converted != null)
                    yield return converted;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
