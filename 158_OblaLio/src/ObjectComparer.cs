using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio
{
    /// <summary>
    /// Compares objects by identity, not by their own Equals: maps keyed by model objects match the very object.
    /// </summary>
    public class ObjectComparer : IEqualityComparer<object>
    {
        public new bool Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(object obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
