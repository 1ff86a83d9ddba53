/*
 * Cylinder axis choice: 0 picks it automatically, 1 to 3 fix X, Y or Z.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansCylinderAlignment
    {
        ANS_AUTO_ALIGN = 0,
        ANS_X_ALIGN = 1,
        ANS_Y_ALIGN = 2,
        ANS_Z_ALIGN = 3,
    }
}
