namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Five Boolean operation codes, 0 to 4, with no gaps.
/// </summary>
public enum ansBooleanType
{
    ANS_BOOLEAN_UNITE = 0,
    ANS_BOOLEAN_INTERSECT = 1,
    ANS_BOOLEAN_SUBTRACT = 2,
    ANS_BOOLEAN_IMPRINT = 3,
    ANS_BOOLEAN_SLICE = 4,
}
