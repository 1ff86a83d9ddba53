/*
 * Declares kDispId_ImportedRigidRemoteConnectorCollection, which holds one member whose explicit
 * value is 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedRigidRemoteConnectorCollection enums
    public enum kDispId_ImportedRigidRemoteConnectorCollection
    {
        DISPID_ImportedRRCCollIndependentPointManagerId = 10,
    }
}
