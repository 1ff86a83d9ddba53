/*
 * Starts at 1, so zero, the default value, matches no member.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ansAdjacentType
{
    ANS_ADJACENT_SELECTION = 1,
    ANS_ADJACENT_STAR = 2,
    ANS_ADJACENT_SMOOTH = 3,
    ANS_ADJACENT_SMOOTH_STAR = 4,
}
