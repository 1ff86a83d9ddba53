/*
 * Curve definition source: 0 by picking, 1 from a coordinate file.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFCurveDefType
    {
        ANS_PICK = 0,
        ANS_CURVE_COORD_FILE = 1,
    }
}
