/*
 * Keys for contact sizing data, 0 to 8, with kContactSizingSelf at 8; the values follow
 * declaration order, so reordering changes them.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eContactSizingData
    {
        kContactSizingRegion = 0,
        kContactRelativeSize,
        kContactAbsoluteSize,
        kContactDistance,
        kContactPinballRadius,
        kContactTopoPairs,
        kContactEnabled,
        kContactActingDisabled,
        kContactSizingSelf
    }
}
