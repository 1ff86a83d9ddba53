/*
 * Declares nine contact-sizing keys numbered 0 (kContactSizingRegion) to 8 (kContactSizingSelf);
 * inserting a key shifts every later value.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
