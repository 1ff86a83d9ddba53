/*
 * Declares kDispId_ImportedPointMassCollection with one member explicitly valued 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedPointMassCollection enums
    public enum kDispId_ImportedPointMassCollection
    {
        DISPID_ImportedPMCollCollectionCoordinateSystemId = 10,
    }
}
