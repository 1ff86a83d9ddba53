namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys into contact sizing data, numbered from zero in order.
/// </summary>
public enum _eContactSizingData
{
    kContactSizingRegion,
    kContactRelativeSize,
    kContactAbsoluteSize,
    kContactDistance,
    kContactPinballRadius,
    kContactTopoPairs,
    kContactEnabled,
    kContactActingDisabled,
    kContactSizingSelf
}
