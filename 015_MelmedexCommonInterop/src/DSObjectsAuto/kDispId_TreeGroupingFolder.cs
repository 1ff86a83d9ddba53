/*
 * Holds five integer codes, 10 through 14, for a tree grouping folder, and since none of them is 0
 * the type's default value matches no member.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_TreeGroupingFolder

    public enum kDispId_TreeGroupingFolder
    {
        DISPID_TreeGroupingFolderMoveItemToNextHighestGroup = 10,
        DISPID_TreeGroupingFolderMoveSelectedItemsToFolder = 11,
        DISPID_TreeGroupingFolderChildCount = 12,
        DISPID_TreeGroupingFolderSuppressed = 13,
        DISPID_TreeGroupingFolderAddChildToGroup = 14
    }

    #endregion Enumeration kDispId_TreeGroupingFolder
}
