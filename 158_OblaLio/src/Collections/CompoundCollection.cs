/*
 * Joins several collections into one read-only view that holds references to them, so later
 * changes to a part show through. The Create overloads avoid building a wrapper when at most one
 * input has items, and return that input itself. Count, Contains and enumeration walk the parts in
 * order on each call, so an item held by two parts is counted and yielded twice.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class CompoundCollection<T> : ReadOnlyCollection<T>, ISupportEmpty
    {
        private ICollection<T>[] collections;

        public static ICollection<T> Create(ICollection<T> collectionA, ICollection<T> collectionB)
        {
            // CollectionHelper.IsEmpty checks ISupportEmpty first, so a nested compound reports
            // emptiness without summing its parts' counts.
            if (CollectionHelper.IsEmpty(collectionA))
                return collectionB;
            else if (CollectionHelper.IsEmpty(collectionB))
                return collectionA;
            return new CompoundCollection<T>(new ICollection<T>[] { collectionA, collectionB });
        }

        public static ICollection<T> Create(T[] collectionA, ICollection<T> collectionB)
        {
            // A null or zero-length array counts as empty. The other argument is then returned
            // unchecked, so it may itself be empty or null.
            if (collectionA == null || collectionA.Length < 1)
                return collectionB;
            else if (CollectionHelper.IsEmpty(collectionB))
                return collectionA;
            return new CompoundCollection<T>(new ICollection<T>[] { collectionA, collectionB });
        }

        public static ICollection<T> Create(ICollection<T> collectionA, params T[] collectionB)
        {
            if (CollectionHelper.IsEmpty(collectionA))
                return collectionB;
            else if (collectionB == null || collectionB.Length < 1)
                return collectionA;
            return new CompoundCollection<T>(new ICollection<T>[] { collectionA, collectionB });
        }

        public static ICollection<T> Create(T[] collectionA, T[] collectionB)
        {
            if (collectionA == null || collectionA.Length < 1)
                return collectionB;
            else if (collectionB == null || collectionB.Length < 1)
                return collectionA;
            return new CompoundCollection<T>(new ICollection<T>[] { collectionA, collectionB });
        }

        public static ICollection<T> Create(params ICollection<T>[] collections)
        {
            // Tracks the first non-empty part; a second non-empty part means a wrapper is needed,
            // and it is built over the caller's whole array, empty parts included. With one
            // non-empty part that part is returned, and with none the shared empty collection is
            // returned.
            ICollection<T> firstItem = null;
            foreach (ICollection<T> item in collections)
            {
                if (!CollectionHelper.IsEmpty(item))
                {
                    if (firstItem == null)
                        firstItem = item;
                    else
                        return new CompoundCollection<T>(collections);
                }
            }
            return firstItem ?? EmptyCollection<T>.Default;
        }

        private CompoundCollection(params ICollection<T>[] collections)
        {
            this.collections = collections;
        }

        public void AddCollection(ICollection<T> collection)
        {
            int length = this.collections.Length;
            // Array.Resize allocates a new array and copies the old one, so an array passed to the
            // constructor is left unchanged once a collection has been added.
            System.Array.Resize(ref this.collections, length + 1);
            this.collections[length] = collection;
        }

        public bool IsEmpty
        {
            get
            {
                // The view is empty only if every part is empty, and a compound with no parts
                // counts as empty.
                for (int i = 0; i < this.collections.Length; i++)
                {
                    if (!CollectionHelper.IsEmpty<T>(this.collections[i]))
                        return false;
                }
                return true;
            }
        }

        public override bool Contains(T item)
        {
            for (int i = 0; i < this.collections.Length; i++)
            {
                if (collections[i].Contains(item))
                    return true;
            }
            return false;
        }

        public override int Count
        {
            get
            {
                // Recomputed on each call by summing the parts. For example, parts of 2 and 3
                // items give 5, with duplicates across parts included.
                int count = 0;
                for (int i = 0; i < this.collections.Length; i++)
                    count += this.collections[i].Count;
                return count;
            }
        }

        public override IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < this.collections.Length; i++)
            {
                foreach (T item in this.collections[i])
                    yield return item;
            }
        }
    }
}
