/*
 * Lists the integer codes for a virtual cell group's members in bands: 10 to 16 without 13, 30 to
 * 33, 40 to 50, and an unbroken run from 60 to 117. Every value is written out and unique within
 * the enum. Codes between the bands, such as 13, 17 to 29, 34 to 39 and 51 to 59, are not members,
 * and a cast from them fails Enum.IsDefined.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_VirtualCellGroup

    public enum kDispId_VirtualCellGroup
    {
        /// <summary>
        /// DISPID_VCellAutoGenerate lacks the Group part of the name but is still a member here,
        /// holding 10, the lowest code, while 0 stays unnamed.
        /// </summary>
        DISPID_VCellAutoGenerate = 10,
        DISPID_VCellGroupAddVCell = 11,
        DISPID_VCellGroupCreateVCell = 12,
        /// <summary>
        /// Code 13 is skipped, so SetStateAll takes 14 rather than following CreateVCell directly.
        /// </summary>
        DISPID_VCellGroupSetStateAll = 14,
        DISPID_VCellGroupInvertStateAll = 15,
        DISPID_VCellGroupDeleteAll = 16,
        DISPID_VCellGroupAddComment = 30,
        DISPID_VCellGroupComment = 31,
        DISPID_VCellGroupAddFigure = 32,
        DISPID_VCellGroupFigures = 33,
        DISPID_VCellGroupHasError = 40,
        DISPID_VCellGroupErrorString = 41,
        DISPID_VCellGroupVirtualCells = 42,
        DISPID_VCellGroupAutoGen = 43,
        DISPID_VCellGroupIdForRefId = 44,
        DISPID_VCellGroupRegionFlatness = 45,
        DISPID_VCellGroupSharedBoundary = 46,
        DISPID_VCellGroupRegionSize = 47,
        DISPID_VCellGroupRefreshMode = 48,
        DISPID_VCellGroupSmallEdge = 49,
        DISPID_VCellGroupBehavior = 50,
        DISPID_VCellGroupDeleteDependents = 60,
        DISPID_VCellGroupSuppressDependents = 61,
        DISPID_VCellGroupNeedsTreeUpdate = 62,
        DISPID_VCellGroupImages = 63,
        DISPID_VCellGroupAddImage = 64,
        /// <summary>
        /// DISPID_CreateVTFromImportedPM at 65 and DISPID_VCellMergeFaceEdges at 66 also lack the
        /// group prefix, though they sit inside the run that starts at 60.
        /// </summary>
        DISPID_CreateVTFromImportedPM = 65,
        DISPID_VCellMergeFaceEdges = 66,
        DISPID_VCellGroupCreateVSplitEdge = 67,
        DISPID_VCellGroupDeleteVSplitEdgeDependents = 68,
        DISPID_VCellGroupDeleteAllVirtualCells = 69,
        DISPID_VCellGroupDeleteAllVirtualSplitEdges = 70,
        DISPID_VCellGroupVirtualSplitEdges = 71,
        DISPID_VCellGroupSuppressVSplitEdgeDependents = 72,
        DISPID_VCellGroupSplitEdgeIdForRefId = 73,
        DISPID_VCellGroupSplitEdgeIdForVertexRefId = 74,
        DISPID_VCellGroupLockChildEdgeSplits = 75,
        DISPID_VCellGroupDeleteVEntityDependents = 76,
        DISPID_VCellGroupDeleteAllVirtualEntities = 77,
        DISPID_VCellGroupMethod = 78,
        DISPID_VCellGroupOrthogonalControl = 79,
        DISPID_VCellGroupDefeatureSize = 80,
        DISPID_VCellGroupElementSize = 81,
        DISPID_VCellGroupFeatureAngle = 82,
        DISPID_VCellGroupAutoGenVirtualCellsOnSelectEntities = 83,
        DISPID_VCellGroupNumVirtualFaces = 84,
        DISPID_VCellGroupNumVirtualEdges = 85,
        DISPID_VCellGroupNumVirtualSplitEdges = 86,
        DISPID_VCellGroupNumVirtualEntities = 87,
        DISPID_VCellGroupUpdateVTStatistics = 88,
        /// <summary>
        /// Split faces at 89 to 94 and hard vertices at 95 to 100 share one six-step order (create,
        /// delete dependents, delete all, suppress dependents, list and count), so their offsets
        /// from 89 and 95 line up; the split edge members from 67 do not follow that order.
        /// </summary>
        DISPID_VCellGroupCreateVSplitFace = 89,
        DISPID_VCellGroupDeleteVSplitFaceDependents = 90,
        DISPID_VCellGroupDeleteAllVirtualSplitFaces = 91,
        DISPID_VCellGroupSuppressVSplitFaceDependents = 92,
        DISPID_VCellGroupVirtualSplitFaces = 93,
        DISPID_VCellGroupNumVirtualSplitFaces = 94,
        DISPID_VCellGroupCreateVHardVertex = 95,
        DISPID_VCellGroupDeleteVHardVertexDependents = 96,
        DISPID_VCellGroupDeleteAllVirtualHardVertex = 97,
        DISPID_VCellGroupSuppressVHardVertexDependents = 98,
        DISPID_VCellGroupVirtualHardVertex = 99,
        DISPID_VCellGroupNumVirtualHardVertex = 100,
        DISPID_VCellGroupHardVertexIdForRefId = 101,
        DISPID_VCellGroupUpdateAfterRefresh = 102,
        DISPID_VCellGroupNextPreviousVirtualEntity = 103,
        DISPID_VCellGroupRelinkDatabase = 104,
        DISPID_VCellSimplifyFaces = 105,
        /// <summary>
        /// The size limits from 112 onward come in pairs with the maximum first, such as
        /// MaxEdgeLength at 112 then MinEdgeLength at 113, and face area and sliver width follow
        /// the same pattern.
        /// </summary>
        DISPID_VCellGroupGaussAngle = 106,
        DISPID_VCellGroupSharedBoundaryRatio = 107,
        DISPID_VCellGroupContactAngle = 108,
        DISPID_VCellGroupDihedralAngle = 109,
        DISPID_VCellGroupAspectRatio = 110,
        DISPID_VCellGroupEdgeAngle = 111,
        DISPID_VCellGroupMaxEdgeLength = 112,
        DISPID_VCellGroupMinEdgeLength = 113,
        DISPID_VCellGroupMaxFaceArea = 114,
        DISPID_VCellGroupMinFaceArea = 115,
        DISPID_VCellGroupMaxSliverWidth = 116,
        /// <summary>
        /// The highest code is 117, and since there is no trailing comma, appending a member means
        /// adding one here.
        /// </summary>
        DISPID_VCellGroupMinSliverWidth = 117
    }

    #endregion Enumeration kDispId_VirtualCellGroup
}
