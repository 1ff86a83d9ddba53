/*
 * Declares seven gap-sizing keys, numbered implicitly from 0 to 6.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
