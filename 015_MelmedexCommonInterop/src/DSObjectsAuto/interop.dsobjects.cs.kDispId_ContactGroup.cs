/*
 * Gives the members of kDispId_ContactGroup fixed hex int values. The first 45 run without a break
 * from 0x0A (10) to 0x36 (54). The rest come in blocks that begin at 0x3C (60), 0x46 (70), 0x48
 * (72) and 0x50 (80) and end at 0x5B (91). That leaves 0x37–0x3B, 0x40–0x45, 0x47 and 0x4F unused.
 * No two members share a value and none is 0, so a default-initialised value matches no name.
 * Every value is written out, so reordering lines changes no number.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ContactGroup
    {
        /// <summary>
        /// The first block has 0x36 − 0x0A + 1 = 54 − 10 + 1 = 45 members with consecutive values.
        /// </summary>
        DISPID_ContactGroupDetectionMode = 0x0000000A,
        DISPID_ContactGroupDetectionTolerance = 0x0000000B,
        DISPID_ContactGroupComment = 0x0000000C,
        DISPID_ContactGroupContactRegion = 0x0000000D,
        DISPID_ContactGroupFigure = 0x0000000E,
        DISPID_ContactGroupAutoContact = 0x0000000F,
        DISPID_ContactGroupAddContactRegion = 0x00000010,
        DISPID_ContactGroupAddComment = 0x00000011,
        DISPID_ContactGroupAddFigure = 0x00000012,
        DISPID_ContactGroupUseAutoAsymmetricContact = 0x00000013,
        DISPID_ContactGroupCreateNamedSelections = 0x00000014,
        DISPID_ContactGroupUseFaceFace = 0x00000015,
        DISPID_ContactGroupUseFaceEdge = 0x00000016,
        DISPID_ContactGroupUseEdgeEdge = 0x00000017,
        DISPID_ContactGroupTransparencyEnabled = 0x00000018,
        DISPID_ContactGroupText = 0x00000019,
        DISPID_ContactGroupFaceEdgePriority = 0x0000001A,
        DISPID_ContactGroupToleranceType = 0x0000001B,
        DISPID_ContactGroupToleranceValue = 0x0000001C,
        DISPID_ContactGroupUnsuppressedContactRegions = 0x0000001D,
        DISPID_ContactGroupAddContactTool = 0x0000001E,
        DISPID_ContactGroupDetermineContactInitialStatus = 0x0000001F,
        DISPID_ContactGroupRefreshOutputText = 0x00000020,
        DISPID_ContactGroupAddContactInfoTool = 0x00000021,
        DISPID_ContactGroupDeterminingInitialContact = 0x00000022,
        /// <summary>
        /// This member still holds 0x23. Giving that value to another member as well would create
        /// two names for one number, and Enum.GetName could then return either name.
        /// </summary>
        DISPID_ContactGroupMergeMelteMexnSameBody = 0x00000023, //deprecated since MELMEDEX 11.0 SP 1
        DISPID_ContactGroupJoints = 0x00000024,
        DISPID_ContactGroupAddJoint = 0x00000025,
        DISPID_ContactGroupIsSolving = 0x00000026,
        DISPID_ContactGroupAutoJointDetection = 0x00000027,
        /// <summary>
        /// Unlike the rest, this name does not begin with DISPID_ContactGroup, so it must be used
        /// exactly as spelled. Its value 0x28 falls inside the contiguous first block.
        /// </summary>
        DISPID_RefreshedMelteMexbjectChildren = 0x00000028,
        DISPID_ContactGroupSprings = 0x00000029,
        DISPID_ContactGroupAddSpring = 0x0000002A,
        DISPID_ContactGroupAutoSpringDetection = 0x0000002B,
        DISPID_ContactGroupImages = 0x0000002C,
        DISPID_ContactGroupAddImage = 0x0000002D,
        DISPID_ContactGroupSolverFilesDirectory = 0x0000002E,
        DISPID_ContactGroupRegenerateMesh = 0x0000002F,
        DISPID_ContactGroupRevoluteJoints = 0x00000030,
        DISPID_ContactGroupFixedJoints = 0x00000031,
        DISPID_ContactGroupAutoSpringRefresh = 0x00000032,
        DISPID_ContactGroupSearchWithinMultibodyParts = 0x00000033,
        DISPID_ContactGroupAddBeamConnection = 0x00000034,
        DISPID_ContactGroupGroupingType = 0x00000035,
        DISPID_ContactGroupContactSearchingType = 0x00000036,
        /// <summary>
        /// Values jump here from 0x36 to 0x3C (54 to 60), so 0x37 through 0x3B belong to no member.
        /// </summary>
        DISPID_ContactGroupAddBodyInteraction = 0x0000003C,
        DISPID_ContactGroupAddMeshConnection = 0x0000003D,
        DISPID_ContactGroupAddConnectionGroup = 0x0000003E,
        DISPID_ContactGroupAddBeamEndRelease = 0x0000003F,
        /// <summary>
        /// Another jump, from 0x3F (63) to 0x46 (70), leaves 0x40–0x45 unused. The next member then
        /// skips 0x47 as well.
        /// </summary>
        DISPID_ContactGroupScratchSolverFilesDirectory = 0x00000046,
        DISPID_ContactGroupThicknessScaleFactor = 0x00000048,
        DISPID_ContactGroupMeshConnection = 0x00000049,
        DISPID_ContactGroupSearchMeshConsWithCommonMaster = 0x0000004A,
        DISPID_ContactGroupAutoConnectionsDetection = 0x0000004B,
        DISPID_ContactGroupSearchConnectionsForDuplicatePairs = 0x0000004C,
        DISPID_ContactGroupUpdateConnectionGroupName = 0x0000004D,
        DISPID_ContactGroupConnectionGroups = 0x0000004E,
        /// <summary>
        /// 0x4F is skipped between ConnectionGroups at 0x4E and this member at 0x50.
        /// </summary>
        DISPID_ContactGroupBearings = 0x00000050,
        DISPID_ContactGroupAddBearing = 0x00000051,
        DISPID_ContactGroupBeamConnections = 0x00000052,
        DISPID_ContactGroupAddContactToolWithWorksheetScoping = 0x00000053,
        DISPID_ContactGroupGetJSON = 0x00000054,
        DISPID_ContactGroupLargeDeflectionForContactTool = 0x00000055,
        DISPID_ContactGroupAddSpotWeldGroup = 0x00000056,
        DISPID_ContactGroupGetTessellationData = 0x00000057,
        DISPID_ContactGroupReadScoreDataFromFile = 0x00000058,
        DISPID_ContactGroupAppendAllContactsWithScoreToName = 0x00000059,
        DISPID_ContactGroupAMBondConnections = 0x0000005A,
        /// <summary>
        /// This last member has no trailing comma, so appending a member means first adding a comma
        /// to this line. Its value 0x5B (91) is the highest in the enum.
        /// </summary>
        DISPID_ContactGroupAddAMBondConnection = 0x0000005B
    }
}
