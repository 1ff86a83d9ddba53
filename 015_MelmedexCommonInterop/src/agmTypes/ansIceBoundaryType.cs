/*
 * Boundary kind: 0 thin, 1 thick, 2 open; thin is the default.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceBoundaryType
    {
        ANS_ICE_BTYPE_THIN = 0,
        ANS_ICE_BTYPE_THICK = 1,
        ANS_ICE_BTYPE_OPEN = 2,
    }
}
