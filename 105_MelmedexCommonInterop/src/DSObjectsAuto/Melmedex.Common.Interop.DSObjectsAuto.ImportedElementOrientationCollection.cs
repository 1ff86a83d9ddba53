/*
 * Declares kDispId_ImportedElementOrientationCollection with a single member set explicitly to 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedElementOrientationCollection enums
    public enum kDispId_ImportedElementOrientationCollection
    {
        DISPID_ImportedEOCollCoordinateSystemId = 10,
    }
}
