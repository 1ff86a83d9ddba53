/*
 * Label location codes, where undefined is -1, so a default or unset value reads as
 * eXYZLabelLocation (0) rather than undefined.
 */
using System.Runtime.Versioning;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGfx
{
    public enum DSGfxLabel_LocationType
    {
        
        eUndefinedLabelLocation = -1,
        
        eXYZLabelLocation = 0,
        
        eMeshNodeLabelLocation = 1,
        
        eMeshElementLabelLocation = 2,
    }
}
