/*
 * Declares eight int-backed enums, one per object kind, each giving its members fixed, explicitly
 * written integer values. The enums contain only constants and have no behaviour: code converts
 * between a member and its number with a cast, for example
 * (int)kDispId_Project.DISPID_ProjectAuthor is 10. Every enum is a separate numbering space, so
 * the same number recurs with unrelated meanings, and 10 is the first value in six of the eight
 * enums. Because each value is written out, reordering members in source leaves every number
 * unchanged, while editing a value changes what that member converts to. Within each enum no two
 * members share a value, so a number maps back to exactly one name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// Values run without a gap from 10 to 76, so a new member here gets a number of 77 or higher
    /// if it is to stay clear of existing ones. Casting a number in that range to this type always
    /// yields a named member; a cast of 9 or 77 still succeeds, but Enum.IsDefined returns false
    /// and ToString returns the bare digits.
    /// </summary>
    public enum kDispId_Project : int {
        
        DISPID_ProjectAuthor = 10,
        
        DISPID_ProjectSubject = 11,
        
        DISPID_ProjectPreparedFor = 12,
        
        DISPID_ProjectComments = 13,
        
        DISPID_ProjectIsReadOnly = 14,
        
        DISPID_ProjectCreationDate = 15,
        
        DISPID_ProjectCreationTime = 16,
        
        DISPID_ProjectModifiedTime = 17,
        
        DISPID_ProjectModifiedDate = 18,
        
        DISPID_ProjectModels = 19,
        
        DISPID_ProjectMaterials = 20,
        
        DISPID_ProjectFilmCoeffs = 21,
        
        DISPID_ProjectDataFileGroup = 22,
        
        DISPID_ProjectAddComment = 23,
        
        DISPID_ProjectReportSettings = 24,
        
        /// <summary>
        /// This name drops the Project prefix that its neighbours use, yet it belongs to this enum
        /// like the rest; code that looks members up by name with Enum.Parse must use the spelling
        /// as it stands.
        /// </summary>
        DISPID_ProductVersion = 25,
        
        DISPID_ProjectFirstSaved = 26,
        
        DISPID_ProjectLastSaved = 27,
        
        DISPID_ProjectExportTree = 28,

        DISPID_ProjectWereAdvOptsConvertedToCommands = 29,
        
        DISPID_ProjectImages = 30,
        
        DISPID_ProjectAddImage = 31,

        DISPID_ProjectCurrentDateTimeForLocale = 32,
        
        DISPID_ProjectToggleStateEngine = 33,
        
        DISPID_ProjectResetTree = 34,
        
        DISPID_ProjectLoadEngrDataLibraryFromFile = 35,
        
        DISPID_ProjectSaveEngrDataLibraryToFile = 36,
        
        DISPID_ProjectMaterialNames = 37,
        
        DISPID_ProjectMaterialPropertyNames = 38,
        
        DISPID_ProjectLoadMaterialIntoLibraryFromFile = 39,
        
        DISPID_ProjectWriteMaterialFromLibraryToFile = 40,
        
        DISPID_ProjectDeleteMaterial = 41,
        
        /// <summary>
        /// Another member without the Project prefix, here at 42 between the library-material
        /// members and the state-engine mode members.
        /// </summary>
        DISPID_SaveMaterialSuppression = 42,

        DISPID_ProjectStateEngineManualMode = 43,
        
        DISPID_ProjectStateEngineAutomaticMode = 44,
        
        DISPID_ProjectBuildHTMLReportSectionForMaterials = 45,
        
        DISPID_ProjectImportedFile = 46,

        DISPID_ProjectImportedVersion = 47,
        
        /// <summary>
        /// Sits at 48 between the imported-version and object-link-map members and, like two other
        /// members of this enum, has no Project prefix in its name.
        /// </summary>
        DISPID_DeleteSuppressedMaterialProps = 48,
        
        DISPID_ProjectImportObjectLinkMap = 49,
        
        DISPID_ProjectRepairObjectLinkMap = 50,
        
        DISPID_ProjectStartTiming = 51,
        
        DISPID_ProjectStopTiming = 52,
        
        DISPID_ProjectClearTiming = 53,
        
        DISPID_ProjectReportTiming = 54,
        
        DISPID_ProjectSaveProjectBeforeSolution = 55,
        
        DISPID_ProjectSaveProjectAfterSolution = 56,
        
        DISPID_ProjectRepairAttachedReferences = 57,
        
        DISPID_ProjectDefaultSolidMaterialName = 58,
        
        DISPID_ProjectDefaultFluidMaterialName = 59,
        
        DISPID_ProjectAddGlobalTag = 60,
        
        DISPID_ProjectRemoveGlobalTag = 61,
        
        DISPID_ProjectGlobalTagCount = 62,
        
        DISPID_ProjectGlobalTag = 63,
        
        DISPID_ProjectRenameGlobalTag = 64,
        
        DISPID_ProjectLoadEngrDataLibraryFromFiles = 65,
        
        DISPID_ProjectLoadMaterialIntoLibraryFromFiles = 66,
        
        DISPID_ProjectHasGlobalTag = 67,
        
        DISPID_ProjectExportGeometry = 68,
        
        DISPID_ProjectExportMesh = 69,
        
        DISPID_ProjectExportASMJournal = 70,
        
        DISPID_ProjectInitializeCreep = 71,
        
        DISPID_ProjectFirstSavedVersion = 72,
        
        DISPID_ProjectFirstSavedDate = 73,
        
        DISPID_ProjectNumberOfTimesSaved = 74,
        
        DISPID_ProjectExportGeometrySelect = 75,
        
        DISPID_ProjectGetMaterialPropertyNamesForAnalytics = 76,
    }
    
    /// <summary>
    /// The type name is spelled with a capital T, unlike the Prototype in every member name and
    /// unlike kDispId_PrototypeGroup below; C# is case-sensitive, so references must match this
    /// spelling exactly. Casting a number from kDispId_PrototypeGroup to this type compiles but
    /// generally names a different member: 10 is DISPID_PrototypeMaterial here and
    /// DISPID_PrototypeGroupCADFile there.
    /// </summary>
    public enum kDispId_ProtoType : int {
        
        DISPID_PrototypeMaterial = 10,
        
        DISPID_PrototypeMaterialPath = 11,
        
        DISPID_PrototypePart = 12,
        
        DISPID_PrototypeHidden = 13,
        
        DISPID_PrototypeSuppressed = 14,
        
        DISPID_PrototypeBoundingBoxLengthX = 15,
        
        DISPID_PrototypeBoundingBoxLengthY = 16,
        
        DISPID_PrototypeBoundingBoxLengthZ = 17,
        
        DISPID_PrototypeVolume = 18,
        
        DISPID_PrototypeSheetSurfaceArea = 19,
        
        DISPID_PrototypeMass = 20,
        
        DISPID_PrototypeMaterialIndex = 21,
        
        DISPID_PrototypeGeometryType = 22,
        
        DISPID_PrototypeMaterialName = 23,
        
        DISPID_PrototypeThickness = 24,
        
        DISPID_PrototypeComments = 25,
        
        DISPID_PrototypeFigures = 26,
        
        DISPID_PrototypeCADParameters = 27,
        
        DISPID_PrototypeNodes = 28,
        
        DISPID_PrototypeElements = 29,
        
        DISPID_PrototypeAddComment = 30,
        
        DISPID_PrototypeAddFigure = 31,
        
        DISPID_PrototypeUpdateParameter = 32,
        
        DISPID_PrototypeGetDefaultParameterValue = 33,
        
        DISPID_PrototypeCrossSectionArea = 34,
        
        DISPID_PrototypeCrossSectionIYY = 35,
        
        DISPID_PrototypeCrossSectionIZZ = 36,
        
        DISPID_PrototypeWireLength = 37,
        
        DISPID_PrototypeBrickIntegrationScheme = 38,
        
        DISPID_PrototypeIsFieldBody = 39,
        
        DISPID_PrototypeMeshMetric = 40,
        
        DISPID_PrototypeMeshMetricMin = 41,
        
        DISPID_PrototypeMeshMetricMax = 42,
        
        DISPID_PrototypeMeshMetricAverage = 43,
        
        DISPID_PrototypeMeshMetricSTDV = 44,
        
        /// <summary>
        /// Ends the first consecutive block, 10 through 45. The values 46 to 50 are unused, so the
        /// next member, at 51, does not follow on by one.
        /// </summary>
        DISPID_PrototypeGetThicknessInPartSystem = 45,
        
        /// <summary>
        /// Starts a block running 51 through 85 in steps of one, covering the area, mesh, centroid,
        /// inertia and nine Principal members in order.
        /// </summary>
        DISPID_PrototypeSurfaceArea = 51,
        
        DISPID_PrototypeMeshVolume = 52,
        
        DISPID_PrototypeVolumeRatio = 53,
        
        DISPID_PrototypeNumSurfaces = 54,
        
        DISPID_PrototypeMeshThickness = 55,
        
        DISPID_PrototypeMeshType = 56,
        
        DISPID_PrototypeVersion = 57,
        
        DISPID_PrototypeRefined = 58,
        
        DISPID_PrototypeMeshOnPart = 59,
        
        DISPID_PrototypeXCentroid = 60,
        
        DISPID_PrototypeYCentroid = 61,
        
        DISPID_PrototypeZCentroid = 62,
        
        DISPID_PrototypeXXInertia = 63,
        
        DISPID_PrototypeYYInertia = 64,
        
        DISPID_PrototypeZZInertia = 65,
        
        DISPID_PrototypeXYInertia = 66,
        
        DISPID_PrototypeYZInertia = 67,
        
        DISPID_PrototypeZXInertia = 68,
        
        DISPID_PrototypeXXCInertia = 69,
        
        DISPID_PrototypeYYCInertia = 70,
        
        DISPID_PrototypeZZCInertia = 71,
        
        DISPID_PrototypeXYCInertia = 72,
        
        DISPID_PrototypeYZCInertia = 73,
        
        DISPID_PrototypeZXCInertia = 74,
        
        /// <summary>
        /// The nine Principal members take 75 to 83 in row-then-column order of their two digits,
        /// so 00 is 75, 01 is 76 and 22 is 83; the value of digits rc is 75 + 3r + c, for example
        /// 12 gives 75 + 3 + 2 = 80.
        /// </summary>
        DISPID_Prototype00Principal = 75,
        
        DISPID_Prototype01Principal = 76,
        
        DISPID_Prototype02Principal = 77,
        
        DISPID_Prototype10Principal = 78,
        
        DISPID_Prototype11Principal = 79,
        
        DISPID_Prototype12Principal = 80,
        
        DISPID_Prototype20Principal = 81,
        
        DISPID_Prototype21Principal = 82,
        
        DISPID_Prototype22Principal = 83,
        
        DISPID_PrototypePartMesh = 84,
        
        DISPID_PrototypeNumRetries = 85,
        
        /// <summary>
        /// Jumps from 85 to 100, leaving 86 to 99 unused, and starts a block of 100 through 116.
        /// </summary>
        DISPID_PrototypeSolidSurfaceArea = 100,
        
        DISPID_PrototypeMeshBC = 101,
        
        DISPID_PrototypeTopoId = 102,
        
        DISPID_PrototypeMaterialFromEDA = 103,
        
        DISPID_PrototypeModel2DBehavior = 104,
        
        DISPID_PrototypeCoordinateSystemSelection = 105,
        
        DISPID_PrototypeNonlinearMaterialEffects = 106,
        
        DISPID_PrototypeThermalStrainCalculation = 107,
        
        DISPID_PrototypeAddCommandEditor = 108,
        
        DISPID_PrototypeNumTurns = 109,
        
        DISPID_PrototypeEDA = 110,
        
        DISPID_PrototypeCommandEditors = 111,
        
        DISPID_PrototypeEDAMaterial = 112,
        
        DISPID_PrototypeMaterialPolarizationDirection = 113,
        
        DISPID_PrototypeIsWindingBody = 114,
        
        DISPID_PrototypeRemoveMaterialIfNotUsed = 115,
        
        DISPID_PrototypeGasketBody = 116,
        
        /// <summary>
        /// Jumps from 116 to 200, leaving 117 to 199 unused; the following block runs without a
        /// break to 246.
        /// </summary>
        DISPID_PrototypeMassCentroidX = 200,
        
        DISPID_PrototypeMassCentroidY = 201,
        
        DISPID_PrototypeMassCentroidZ = 202,
        
        DISPID_PrototypeMassMomentOfInertiaP1 = 203,
        
        DISPID_PrototypeMassMomentOfInertiaP2 = 204,
        
        DISPID_PrototypeMassMomentOfInertiaP3 = 205,
        
        DISPID_PrototypeStiffnessBehavior = 206,
        
        DISPID_PrototypeBeamSection = 207,
        
        DISPID_PrototypeImages = 208,
        
        DISPID_PrototypeAddImage = 209,
        
        DISPID_PrototypeStiffnessBehaviorChangeCausedRemesh = 210,
        
        DISPID_PrototypeThicknessMode = 211,
        
        DISPID_PrototypeUnitTypeByDispid = 212,
        
        DISPID_PrototypeUnitStringByDispid = 213,
        
        DISPID_PrototypeUserNameChange = 214,
        
        DISPID_PrototypeParamNameByDispid = 215,
        
        DISPID_PrototypeOffsetType = 216,
        
        DISPID_PrototypeOffsetX = 217,
        
        DISPID_PrototypeOffsetY = 218,
        
        DISPID_PrototypeOffsetAutomaticOrManual = 219,
        
        DISPID_PrototypeShellOffsetType = 220,
        
        DISPID_PrototypeUseReferenceTemperature = 221,
        
        DISPID_PrototypeReferenceTemperature = 222,
        
        DISPID_PrototypeInfluenceBody = 223,
        
        DISPID_PrototypePhase = 224,
        
        DISPID_PrototypeModelType = 225,
        
        DISPID_PrototypeReferenceFrame = 226,
        
        DISPID_PrototypeVirtualBody = 227,
        
        DISPID_PrototypeMaterialPointSelection = 228,
        
        DISPID_PrototypeMakeThicknessManual = 229,
        
        /// <summary>
        /// The only member of this enum whose name lacks the Prototype prefix; its value, 230,
        /// still sits in sequence between 229 and 231.
        /// </summary>
        DISPID_MaterialDependentAnalysisSettings = 230,
        
        DISPID_PrototypeGenBody = 231,
        
        DISPID_PrototypeCellsAlongCircumference = 232,
        
        DISPID_PrototypeCellsThroughThickness = 233,
        
        DISPID_PrototypePipeInternalDiameter = 234,
        
        DISPID_PrototypePipeExternalDiameter = 235,
        
        DISPID_PrototypePipeThickness = 236,
        
        DISPID_PrototypeVirtualBodyDefineBy = 237,
        
        DISPID_PrototypeAddVirtualBodyFluidSurface = 238,
        
        DISPID_PrototypeGroupThisBody = 239,
        
        DISPID_PrototypeBodyGroupPriority = 240,
        
        DISPID_PrototypeEDAMaterialTransferId = 241,
        
        DISPID_PrototypeTransferId = 242,
        
        DISPID_PrototypeisRemainSuppressed = 243,
        
        DISPID_PrototypeIs2DSheetFacingPositiveZ = 244,
        
        DISPID_PrototypeSuppressedParameterized = 245,
        
        DISPID_PrototypePropertiesRefreshed = 246,

        /// <summary>
        /// Values 247 and 248 are unused, so this block restarts at 249 after 246.
        /// </summary>
        DISPID_PrototypeFluidBodyCrossArea = 249,
        
        DISPID_PrototypeFluidDiscretization = 250,
        
        DISPID_PrototypeIsComposite = 251,
        
        DISPID_PrototypeBeamSolverCrossSectionType = 252,
        
        DISPID_PrototypeCrossSectionType = 253,
        
        DISPID_PrototypeBehavior = 254,
        
        DISPID_PrototypeHomogeneousMaterialName = 255,
        
        DISPID_PrototypeHomogeneousThickness = 256,
        
        DISPID_PrototypeHomogeneousShellOffsetType = 257,
        
        DISPID_PrototypeHomogeneousMembraneOffset = 258,
        
        /// <summary>
        /// Highest value in this enum, 259, so a member appended here and numbered one higher would
        /// take 260 without clashing.
        /// </summary>
        DISPID_PrototypeMaterialColor = 259,
    }
    
    /// <summary>
    /// Unlike the enums above, this one is not written in ascending order: blocks from 10 to 30 and
    /// 100 to 134 come first, then 150, then 135 to 145, then 40 to 97 with further jumps.
    /// Enum.GetValues returns members sorted by value, not in declaration order, so iteration
    /// starts 10 to 30 and then goes straight to DISPID_PrototypeGroupAddComment at 40. The largest
    /// value is 150 although the last declared is 82, so the final member is not a guide to the
    /// next free number.
    /// </summary>
    public enum kDispId_PrototypeGroup : int {
        
        DISPID_PrototypeGroupCADFile = 10,
        
        DISPID_PrototypeGroupCADType = 11,
        
        DISPID_PrototypeGroupCADUnits = 12,
        
        DISPID_PrototypeGroupElementControl = 13,
        
        DISPID_PrototypeGroupAssembly = 14,
        
        DISPID_PrototypeGroupGeometryType = 15,
        
        DISPID_PrototypeGroupBoundingBoxLengthX = 16,
        
        DISPID_PrototypeGroupBoundingBoxLengthY = 17,
        
        DISPID_PrototypeGroupBoundingBoxLengthZ = 18,
        
        DISPID_PrototypeGroupVolume = 19,
        
        DISPID_PrototypeGroupMass = 20,
        
        DISPID_PrototypeGroupSheetSurfaceArea = 21,
        
        DISPID_PrototypeGroupComments = 22,
        
        DISPID_PrototypeGroupFigures = 23,
        
        DISPID_PrototypeGroupPrototypes = 24,
        
        DISPID_PrototypeGroupNodes = 25,
        
        DISPID_PrototypeGroupElements = 26,
        
        DISPID_PrototypeGroupModel2DBehavior = 27,
        
        DISPID_PrototypeGroupFiberLength = 28,
        
        DISPID_PrototypeGroupRotationAboutX = 29,
        
        DISPID_PrototypeGroupRotationAboutY = 30,
        
        /// <summary>
        /// Jumps from 30 to 100; the values between are not all unused, because several of them (40
        /// to 97 in part) are assigned further down.
        /// </summary>
        DISPID_PrototypeGroupCADParameters = 100,
        
        DISPID_PrototypeGroupBodyGroups = 101,
        
        DISPID_PrototypeGroupImportSolids = 102,
        
        DISPID_PrototypeGroupImportSheets = 103,
        
        DISPID_PrototypeGroupImportWires = 104,
        
        DISPID_PrototypeGroupUseCADAssociativity = 105,
        
        DISPID_PrototypeGroupUseParamProcessing = 106,
        
        DISPID_PrototypeGroupParameterKey = 107,
        
        DISPID_PrototypeGroupUseCADAttribTrans = 108,
        
        DISPID_PrototypeGroupCADAttribPrefixes = 109,
        
        DISPID_PrototypeGroupMaterialPropTrans = 110,
        
        DISPID_PrototypeGroupAttachViaTempFile = 111,
        
        DISPID_PrototypeGroupReaderSaveFile = 112,
        
        DISPID_PrototypeGroupAttachTempDirectory = 113,
        
        DISPID_PrototypeGroupCanChangeCADUnits = 114,
        
        DISPID_PrototypeGroupUseCADNamedSelTrans = 115,
        
        DISPID_PrototypeGroupCADNamedSelPrefixes = 116,
        
        DISPID_PrototypeGroupDoSmartUpdate = 117,
        
        DISPID_PrototypeGroupProcessFlatAssembly = 118,
        
        DISPID_PrototypeGroupPointMasses = 119,
        
        DISPID_PrototypeGroupAnalysisType = 120,
        
        DISPID_PrototypeGroupSecondaryImportPref = 121,
        
        DISPID_PrototypeGroupHasEnclosure = 122,
        
        DISPID_PrototypeGroupImportCoordinateSystems = 123,
        
        DISPID_PrototypeGroupImages = 124,
        
        DISPID_PrototypeGroupAddImage = 125,
        
        DISPID_PrototypeGroupUnitTypeByDispid = 126,
        
        DISPID_PrototypeGroupUnitStringByDispid = 127,
        
        DISPID_PrototypeGroupUseInstances = 128,
        
        DISPID_PrototypeGroupParamNameByDispid = 129,
        
        DISPID_PrototypeGroupImportEnclosureAndSymmetry = 130,
        
        DISPID_PrototypeGroupScaleFactor = 131,
        
        DISPID_PrototypeGroupDecomposeDisjointFaces = 132,
        
        DISPID_PrototypeGroupComparePartsOnUpdate = 133,
        
        DISPID_PrototypeGroupComparePartsTolerance = 134,
        
        /// <summary>
        /// Declared ahead of 135, although its value 150 is higher than every other member in this
        /// enum; values 146 to 149 are unused.
        /// </summary>
        DISPID_PrototypeGroupCoordinateSystemKey = 150,
        
        /// <summary>
        /// Picks up at 135 where the block above stopped at 134, running to 145 with the STL
        /// members.
        /// </summary>
        DISPID_PrototypeGroupMeshMetric = 135,
        
        DISPID_PrototypeGroupMeshMetricMin = 136,
        
        DISPID_PrototypeGroupMeshMetricMax = 137,
        
        DISPID_PrototypeGroupMeshMetricAverage = 138,
        
        DISPID_PrototypeGroupMeshMetricSTDV = 139,
        
        DISPID_PrototypeGroupSTLSDTAlgorithm = 140,
        
        DISPID_PrototypeGroupSTLCurvatureAlgorithmSharpEdgesAngle = 141,
        
        DISPID_PrototypeGroupSTLCurvatureAlgorithmPlanesToleranceAngle = 142,
        
        DISPID_PrototypeGroupSTLCurvatureAlgorithmIgnoreSecondaryNodes = 143,
        
        DISPID_PrototypeGroupSTLAngleAlgorithmCutAngle = 144,
        
        DISPID_PrototypeGroupSTLAngleAlgorithmToleranceAngle = 145,
        
        /// <summary>
        /// Values return to the 40s here, below everything declared since the first block; this run
        /// goes 40 through 50 without a break.
        /// </summary>
        DISPID_PrototypeGroupAddComment = 40,
        
        DISPID_PrototypeGroupAddFigure = 41,
        
        DISPID_PrototypeGroupRefreshAssembly = 42,
        
        DISPID_PrototypeGroupGetSelectedPrototypes = 43,
        
        DISPID_PrototypeGroupUpdateParameter = 44,
        
        DISPID_PrototypeGroupGetDefaultParameterValue = 45,
        
        DISPID_PrototypeGroupNumParts = 46,
        
        DISPID_PrototypeGroupNumActiveParts = 47,
        
        DISPID_PrototypeGroupAddPointMass = 48,
        
        DISPID_PrototypeGroupGenAutomaticConductors = 49,
        
        DISPID_PrototypeGroupRefreshAssemblyFromParam = 50,
        
        /// <summary>
        /// Value 97 sits between 50 and 51 in source, yet it follows the 90 to 96 run below in
        /// value order.
        /// </summary>
        DISPID_PrototypeGroupGeometryFromModelAssembly = 97,
        
        /// <summary>
        /// From here values are sparse: 51, 52 and 54 with 53 unused, then 60 to 62, 70, 80 and 90
        /// to 96, so the gaps 55 to 59, 63 to 69, 71 to 76 and 83 to 89 stay unused.
        /// </summary>
        DISPID_PrototypeGroupSurfaceArea = 51,
        
        DISPID_PrototypeGroupMeshVolume = 52,
        
        DISPID_PrototypeGroupNumSurfaces = 54,
        
        DISPID_PrototypeGroupXCentroid = 60,
        
        DISPID_PrototypeGroupYCentroid = 61,
        
        DISPID_PrototypeGroupZCentroid = 62,
        
        DISPID_PrototypeGroupMeshCollection = 70,
        
        DISPID_PrototypeGroupDisplayStyle = 80,
        
        DISPID_PrototypeGroupConfigurationSet = 90,
        
        DISPID_PrototypeGroupAddThermalPointMass = 91,
        
        DISPID_PrototypeGroupAddVirtualBodyGroup = 92,
        
        DISPID_PrototypeGroupAddThickness = 93,
        
        DISPID_PrototypeGroupSelectFacesWithMultipleThicknesses = 94,
        
        DISPID_PrototypeGroupAddExternalThicknessGroup = 95,
        
        DISPID_PrototypeGroupExternalThicknessGroups = 96,
        
        /// <summary>
        /// Fills 77 to 79, placed after 96 in source; with 80 above and 81 and 82 below, 77 through
        /// 82 form one run of six values once sorted.
        /// </summary>
        DISPID_PrototypeGroupAddElementOrientation = 77,
        
        DISPID_PrototypeGroupAddDistributedMass = 78,
        
        DISPID_PrototypeGroupCefQueryDelegate = 79,
        
        DISPID_PrototypeGroupNumActiveBodyGroups = 81,
        
        /// <summary>
        /// Last member declared, at 82, but not the largest value in the enum, which is 150 further
        /// up.
        /// </summary>
        DISPID_PrototypeGroupNumGeometryUpdatesInSession = 82,
    }
    
    /// <summary>
    /// Numbering begins at 31, not at 10 as in most of the other enums, and runs without a gap to
    /// 50. Members from 42 onward drop the RSLoad part of the prefix and use RS alone, while still
    /// belonging to this enum.
    /// </summary>
    public enum kDispId_RSLoad : int {
        
        DISPID_RSLoadComments = 31,
        
        DISPID_RSLoadAddComment = 32,
        
        DISPID_RSLoadAddFigure = 33,
        
        DISPID_RSLoadFigures = 34,
        
        DISPID_RSLoadData = 35,
        
        DISPID_RSLoadDirection = 36,
        
        DISPID_RSLoadLocation = 37,
        
        DISPID_RSLoadSuppressed = 38,
        
        DISPID_RSLoadImages = 39,
        
        DISPID_RSLoadAddImage = 40,
        
        DISPID_RSLoadBoundaryConditionSelection = 41,
        
        DISPID_RSMissingMassEffect = 42,
        
        DISPID_RSMissingMassEffectZPA = 43,
        
        /// <summary>
        /// Sits at 44 between the two MissingMassEffect members and the RigidResponseEffect
        /// members, in the middle of the unbroken 31 to 50 run.
        /// </summary>
        DISPID_RSScaleFactor = 44,
        
        DISPID_RSRigidResponseEffect = 45,
        
        DISPID_RSRigidResponseEffectZPA = 46,
        
        DISPID_RSRigidResponseEffectFreqBegin = 47,
        
        DISPID_RSRigidResponseEffectFreqEnd = 48,
        
        DISPID_RSRigidResponseEffectType = 49,
        
        /// <summary>
        /// Highest value, 50; the members prefixed RS and those prefixed RSLoad share this single
        /// range.
        /// </summary>
        DISPID_RSLoadAnsBCType = 50,
    }
    
    /// <summary>
    /// Values fall into three blocks: 10 through 32, 61 through 65, and 67 through 70. The values
    /// 33 to 60 and 66 are unused, so a cast of 66 to this type yields no named member.
    /// </summary>
    public enum kDispId_RemotePoint : int {
        
        DISPID_RemotePointComment = 10,
        
        DISPID_RemotePointSuppressed = 11,
        
        DISPID_RemotePointBehavior = 12,
        
        DISPID_RemotePointPinballSize = 13,
        
        DISPID_RemotePointCoordinateSystemSelection = 14,
        
        DISPID_RemotePointGeometryDefineBy = 15,
        
        DISPID_RemotePointGeometrySelection = 16,
        
        DISPID_RemotePointComponentSelection = 17,
        
        DISPID_RemotePointLocationX = 18,
        
        DISPID_RemotePointLocationY = 19,
        
        DISPID_RemotePointLocationZ = 20,
        
        DISPID_RemotePointLocationSelection = 21,
        
        DISPID_RemotePointUnitTypeByDispid = 22,
        
        DISPID_RemotePointUnitStringByDispid = 23,
        
        DISPID_RemotePointParamNameByDispid = 24,
        
        DISPID_RemotePointDOFSelection = 25,
        
        DISPID_RemotePointComponentXActiveOrInactive = 26,
        
        DISPID_RemotePointComponentYActiveOrInactive = 27,
        
        DISPID_RemotePointComponentZActiveOrInactive = 28,
        
        DISPID_RemotePointRotationXActiveOrInactive = 29,
        
        DISPID_RemotePointRotationYActiveOrInactive = 30,
        
        DISPID_RemotePointRotationZActiveOrInactive = 31,
        
        DISPID_RemotePointGloballyAvailable = 32,
        
        /// <summary>
        /// Jumps from 32 to 61; members from here onward have names beginning with Add, apart from
        /// DISPID_RemotePointPromoted at 64 and the BeamMaterialName and BeamRadius members from
        /// 67.
        /// </summary>
        DISPID_RemotePointAddComment = 61,
        
        DISPID_RemotePointAddFigure = 62,
        
        DISPID_RemotePointAddCommandEditor = 63,
        
        DISPID_RemotePointPromoted = 64,
        
        DISPID_RemotePointAddImage = 65,
        
        /// <summary>
        /// Value 66 is skipped, so this member follows DISPID_RemotePointAddImage at 65 with a gap
        /// of two.
        /// </summary>
        DISPID_RemotePointBeamMaterialName = 67,
        
        DISPID_RemotePointBeamRadius = 68,
        
        /// <summary>
        /// The two WithoutNotify members at 69 and 70 mirror the BeamMaterialName and BeamRadius
        /// names at 67 and 68 but have their own values, so each of the four names converts to a
        /// different number.
        /// </summary>
        DISPID_RemotePointBeamMaterialNameWithoutNotify = 69,
        
        DISPID_RemotePointBeamRadiusWithoutNotify = 70,
    }
    
    /// <summary>
    /// Two blocks again: 10 through 13 and 61 through 65, with 14 to 60 unused, the same split at
    /// 61 as in kDispId_RemotePoint. The two enums reuse numbers, for example 10 is
    /// DISPID_RemotePointComment there and DISPID_RemotePointGroupComment here, so a value has
    /// meaning only together with its enum type.
    /// </summary>
    public enum kDispId_RemotePointGroup : int {
        
        DISPID_RemotePointGroupComment = 10,
        
        DISPID_RemotePointGroupRemotePoint = 11,
        
        DISPID_RemotePointGroupFigure = 12,
        
        DISPID_RemotePointGroupImage = 13,
        
        /// <summary>
        /// Starts the second block at 61 after a gap from 13; the add members run 61 to 65 in steps
        /// of one.
        /// </summary>
        DISPID_RemotePointGroupAddComment = 61,
        
        DISPID_RemotePointGroupAddRemotePoint = 62,
        
        DISPID_RemotePointGroupShowLines = 63,
        
        DISPID_RemotePointGroupAddFigure = 64,
        
        DISPID_RemotePointGroupAddImage = 65,
    }
    
    /// <summary>
    /// Values run without a gap from 10 to 27. The members from 25 on read DISPID_ReportViewed and
    /// DISPID_ReportSettingsModelIds, so not every name carries the full ReportSettings prefix,
    /// though all belong to this one enum.
    /// </summary>
    public enum kDispId_ReportSettings : int {
        
        DISPID_ReportSettingsIncludeTitlePage = 10,
        
        DISPID_ReportSettingsIncludeCustomLogo = 11,
        
        DISPID_ReportSettingsIncludeDSLogo = 12,
        
        DISPID_ReportSettingsIncludeSummary = 13,
        
        DISPID_ReportSettingsIncludeIntro = 14,
        
        DISPID_ReportSettingsIncludeGlossary = 15,
        
        DISPID_ReportSettingsIncludePackingList = 16,
        
        DISPID_ReportSettingsIncludeFigures = 17,
        
        DISPID_ReportSettingsInsertPageBreak = 18,
        
        DISPID_ReportSettingsImageType = 19,
        
        DISPID_ReportSettingsImageHeight = 20,
        
        DISPID_ReportSettingsImageWidth = 21,
        
        DISPID_ReportSettingsImageSize = 22,
        
        DISPID_ReportSettingsCustomLogoURL = 23,
        
        /// <summary>
        /// Sits at 24 between the custom logo member at 23 and DISPID_ReportViewed at 25, inside
        /// the unbroken 10 to 27 run.
        /// </summary>
        DISPID_ReportSettingsIDsInUse = 24,
        
        DISPID_ReportViewed = 25,
        
        DISPID_ReportSettingsModelIds = 26,
        
        /// <summary>
        /// Highest value in this enum, 27; casting 28 or any larger number to this type gives an
        /// undefined member whose ToString is just the number.
        /// </summary>
        DISPID_ReportSettingsAllEnvIdsForLastReport = 27,
    }
    
    /// <summary>
    /// Values run from 10 to 22 without a gap, and every name carries the full ResponsePSDTool
    /// prefix. The comment, figure and image members at 10 to 15 reuse the same numbers as
    /// unrelated members of the other enums, so these casts are tied to this type.
    /// </summary>
    public enum kDispId_ResponsePSDTool : int {

        DISPID_ResponsePSDToolComments = 10,
        
        DISPID_ResponsePSDToolFigures = 11,

        DISPID_ResponsePSDToolAddComment = 12,

        DISPID_ResponsePSDToolAddFigure = 13,

        DISPID_ResponsePSDToolImages = 14,

        DISPID_ResponsePSDToolAddImage = 15,

        /// <summary>
        /// Starts the run from 16 onward, after the comment, figure and image members at 10 to 15.
        /// </summary>
        DISPID_ResponsePSDToolAddResultProbe = 16,

        DISPID_ResponsePSDToolIncludeAllExcitationFrequencies = 17,

        DISPID_ResponsePSDToolIncludeUserDefinedFrequencies = 18,

        /// <summary>
        /// DISPID_ResponsePSDToolUserDefinedFrequencies at 19 is followed by separate Add and
        /// Remove members at 20 and 21, so each of the three names converts to a different number.
        /// </summary>
        DISPID_ResponsePSDToolUserDefinedFrequencies = 19,

        DISPID_ResponsePSDToolAddUserDefinedFrequency = 20,

        DISPID_ResponsePSDToolRemoveUserDefinedFrequency = 21,

        /// <summary>
        /// Highest value, 22, ending the enum and the namespace; 23 is the first number above the
        /// range this enum uses.
        /// </summary>
        DISPID_ResponsePSDToolFreqSpacingResolution = 22,
    }
}
