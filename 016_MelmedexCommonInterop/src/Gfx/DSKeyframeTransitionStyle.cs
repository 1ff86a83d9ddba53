/*
 * Transition styles numbered 0 to 2; STEADY_TRANS is the zero default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSKeyframeTransitionStyle
    {
        STEADY_TRANS = 0,
        RUSHED_TRANS = 1,
        RELAXED_TRANS = 2,
    }
}
