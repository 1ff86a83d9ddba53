/*
 * Declares kDispId_ImportedPremeshedBoltPretensionCollection, which holds one member whose
 * explicit value is 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedPremeshedBoltPretensionCollection enums
    public enum kDispId_ImportedPremeshedBoltPretensionCollection
    {
        DISPID_ImportedPBPCollIndependentPointManagerId = 10,
    }
}
