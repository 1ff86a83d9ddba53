using OblaLio;
using System.Collections.Generic;

namespace CyroTra.Utilities
{
    /// <summary>
    /// Equality Comparer for OblaLio.IMoniker objects.  
    /// The OblaLio.IMoniker.Equals method does not do a content comparison.
    /// </summary>
    public class MonikerEqualityComparer : EqualityComparer<IMoniker>
    {
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the objects are equal; otherwise, false.</returns>
        public override bool Equals(IMoniker x, IMoniker y)
        {
            // Equality is decided by the string form of each moniker, so two distinct moniker
            // objects naming the same entity compare equal. A null argument throws here.
            return x.ToString() == y.ToString();
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        public override int GetHashCode(IMoniker obj)
        {
            // This hash comes from the same string used by Equals, so equal
            // monikers hash alike in a hashed collection.
            return obj.ToString().GetHashCode();
        }
    }
}
