/*
 * Wraps a 32-bit integer as a document key that compares, hashes, orders and prints exactly like
 * the integer it holds. Implicit conversions both ways and mixed equality operators let callers
 * use plain integers wherever a key is expected. A key of zero counts as empty, which is also what
 * a default-constructed key holds.
 */
using System;

namespace OblaLio
{
    /// <summary>
    /// Identifies a document at runtime by an integer key
    /// </summary>
    public struct RuntimeDocumentKey : IEquatable<RuntimeDocumentKey>, IComparable<RuntimeDocumentKey>, IEquatable<Int32>
    {
        readonly Int32 key;

        public RuntimeDocumentKey(Int32 key)
        {
            this.key = key;
        }

        internal Int32 Value
        {
            get { return key; }
        }

        /// <summary>
        /// default(RuntimeDocumentKey) holds 0, so an uninitialised key reports empty.
        /// </summary>
        public Boolean IsEmpty
        {
            get { return key == 0; }
        }

        public Boolean Equals(RuntimeDocumentKey other)
        {
            return this.key == other.key;
        }

        public Boolean Equals(Int32 other)
        {
            return this.key == other;
        }

        public override Boolean Equals(Object obj)
        {
            // A boxed Int32 never matches here, although Equals(Int32) accepts the same value: new
            // RuntimeDocumentKey(5).Equals((object)5) is false.
            return obj is RuntimeDocumentKey &&
                this.Equals((RuntimeDocumentKey)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, so equal keys land in the same hash bucket.
            return key.GetHashCode();
        }

        public override String ToString()
        {
            return key.ToString();
        }

        #region Statics

        public static implicit operator RuntimeDocumentKey(Int32 key)
        {
            return new RuntimeDocumentKey(key);

        }

        public static implicit operator Int32(RuntimeDocumentKey key)
        {
            return key.key;
        }

        public static Boolean operator ==(RuntimeDocumentKey first, RuntimeDocumentKey second)
        {
            return first.key == second.key;
        }

        public static Boolean operator !=(RuntimeDocumentKey first, RuntimeDocumentKey second)
        {
            return first.key != second.key;
        }

        /// <summary>
        /// Both argument orders are declared so that key == 5 and 5 == key each resolve directly.
        /// </summary>
        public static Boolean operator ==(RuntimeDocumentKey first, Int32 second)
        {
            return first.key == second;
        }

        public static Boolean operator ==(Int32 first, RuntimeDocumentKey second)
        {
            return first == second.key;
        }

        public static Boolean operator !=(RuntimeDocumentKey first, Int32 second)
        {
            return first.key != second;
        }

        public static Boolean operator !=(Int32 first, RuntimeDocumentKey second)
        {
            return first != second.key;
        }

        #endregion
        
        /// <summary>
        /// Orders by signed value, so a key of -3 sorts before the empty key 0.
        /// </summary>
        public Int32 CompareTo(RuntimeDocumentKey other)
        {
            return this.key.CompareTo(other.key);
        }
    }
}
