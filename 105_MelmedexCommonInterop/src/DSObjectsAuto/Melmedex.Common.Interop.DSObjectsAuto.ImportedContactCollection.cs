/*
 * Declares kDispId_ImportedContactCollection with one member, explicitly given the value 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedContactCollection enums
    public enum kDispId_ImportedContactCollection
    {
        DISPID_ImportedContactCollectionConnectionGrpId = 10,
    }
}
