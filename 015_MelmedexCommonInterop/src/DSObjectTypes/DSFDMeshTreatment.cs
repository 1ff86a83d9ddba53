/*
 * Feature mesh treatments with explicit values 0 to 11: none 0, fillet 1 to 4, hole 5 to 7,
 * chamfer 8 to 11.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFDMeshTreatment
    {
        FD_MTNone = 0,
        FD_MTFilletSharpening = 1,
        FD_MTFilletMapped = 2,
        FD_MTFilletDeviation = 3,
        FD_MTFilletCenterline = 4,
        FD_MTHoleFilling = 5,
        FD_MTHoleWashers = 6,
        FD_MTHoleMapped = 7,
        FD_MTChamferSharpening = 8,
        FD_MTChamferMapped = 9,
        FD_MTChamferNumDiv = 10,
        FD_MTChamferCenterline = 11
    }
}
