using System;
using System.Collections.Generic;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{

    /// <summary>
    /// A loft builder that can also build a body in a single call.
    /// </summary>
    public interface ILoftModeler : IInteractiveLoftModeler
    {
        /// <summary>
        /// Builds multiple solid bodies by loft straight tangent, loft roundover, 
        /// loft force alignment, loft wires aligned or loft transitions.
        /// </summary>
        /// <param name="straight">Loft straight tangent.</param>
        /// <param name="periodic">Loft wire periodicity.</param>
        /// <param name="sections">Loft sections expected in the same order as mapping layers.</param>
        /// <param name="guides">Loft guide curves.</param>
        /// <param name="status">The modeler status object from the operation. This is used to 
        /// updated the progress dialog progress bar when actually creating the loft bodies</param>
        /// <param name="dbgMsg">If fails debug message.</param>       
        ISolidBody LoftBody(bool straight, bool periodic, List<LoftSectionLoop> sections, List<Geometry.ITrimmedCurve> guides, IModelerStatus status, out String dbgMsg);       
    }
}
