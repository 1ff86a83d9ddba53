/*
 * Each value is a distinct power of two, so values can be OR-ed together, though the enum has no
 * Flags attribute and 256 and 512 are unassigned.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum AnnotationPreference
    {
        eAllAnnot = 1,
        eCustomAnnot = 2,
        eAllAnnotLabel = 4,
        ePointMassAnnot = 8,
        eSpringAnnot = 16,
        eBeamConnection = 32,
        eBearing = 64,
        eCrackAnnot = 128,
        eBodyAnnot = 1024,
        eArrowForceAnnot = 2048,
        eCoordProgCtrl = 4096,
        eCoordAlwaysShow = 8192,
        eCoordNeverShow = 16384,
        eAdvancedNodeAnnots = 32768,
        eAdvancedNodeNumbers = 65536,
        eAdvancedShowElements = 131072,
        eAdvancedElementNumbers = 262144,
    }
}
