/*
 * Treats two labels as equal when their ToString results match, and hashes each label with its own
 * GetHashCode override; a null argument throws.
 */
using System.Collections.Generic;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexTopologyLabelEqualityComparer : EqualityComparer<MelmedexTopologyLabel>
    {
        public override bool Equals(MelmedexTopologyLabel x, MelmedexTopologyLabel y)
        {
            return (x.ToString() == y.ToString());
        }

        public override int GetHashCode(MelmedexTopologyLabel obj)
        {
            return obj.GetHashCode();
        }
    }
}
