/*
 * Drag modes; apart from eDragNone, each value is a distinct single bit.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    public enum DragMode
    {
        eDragNone = 0,
        ePan = 1,
        eZoom = 2,
        eRotate = 4,
        eZoomWindow = 8,
        eCutPlane = 2097152,
        eDragCutPlane = 4194304
    }
}
