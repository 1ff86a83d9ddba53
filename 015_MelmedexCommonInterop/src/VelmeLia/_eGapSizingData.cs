/*
 * Keys for gap sizing data, 0 to 6 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eGapSizingData
    {
        kGapRelativeSize = 0,
        kGapAbsoluteSize,
        kGapDensity,
        kGapDistance,
        kGapTopoPairs,
        kGapRefresh,
        kGapActingDisabled
    }
}
