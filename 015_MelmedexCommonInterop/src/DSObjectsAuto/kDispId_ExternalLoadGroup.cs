/*
 * Assigns a fixed int to each named member of one enum, and declares nothing else. Values 10 to 18
 * form one block and 40 to 74 a second unbroken block. Values 19 through 39 are unused, and no two
 * members share a value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Zero matches no member, so an unset field of this type converts to 0, and Enum.IsDefined
    /// reports that value as undefined.
    /// </summary>
    public enum kDispId_ExternalLoadGroup
    {
        DISPID_ExternalLoadGroupComments = 10,
        DISPID_ExternalLoadGroupFigures = 11,
        DISPID_ExternalLoadGroupImages = 12,
        DISPID_ExternalLoadGroupType = 13,
        DISPID_ExternalLoadGroupSourceLoad = 14,
        DISPID_ExternalLoadGroupAddinName = 15,
        DISPID_ExternalLoadGroupSuppressed = 16,
        DISPID_ExternalLoadGroupSourceIdentifier = 17,
        DISPID_ExternalLoadGroupDeleteMappedDataFiles = 18,
        /// <summary>
        /// The jump to 40 is explicit; without this initializer the member would take 19, the
        /// previous value plus one, and the second block would shift down.
        /// </summary>
        DISPID_ExternalLoadGroupAddComment = 40,
        DISPID_ExternalLoadGroupAddFigure = 41,
        DISPID_ExternalLoadGroupAddImage = 42,
        DISPID_ExternalLoadGroupAddExternalLinkInfo = 43,
        DISPID_ExternalLoadGroupRemoveExternalLinkInfo = 44,
        DISPID_ExternalLoadGroupExternalDataIdentifier = 45,
        DISPID_ExternalLoadGroupInitializeWithExternalLinkInfo = 46,
        DISPID_ExternalLoadGroupAddExternalLoad = 47,
        DISPID_ExternalLoadGroupAddSourceId = 48,
        DISPID_ExternalLoadGroupSourceId = 49,
        DISPID_ExternalLoadGroupSourceTransferFile = 50,
        DISPID_ExternalLoadGroupSourceResultFile = 51,
        DISPID_ExternalLoadGroupExportSetup = 52,
        DISPID_ExternalLoadGroupExportAfterSolve = 53,
        DISPID_ExternalLoadGroupExportTime = 54,
        DISPID_ExternalLoadGroupExportResults = 55,
        DISPID_ExternalLoadGroupExportFiles = 56,
        DISPID_ExternalLoadGroupSourceSolver = 57,
        DISPID_ExternalLoadGroupSecondarySuppressed = 58,
        DISPID_ExternalLoadGroupSourcePhysics = 59,
        DISPID_ExternalLoadGroupDestinationPhysics = 60,
        DISPID_ExternalLoadGroupSourceGeometryDimensions = 61,
        DISPID_ExternalLoadGroupExternalDataCellId = 62,
        DISPID_ExternalLoadGroupSourceAnalysisType = 63,
        DISPID_ExternalLoadGroupTransferLoadsDuringSolve = 64,
        DISPID_ExternalLoadGroupClean = 65,
        DISPID_ExternalLoadGroupVariationsRpm = 66,
        DISPID_ExternalLoadGroupSurfaceForceDensitiesForAllRPMs = 67,
        DISPID_ExternalLoadGroupAMTransferStepNumber = 68,
        DISPID_ExternalLoadGroupVelocitiesForAllRPMs = 69,
        DISPID_ExternalLoadGroupBodyForceDensitiesForAllRPMs = 70,
        DISPID_ExternalLoadGroupSourceResultFileUnitSystem = 71,
        DISPID_ExternalLoadGroupSourceResultFileTimestamp = 72,
        DISPID_ExternalLoadGroupSourceDimension = 73,
        /// <summary>
        /// This is the highest value in the enum. A member added below without an initializer would
        /// get 75, which no other member uses.
        /// </summary>
        DISPID_ExternalLoadGroupExternalDataComponentId = 74,
    }
}
