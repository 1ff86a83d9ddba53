/*
 * Each member is a distinct single bit, so values can be combined with | and tested with &; for
 * example, eAllAnnot | eBearing is 0x41. Without [Flags], ToString of such a combination prints
 * the number.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum AnnotationPreference
    {
        eAdvancedElementNumbers = 0x40000,
        eAdvancedNodeAnnots = 0x8000,
        eAdvancedNodeNumbers = 0x10000,
        eAdvancedShowElements = 0x20000,
        eAllAnnot = 1,
        eAllAnnotLabel = 4,
        eArrowForceAnnot = 0x800,
        eBearing = 0x40,
        eBeamConnection = 0x20,
        eBodyAnnot = 0x400,
        eCoordAlwaysShow = 0x2000,
        eCoordNeverShow = 0x4000,
        eCoordProgCtrl = 0x1000,
        eCrackAnnot = 0x80,
        eCustomAnnot = 2,
        ePointMassAnnot = 8,
        eSpringAnnot = 0x10
    }
}
