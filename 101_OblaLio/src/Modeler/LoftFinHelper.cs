/*
 * Extension on IEdge that returns whatever WireBodyFin.GetFinsForLoft gives for the edge.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    internal static class LoftFinHelper
    {
        internal static ICollection<IFin> FinsForLoft(this IEdge edge)
        {
            return WireBodyFin.GetFinsForLoft(edge);
        }
    }
}
