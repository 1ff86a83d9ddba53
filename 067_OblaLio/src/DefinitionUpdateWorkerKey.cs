namespace OblaLio
{
    using System;
    using System.Threading;

    /// <summary>
    /// The DefinitionUpdateWorkerKey supports identification of the most recent instance of a thread id, over the lifetime of a process
    /// </summary>
    public struct DefinitionUpdateWorkerKey : IEquatable<DefinitionUpdateWorkerKey>
    {
        // This key has a simple purpose: when you reference a worker by its thread ID, reliable identification
        // of the most recent worker with a given ID can be arbitrarily much harder than, say, using the worker
        // reference itself.

        // Simple solution: thread IDs are not used. Each worker gets a unique key within the process.

        private static int nextKey;

        private readonly int key;

        /// <summary>
        /// Private, so a non-empty key can only come from CreateNewKey;
        /// default(DefinitionUpdateWorkerKey) yields the empty key.
        /// </summary>
        private DefinitionUpdateWorkerKey(int key)
        {
            this.key = key;
        }

        // Keys start at one; zero marks an empty key
        public int Index { get { return key - 1; } }
        /// <summary>
        /// Only the default value has key zero, since the counter starts at zero and is incremented
        /// before use.
        /// </summary>
        public bool IsEmpty { get { return key == 0; } }

        internal static DefinitionUpdateWorkerKey CreateNewKey()
        {
            // Interlocked.Increment gives concurrent callers distinct values, the first being 1.
            // After int.MaxValue keys it wraps to negative values.
            return new DefinitionUpdateWorkerKey(Interlocked.Increment(ref nextKey));
        }

        #region IEquatable<DefinitionUpdateWorkerKey> Members

        public bool Equals(DefinitionUpdateWorkerKey other)
        {
            return key == other.key;
        }

        public override string ToString()
        {
            return key.ToString();
        }

        #endregion

        #region equality and hashing boilerplate

        public static bool operator ==(DefinitionUpdateWorkerKey first, DefinitionUpdateWorkerKey second)
        {
            return first.key == second.key;
        }

        public static bool operator !=(DefinitionUpdateWorkerKey first, DefinitionUpdateWorkerKey second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is DefinitionUpdateWorkerKey && Equals((DefinitionUpdateWorkerKey)obj);
        }

        public override int GetHashCode()
        {
            return key.GetHashCode();
        }

        #endregion
    }
}
