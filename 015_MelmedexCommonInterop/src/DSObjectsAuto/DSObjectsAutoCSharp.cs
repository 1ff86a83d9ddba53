/*
 * Declares twelve int-backed enums, one per kind of object or option set: probe tool, project,
 * prototype, prototype group, Python code, event-based Python code, RSLoad, refresh-assembly
 * options, remote point, remote point group, report settings and response PSD tool. The enums hold
 * no logic and share no state. Each member has an explicit value, so reordering declarations never
 * changes a number, but changing a number changes what any cast or comparison against it matches.
 * Most enums start at 10; RSLoad starts at 31, the event-based Python code enum at 200, and the
 * refresh options at 0.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Thirteen members numbered 10 through 22 with no gaps, so the next free value at the top is
    /// 23. No member is 0, so default(kDispId_ProbeTool), and any field of this type left
    /// unassigned, is an unnamed value that formats as "0". Enum.IsDefined returns false for it.
    /// </summary>
    public enum kDispId_ProbeTool
    {
        DISPID_ProbeToolComments = 10,
        DISPID_ProbeToolFigures = 11,
        DISPID_ProbeToolAddComment = 12,
        DISPID_ProbeToolAddFigure = 13,
        DISPID_ProbeToolProbeToolType = 14,
        DISPID_ProbeToolAddResultProbe = 15,
        DISPID_ProbeToolResultProbes = 16,
        DISPID_ProbeToolDisplayFilter = 17,
        DISPID_ProbeToolSequenceNumber = 18,
        DISPID_ProbeToolTimeDisplayType = 19,
        DISPID_ProbeToolTransientDisplayTime = 20,
        /// <summary>
        /// Images and AddImage sit at the end (21, 22) rather than next to Comments and Figures
        /// (10, 11), so members for related features are not always adjacent in value.
        /// </summary>
        DISPID_ProbeToolImages = 21,
        DISPID_ProbeToolAddImage = 22
    }

    /// <summary>
    /// Values run from 10 to 94 but are not contiguous: 22 and 29 are never assigned, and 81
    /// through 89 lie unused between 80 and 90. A new member should take an unused number. C#
    /// accepts a duplicate value without error, but then Enum.GetName and ToString for that number
    /// can return either of the names.
    /// </summary>
    public enum kDispId_Project
    {
        DISPID_ProjectAuthor = 10,
        DISPID_ProjectSubject = 11,
        DISPID_ProjectPreparedFor = 12,
        DISPID_ProjectComments = 13,
        DISPID_ProjectIsReadOnly = 14,
        /// <summary>
        /// Creation lists Date before Time (15, 16), while Modified lists Time before Date (17,
        /// 18), so the two pairs do not line up by a fixed offset.
        /// </summary>
        DISPID_ProjectCreationDate = 15,
        DISPID_ProjectCreationTime = 16,
        DISPID_ProjectModifiedTime = 17,
        DISPID_ProjectModifiedDate = 18,
        DISPID_ProjectModels = 19,
        DISPID_ProjectMaterials = 20,
        DISPID_ProjectFilmCoeffs = 21,
        DISPID_ProjectAddComment = 23,
        DISPID_ProjectReportSettings = 24,
        /// <summary>
        /// Five members here and at 42, 48, 79 and 94 drop the Project prefix that the others
        /// carry. Their place in this enum comes from the type they are declared in, so a search by
        /// the DISPID_Project prefix alone misses them.
        /// </summary>
        DISPID_ProductVersion = 25,
        DISPID_ProjectFirstSaved = 26,
        DISPID_ProjectLastSaved = 27,
        DISPID_ProjectExportTree = 28,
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
        DISPID_SaveMaterialSuppression = 42,
        DISPID_ProjectStateEngineManualMode = 43,
        DISPID_ProjectStateEngineAutomaticMode = 44,
        DISPID_ProjectBuildHTMLReportSectionForMaterials = 45,
        DISPID_ProjectImportedFile = 46,
        DISPID_ProjectImportedVersion = 47,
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
        /// <summary>
        /// The plural "FromFiles" members at 65 and 66 are separate from the singular "FromFile"
        /// members at 35 and 39, and each name maps to its own number.
        /// </summary>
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
        DISPID_ProjectValidateAndCacheRSMCredentials = 77,
        DISPID_ProjectExportPseudoDensityDataFromTopoResult = 78,
        DISPID_LogInformationForAnalytics = 79,
        DISPID_ProjectCacheThenValidate = 80,
        /// <summary>
        /// The jump from 80 to 90 leaves 81 through 89 free, and a member inserted there keeps
        /// every existing number unchanged.
        /// </summary>
        DISPID_ProjectSaveHistory = 90,
        DISPID_ProjectAssignNewTransferIdsToMaterials = 91,
        DISPID_ProjectLicenseFeatureName = 92,
        DISPID_ProjectHandleOrphanedDatabaseObjects = 93,
        DISPID_WBProjectID = 94
    }

    /// <summary>
    /// This is the largest enum in the file. Values fall in blocks 10–45, 51–85, 100–109, 111–117,
    /// 200–246 and 249–284, leaving 46–50, 86–99, 110, 118–199 and 247–248 unused. The highest
    /// value, 284, belongs to DISPID_PrototypeExtraMeshId.
    /// </summary>
    public enum kDispId_ProtoType
    {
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
        DISPID_PrototypeGetThicknessInPartSystem = 45,
        DISPID_PrototypeSurfaceArea = 51,
        DISPID_PrototypeMeshVolume = 52,
        DISPID_PrototypeVolumeRatio = 53,
        DISPID_PrototypeNumSurfaces = 54,
        DISPID_PrototypeMeshThickness = 55,
        DISPID_PrototypeMeshType = 56,
        DISPID_PrototypeVersion = 57,
        DISPID_PrototypeRefined = 58,
        DISPID_PrototypeMeshOnPart = 59,
        /// <summary>
        /// XCentroid, YCentroid and ZCentroid at 60–62 are separate members from MassCentroidX,
        /// MassCentroidY and MassCentroidZ at 200–202. The two triples differ by 140 in value, so
        /// choosing a number selects one triple or the other.
        /// </summary>
        DISPID_PrototypeXCentroid = 60,
        DISPID_PrototypeYCentroid = 61,
        DISPID_PrototypeZCentroid = 62,
        /// <summary>
        /// The six inertia members at 63–68 and the six with a C suffix at 69–74 list components in
        /// the same order: XX, YY, ZZ, XY, YZ, ZX. Each C member's value is therefore its
        /// counterpart's plus 6; for example, XY is 66 and XYC is 72.
        /// </summary>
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
        /// The nine members from 75 to 83 carry a row-column pair from 00 to 22 in their names,
        /// listed row by row. The value for pair ij is 75 + 3*i + j; for example, pair 12 gives 75
        /// + 3 + 2 = 80, which matches DISPID_Prototype12Principal.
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
        DISPID_PrototypeCommandEditors = 111,
        DISPID_PrototypeEDAMaterial = 112,
        DISPID_PrototypeMaterialPolarizationDirection = 113,
        DISPID_PrototypeIsWindingBody = 114,
        DISPID_PrototypeRemoveMaterialIfNotUsed = 115,
        DISPID_PrototypeGasketBody = 116,
        DISPID_PrototypeModelTypeChangeCausedRemesh = 117,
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
        /// <summary>
        /// Unit type, unit string and parameter name by dispid also appear in
        /// kDispId_PrototypeGroup (126, 127, 129) and kDispId_RemotePoint (22, 23, 24), with
        /// different numbers in each. Here they are 212, 213 and 215, with 214 between them. A
        /// number for one of these is only meaningful together with its enum type.
        /// </summary>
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
        /// This member lacks the Prototype prefix but sits at 230, inside the contiguous 200–246
        /// run of this enum.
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
        /// Numbering jumps from 246 to 249, leaving 247 and 248 unassigned. The run then continues
        /// to 284, so a member appended at the end would take 285 unless it fills one of the gaps.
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
        DISPID_PrototypeMaterialColor = 259,
        DISPID_PrototypeGasketInitialGap = 260,
        DISPID_PrototypeCrossSectionName = 261,
        DISPID_PrototypeCrossSectionId = 262,
        DISPID_PrototypeMaterialAssignment = 263,
        DISPID_PrototypeThicknessAssignment = 264,
        DISPID_PrototypeCrossSectionAssignment = 265,
        DISPID_PrototypeDimension = 266,
        DISPID_PrototypeShellThermalVariation = 267,
        DISPID_PrototypeIsGeometryWithExterior = 268,
        DISPID_PrototypeMeshReadOnly = 269,
        DISPID_PrototypeLinkTrussBehavior = 270,
        DISPID_PrototypeCrossSectionSelection = 271,
        DISPID_PrototypeHomogeneousMembrane = 272,
        DISPID_PrototypeFiberCrossSectionArea = 273,
        DISPID_PrototypeFiberSpacing = 274,
        DISPID_PrototypeFiberAngle = 275,
        DISPID_PrototypeGlow = 276,
        DISPID_PrototypeShininess = 277,
        DISPID_PrototypeTransparency = 278,
        DISPID_PrototypeColor = 279,
        DISPID_PrototypeSpecularity = 280,
        DISPID_PrototypeShellElementStiffnessOption = 281,
        DISPID_PrototypeAddPythonCodeEventBased = 282,
        DISPID_PrototypeExtraMeshConfigId = 283,
        DISPID_PrototypeExtraMeshId = 284
    }

    /// <summary>
    /// Members are not declared in numeric order. The list goes 10–30, 100–110, 112–134, 150–153
    /// and 156, then drops back to 135–139 and 40–50, and ends at 200–212. Because every value is
    /// explicit, textual order has no effect on the numbers, but Enum.GetValues returns them sorted
    /// by value rather than in this order. Unused numbers include 31–39, 53, 55–59, 63–69, 71–76,
    /// 79, 83, 111, 140–149 and 157–199.
    /// </summary>
    public enum kDispId_PrototypeGroup
    {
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
        DISPID_PrototypeGroupCoordinateSystemKey = 150,
        DISPID_PrototypeGroupCleanBodiesOnImport = 151,
        DISPID_PrototypeGroupStitchSurfacesOnImport = 152,
        DISPID_PrototypeGroupStitchTolerance = 153,
        DISPID_PrototypeGroupImportFacetQuality = 156,
        /// <summary>
        /// These five mesh-metric members resume at 135, directly after
        /// DISPID_PrototypeGroupComparePartsTolerance (134). Their order (Metric, Min, Max,
        /// Average, STDV) matches the 40–44 run in kDispId_ProtoType, offset by 95.
        /// </summary>
        DISPID_PrototypeGroupMeshMetric = 135,
        DISPID_PrototypeGroupMeshMetricMin = 136,
        DISPID_PrototypeGroupMeshMetricMax = 137,
        DISPID_PrototypeGroupMeshMetricAverage = 138,
        DISPID_PrototypeGroupMeshMetricSTDV = 139,
        /// <summary>
        /// Numbers drop back to 40 here. The run 40–50 is contiguous and lies just below the 51, 52
        /// and 54 members declared further down.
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
        DISPID_PrototypeGroupGeometryFromModelAssembly = 97,
        DISPID_PrototypeGroupAddSurfaceCoating = 98,
        DISPID_PrototypeGroupIsGeometryWithExterior = 99,
        /// <summary>
        /// 154 and 155 are declared here, between 99 and 51, while 150–153 and 156 appear earlier.
        /// Together they fill 150–156 without a gap.
        /// </summary>
        DISPID_PrototypeGroupTransformAssembly = 154,
        DISPID_PrototypeGroupIsAnyGeometryWithoutExterior = 155,
        /// <summary>
        /// SurfaceArea 51, MeshVolume 52, NumSurfaces 54 and the centroids at 60–62 use the same
        /// numbers as the same-named members of kDispId_ProtoType. The two enums are distinct
        /// types, so equal numbers never collide, but a bare int loses which enum it came from.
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
        DISPID_PrototypeGroupAddElementOrientation = 77,
        DISPID_PrototypeGroupAddDistributedMass = 78,
        DISPID_PrototypeGroupNumActiveBodyGroups = 81,
        DISPID_PrototypeGroupNumGeometryUpdatesInSession = 82,
        DISPID_PrototypeGroupAddMaterialPlot = 84,
        DISPID_PrototypeGroupPartsWithoutContact = 85,
        DISPID_PrototypeGroupBodiesWithoutContact = 86,
        DISPID_PrototypeGroupAddMaterialAssignment = 87,
        DISPID_PrototypeGroupAssignMaterialOnUpdate = 88,
        DISPID_PrototypeGroupGeometryAssocWorksheetData = 89,
        /// <summary>
        /// The final run, 200–212, is contiguous and holds the largest values in this enum.
        /// </summary>
        DISPID_PrototypeGroupGatherReferencesBeforeCADUpdate = 200,
        DISPID_PrototypeGroupRefreshInvalidReferenceData = 201,
        DISPID_PrototypeGroupRelinkFromGeomAssocData = 202,
        DISPID_PrototypeGroupRelinkGivenObjects = 203,
        DISPID_PrototypeGroupFoundObjectsWithInvalidRefs = 204,
        DISPID_PrototypeGroupGeometryModelAssemblySourceType = 205,
        DISPID_PrototypeGroupRunGeometryAssociativityQueries = 206,
        DISPID_PrototypeGroupImportCrossSectionsFromGeometry = 207,
        DISPID_PrototypeGroupTolerance2D = 208,
        DISPID_PrototypeGroupAddExternalElementOrientationGroup = 209,
        DISPID_PrototypeGroupGeometryAssociativityTolerance = 210,
        DISPID_PrototypeGroupIsGeometryFromModelConversion = 211,
        DISPID_PrototypeGroupHandleAnyGeometryLengthUnitChange = 212
    }

    /// <summary>
    /// Value 11 is skipped between DISPID_PythonCodeText (10) and
    /// DISPID_PythonCodeScriptExecutionScope (12). The remaining members run from 12 to 19 without
    /// gaps.
    /// </summary>
    public enum kDispId_PythonCode
    {
        DISPID_PythonCodeText = 10,
        DISPID_PythonCodeScriptExecutionScope = 12,
        DISPID_PythonCodePropertyProvider = 13,
        DISPID_PythonCodePropertyProviderNotifyChange = 14,
        DISPID_PythonCodePropertyProviderText = 15,
        DISPID_PythonCodeReloadProperties = 16,
        DISPID_PythonCodeConnected = 17,
        DISPID_PythonCodeConnect = 18,
        DISPID_PythonCodeIsEventBased = 19
    }

    /// <summary>
    /// Starts at 200 rather than 10, so its three values (200–202) overlap none of
    /// kDispId_PythonCode's values (10–19). An int taken from either of these two enums can be told
    /// apart by its range alone.
    /// </summary>
    public enum kDispId_PythonCodeEventBased
    {
        DISPID_PythonCodeEventBasedSolverTarget = 200,
        DISPID_PythonCodeEventBasedTargetCallback = 201,
        DISPID_PythonCodeEventBasedSuppressed = 202
    }

    /// <summary>
    /// Starts at 31 rather than 10 and runs contiguously to 50, giving twenty members. Members 42
    /// to 49 use an RS prefix instead of RSLoad, and 50 returns to RSLoad, with no break in the
    /// numbering.
    /// </summary>
    public enum kDispId_RSLoad
    {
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
        DISPID_RSScaleFactor = 44,
        DISPID_RSRigidResponseEffect = 45,
        DISPID_RSRigidResponseEffectZPA = 46,
        DISPID_RSRigidResponseEffectFreqBegin = 47,
        DISPID_RSRigidResponseEffectFreqEnd = 48,
        DISPID_RSRigidResponseEffectType = 49,
        DISPID_RSLoadAnsBCType = 50
    }

    /// <summary>
    /// The only enum here that starts at 0; it counts up by one to 11.
    /// default(kDispId_RefreshAssemblyOptions), and any field of this type left unassigned, equals
    /// DISPID_RefreshAssemblyOptions_AllowEmptyGeometry. There is no Flags attribute and the values
    /// are not powers of two, so members do not combine bitwise: 2 | 1 gives 3, which is
    /// DISPID_RefreshAssemblyOptions_UpdateCrossSections.
    /// </summary>
    public enum kDispId_RefreshAssemblyOptions
    {
        DISPID_RefreshAssemblyOptions_AllowEmptyGeometry = 0,
        DISPID_RefreshAssemblyOptions_ProcessAsInternallySourcedGeometry = 1,
        DISPID_RefreshAssemblyOptions_ProcessNamedSelections = 2,
        DISPID_RefreshAssemblyOptions_UpdateCrossSections = 3,
        DISPID_RefreshAssemblyOptions_UpdateMaterials = 4,
        DISPID_RefreshAssemblyOptions_UpdateMesh = 5,
        DISPID_RefreshAssemblyOptions_UpdateParameters = 6,
        DISPID_RefreshAssemblyOptions_UpdatePartTransforms = 7,
        DISPID_RefreshAssemblyOptions_UpdatePrototypes = 8,
        DISPID_RefreshAssemblyOptions_UpdateStoredLocations = 9,
        DISPID_RefreshAssemblyOptions_UpdateVirtualTopology = 10,
        DISPID_RefreshAssemblyOptions_UpdateInvalids = 11
    }

    /// <summary>
    /// Values fall in two blocks, 10–32 and 61–76, with 33–60 unused. 66 is also absent, between
    /// AddImage (65) and BeamMaterialName (67).
    /// </summary>
    public enum kDispId_RemotePoint
    {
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
        /// <summary>
        /// The six active-or-inactive members at 26–31 cover the X, Y and Z components and then the
        /// X, Y and Z rotations. A value of 26 + k therefore picks component k when k is below 3,
        /// and rotation k − 3 otherwise; for example, 30 is the Y rotation.
        /// </summary>
        DISPID_RemotePointComponentXActiveOrInactive = 26,
        DISPID_RemotePointComponentYActiveOrInactive = 27,
        DISPID_RemotePointComponentZActiveOrInactive = 28,
        DISPID_RemotePointRotationXActiveOrInactive = 29,
        DISPID_RemotePointRotationYActiveOrInactive = 30,
        DISPID_RemotePointRotationZActiveOrInactive = 31,
        DISPID_RemotePointGloballyAvailable = 32,
        DISPID_RemotePointAddComment = 61,
        DISPID_RemotePointAddFigure = 62,
        DISPID_RemotePointAddCommandEditor = 63,
        DISPID_RemotePointPromoted = 64,
        DISPID_RemotePointAddImage = 65,
        DISPID_RemotePointBeamMaterialName = 67,
        DISPID_RemotePointBeamRadius = 68,
        /// <summary>
        /// The WithoutNotify pair at 69 and 70 follows BeamMaterialName and BeamRadius at 67 and 68
        /// in the same order, so each is its counterpart plus 2.
        /// </summary>
        DISPID_RemotePointBeamMaterialNameWithoutNotify = 69,
        DISPID_RemotePointBeamRadiusWithoutNotify = 70,
        DISPID_RemotePointPilotNodeName = 71,
        DISPID_RemotePointSetPropertiesForPromote = 72,
        DISPID_RemotePointScopedObjectIds = 73,
        DISPID_RemotePointPilotNodeScopingType = 74,
        DISPID_RemotePointConstructionPointSelection = 75,
        DISPID_RemotePointRelaxationMethod = 76
    }

    /// <summary>
    /// The collection members use 10–13, and the Add members start at 61, as AddComment does in
    /// kDispId_RemotePoint. Here 63 is unused, AddRemotePoint takes 62 and AddFigure is 64, whereas
    /// kDispId_RemotePoint has AddFigure at 62. The two enums therefore share 61 and 65 for the
    /// same-named members but not 62.
    /// </summary>
    public enum kDispId_RemotePointGroup
    {
        DISPID_RemotePointGroupComment = 10,
        DISPID_RemotePointGroupRemotePoint = 11,
        DISPID_RemotePointGroupFigure = 12,
        DISPID_RemotePointGroupImage = 13,
        DISPID_RemotePointGroupAddComment = 61,
        DISPID_RemotePointGroupAddRemotePoint = 62,
        DISPID_RemotePointGroupAddFigure = 64,
        DISPID_RemotePointGroupAddImage = 65
    }

    /// <summary>
    /// Eighteen members numbered 10 through 27 with no gaps. DISPID_ReportViewed at 25 drops the
    /// Settings part of the prefix but is numbered in sequence with the rest.
    /// </summary>
    public enum kDispId_ReportSettings
    {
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
        DISPID_ReportSettingsIDsInUse = 24,
        DISPID_ReportViewed = 25,
        DISPID_ReportSettingsModelIds = 26,
        DISPID_ReportSettingsAllEnvIdsForLastReport = 27
    }

    /// <summary>
    /// Thirteen members numbered 10 through 22 without gaps. Comments, Figures, AddComment and
    /// AddFigure share values 10–13 with kDispId_ProbeTool. Images, AddImage and AddResultProbe do
    /// not: here they are 14, 15 and 16, while in kDispId_ProbeTool they are 21, 22 and 15.
    /// </summary>
    public enum kDispId_ResponsePSDTool
    {
        DISPID_ResponsePSDToolComments = 10,
        DISPID_ResponsePSDToolFigures = 11,
        DISPID_ResponsePSDToolAddComment = 12,
        DISPID_ResponsePSDToolAddFigure = 13,
        DISPID_ResponsePSDToolImages = 14,
        DISPID_ResponsePSDToolAddImage = 15,
        DISPID_ResponsePSDToolAddResultProbe = 16,
        DISPID_ResponsePSDToolIncludeAllExcitationFrequencies = 17,
        DISPID_ResponsePSDToolIncludeUserDefinedFrequencies = 18,
        DISPID_ResponsePSDToolUserDefinedFrequencies = 19,
        DISPID_ResponsePSDToolAddUserDefinedFrequency = 20,
        DISPID_ResponsePSDToolRemoveUserDefinedFrequency = 21,
        DISPID_ResponsePSDToolFreqSpacingResolution = 22
    }
}
