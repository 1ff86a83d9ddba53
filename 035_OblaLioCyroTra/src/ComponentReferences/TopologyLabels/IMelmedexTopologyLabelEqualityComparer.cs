/*
 * Compares labels seen through the IMelmedexTopologyLabel interface by casting each one to
 * MelmedexTopologyLabel. Two labels are equal when their ToString results match, and the hash
 * comes from the concrete label's own GetHashCode override.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class IMelmedexTopologyLabelEqualityComparer : EqualityComparer<IMelmedexTopologyLabel>
    {
        #region EqualityComparer<T> Implementation
        public override bool Equals(IMelmedexTopologyLabel x, IMelmedexTopologyLabel y)
        {
            // Both arguments must be MelmedexTopologyLabel instances. Any other implementation gives
            // null here and throws.
            return ((x as MelmedexTopologyLabel).ToString() == (y as MelmedexTopologyLabel).ToString());
        }

        public override int GetHashCode(IMelmedexTopologyLabel obj)
        {
            // As in Equals, the cast gives null for a null argument or another implementation, and
            // the call then throws.
            return (obj as MelmedexTopologyLabel).GetHashCode();
        }
        #endregion EqualityComparer<T> Implementation
    }
}
