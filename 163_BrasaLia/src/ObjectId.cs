/*
 * Holds an identifier made of a version index and an id, and builds equality, ordering, hashing
 * and text forms on those two integers. Values order by version index first, and the id counts
 * only when the version indexes tie. The ordering operators and Max all go through CompareTo,
 * while equality compares the fields directly. The default value, exposed as Empty, has both parts
 * zero and is the only value IsEmpty accepts.
 */
using System;

namespace BrasaLia
{
    public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
    {
        readonly int versionIndex;
        readonly int id;

        /// <summary>
        /// Never assigned, so it keeps the default struct with both fields zero, which IsEmpty
        /// reports as true.
        /// </summary>
        public static readonly ObjectId Empty;

        public ObjectId(int versionIndex, int id)
        {
            this.versionIndex = versionIndex;
            this.id = id;
        }

        public int VersionIndex => versionIndex;

        public int Value => id;

        /// <summary>
        /// Both parts must be zero, so an id of 0 under version index 1 is not empty.
        /// </summary>
        public bool IsEmpty => id == 0 && versionIndex == 0;

        public static bool operator ==(ObjectId first, ObjectId second)
        {
            return first.versionIndex == second.versionIndex && first.id == second.id;
        }

        public static bool operator !=(ObjectId first, ObjectId second)
        {
            return first.versionIndex != second.versionIndex || first.id != second.id;
        }

        public static bool operator >(ObjectId first, ObjectId second)
        {
            return first.CompareTo(second) > 0;
        }

        public static bool operator >=(ObjectId first, ObjectId second)
        {
            return first.CompareTo(second) >= 0;
        }

        public static bool operator <(ObjectId first, ObjectId second)
        {
            return first.CompareTo(second) < 0;
        }

        public static bool operator <=(ObjectId first, ObjectId second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// On a tie the second argument is returned, but a tie means both fields match, so the
        /// result is the same value either way.
        /// </summary>
        public static ObjectId Max(ObjectId first, ObjectId second)
        {
            return first > second ? first : second;
        }

        #region IComparable<ObjectId> Members

        /// <summary>
        /// Version index dominates, so 1:100 sorts before 2:1 because 1 &lt; 2 is settled before
        /// the ids are looked at.
        /// </summary>
        public int CompareTo(ObjectId other)
        {
            int compare = versionIndex.CompareTo(other.versionIndex);
            if (compare == 0)
                compare = id.CompareTo(other.id);
            return compare;
        }
        #endregion

        #region IEquatable<ObjectId> Members

        public bool Equals(ObjectId other)
        {
            return this == other;
        }
        #endregion

        #region Object

        public override bool Equals(object obj)
        {
            return obj is ObjectId && this == (ObjectId)obj;
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes gives equal hashes for equal values, as Equals requires;
            // swapped values such as 1:2 and 2:1 hash alike.
            return versionIndex.GetHashCode() ^ id.GetHashCode();
        }

        public override string ToString()
        {
            // Prints the version index, a colon and the id, for example 3:42.
            return $"{versionIndex}:{id}";
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return string.Format(formatProvider, "{0}:{1}", versionIndex, id);
        }
        #endregion
    }
}
