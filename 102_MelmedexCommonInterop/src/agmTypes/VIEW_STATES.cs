/*
 * Only VIEW_UNKNOWN is explicit; the rest count up from it, so VIEW_FRONT is 1 and VIEW_ZOOM_FIT
 * is 13.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum VIEW_STATES
{
    VIEW_UNKNOWN = 0,
    VIEW_FRONT,
    VIEW_BACK,
    VIEW_TOP,
    VIEW_BOTTOM,
    VIEW_LEFT,
    VIEW_RIGHT,
    VIEW_ISOMETRIC,
    VIEW_TRANSLATE,
    VIEW_ROTATE,
    VIEW_PAN,
    VIEW_ZOOM_IN,
    VIEW_ZOOM_RECT,
    VIEW_ZOOM_FIT
}
