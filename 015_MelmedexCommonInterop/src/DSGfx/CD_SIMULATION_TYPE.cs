/*
 * Names the integer codes of a simulation-type setting, from -1 through 12.
 */
using System.Runtime.Versioning;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGfx
{
    public enum CD_SIMULATION_TYPE
    {
        /// <summary>
        /// CD_ERROR is -1 and CD_OTHER is 0, so a default or unset value reads as CD_OTHER, not as
        /// the error code. As an example, casting 4 gives CD_STATIC.
        /// </summary>
        CD_ERROR = -1,
        
        CD_OTHER = 0,
        
        CD_MLS = 1,
        
        CD_TRANSIENT = 2,
        
        CD_MODAL = 3,
        
        CD_STATIC = 4,
        
        CD_HARMONIC = 5,
        
        CD_BUCKLING = 6,
        
        CD_SHAPE = 7,
        
        CD_SPECTRUM = 8,
        
        CD_RESPONSE_SPECTRUM = 9,
        
        CD_DESIGN_ASSESSMENT = 10,
        
        CD_TOPOLOGY_OPTIMIZATION = 11,
        
        CD_SUBSTRUCTURE = 12,
    }
}
