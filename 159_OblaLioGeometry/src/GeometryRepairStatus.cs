using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The outcome of repairing a curve or surface.
    /// </summary>
    public enum GeometryRepairStatus
    {
        None,
        PartiallyRepaired,
        FullyRepaired,
        Fixed = FullyRepaired
    }
}
