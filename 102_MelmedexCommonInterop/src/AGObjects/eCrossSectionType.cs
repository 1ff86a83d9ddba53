/*
 * Lists cross-section shapes; kCSUnknown is zero, so it is the default.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    public enum eCrossSectionType
    {
        kCSUnknown,
        kCSC,
        kCSCircular,
        kCSI,
        kCSL,
        kCSRectangular,
        kCST
    }
}
