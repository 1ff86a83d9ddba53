/*
 * Keys 0 to 4 for washer control settings, in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _ePrimeWasherControl
    {
        kNumLayersWasher = 0,
        kLayerHeight,
        kGrowthRate,
        kMoveShrink,
        kMoveShrinkTolerance,
    }
}
