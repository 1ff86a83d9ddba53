/*
 * Six axis codes numbered 1 to 6; default(CAMERA_AXIS), zero, names no member.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel;

public enum CAMERA_AXIS
{
    CAMERA_AXIS_SCREEN_X = 1,
    CAMERA_AXIS_SCREEN_Y,
    CAMERA_AXIS_SCREEN_Z,
    CAMERA_AXIS_GLOBAL_X,
    CAMERA_AXIS_GLOBAL_Y,
    CAMERA_AXIS_GLOBAL_Z
}
