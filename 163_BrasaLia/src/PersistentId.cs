/*
 * Holds an identifier that pairs a Guid version with an integer id, and builds equality, ordering,
 * hashing and text forms on those two fields. Ordering compares the Guid first and the id only on
 * a tie. Empty is the struct's default value. Equality through the operators, Equals(object) and
 * the explicit IEquatable member all rests on ==.
 */
using System;

namespace BrasaLia
{
    public struct PersistentId : IComparable<PersistentId>, IEquatable<PersistentId>
    {
        readonly Guid version;
        readonly int id;

        public static readonly PersistentId Empty;

        public PersistentId(Guid version, int id)
        {
            this.version = version;
            this.id = id;
        }

        public Guid Version => version;

        public int Value => id;

        public static bool operator ==(PersistentId first, PersistentId second)
        {
            return first.version == second.version && first.id == second.id;
        }

        public static bool operator !=(PersistentId first, PersistentId second)
        {
            // Written as the negation of ==, so the two operators always agree.
            return !(first == second);
        }

        #region IComparable<PersistentId> Members

        /// <summary>
        /// Guid ordering decides first, so ids are compared only between equal versions.
        /// </summary>
        public int CompareTo(PersistentId other)
        {
            int compare = version.CompareTo(other.version);
            if (compare == 0)
                compare = id.CompareTo(other.id);
            return compare;
        }
        #endregion

        #region IEquatable<PersistentId> Members

        /// <summary>
        /// This is an explicit implementation, so code reaches it only through IEquatable, as
        /// EqualityComparer&lt;PersistentId&gt;.Default does. A direct call to Equals binds to the
        /// object overload and boxes the argument.
        /// </summary>
        bool IEquatable<PersistentId>.Equals(PersistentId other)
        {
            return this == other;
        }
        #endregion

        #region Object

        public override bool Equals(object obj)
        {
            return obj is PersistentId && this == (PersistentId)obj;
        }

        public override int GetHashCode()
        {
            return version.GetHashCode() ^ id.GetHashCode();
        }

        public override string ToString()
        {
            // Uses the Guid's default format, followed by a colon and the id.
            return string.Format("{0}:{1}", version, id);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return string.Format(formatProvider, "{0}:{1}", version, id);
        }
        #endregion
    }
}
