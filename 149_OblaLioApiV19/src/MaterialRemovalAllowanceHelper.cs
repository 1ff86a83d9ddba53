/*
 * Maps the annotation layer's material-removal allowance onto the public SurfaceFinishType through
 * one extension method, which SurfaceFinish.Type calls inside its read delegate.
 */
using OblaLio.Annotations;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V20.Scripting;
using OblaLio.Api.V19.Display;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.AddInLibrary;
using OblaLio.Sketch;

namespace OblaLio.Api.V19
{
    internal static class MaterialRemovalAllowanceHelper
    {
        public static SurfaceFinishType ToExternal(this SurfaceFinishMaterialRemovalAllowance type)
        {
            switch (type)
            {
            case SurfaceFinishMaterialRemovalAllowance.Undefined:
                return SurfaceFinishType.MaterialRemovalUndefined;
            case SurfaceFinishMaterialRemovalAllowance.Required:
                return SurfaceFinishType.MaterialRemovalRequired;
            case SurfaceFinishMaterialRemovalAllowance.NotAllowed:
                return SurfaceFinishType.MaterialRemovalProhibited;
            // Any other value, including an out-of-range value cast to the enum, falls back to
            // MaterialRemovalUndefined instead of throwing.
            default:
                return SurfaceFinishType.MaterialRemovalUndefined;
            }
        }
    }
}
