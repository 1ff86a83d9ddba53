/*
 * Two graphics modes, where default(GraphicsMode) and unset fields read as kGraphicsModeNormal,
 * which is 0.
 */
using System.Runtime.Versioning;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGfx
{
    public enum GraphicsMode
    {
        
        kGraphicsModeNormal = 0,
        
        kGraphicsModeGizmo = 1,
    }
}
