/*
 * Ten direction codes numbered 1 to 10 by position after the first explicit value. Zero names no
 * member, so an unset field holds a code that matches none of them.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel;

public enum CAMERA_DIR
{
    CAMERA_ISOMETRIC_VIEW = 1,
    CAMERA_POSITIVE_Z_FRONT,
    CAMERA_NEGATIVE_Z_BACK,
    CAMERA_POSITIVE_X_RIGHT,
    CAMERA_NEGATIVE_X_LEFT,
    CAMERA_POSITIVE_Y_TOP,
    CAMERA_NEGATIVE_Y_BOTTOM,
    CAMERA_AUTO_DISTANCE,
    CAMERA_CALCULATE_TRANSFORM,
    CAMERA_FIRST_PERSON_FOCUS
}
