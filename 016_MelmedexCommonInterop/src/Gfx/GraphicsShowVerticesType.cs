/*
 * Two modes, 0 and 1, with eShowVertices as the default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GraphicsShowVerticesType
    {
        eShowVertices = 0,
        eShowCloseVertices = 1,
    }
}
