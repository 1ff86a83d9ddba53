/*
 * Presents an IList<TIn> as an IList<TOut> over the same storage. outConverter turns stored items
 * into TOut on read, and inConverter turns TOut arguments into TIn for Add, Insert, Contains,
 * IndexOf, Remove and the setter. Positions are shared one for one, so Insert, RemoveAt and the
 * indexer pass the index through unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class ConvertingList<TIn, TOut> : IList<TOut>
    {
        readonly Converter<TIn, TOut> outConverter;
        readonly Converter<TOut, TIn> inConverter;
        readonly IList<TIn> originalList;

        public ConvertingList(Converter<TIn, TOut> outConverter,
            Converter<TOut, TIn> inConverter, IList<TIn> originalList)
        {
            this.outConverter = outConverter;
            this.inConverter = inConverter;
            this.originalList = originalList;
        }

        public void Add(TOut item)
        {
            originalList.Add(inConverter(item));
        }

        public void Clear()
        {
            originalList.Clear();
        }

        public bool Contains(TOut item)
        {
            return originalList.Contains(inConverter(item));
        }

        public void CopyTo(TOut[] array, int arrayIndex)
        {
            foreach (TOut item in this)
                array[arrayIndex++] = item;
        }

        public bool Remove(TOut item)
        {
            return originalList.Remove(inConverter(item));
        }

        public int Count
        {
            get { return originalList.Count; }
        }

        public bool IsReadOnly
        {
            get { return originalList.IsReadOnly; }
        }

        public IEnumerator<TOut> GetEnumerator()
        {
            foreach (TIn item in originalList)
            {
                TOut converted = outConverter(item);
                // Null results of outConverter are dropped from enumeration and so from CopyTo,
                // though the indexer still returns them as they are; with such items present,
                // positions in the enumeration need not match list indexes.
                if (converted != null)
                    yield return converted;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The position comes from the wrapped list searching for the converted value, so it is the
        /// first index whose TIn equals inConverter(item) by that list's equality.
        /// </summary>
        public int IndexOf(TOut item)
        {
            return originalList.IndexOf(inConverter(item));
        }

        public void Insert(int index, TOut item)
        {
            originalList.Insert(index, inConverter(item));
        }

        public void RemoveAt(int index)
        {
            originalList.RemoveAt(index);
        }

        public TOut this[int index]
        {
            get { return outConverter(originalList[index]); }
            set { originalList[index] = inConverter(value); }
        }
    }
}
