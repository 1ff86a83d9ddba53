/*
 * Declares kDispId_ImportedSpringConnectorCollection with two members, explicitly set to 10 and 11
 * in declaration order.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedSpringConnectorCollection enums
    public enum kDispId_ImportedSpringConnectorCollection
    {
        DISPID_ImportedSCCollIndependentPointManagerId = 10,
        DISPID_ImportedSCCollCoordinateSystemId = 11,
    }
}
