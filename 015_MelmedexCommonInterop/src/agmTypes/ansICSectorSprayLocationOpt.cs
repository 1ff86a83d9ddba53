using System.Collections.Generic;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Injection Spray Location Options
    /// </summary>
    public enum ansICSectorSprayLocationOpt
    {
        /// <summary>
        /// Zero, the default, places the spray by hub radius and axial height.
        /// </summary>
        HEIGHT_RADIUS = 0,  //"Specify Hub Radius & Axial Height Above Base Face"
        FROM_COORDINATES = 1,   //"From Coordinates List"
        POINT_SELECT = 2,           //"point selection".
        BEAM_AXIS = 3           //"beam axis"
    }
}
