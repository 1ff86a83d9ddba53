/*
 * Detected feature kinds: fillet through hem at 0 to 5, solid variants at 6 to 9.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFeatureDetectionType
    {
        kFDFillet = 0,
        kFDHole,
        kFDChamfer,
        kFDStamp,
        kFDFlange,
        kFDHem,
        kFDSolidFillet,
        kFDSolidConvexFillet,
        kFDSolidConcaveFillet,
        kFDSolidHole
    }
}
