/*
 * eShowVertices is 0 and is therefore the default value.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GraphicsShowVerticesType
    {
        eShowCloseVertices = 1,
        eShowVertices = 0
    }
}
