/*
 * PersistentId pairs a Guid version with an int id and treats the two together as one value.
 * Equality, hashing and ordering all use both fields, so two ids with the same number but
 * different versions are distinct. Ordering sorts by version first. The text form is "version:id",
 * and a type converter is attached for conversions.
 */
namespace OblaLio
{
    using System;
    using System.ComponentModel;

    [Serializable]
    [TypeConverter(typeof(PersistentIdConverter))]
    public struct PersistentId : IComparable<PersistentId>, IEquatable<PersistentId>
    {
        private readonly Guid version;
        private readonly int id;

        public PersistentId(Guid version, int id)
        {
            this.version = version;
            this.id = id;
        }

        /// <summary>
        /// Gets the version
        /// </summary>
        public Guid Version { get { return version; } }

        /// <summary>
        /// Gets the value
        /// </summary>
        public int Value { get { return id; } }

        /// <summary>
        /// Equality operator
        /// </summary>
        public static bool operator ==(PersistentId first, PersistentId second)
        {
            return first.version == second.version && first.id == second.id;
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(PersistentId first, PersistentId second)
        {
            return !(first == second);
        }

        #region IComparable<PersistentId> Members

        public int CompareTo(PersistentId other)
        {
            // The id only breaks ties: ids 5 and 2 are compared by number only when their versions
            // are equal.
            int result = version.CompareTo(other.version);
            if (result == 0)
                result = id.CompareTo(other.id);
            return result;
        }

        #endregion
        #region IEquatable<PersistentId> Members

        /// <summary>
        /// This is an explicit interface member, so a call to Equals on a plain PersistentId
        /// resolves to the object overload and boxes its argument.
        /// </summary>
        bool IEquatable<PersistentId>.Equals(PersistentId other)
        {
            return this == other;
        }

        #endregion

        public override bool Equals(object obj)
        {
            return obj is PersistentId && (PersistentId)obj == this;
        }

        public override int GetHashCode()
        {
            // XOR of both parts keeps equal values on equal hashes, since equality compares the
            // same two fields.
            return version.GetHashCode() ^ id.GetHashCode();
        }

        /// <summary>
        /// This field is never assigned, so it holds the struct's default value.
        /// </summary>
        public static readonly PersistentId Empty;

        public override string ToString()
        {
            return string.Format("{0}:{1}", version, id);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return string.Format(formatProvider, "{0}:{1}", version, id);
        }
    }
}
