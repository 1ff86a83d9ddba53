/*
 * Class type codes in which each Eq value sits 100 above a base code, as 202 sits above
 * kMaterial's 102.
 */
namespace Melmedex.Common.Interop.ValteFen;


public enum kEDAClassType
{
    kMaterial = 102,
    kConvection = 103,
    kLoadVariation = 104,
    kBeam = 105,
    kBeamSection = 105,
    kEDAMaterialEq = 202,
    kEDAConvectionEq = 203,
    kEDALoadVariationEq = 204,
    kEDABeamSectionEq = 205
}
