/*
 * Surface form values as four single bits, where each property and its negation have separate
 * bits.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrSurfaceForm
    {
        kABrSurfaceForm_ClosedUVLoops = 1,
        kABrSurfaceForm_NotClosedUVLoops = 2,
        kABrSurfaceForm_NURB = 4,
        kABrSurfaceForm_NotNURB = 8
    }
}
