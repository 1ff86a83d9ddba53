/*
 * Defines seven public enums, each naming a set of integer identifiers for one kind of object: AM
 * process simulation, AM support, AM support group, acceleration, advanced post output, alert and
 * analysis ply. Each member has an explicit value, so a member's number depends on its own
 * initializer and not on where it sits. Each enum is its own scope, so the same number, such as
 * 12, appears in several enums without clashing. None carries a Flags attribute, and none names 0,
 * so default(T) for any of them is an unnamed value whose ToString gives "0".
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// Values run from 12 to 53 with gaps at 16, 18, 21 and 24. Casting one of those gap numbers
    /// gives an unnamed value: (kDispId_AMProcessSimulation)16 makes Enum.IsDefined return false
    /// and ToString return "16". A member added without an initializer would take the previous
    /// member's value plus one, so give every new member an explicit number.
    /// </summary>
    public enum kDispId_AMProcessSimulation {

        DISPID_AMProcessSimulationGeometryDefineBy = 12,

        DISPID_AMProcessSimulationGeometrySelection = 13,

        DISPID_AMProcessSimulationSuppressed = 14,

        DISPID_AMProcessSimulationListViewUpdate = 15,

        /// <summary>
        /// Jumps from 15 to 17. Filling 16 later would change what Enum.IsDefined reports for that
        /// number.
        /// </summary>
        DISPID_AMProcessSimulationRefreshComponentGroup = 17,

        DISPID_AMProcessSimulationAddAMSupport = 19,

        DISPID_RefreshAMProcessSimulationObjectChildren = 20,

        DISPID_AMProcessSimulationBasePlateSelection = 22,

        DISPID_AMProcessSimulationBasePlateDefineBy = 23,

        DISPID_AMProcessSimulationBaseTopZLocation = 25,

        DISPID_AMProcessSimulationAddComment = 26,

        DISPID_AMProcessSimulationAddFigure = 27,

        /// <summary>
        /// This member is 28 and the next is 29, so the two are told apart only by their numbers.
        /// Swapping them would swap what each name converts to.
        /// </summary>
        DISPID_AMProcessSimulationComments = 28,

        DISPID_AMProcessSimulationFigures = 29,

        DISPID_AMProcessSimulationImages = 30,

        DISPID_AMProcessSimulationAddImage = 31,

        DISPID_AMProcessSimulationBuildComponentSelection = 32,

        DISPID_AMProcessSimulationBaseComponentSelection = 33,

        DISPID_AMProcessSimulationAddCartesianMesh = 34,

        DISPID_AMProcessSimulationConfigureDownstreamAnalyses = 35,

        DISPID_AMProcessSimulationSequence = 36,

        DISPID_AMProcessSimulationSequenceReset = 37,

        DISPID_AMProcessSimulationUpdateFEBodyNodeTopology = 38,

        DISPID_AMProcessSimulationAddProcessSettings = 39,

        DISPID_AMProcessSimulationAddAMSupportGroup = 40,

        DISPID_AMProcessSimulationMigrateAMSupportsToGroups = 41,

        DISPID_AMProcessSimulationMigrateAMSequenceDataToAnalysisSettings = 42,

        DISPID_AMProcessSimulationConfigureDownstreamAnalysis = 43,

        DISPID_AMProcessSimulationAddContactRegion = 44,

        DISPID_AMProcessSimulationRemoveImportedBodyTemperatures = 45,

        DISPID_AMProcessSimulationUseVoxelization = 46,

        DISPID_AMProcessSimulationStlVoxelSize = 47,

        DISPID_AMProcessSimulationStlWallThickness = 48,

        DISPID_AMProcessSimulationStlSubsampleRate = 49,

        DISPID_AMProcessSimulationStlLengthUnitSystem = 50,

        DISPID_AMProcessSimulationNonLinearMaterialEffects = 51,

        DISPID_AMProcessSimulationMigrateToNewVox = 52,

        DISPID_AMProcessSimulationLayerHeight = 53,
    }

    /// <summary>
    /// Values run from 12 to 72 and skip 15, 17, 18, 21, 29, 40 to 42, 47 and 48. Every number in
    /// the set is used once, so Enum.GetName maps each defined number back to exactly one name.
    /// </summary>
    public enum kDispId_AMSupport {

        DISPID_AMSupportGeometryDefineBy = 12,

        DISPID_AMSupportGeometrySelection = 13,

        DISPID_AMSupportSuppressed = 14,

        /// <summary>
        /// Takes 16 although 15 is unused. It keeps its value even if members are added or removed
        /// above it.
        /// </summary>
        DISPID_AMSupportComponentSelection = 16,

        DISPID_AMSupportType = 19,

        DISPID_AMSupportMode = 20,

        DISPID_AMSupportSecType = 22,

        DISPID_AMSupportModulusMultipleEx = 23,

        DISPID_AMSupportModulusMultipleEy = 24,

        DISPID_AMSupportModulusMultipleEz = 25,

        DISPID_AMSupportModulusMultipleGxy = 26,

        DISPID_AMSupportModulusMultipleGyz = 27,

        DISPID_AMSupportModulusMultipleGxz = 28,

        DISPID_AMSupportDensityMultiple = 30,

        DISPID_AMSupportBlockWallThickness = 31,

        DISPID_AMSupportBlockWallSpacing = 32,

        DISPID_AMSupportConductivityMultipleX = 33,

        DISPID_AMSupportConductivityMultipleY = 34,

        DISPID_AMSupportConductivityMultipleZ = 35,

        DISPID_AMSupportGenerateSupportBodies = 36,

        DISPID_AMSupportKnockdownEntryType = 37,

        DISPID_AMSupportKnockdownFctr = 38,

        DISPID_AMSupportAddCommandEditor = 39,

        /// <summary>
        /// Skips 40 to 42. Of the numbers from 39 to 43, only 39 and 43 convert to names.
        /// </summary>
        DISPID_AMSupportClean = 43,

        DISPID_AMSupportHidden = 44,

        DISPID_AMSupportNodes = 45,

        DISPID_AMSupportElements = 46,

        /// <summary>
        /// Skips 47 and 48. From here the numbers climb by one up to 72.
        /// </summary>
        DISPID_AMSupportAddComment = 49,

        DISPID_AMSupportAddFigure = 50,

        DISPID_AMSupportComments = 51,

        DISPID_AMSupportFigures = 52,

        DISPID_AMSupportImages = 53,

        DISPID_AMSupportAddImage = 54,

        DISPID_AMSupportVolume = 55,

        DISPID_AMSupportNonLinearMaterialEffects = 56,

        DISPID_AMSupportScopingType = 57,

        DISPID_AMSupportStlFileName = 58,

        DISPID_AMSupportStlConstructionGeomSelection = 59,

        DISPID_AMSupportStlType = 60,

        DISPID_AMSupportStlWallThickness = 61,

        DISPID_AMSupportStlVoxelSize = 62,

        DISPID_AMSupportStlWallType = 63,

        DISPID_AMSupportStlSubsampleRate = 64,

        DISPID_AMSupportStlLengthUnitSystem = 65,

        DISPID_AMSupportStlImport = 66,

        DISPID_AMSupportStlGeometryFileData = 67,

        DISPID_AMSupportStlSupportViews = 68,

        DISPID_AMSupportExportStl = 69,

        DISPID_AMSupportImportFromCAD = 70,

        DISPID_AMSupportCADName = 71,

        DISPID_AMSupportImportedFromCAD = 72,
    }

    /// <summary>
    /// Numbers run without a gap from 12 to 29, so every integer in that range is defined and any
    /// other integer is not.
    /// </summary>
    public enum kDispId_AMSupportGroup {

        DISPID_AMSupportGroupAddComment = 12,

        DISPID_AMSupportGroupAddFigure = 13,

        DISPID_AMSupportGroupAddImage = 14,

        DISPID_AMSupportGroupComments = 15,

        DISPID_AMSupportGroupFigures = 16,

        DISPID_AMSupportGroupImages = 17,

        DISPID_AMSupportGroupGeometryDefineBy = 18,

        DISPID_AMSupportGroupGeometrySelection = 19,

        DISPID_AMSupportGroupComponentSelection = 20,

        DISPID_AMSupportGroupHangAngle = 21,

        DISPID_AMSupportGroupZDist = 22,

        DISPID_AMSupportGroupDetectElementFaces = 23,

        DISPID_AMSupportGroupDetectOutputType = 24,

        DISPID_AMSupportGroupDetectOutputGroupType = 25,

        DISPID_AMSupportGroupMigrateAutomaticSupportsMap = 26,

        DISPID_AMSupportGroupGenerateOnRemesh = 27,

        DISPID_AMSupportGroupClean = 28,

        /// <summary>
        /// This is the highest value in the enum. A member added after it without an initializer
        /// would get 30.
        /// </summary>
        DISPID_AMSupportGroupImportedFromCAD = 29,
    }

    /// <summary>
    /// Values run without a gap from 10 to 50, one number per member. The first value is 10, while
    /// the AM enums above start at 12.
    /// </summary>
    public enum kDispId_Acceleration {

        DISPID_AccelerationGeometrySelection = 10,

        DISPID_AccelerationDefineBy = 11,

        DISPID_AccelerationComponentX = 12,

        DISPID_AccelerationComponentY = 13,

        DISPID_AccelerationComponentZ = 14,

        DISPID_AccelerationMagnitude = 15,

        DISPID_AccelerationAddComment = 16,

        DISPID_AccelerationComment = 17,

        DISPID_AccelerationAddFigure = 18,

        DISPID_AccelerationFigure = 19,

        DISPID_AccelerationDirection = 20,

        DISPID_AccelerationSuppressed = 21,

        DISPID_AccelerationIsGravity = 22,

        DISPID_AccelerationGravityOrientation = 23,

        DISPID_AccelerationTimeType = 24,

        DISPID_AccelerationCoordinateSystemSelection = 25,

        DISPID_AccelerationNumSequenceEntries = 26,

        DISPID_AccelerationSequenceComponentX = 27,

        DISPID_AccelerationSequenceComponentY = 28,

        DISPID_AccelerationSequenceComponentZ = 29,

        DISPID_AccelerationLoadVariation = 30,

        DISPID_AccelerationImages = 31,

        DISPID_AccelerationAddImage = 32,

        DISPID_AccelerationDomainLowerLimit = 33,

        DISPID_AccelerationDomainUpperLimit = 34,

        /// <summary>
        /// Takes 35. Members 35 to 41 follow in order, each with a number one above the one before.
        /// </summary>
        DISPID_AccelerationUnitTypeByDispid = 35,

        DISPID_AccelerationUnitStringByDispid = 36,

        DISPID_AccelerationFunctionUnitSystem = 37,

        DISPID_AccelerationParamNameByDispid = 38,

        DISPID_AccelerationFunctionAngleMeasure = 39,

        DISPID_AccelerationFunctionAngularVelocityMeasure = 40,

        DISPID_AccelerationFunctionNumberOfSegments = 41,

        DISPID_AccelerationIsBaseExcitation = 42,

        DISPID_AccelerationBoundaryConditionSelection = 43,

        DISPID_AccelerationBaseExcitationDirection = 44,

        DISPID_AccelerationBaseExcitationPhaseAngle = 45,

        DISPID_AccelerationIsAbsoluteResult = 46,

        /// <summary>
        /// Takes 47 and is a separate member from the phase-angle member at 45, so code that
        /// converts one of them to an integer gets a different number than the other.
        /// </summary>
        DISPID_AccelerationBaseExcitationPhaseAngleNew = 47,

        DISPID_AccelerationMagnitudeImag = 48,

        DISPID_AccelerationSetPropertyByStep = 49,

        DISPID_AccelerationTabularDataIndependentVariable = 50,
    }

    /// <summary>
    /// Holds two unbroken runs, 11 to 16 and 50 to 68. Every number from 17 to 49 is undefined
    /// here, so Enum.IsDefined((kDispId_AdvancedPostOutput)20) returns false.
    /// </summary>
    public enum kDispId_AdvancedPostOutput {

        DISPID_AdvancedPostOutputInput = 11,

        DISPID_AdvancedPostOutputSourceType = 12,

        DISPID_AdvancedPostOutputHTML = 13,

        DISPID_AdvancedPostOutputImagePath = 14,

        DISPID_AdvancedPostOutputGenerateHTML = 15,

        DISPID_AdvancedPostOutputImageSize = 16,

        /// <summary>
        /// Starts the second run at 50. Its members and the ones after it keep their numbers even
        /// if members are added to the first run.
        /// </summary>
        DISPID_AdvancedPostOutputAddComment = 50,

        DISPID_AdvancedPostOutputComment = 51,

        DISPID_AdvancedPostOutputImages = 52,

        DISPID_AdvancedPostOutputAddImage = 53,

        DISPID_AdvancedPostOutputImagePlaneCoordinateSystemId = 54,

        DISPID_AdvancedPostOutputImagePlaneFilePath = 55,

        DISPID_AdvancedPostOutputImagePlaneFlipHorizontally = 56,

        DISPID_AdvancedPostOutputImagePlaneFlipVertically = 57,

        DISPID_AdvancedPostOutputImagePlaneHeight = 58,

        DISPID_AdvancedPostOutputImagePlaneWidth = 59,

        DISPID_AdvancedPostOutputImagePlaneShowCSYS = 60,

        DISPID_AdvancedPostOutputImagePlaneTranslucency = 61,

        DISPID_AdvancedPostOutputImagePlaneShowAlways = 62,

        DISPID_AdvancedPostOutputImagePlaneCSYSWasMoved = 63,

        /// <summary>
        /// Takes 64, separate from the translucency member at 61. Each has its own number, so
        /// converting one never yields the other.
        /// </summary>
        DISPID_AdvancedPostOutputImagePlaneTranslucencyPercentage = 64,

        DISPID_AdvancedPostOutputImagePlanePixelWidth = 65,

        DISPID_AdvancedPostOutputImagePlanePixelHeight = 66,

        DISPID_AdvancedPostOutputImagePlaneRefreshImageFromFile = 67,

        DISPID_AdvancedPostOutputImagePlaneInitialized = 68,
    }

    /// <summary>
    /// Values run without a gap from 10 to 18, nine members in all.
    /// </summary>
    public enum kDispId_Alert {

        DISPID_AlertCriteria = 10,

        DISPID_AlertAlertValue = 11,

        DISPID_AlertCurrentValue = 12,

        DISPID_AlertStatus = 13,

        DISPID_AlertUnitString = 14,

        DISPID_AlertAddComment = 15,

        DISPID_AlertComment = 16,

        DISPID_AlertImages = 17,

        DISPID_AlertAddImage = 18,
    }

    /// <summary>
    /// Values run without a gap from 10 to 24. The image, comment and figure members come first, in
    /// pairs, with each list member followed by its add member.
    /// </summary>
    public enum kDispId_AnalysisPly {

        DISPID_AnalysisPlyImages = 10,

        DISPID_AnalysisPlyAddImages = 11,

        DISPID_AnalysisPlyComments = 12,

        DISPID_AnalysisPlyAddComments = 13,

        DISPID_AnalysisPlyFigures = 14,

        DISPID_AnalysisPlyAddFigures = 15,

        DISPID_AnalysisPlyNumberOfElements = 16,

        DISPID_AnalysisPlyIdentifier = 17,

        DISPID_AnalysisPlyThickness = 18,

        DISPID_AnalysisPlyAngle = 19,

        DISPID_AnalysisPlyGlobalPlyNumber = 20,

        DISPID_AnalysisPlyMaterialId = 21,

        DISPID_AnalysisPlyNameInSource = 22,

        DISPID_AnalysisPlyElementId = 23,

        /// <summary>
        /// This is the last member and the highest value in its enum, 24. In the next free slot a
        /// member without an initializer would get 25.
        /// </summary>
        DISPID_AnalysisPlyElementLayerNumber = 24,
    }
}
