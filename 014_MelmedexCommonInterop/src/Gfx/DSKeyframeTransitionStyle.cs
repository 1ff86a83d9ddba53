/*
 * STEADY_TRANS is 0 and therefore the default, and the listed order is not numeric order.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSKeyframeTransitionStyle
    {
        RELAXED_TRANS = 2,
        RUSHED_TRANS = 1,
        STEADY_TRANS = 0
    }
}
