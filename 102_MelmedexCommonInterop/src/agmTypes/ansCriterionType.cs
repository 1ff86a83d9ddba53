namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Codes 0 to 7 with 0 as none; the location axes take 2, 3 and 4 in X, Y, Z order.
/// </summary>
public enum ansCriterionType
{
    ANS_CRITERION_NONE = 0,
    ANS_CRITERION_SIZE = 1,
    ANS_CRITERION_LOCATIONX = 2,
    ANS_CRITERION_LOCATIONY = 3,
    ANS_CRITERION_LOCATIONZ = 4,
    ANS_CRITERION_DISTANCE = 5,
    ANS_CRITERION_GEOM_TYPE = 6,
    ANS_CRITERION_GEOM_RADIUS = 7,
}
