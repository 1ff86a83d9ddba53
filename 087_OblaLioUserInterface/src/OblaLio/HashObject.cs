using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio
{
    /// <summary>
    /// Hashing by object identity.
    /// </summary>
    public static class HashObject
    {
        /// <summary>
        /// Compares by reference and hashes by object identity, so objects that override Equals and
        /// GetHashCode are still told apart as keys (087 MeshPointSelectedGraphics keys its displays so).
        /// </summary>
        public sealed class IdentityEqualityComparer<T> : IEqualityComparer<T> where T : class
        {
            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
