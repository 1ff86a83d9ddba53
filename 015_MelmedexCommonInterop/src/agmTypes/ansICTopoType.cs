using System;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Type of topology  for IC solver with multi-domain solution.
    /// </summary>
    public enum ansICTopoType
    {
        /// <summary>
        /// Zero, the default, is the full topology.
        /// </summary>
        FULL_TOPO = 0,            //Full Topology
        SINGLE_ZONE = 1,          //Single Zone
    }
}
