/*
 * Presents a collection or list of TInput items as a read-only ICollection<TOutput> or
 * IList<TOutput>, holding the wrapped collection rather than a copy. The constraint that TInput
 * derives from TOutput lets each item convert implicitly on the way out. Reads (Count, Contains,
 * IndexOf, the indexer and enumeration) forward to the wrapped collection, and every mutating
 * member throws Error.ReadOnly. The two concrete classes only fix which interface is wrapped; the
 * list one adds index access through the protected Collection property.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public abstract class CollectionConverterBase<TCollection, TInput, TOutput> : ICollection<TOutput>
        where TCollection : ICollection<TInput>
        where TInput : TOutput
    {
        private TCollection collection;

        public CollectionConverterBase(TCollection collection)
        {
            this.collection = collection;
        }

        protected TCollection Collection { get { return this.collection; } }

        #region ICollection<TOutput> Members

        public void Add(TOutput item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(TOutput item)
        {
            // The type test rules out TOutput values that cannot be in the wrapped collection.
            // Because the is test fails on null, Contains(null) returns false even if the
            // collection holds a null.
            return item is TInput && collection.Contains((TInput)item);
        }

        /// <summary>
        /// Writes Count items starting at arrayIndex, in enumeration order. No range check is made
        /// here, so an array that is too short fails with the array's own index exception partway
        /// through.
        /// </summary>
        public void CopyTo(TOutput[] array, int arrayIndex)
        {
            foreach (TInput item in this.collection)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return this.collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(TOutput item)
        {
            throw Error.ReadOnly;
        }

        #endregion

        #region IEnumerable<TOutput> Members

        public IEnumerator<TOutput> GetEnumerator()
        {
            foreach (TInput item in this.collection)
                yield return item;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }

    public class CollectionConverter<TInput, TOutput> : CollectionConverterBase<ICollection<TInput>, TInput, TOutput>
        where TInput : TOutput
    {
        public CollectionConverter(ICollection<TInput> collection) : base(collection) { }
    }

    public class ListConverter<TInput, TOutput> : CollectionConverterBase<IList<TInput>, TInput, TOutput>, IList<TOutput>
        where TInput : TOutput
    {
        public ListConverter(IList<TInput> list) : base(list) { }

        #region IList<TOutput> Members

        public int IndexOf(TOutput item)
        {
            // Same rule as Contains: a null or non-TInput item gives -1 without asking the list.
            if (item is TInput)
                return this.Collection.IndexOf((TInput)item);
            return -1;
        }

        public void Insert(int index, TOutput item)
        {
            throw Error.ReadOnly;
        }

        public void RemoveAt(int index)
        {
            throw Error.ReadOnly;
        }

        public TOutput this[int index]
        {
            get
            {
                return this.Collection[index];
            }
            set
            {
                throw Error.ReadOnly;
            }
        }

        #endregion
    }
}
