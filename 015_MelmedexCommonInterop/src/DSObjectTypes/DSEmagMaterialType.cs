/*
 * Emag material kind; Unknown is 0 and the four others take 1 to 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEmagMaterialType
    {
        kEMTUnknown = 0,
        kEMTLinearSoft,
        kEMTLinearHard,
        kEMTNonLinearSoft,
        kEMTNonLinearHard
    }
}
