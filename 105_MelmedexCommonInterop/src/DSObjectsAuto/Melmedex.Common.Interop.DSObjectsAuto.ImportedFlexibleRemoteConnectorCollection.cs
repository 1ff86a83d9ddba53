/*
 * Declares kDispId_ImportedFlexibleRemoteConnectorCollection, which holds one member whose
 * explicit value is 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedFlexibleRemoteConnectorCollection enums
    public enum kDispId_ImportedFlexibleRemoteConnectorCollection
    {
        DISPID_ImportedFRCCollIndependentPointManagerId = 10,
    }
}
