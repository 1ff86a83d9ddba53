namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Origin choices 0 to 2; a zeroed value picks ANS_BODYOP_WORLD.
/// </summary>
public enum ansBodyOpOrigin
{
    ANS_BODYOP_WORLD = 0,
    ANS_BODYOP_CENTROID = 1,
    ANS_BODYOP_POINT = 2,
}
