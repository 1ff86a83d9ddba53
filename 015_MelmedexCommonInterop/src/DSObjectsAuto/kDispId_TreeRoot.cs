/*
 * Maps the tree root's member names to integer codes from 10 up to 172, each fixed by hand. Unlike
 * its neighbours this run has holes: 24, 41 to 49, 110 to 113, 123, 154 and 155 name nothing.
 * Casting one of those ints yields a value that Enum.IsDefined rejects and that ToString prints as
 * a number. No two members share a code, so converting any used value back to a name is
 * unambiguous.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_TreeRoot

    public enum kDispId_TreeRoot
    {
        /// <summary>
        /// Starting at 10 leaves 0 unnamed, so a default-initialized kDispId_TreeRoot is not any
        /// member.
        /// </summary>
        DISPID_TreeRootProjects = 10,
        DISPID_TreeRootBranches = 11,
        DISPID_TreeRootGetObject = 12,
        DISPID_TreeRootGetFirstBranch = 13,
        DISPID_TreeRootCopyObject = 14,
        DISPID_TreeRootDeleteObject = 15,
        DISPID_TreeRootNewAssemblyBranch = 16,
        DISPID_TreeRootNewEmptyBranch = 17,
        DISPID_TreeRootName = 18,
        DISPID_TreeRootActiveObject = 19,
        DISPID_TreeRootActiveObjectID = 20,
        DISPID_TreeRootMoveObject = 21,
        DISPID_TreeRootCanParent = 22,
        DISPID_TreeRootActiveBranch = 23,
        /// <summary>
        /// Code 24 is skipped here, so ActiveBranch at 23 and ActiveObjects at 25 are not adjacent,
        /// and a loop that walks codes upward by one must check each value before treating it as a
        /// member.
        /// </summary>
        DISPID_TreeRootActiveObjects = 25,
        DISPID_TreeRootActiveObjectIDs = 26,
        DISPID_TreeRootActiveBranches = 27,
        DISPID_TreeRootSelectedObjects = 28,
        DISPID_TreeRootAddActiveObject = 29,
        DISPID_TreeRootFirstActiveObject = 30,
        DISPID_TreeRootNextActiveObject = 31,
        DISPID_TreeRootFirstActiveObjectID = 32,
        DISPID_TreeRootNextActiveObjectID = 33,
        DISPID_TreeRootAddActiveObjectID = 34,
        DISPID_TreeRootClearActiveObjects = 35,
        DISPID_TreeRootFirstActiveBranch = 36,
        DISPID_TreeRootAllObjects = 37,
        DISPID_TreeRootLastActiveObject = 38,
        DISPID_TreeRootLastActiveObjectID = 39,
        DISPID_TreeRootCanDelete = 40,
        /// <summary>
        /// The codes jump from CanDelete at 40 to 50, leaving 41 through 49 unused. From here Can
        /// members and their actions alternate, for example CanDeleteItems 50 with DeleteItems 51
        /// and CanCopyItems 52 with CopySelectedItems 53, and this pairing holds through 59 only
        /// because of how the values are ordered.
        /// </summary>
        DISPID_TreeRootCanDeleteItems = 50,
        DISPID_TreeRootDeleteItems = 51,
        DISPID_TreeRootCanCopyItems = 52,
        DISPID_TreeRootCopySelectedItems = 53,
        DISPID_TreeRootCanPasteItems = 54,
        DISPID_TreeRootPasteItems = 55,
        DISPID_TreeRootCanCutItems = 56,
        DISPID_TreeRootCutSelectedItems = 57,
        DISPID_TreeRootCanMoveItems = 58,
        DISPID_TreeRootMoveItems = 59,
        DISPID_TreeRootClipboardOption = 60,
        DISPID_TreeRootZeroIndexActiveObjectID = 61,
        DISPID_TreeRootCleanDSDB = 62,
        DISPID_TreeRootDeleteItem = 63,
        DISPID_TreeRootIsSourceOrTargetSolving = 64,
        DISPID_TreeRootIsClosestAnswerSetSolving = 65,
        DISPID_TreeRootActiveSolveProcessSettingsSourceId = 66,
        DISPID_TreeRootRelatedBranches = 67,
        DISPID_TreeRootIsObjectBusy = 68,
        DISPID_TreeRootIsDBBusy = 69,
        /// <summary>
        /// This member lacks the TreeRoot part of the prefix, as do DISPID_TreeGeometryUpdatingId
        /// at 82 and DISPID_KeepObjectDeleteChildren at 150, yet each belongs to this enum like the
        /// rest, so a search by the TreeRoot prefix misses them.
        /// </summary>
        DISPID_TreeGeometryUpdating = 70,
        DISPID_TreeRootStateEngineObject = 71,
        DISPID_TreeRootCreateParameter = 72,
        DISPID_TreeRootCreateTableParameter = 73,
        DISPID_TreeRootCreateCADParameter = 74,
        DISPID_TreeRootGetObjectByName = 75,
        DISPID_TreeRootRemoveParameter = 76,
        DISPID_TreeRootRefreshParameters = 77,
        DISPID_TreeRootRefreshAllParameters = 78,
        DISPID_TreeRootRemoveTableParameter = 79,
        DISPID_TreeRootHasLicenseConflicts = 80,
        DISPID_TreeRootCollectParameters = 81,
        DISPID_TreeGeometryUpdatingId = 82,
        DISPID_TreeRootRefreshCADParameters = 83,
        DISPID_TreeRootFirstActiveModel = 84,
        DISPID_TreeRootCreateNewAnalysisBranch = 85,
        DISPID_TreeRootFilterParamters = 86,
        DISPID_TreeRootAttachUnitSystemInfo = 87,
        DISPID_TreeRootAttachUnitTypeInfo = 88,
        DISPID_TreeRootAttachUnitStringInfo = 89,
        DISPID_TreeRootAttachAngularVelocityInfo = 90,
        DISPID_TreeRootAttachAngleUnitsInfo = 91,
        DISPID_TreeRootUseInputParameterValues = 92,
        DISPID_TreeRootUpdateInputParameters = 93,
        DISPID_TreeRootUpdateOutputParameters = 94,
        DISPID_TreeRootCreateNewChart = 95,
        DISPID_TreeRootSelectingObjects = 96,
        DISPID_TreeRootSetDefaultSolveHandler = 97,
        DISPID_TreeRootDefaultSolveProcessSiteType = 98,
        DISPID_TreeRootMessageDatabase = 99,
        DISPID_TreeRootGeometryUpdateWithMesh = 100,
        DISPID_TreeRootParameterSetItf = 101,
        DISPID_TreeRootUpdatingGeometryConfiguration = 102,
        DISPID_TreeRootParametersInDifferentUnitSystem = 103,
        DISPID_TreeRootParametersInDifferentAngularVelocity = 104,
        DISPID_TreeRootParametersInDifferentAngleUnits = 105,
        DISPID_TreeRootAttachCaptionInfo = 106,
        DISPID_TreeRootNextAvailableId = 107,
        DISPID_TreeRootRemoveCADParameters = 108,
        DISPID_TreeRootDuplicateWithoutResults = 109,
        /// <summary>
        /// Codes 110 to 113 are skipped, so the run that stopped at 109 resumes at 114.
        /// </summary>
        DISPID_TreeRootIsFilteringEnabled = 114,
        DISPID_TreeRootCanCopySelectedItemsToClipboard = 115,
        DISPID_TreeRootCopySelectedItemsToClipboard = 116,
        DISPID_TreeRootCanPasteItemsFromClipboard = 117,
        DISPID_TreeRootPasteItemsFromClipboard = 118,
        DISPID_TreeRootFindObjectByString = 119,
        DISPID_TreeRootApplyFilterBasedOnEnvironments = 120,
        DISPID_TreeRootValidLicenseForSpatiallyVarryingLoads = 121,
        DISPID_TreeRootGetObjectTreeSection = 122,
        /// <summary>
        /// Code 123 is unused, so this member takes 124.
        /// </summary>
        DISPID_TreeRootRelativeByClsId = 124,
        DISPID_TreeRootIsBetaKeyOn = 125,
        DISPID_TreeRootCheckOutACLE = 126,
        DISPID_TreeRootCheckInACLE = 127,
        DISPID_TreeRootCheckACLEAvailability = 128,
        DISPID_TreeRootPushMessageForTime = 129,
        DISPID_TreeRootAddMessage = 130,
        DISPID_TreeRootFilteringIsPropertySupported = 131,
        DISPID_TreeRootCreateNewSimplorerPin = 132,
        DISPID_TreeRootFilteringIsObjectSupported = 133,
        DISPID_TreeRootSetContactDefaultSettingPreferences = 134,
        DISPID_TreeRootCleanImportedData = 135,
        DISPID_TreeRootFilteringIsObjectClassSupported = 136,
        DISPID_TreeRootAddGeneralLoad = 137,
        DISPID_TreeRootDuplicateWithoutParameters = 138,
        DISPID_TreeRootDuplicateWithoutGeometry = 139,
        DISPID_TreeRootSetIntelligentName = 140,
        DISPID_TreeRootGetItemsUsingCoordniateSystem = 141,
        DISPID_TreeRootDeleteGroupandChildren = 142,
        DISPID_TreeRootSetResultDefaultSettingPreferences = 143,
        DISPID_TreeRootfireObjProcessingStateEvent = 144,
        DISPID_TreeRootSourceAssemblyInternalNames = 145,
        DISPID_TreeRootSourceAssemblyDisplayNames = 146,
        DISPID_TreeRootAssemblySourceNames = 147,
        DISPID_TreeRootAssemblySourceNumCopies = 148,
        DISPID_TreeRootAssemblySourceInternalName = 149,
        DISPID_KeepObjectDeleteChildren = 150,
        DISPID_TreeRootCanRename = 151,
        DISPID_TreeRootAnalyticsObjects = 152,
        DISPID_TreeRootDoEKMExtractionToFiles = 153,
        /// <summary>
        /// Codes 154 and 155 name nothing, so the run picks up again at 156.
        /// </summary>
        DISPID_TreeRootCleanCondensedGeometry = 156,
        DISPID_TreeRootDeleteObjectRequestedByWB2 = 157,
        DISPID_TreeRootIsMeshSelectionDialogOpen = 158,
        DISPID_TreeRootPromoteToNamedSelection = 159,
        DISPID_TreeRootAssemblySourceNamesWithTransformType = 160,
        DISPID_TreeRootReorderItems = 161,
        DISPID_TreeRootCanReorderItems = 162,
        DISPID_TreeRootQueueEvents = 163,
        DISPID_TreeRootBrowserOnlyMode = 164,
        DISPID_TreeRootPromoteToExtFaceNamedSelection = 165,
        /// <summary>
        /// Names ending in 2 are separate members with their own codes, for instance
        /// PromoteToNamedSelection at 159 against PromoteToNamedSelection2 at 166, and CleanDSDB at
        /// 62 against CleanDSDB2 at 168, so such pairs never compare equal.
        /// </summary>
        DISPID_TreeRootPromoteToNamedSelection2 = 166,
        DISPID_TreeRootPromoteToExtFaceNamedSelection2 = 167,
        DISPID_TreeRootCleanDSDB2 = 168,
        DISPID_TreeRootIsSelectedObjectAssociatedWithAnySolvedCondensedPart = 169,
        DISPID_TreeRootSetEngineeringModelPreferences = 170,
        DISPID_TreeRootPromoteToCoordinateSystem = 171,
        /// <summary>
        /// The highest code in use is 172. The trailing comma lets a new member follow this line,
        /// and an unused lower code such as 24 could also be taken without a collision.
        /// </summary>
        DISPID_TreeRootCanAddTreeGroupingFolder = 172,
    }

    #endregion Enumeration kDispId_TreeRoot
}
