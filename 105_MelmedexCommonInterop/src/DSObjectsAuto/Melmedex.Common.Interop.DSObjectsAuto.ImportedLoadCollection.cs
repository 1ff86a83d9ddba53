/*
 * Declares two enums with separate numbering. kDispId_ImportedLoadCollection runs from 10 to 15,
 * and kDispId_ImportedLoadCollectionGroup runs from 9 to 15.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // ImportedLoadCollection enums
    public enum kDispId_ImportedLoadCollection
    {
        DISPID_ImportedLoadCollIndependentPointManagerId = 10,
        DISPID_ImportedLoadCollLoadType = 11,
        DISPID_ImportedLoadCollBCTypes = 12,
        DISPID_ImportedLoadCollAddBC = 13,
        DISPID_ImportedLoadCollRemoveBC = 14,
        DISPID_ImportedLoadCollLoadVariationModified = 15,
    }

    // ImportedLoadCollectionGroup enums
    public enum kDispId_ImportedLoadCollectionGroup
    {
        /// <summary>
        /// The group enum starts at 9 instead of 10. As a result, its AddFigure is 10 and its last
        /// member, AddImportedLoadCollection, is 15.
        /// </summary>
        DISPID_ImportedLoadCollectionGroupAddComment = 9,
        DISPID_ImportedLoadCollectionGroupAddFigure = 10,
        DISPID_ImportedLoadCollectionGroupFigures = 11,
        DISPID_ImportedLoadCollectionGroupComments = 12,
        DISPID_ImportedLoadCollectionGroupImages = 13,
        DISPID_ImportedLoadCollectionGroupAddImage = 14,
        DISPID_ImportedLoadCollectionGroupAddImportedLoadCollection = 15,
    }
}
