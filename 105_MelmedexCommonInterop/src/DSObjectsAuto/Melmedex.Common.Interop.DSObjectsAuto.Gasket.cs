/*
 * Declares kDispId_Gasket, six members valued 10 to 15 in declaration order, with no gaps.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // Gasket enums
    public enum kDispId_Gasket
    {
        DISPID_MeshMethod = 10,
        DISPID_GasketSourceGeometrySelection = 11,
        DISPID_GasketTargetGeometrySelection = 12,
        DISPID_ElementOrderSelection = 13,
        DISPID_GasketSourceTargetSelection = 14,
        DISPID_GasketFaceSweepShape = 15,
    }
}
