/*
 * Camera direction and view modes whose values run 1 to 10, each used once. None is 0, so
 * default(CAMERA_DIR) has no name.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum CAMERA_DIR
    {
        CAMERA_AUTO_DISTANCE = 8,
        CAMERA_CALCULATE_TRANSFORM = 9,
        CAMERA_FIRST_PERSON_FOCUS = 10,
        CAMERA_ISOMETRIC_VIEW = 1,
        CAMERA_NEGATIVE_X_LEFT = 5,
        CAMERA_NEGATIVE_Y_BOTTOM = 7,
        CAMERA_NEGATIVE_Z_BACK = 3,
        CAMERA_POSITIVE_X_RIGHT = 4,
        CAMERA_POSITIVE_Y_TOP = 6,
        CAMERA_POSITIVE_Z_FRONT = 2
    }
}
