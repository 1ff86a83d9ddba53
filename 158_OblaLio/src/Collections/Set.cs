using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// An unordered collection of distinct members: adding a member that is already present leaves
    /// the set unchanged. Union (+), difference (-) and intersection (^) give new sets.
    /// </summary>
    /// <typeparam name="T">The member type.</typeparam>
    [Serializable]
    [DebuggerDisplay("Count = {Count}")]
    public class Set<T> : ICollection<T>, IReadOnlyCollection<T>, ICloneable<Set<T>>
    {
        readonly HashSet<T> table;

        public Set() { this.table = new HashSet<T>(); }

        public Set(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", "Capacity is less than zero");
            this.table = new HashSet<T>(capacity);
        }

        public Set(IEqualityComparer<T> comparer) { this.table = new HashSet<T>(comparer); }

        public Set(IEnumerable<T> members) : this()
        {
            AddRange(members);
        }

        public Set(IEnumerable<T> members, IEqualityComparer<T> comparer) : this(comparer)
        {
            AddRange(members);
        }

        public Set(IEnumerable<T> a, IEnumerable<T> b) : this()
        {
            AddRange(a);
            AddRange(b);
        }

        public Set(params T[] members) : this()
        {
            AddRange(members);
        }

        public Set(params IEnumerable<T>[] members) : this()
        {
            if (members == null) return;
            foreach (IEnumerable<T> collection in members)
                AddRange(collection);
        }

        public IEqualityComparer<T> Comparer
        {
            get { return table.Comparer; }
        }

        /// <summary>
        /// Adds the member; returns false if it was already present.
        /// </summary>
        public bool Add(T member)
        {
            return table.Add(member);
        }

        void ICollection<T>.Add(T member)
        {
            table.Add(member);
        }

        /// <summary>
        /// Adds every member of the sequence; a null sequence adds nothing.
        /// </summary>
        public void AddRange<TMember>(IEnumerable<TMember> members)
            where TMember : T
        {
            if (members == null) return;
            foreach (TMember member in members)
                table.Add(member);
        }

        /// <summary>
        /// Removes every member of the sequence; a null sequence removes nothing.
        /// </summary>
        public void RemoveRange<TMember>(IEnumerable<TMember> members)
            where TMember : T
        {
            if (members == null) return;
            foreach (TMember member in members)
                table.Remove(member);
        }

        public bool Remove(T member)
        {
            return table.Remove(member);
        }

        public int RemoveWhere(Predicate<T> match)
        {
            return table.RemoveWhere(match);
        }

        public void Clear()
        {
            table.Clear();
        }

        public bool Contains(T member)
        {
            return table.Contains(member);
        }

        /// <summary>
        /// True if any member of the sequence is in this set.
        /// </summary>
        public bool ContainsAny(IEnumerable<T> members)
        {
            if (members == null) return false;
            foreach (T member in members)
                if (table.Contains(member))
                    return true;
            return false;
        }

        /// <summary>
        /// True if every member of the sequence is in this set.
        /// </summary>
        public bool ContainsAll(IEnumerable<T> members)
        {
            if (members == null) return true;
            foreach (T member in members)
                if (!table.Contains(member))
                    return false;
            return true;
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return table.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return table.IsSupersetOf(other);
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            return table.SetEquals(other);
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            return table.Overlaps(other);
        }

        public void UnionWith(IEnumerable<T> other)
        {
            table.UnionWith(other);
        }

        public void IntersectWith(IEnumerable<T> other)
        {
            table.IntersectWith(other);
        }

        public void ExceptWith(IEnumerable<T> other)
        {
            table.ExceptWith(other);
        }

        public int Count
        {
            get { return table.Count; }
        }

        public bool IsEmpty
        {
            get { return table.Count == 0; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            table.CopyTo(array, arrayIndex);
        }

        public T[] ToArray()
        {
            var array = new T[table.Count];
            table.CopyTo(array);
            return array;
        }

        public Set<T> Clone()
        {
            return new Set<T>(this, table.Comparer);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// The union of the two operands; a null operand contributes nothing.
        /// </summary>
        public static Set<T> operator +(Set<T> a, IEnumerable<T> b)
        {
            return new Set<T>(a, b);
        }

        /// <summary>
        /// The members of the left operand that the right operand lacks.
        /// </summary>
        public static Set<T> operator -(Set<T> a, IEnumerable<T> b)
        {
            Set<T> result = a == null ? new Set<T>() : a.Clone();
            if (a != null && b != null)
                result.table.ExceptWith(b);
            return result;
        }

        /// <summary>
        /// The members common to both operands; empty if either is null.
        /// </summary>
        public static Set<T> operator ^(Set<T> a, IEnumerable<T> b)
        {
            Set<T> result = new Set<T>();
            if (a != null && b != null)
            {
                foreach (T item in b)
                    if (a.Contains(item))
                        result.Add(item);
            }
            return result;
        }

        public override string ToString()
        {
            return string.Format("Count = {0}", Count);
        }

        public HashSet<T>.Enumerator GetEnumerator()
        {
            return table.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return table.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return table.GetEnumerator();
        }
    }
}
