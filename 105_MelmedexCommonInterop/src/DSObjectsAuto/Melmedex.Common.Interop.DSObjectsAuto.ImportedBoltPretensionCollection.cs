/*
 * Declares kDispId_ImportedBoltPretensionCollection with a single member explicitly valued 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedBoltPretensionCollection enums
    public enum kDispId_ImportedBoltPretensionCollection
    {
        DISPID_ImportedBPCollIndependentPointManagerId = 10,
    }
}
