namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in declaration order.
/// </summary>
public enum _eGapSizingData
{
    kGapRelativeSize,
    kGapAbsoluteSize,
    kGapDensity,
    kGapDistance,
    kGapTopoPairs,
    kGapRefresh,
    kGapActingDisabled
}
