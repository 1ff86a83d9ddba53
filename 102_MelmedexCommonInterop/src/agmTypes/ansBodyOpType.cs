namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Fourteen codes, 0 to 13, with no gaps. CUT, IMPRINT and SLICE share 5 to 7 with
/// ansBodyOpFeatureType, but DELETE, SEW and SIMPLIFY do not.
/// </summary>
public enum ansBodyOpType
{
    ANS_BODYOP_MIRROR = 0,
    ANS_BODYOP_MOVE = 1,
    ANS_BODYOP_COPY = 2,
    ANS_BODYOP_DELETE = 3,
    ANS_BODYOP_SCALE = 4,
    ANS_BODYOP_CUT = 5,
    ANS_BODYOP_IMPRINT = 6,
    ANS_BODYOP_SLICE = 7,
    ANS_BODYOP_SEW = 8,
    ANS_BODYOP_SIMPLIFY = 9,
    ANS_BODYOP_TRANSLATE = 10,
    ANS_BODYOP_ROTATE = 11,
    ANS_BODYOP_CLEAN = 12,
    ANS_BODYOP_NURBS = 13,
}
