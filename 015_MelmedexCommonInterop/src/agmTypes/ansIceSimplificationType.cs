/*
 * Simplification levels 0 to 3; level 0 is the default value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceSimplificationType
    {
        ANS_ICE_LEVEL0 = 0,
        ANS_ICE_LEVEL1 = 1,
        ANS_ICE_LEVEL2 = 2,
        ANS_ICE_LEVEL3 = 3
    }
}
