/*
 * Grille reference plane: 0 XY, 1 YZ, 2 XZ; XY is the default.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceGrilleReferencePlane
    {
        ANS_XY_PLANE = 0,
        ANS_YZ_PLANE = 1,
        ANS_XZ_PLANE = 2,
    }
}
