/*
 * Issues process-wide unique integer IDs from a shared counter that is incremented atomically;
 * equality and hashing use only that integer.
 */
namespace OblaLio.Annotations
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Xml.Serialization;

    internal struct RunTimeUniqueID : System.IEquatable<RunTimeUniqueID>
    {
        private readonly int id;
        /// <summary>
        /// Interlocked.Increment returns the incremented value, so the first ID created is 2.
        /// </summary>
        static int next_id = 1;

        private RunTimeUniqueID(int id) { this.id = id; }

        public static RunTimeUniqueID CreateRunTimeUniqueID()
        {
            // NOTE: the counter is not checked for integer overflow; it is assumed
            // never to exceed int.MaxValue.
            return new RunTimeUniqueID(Interlocked.Increment(ref next_id));
        }

        /// <summary>
        /// Only a default value has id 0; IDs from the factory start at 2.
        /// </summary>
        public bool IsEmpty { get { return id == 0; } }

        #region IEquatable<RunTimeUniqueID> Members

        public bool Equals(RunTimeUniqueID other) { return id == other.id; }

        #endregion

        public override string ToString() { return "id " + id.ToString(); }

        #region object overrides
        public override int GetHashCode() { return id.GetHashCode(); }

        /// <summary>
        /// Returns false for null or other types before unboxing for the typed comparison.
        /// </summary>
        public override bool Equals(object obj) { return obj is RunTimeUniqueID && Equals((RunTimeUniqueID)obj); }

        #endregion
    }
}
