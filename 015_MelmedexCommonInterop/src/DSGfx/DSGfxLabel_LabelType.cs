/*
 * Two label kinds, where a default or unset value reads as eTextLabel (0).
 */
using System.Runtime.Versioning;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGfx
{
    public enum DSGfxLabel_LabelType
    {
        
        eTextLabel = 0,
        
        eProbeLabel = 1,
    }
}
