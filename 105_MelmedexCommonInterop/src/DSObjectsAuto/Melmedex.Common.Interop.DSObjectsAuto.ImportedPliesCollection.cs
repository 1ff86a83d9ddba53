/*
 * Declares kDispId_ImportedPliesCollection with two members, explicitly valued 10 and 11.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedPliesCollection enums
    public enum kDispId_ImportedPliesCollection
    {
        DISPID_ImportedPliesCollIndependentPointManagerId = 10,
        DISPID_ImportedPliesCollLoadVariationModified = 11,
    }
}
