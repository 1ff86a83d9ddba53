using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The table of Incubator options: switches, off unless set, that turn on features under
    /// development, developer and ACIS debug aids, and legacy behaviour. Each option is one
    /// IncubatorOption, found by its name (the name the journal, the command line, the debug menus
    /// and the API use); the static properties read and set the options the code tests directly.
    /// Setting an option raises IncubatorOption.IncubatorOptionChanged.
    /// </summary>
    public class IncubatorOptions
    {
        public const string AIMJournalingText = "AIMJournaling";
        public const string CockpitHUD = "CockpitHUD";
        public const string EnableApolloFidelityMultiplierText = "EnableApolloFidelityMultiplier";
        public const string ForceLatestSuperSketcherText = "ForceLatestSuperSketcher";
        public const string ForceOff3DSuperSketcherText = "ForceOff3DSuperSketcher";
        public const string MelmedexMeshingIntegrationText = "MelmedexMeshingIntegration";
        public const string MelmedexModelingIntegrationText = "MelmedexModelingIntegration";
        public const string ShareTopologyText = "Share Topology";
        public const string UseDirectWrapMappingText = "Use direct wrap mapping";

        private static readonly List<IncubatorOption> options = new List<IncubatorOption>();
        private static readonly Dictionary<string, IncubatorOption> optionsByName = new Dictionary<string, IncubatorOption>(StringComparer.Ordinal);

        public static readonly IncubatorOptions Default = new IncubatorOptions();

        private static readonly IncubatorOption acisBasedPmiImporterOnParasolidBasedOblalioOption = Add(IncubatorCategory.ImportExport, "AcisBasedPmiImporterOnParasolidBasedOblalio", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption acisForceAbortOption = Add(IncubatorCategory.None, "ACISForceAbort", IncubatorOptionType.AcisDebugOption);
        private static readonly IncubatorOption acisUseR21FaceterOption = Add(IncubatorCategory.None, "ACISUseR21Faceter", IncubatorOptionType.AcisDebugOption);
        private static readonly IncubatorOption advancedGroupEntitiesSelectionOption = Add(IncubatorCategory.None, "AdvancedGroupEntitiesSelection", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption advancedParametersOption = Add(IncubatorCategory.None, "AdvancedParameters", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption aimEmbeddedMultiWindowOption = Add(IncubatorCategory.None, "AimEmbeddedMultiWindow", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption aimJournalingOption = Add(IncubatorCategory.None, AIMJournalingText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption aimSpecialResultsOption = Add(IncubatorCategory.None, "AimSpecialResults", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption allowMultimodelDrawingsOption = Add(IncubatorCategory.None, "AllowMultimodelDrawings", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption apolloExperimentalFeaturesOption = Add(IncubatorCategory.None, "ApolloExperimentalFeatures", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption automotiveLicenseOption = Add(IncubatorCategory.None, "AutomotiveLicense", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption backstageOption = Add(IncubatorCategory.None, "Backstage", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption beamsEnabledForAIMOption = Add(IncubatorCategory.None, "BeamsEnabledForAIM", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption bendStepsUnfoldOption = Add(IncubatorCategory.None, "BendStepsUnfold", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingForIGAOption = Add(IncubatorCategory.Blocking, "BlockingForIGA", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingLiteOption = Add(IncubatorCategory.Blocking, "BlockingLite", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingLogOption = Add(IncubatorCategory.Blocking, "BlockingLog", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingNewQuadraticOption = Add(IncubatorCategory.Blocking, "BlockingNewQuadratic", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingNoASFOption = Add(IncubatorCategory.Blocking, "BlockingNoASF", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingNoMassPropOption = Add(IncubatorCategory.Blocking, "BlockingNoMassProp", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingPlusOption = Add(IncubatorCategory.Blocking, "BlockingPlus", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingRemoteServerOption = Add(IncubatorCategory.Blocking, "BlockingRemoteServer", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingSaveHydraMeshOption = Add(IncubatorCategory.Blocking, "BlockingSaveHydraMesh", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption blockingSaveResumeAsfMeshOption = Add(IncubatorCategory.Blocking, "BlockingSaveResumeAsfMesh", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption cacheOptionsFormOption = Add(IncubatorCategory.None, "CacheOptionsForm", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption catiaV5CGRToTempFacetBodiesOption = Add(IncubatorCategory.ImportExport, "CatiaV5CGRToTempFacetBodies", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption checkBodiesOnEachCompleteOption = Add(IncubatorCategory.None, "CheckBodiesOnEachComplete", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption clearSelectionInTrueWhitespaceOption = Add(IncubatorCategory.None, "ClearSelectionInTrueWhitespace", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption clipPlaneNoOutlineOption = Add(IncubatorCategory.None, "ClipPlaneNoOutline", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption cockpitHUDOption = Add(IncubatorCategory.None, CockpitHUD, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption collectOnidleStatisticsOption = Add(IncubatorCategory.None, "CollectOnidleStatistics", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption colorPreviewOption = Add(IncubatorCategory.None, "ColorPreview", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption condenseMoveSelectionOption = Add(IncubatorCategory.None, "Condense Move Selection", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption contactDetectionToolsOption = Add(IncubatorCategory.None, "ContactDetectionTools", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption createImplicitNotesForDimensionsImmediatelyOption = Add(IncubatorCategory.None, "CreateImplicitNotesForDimensionsImmediately", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption createSupportsOption = Add(IncubatorCategory.None, "CreateSupports", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption createTreeSupportOption = Add(IncubatorCategory.None, "CreateTreeSupport", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption createTreeSupportBeamsOption = Add(IncubatorCategory.None, "CreateTreeSupportBeams", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption curveGroupsOption = Add(IncubatorCategory.None, "Curve groups", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption curveGroupsDistinctOption = Add(IncubatorCategory.None, "CurveGroupsDistinct", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption debugCaptionsOption = Add(IncubatorCategory.Debug, "DebugCaptions", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption debugModelSpaceNotesIn3DOption = Add(IncubatorCategory.Debug, "DebugModelSpaceNotesIn3D", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption debugProgressBarOption = Add(IncubatorCategory.Debug, "DebugProgressBar", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption debugSoundsOption = Add(IncubatorCategory.Debug, "DebugSounds", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption debugStatusMessageOccurrencesOption = Add(IncubatorCategory.Debug, "DebugStatusMessageOccurrences", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption disableRefacetOnOpenOption = Add(IncubatorCategory.None, "DisableRefacetOnOpen", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoBeamsOption = Add(IncubatorCategory.Disco, "DiscoBeams", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoComponentPerformanceFixOption = Add(IncubatorCategory.Disco, "DiscoComponentPerformanceFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoLoadDrawingSheetsOption = Add(IncubatorCategory.Disco, "DiscoLoadDrawingSheets", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoMultipleWindowsOption = Add(IncubatorCategory.Disco, "DiscoMultipleWindows", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoShowMeasurementsTableInGraphicsOption = Add(IncubatorCategory.Disco, "DiscoShowMeasurementsTableInGraphics", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoSkipUnitMixedDocumentCheckOption = Add(IncubatorCategory.Disco, "DiscoSkipUnitMixedDocumentCheck", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoSmallUnitsOption = Add(IncubatorCategory.Disco, "DiscoSmallUnits", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption discoveryWelcomeOption = Add(IncubatorCategory.Disco, "DiscoveryWelcome", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption doOnIdleForEveryJournalStepOption = Add(IncubatorCategory.None, "DoOnIdleForEveryJournalStep", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption drawingViewsToExternalModelsOption = Add(IncubatorCategory.None, "DrawingViewsToExternalModels", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption ebomTransferOption = Add(IncubatorCategory.None, "EBOMTransfer", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption echoClipboardToLogFileOption = Add(IncubatorCategory.None, "EchoClipboardToLogFile", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption echoJournalToLogFileOption = Add(IncubatorCategory.None, "EchoJournalToLogFile", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption edgeCurveOrientationOption = Add(IncubatorCategory.None, "EdgeCurveOrientation", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableStrideOption = Add(IncubatorCategory.None, "Enable Stride", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableApolloAdaptiveGridOption = Add(IncubatorCategory.None, "EnableApolloAdaptiveGrid", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableApolloFidelityMultiplierOption = Add(IncubatorCategory.None, EnableApolloFidelityMultiplierText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableChamferStopOption = Add(IncubatorCategory.None, "EnableChamferStop", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableFrictionlessSupportOption = Add(IncubatorCategory.None, "EnableFrictionlessSupport", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableStrideBackToLightweightOption = Add(IncubatorCategory.None, "EnableStrideBackToLightweight", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableStrideForceHealOnOption = Add(IncubatorCategory.None, "EnableStrideForceHealOn", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableStrideHWHeartbeatOption = Add(IncubatorCategory.None, "EnableStrideHWHeartbeat", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enableSymbolNestingOption = Add(IncubatorCategory.None, "EnableSymbolNesting", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption enforcePMIimportOption = Add(IncubatorCategory.None, "Enforce PMI import", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption exportStepFileNameOption = Add(IncubatorCategory.ImportExport, "ExportStepFileName", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption exportUniqueAssemblyGeometryPartNamesOption = Add(IncubatorCategory.ImportExport, "ExportUniqueAssemblyGeometryPartNames", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption extremeUnitsModelingOption = Add(IncubatorCategory.None, "ExtremeUnitsModeling", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption facetsEnabledForAIMOption = Add(IncubatorCategory.None, "FacetsEnabledForAIM", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption findSliverAppendageOption = Add(IncubatorCategory.None, "FindSliverAppendage", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption fixDatabaseOption = Add(IncubatorCategory.None, "FixDatabase", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption flattenComplexFormUsingAcisWarpOption = Add(IncubatorCategory.None, "FlattenComplexFormUsingAcisWarp", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption flawedTopologyOption = Add(IncubatorCategory.None, "FlawedTopology", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption forceLatestSuperSketcherOption = Add(IncubatorCategory.None, ForceLatestSuperSketcherText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption forceLegacyShareTopoOption = Add(IncubatorCategory.None, "ForceLegacyShareTopo", IncubatorOptionType.LegacyBehavior);
        private static readonly IncubatorOption forceNewSurfaceWithPullOption = Add(IncubatorCategory.None, "ForceNewSurfaceWithPull", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption forceOff3DSuperSketcherOption = Add(IncubatorCategory.None, ForceOff3DSuperSketcherText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption gdtMadCapOption = Add(IncubatorCategory.None, "GDTMadCap", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption gdtToolsOption = Add(IncubatorCategory.None, "GDTTools", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption genACISFilesForRoundRemovalAlwaysOption = Add(IncubatorCategory.None, "GenACISFilesForRoundRemovalAlways", IncubatorOptionType.AcisDebugOption);
        private static readonly IncubatorOption genACISFilesForRoundRemovalOnFailureOption = Add(IncubatorCategory.None, "GenACISFilesForRoundRemovalOnFailure", IncubatorOptionType.AcisDebugOption);
        private static readonly IncubatorOption genACISFilesForSimplifyFacesFailureOption = Add(IncubatorCategory.None, "GenACISFilesForSimplifyFacesFailure", IncubatorOptionType.AcisDebugOption);
        private static readonly IncubatorOption genIOPTranslatorTempFilesOption = Add(IncubatorCategory.ImportExport, "GenIOPTranslatorTempFiles", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption heavyweightSheetMetalOption = Add(IncubatorCategory.SheetMetal, "HeavyweightSheetMetal", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption hideToolguideOutlinesOption = Add(IncubatorCategory.None, "HideToolguideOutlines", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption hydraClipPlaneDragUpdateOption = Add(IncubatorCategory.None, "HydraClipPlaneDragUpdate", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption icepakToolsOption = Add(IncubatorCategory.None, "IcepakTools", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption idealRoundRemovalOption = Add(IncubatorCategory.None, "IdealRoundRemoval", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption importUsingUnscaledResabsOption = Add(IncubatorCategory.ImportExport, "ImportUsingUnscaledResabs", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption iopCatiaPMIImportOption = Add(IncubatorCategory.ImportExport, "IOPCatiaPMIImport", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption iopDisablePNAMEImportOption = Add(IncubatorCategory.ImportExport, "IopDisablePNAMEImport", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption isoThreadDisplayWithBooleansOption = Add(IncubatorCategory.None, "IsoThreadDisplayWithBooleans", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption latticeToolOption = Add(IncubatorCategory.None, "LatticeTool", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption loadDataFromTopoOptOption = Add(IncubatorCategory.None, "LoadDataFromTopoOpt", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption manufacturingOrientBodyOption = Add(IncubatorCategory.None, "ManufacturingOrientBody", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexAutoMeshingOption = Add(IncubatorCategory.None, "MelmedexAutoMeshing", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMapdlSolverOption = Add(IncubatorCategory.None, "MelmedexMapdlSolver", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMatchToolOption = Add(IncubatorCategory.None, "MelmedexMatchTool", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMeshingIntegrationDelayedLoadOption = Add(IncubatorCategory.None, "MelmedexMeshingIntegrationDelayedLoad", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMeshingIntegrationHideTreeOption = Add(IncubatorCategory.None, "MelmedexMeshingIntegrationHideTree", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMeshingIntegrationOption = Add(IncubatorCategory.None, MelmedexMeshingIntegrationText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexMeshingTestToolsOption = Add(IncubatorCategory.None, "MelmedexMeshingTestTools", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexModelingIntegrationDelayedLoadOption = Add(IncubatorCategory.None, "MelmedexModelingIntegrationDelayedLoad", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption melmedexModelingIntegrationOption = Add(IncubatorCategory.None, MelmedexModelingIntegrationText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshClearanceOption = Add(IncubatorCategory.None, "MeshClearance", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshConvertACISGlobalOption = Add(IncubatorCategory.None, "MeshConvertACISGlobal", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshing150Option = Add(IncubatorCategory.None, "Meshing150", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshLoopsOption = Add(IncubatorCategory.None, "MeshLoops", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshOffsetOption = Add(IncubatorCategory.None, "MeshOffset", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption meshSkinningByFlatteningOption = Add(IncubatorCategory.None, "MeshSkinningByFlattening", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption mouseSpeedVsHighlightOption = Add(IncubatorCategory.None, "MouseSpeedVsHighlight", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption mouseWheelSpinsFormsOption = Add(IncubatorCategory.None, "MouseWheelSpinsForms", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption moveComponentInsteadOfBodyOption = Add(IncubatorCategory.None, "MoveComponentInsteadOfBody", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption newAssemblySaveOption = Add(IncubatorCategory.None, "NewAssemblySave", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption newConstantRoundOption = Add(IncubatorCategory.None, "NewConstantRound", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption newLicenseButtonOption = Add(IncubatorCategory.None, "NewLicenseButton", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption newProjectLinesOnBodyOption = Add(IncubatorCategory.None, "NewProjectLinesOnBody", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption newVarRoundOption = Add(IncubatorCategory.None, "NewVarRound", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption noHitTestOnMouseMoveOption = Add(IncubatorCategory.None, "NoHitTestOnMouseMove", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption noInteropHealingOption = Add(IncubatorCategory.None, "NoInteropHealing", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption oldMeshPrimitiveHitTestOption = Add(IncubatorCategory.None, "OldMeshPrimitiveHitTest", IncubatorOptionType.LegacyBehavior);
        private static readonly IncubatorOption oldWrapPlanarCurvesOption = Add(IncubatorCategory.None, "OldWrapPlanarCurves", IncubatorOptionType.LegacyBehavior);
        private static readonly IncubatorOption parasolidBodyShopCheckerOption = Add(IncubatorCategory.None, "ParasolidBodyShopChecker", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption partialUnfoldOption = Add(IncubatorCategory.None, "PartialUnfold", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption patternFormsAsObjectsOption = Add(IncubatorCategory.None, "PatternFormsAsObjects", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption preserveTemporaryTranslatorFilesOption = Add(IncubatorCategory.ImportExport, "PreserveTemporaryTranslatorFiles", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption preserveTextAppearanceWhenChanging3DViewScaleOption = Add(IncubatorCategory.None, "PreserveTextAppearanceWhenChanging3DViewScale", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption preserveZDepthOption = Add(IncubatorCategory.None, "PreserveZDepth", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption printCurvesOption = Add(IncubatorCategory.None, "PrintCurves", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption pullWithoutRBIOption = Add(IncubatorCategory.None, "PullWithoutRBI", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption recoverEdgeIdsOption = Add(IncubatorCategory.None, "RecoverEdgeIds", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption renderCalcPolygonPointsOption = Add(IncubatorCategory.None, "RenderCalcPolygonPoints", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption reorderSceneGraphOption = Add(IncubatorCategory.None, "ReorderSceneGraph", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption ribbon3DPrintingOption = Add(IncubatorCategory.None, "Ribbon3DPrinting", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption ribbonManufacturingOption = Add(IncubatorCategory.None, "RibbonManufacturing", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption saveDataFromTopoOptOption = Add(IncubatorCategory.None, "SaveDataFromTopoOpt", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption saveScgxOption = Add(IncubatorCategory.Scdoc, "SaveScgx", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scaffoldingAttributesOption = Add(IncubatorCategory.None, "ScaffoldingAttributes", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scaleImagesUsingDpiInfoOption = Add(IncubatorCategory.None, "ScaleImagesUsingDpiInfo", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scdocConvertMTOption = Add(IncubatorCategory.Scdoc, "ScdocConvertMT", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scdocRecoveryModeOption = Add(IncubatorCategory.Scdoc, "ScdocRecoveryMode", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scriptFastStartOption = Add(IncubatorCategory.None, "ScriptFastStart", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption scriptThrowOption = Add(IncubatorCategory.None, "ScriptThrow", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption scriptValidationOption = Add(IncubatorCategory.None, "ScriptValidation", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption scriptValidationRunningOption = Add(IncubatorCategory.None, "ScriptValidationRunning", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption scSaveAsDscoOption = Add(IncubatorCategory.Scdoc, "ScSaveAsDsco", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption selectLaminarEdgeLoopsFirstOption = Add(IncubatorCategory.None, "SelectLaminarEdgeLoopsFirst", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption selectTangentAreaOption = Add(IncubatorCategory.None, "SelectTangentArea", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sessionUpdatedDataInDiscoBodyManagerOption = Add(IncubatorCategory.None, "SessionUpdatedDataInDiscoBodyManager", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption shareTopoGeometricOption = Add(IncubatorCategory.None, "ShareTopoGeometric", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption shareTopoOption = Add(IncubatorCategory.None, ShareTopologyText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption shareTopoWithFPQOption = Add(IncubatorCategory.None, "ShareTopoWithFPQ", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sheetMetalCutoutPatternsOption = Add(IncubatorCategory.SheetMetal, "SheetMetalCutoutPatterns", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sheetMetalGrayoutMoveHandleOption = Add(IncubatorCategory.SheetMetal, "SheetMetalGrayoutMoveHandle", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sheetMetalLinkedGeneralViewOption = Add(IncubatorCategory.SheetMetal, "SheetMetalLinkedGeneralView", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showCockpitOption = Add(IncubatorCategory.None, "ShowCockpit", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showConvertToExplodedViewOption = Add(IncubatorCategory.None, "ShowConvertToExplodedView", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showDihedralAngleFixOptionOption = Add(IncubatorCategory.None, "ShowDihedralAngleFixOption", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showDimensionReferencesMenuItemOption = Add(IncubatorCategory.None, "ShowDimensionReferencesMenuItem", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showErrorGeometryOption = Add(IncubatorCategory.None, "ShowErrorGeometry", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showFaceSweepCurvesOption = Add(IncubatorCategory.None, "ShowFaceSweepCurves", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showInterruptButtonOption = Add(IncubatorCategory.None, "ShowInterruptButton", IncubatorOptionType.Incubator, true);
        private static readonly IncubatorOption showMeshTabOption = Add(IncubatorCategory.None, "ShowMeshTab", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showOblaLio2018ThemeOption = Add(IncubatorCategory.None, "ShowOblaLio2018Theme", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showOffsetBaselinesInPullToolOption = Add(IncubatorCategory.None, "ShowOffsetBaselinesInPullTool", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showRemoteTasksOption = Add(IncubatorCategory.None, "ShowRemoteTasks", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showReverseEngineeringRibbonOption = Add(IncubatorCategory.None, "ShowReverseEngineeringRibbon", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showSegmentationOption = Add(IncubatorCategory.None, "ShowSegmentation", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showSrCockpitControlOption = Add(IncubatorCategory.None, "ShowSrCockpitControl", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showSrRingControlOption = Add(IncubatorCategory.None, "ShowSrRingControl", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption showValdanoLogoOption = Add(IncubatorCategory.None, "ShowValdanoLogo", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption shrinkwrapOption = Add(IncubatorCategory.None, "Shrinkwrap", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption smallFacesFPQOption = Add(IncubatorCategory.None, "SmallFacesFPQ", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption smallUnitsModelingOption = Add(IncubatorCategory.None, "SmallUnitsModeling", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption snippetRibbonTabOption = Add(IncubatorCategory.None, "SnippetRibbonTab", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption solidEquationOption = Add(IncubatorCategory.None, "SolidEquation", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sortProjectionOption = Add(IncubatorCategory.None, "Sort Projection", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption sortComponentsInSolveOrderOption = Add(IncubatorCategory.None, "SortComponentsInSolveOrder", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption specialResultsTabOption = Add(IncubatorCategory.None, "SpecialResultsTab", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption speosTreeSelectionBehaviorOption = Add(IncubatorCategory.Speos, "SpeosTreeSelectionBehavior", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption srAllowSurfaceBodiesOption = Add(IncubatorCategory.None, "SrAllowSurfaceBodies", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption srBcToggleActiveUIOption = Add(IncubatorCategory.None, "SrBcToggleActiveUI", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption srDeleteApolloDataWithNoMatchOption = Add(IncubatorCategory.None, "SrDeleteApolloDataWithNoMatch", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption storeAllBodiesInOneScdocPartOption = Add(IncubatorCategory.Scdoc, "StoreAllBodiesInOneScdocPart", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption subDCreateCompositFromTopoOptOption = Add(IncubatorCategory.None, "SubDCreateCompositFromTopoOpt", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption subdivisionSurfaceRibbonOption = Add(IncubatorCategory.None, "SubdivisionSurfaceRibbon", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption subdivisionSurfacesOption = Add(IncubatorCategory.None, "SubdivisionSurfaces", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption superSketcherOption = Add(IncubatorCategory.None, "SuperSketcher", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption supportMixedUnitTypeDesignsOption = Add(IncubatorCategory.None, "SupportMixedUnitTypeDesigns", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption teamcenterOption = Add(IncubatorCategory.ImportExport, "Teamcenter", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption traceDockingLayoutOption = Add(IncubatorCategory.Debug, "TraceDockingLayout", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption trumpfMarkOption = Add(IncubatorCategory.None, "TrumpfMark", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption uniqueDatumOption = Add(IncubatorCategory.None, "UniqueDatum", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption upselectMeshesOption = Add(IncubatorCategory.None, "UpselectMeshes", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useDirectWrapMappingOption = Add(IncubatorCategory.None, UseDirectWrapMappingText, IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useNewestKeyShotOption = Add(IncubatorCategory.None, "UseNewestKeyShot", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useNewRemeshOption = Add(IncubatorCategory.None, "UseNewRemesh", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useOldSubdivideOption = Add(IncubatorCategory.None, "UseOldSubdivide", IncubatorOptionType.LegacyBehavior);
        private static readonly IncubatorOption useOpenSubDivOption = Add(IncubatorCategory.None, "UseOpenSubDiv", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useOpenSubDivHistoryOption = Add(IncubatorCategory.None, "UseOpenSubDivHistory", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useOpenVDBForTopoOptOption = Add(IncubatorCategory.None, "UseOpenVDBForTopoOpt", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useOriginalSketchGroupOption = Add(IncubatorCategory.None, "UseOriginalSketchGroup", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useRegularizeInsteadOfRemeshOption = Add(IncubatorCategory.None, "UseRegularizeInsteadOfRemesh", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useSingleThreadedFaceterForExportOption = Add(IncubatorCategory.None, "UseSingleThreadedFaceterForExport", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useSoundEventsOption = Add(IncubatorCategory.None, "UseSoundEvents", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useToolkitToolOptionsOption = Add(IncubatorCategory.None, "UseToolkitToolOptions", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption useWPFToolOptionsOption = Add(IncubatorCategory.None, "UseWPFToolOptions", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoMarkOption = Add(IncubatorCategory.Valdano, "Valdano Mark", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoBackupNoteSelectionBoxOption = Add(IncubatorCategory.Valdano, "ValdanoBackupNoteSelectionBox", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoBendWrapperFixOption = Add(IncubatorCategory.Valdano, "ValdanoBendWrapperFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoCreatePlanarBodyFixOption = Add(IncubatorCategory.Valdano, "ValdanoCreatePlanarBodyFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoCustomObjectRenderingPerformanceOption = Add(IncubatorCategory.Valdano, "ValdanoCustomObjectRenderingPerformance", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoDebugOption = Add(IncubatorCategory.Valdano, "ValdanoDebug", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoDefaultNoteToolActivateOption = Add(IncubatorCategory.Valdano, "ValdanoDefaultNoteToolActivate", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoOldGroupTrackerOption = Add(IncubatorCategory.Valdano, "ValdanoOldGroupTracker", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoProjectionUndoFixOption = Add(IncubatorCategory.Valdano, "ValdanoProjectionUndoFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoPurgeDeletedLwcosOption = Add(IncubatorCategory.Valdano, "ValdanoPurgeDeletedLwcos", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoRibbonOption = Add(IncubatorCategory.Valdano, "ValdanoRibbon", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoRoundEdgesFixOption = Add(IncubatorCategory.Valdano, "ValdanoRoundEdgesFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoSpinFixOption = Add(IncubatorCategory.Valdano, "ValdanoSpinFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoUndoDeletedObjectFixOption = Add(IncubatorCategory.Valdano, "ValdanoUndoDeletedObjectFix", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption valdanoWrapThreadOverrideOption = Add(IncubatorCategory.Valdano, "ValdanoWrapThreadOverride", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption validateSelectionSortingOption = Add(IncubatorCategory.None, "ValidateSelectionSorting", IncubatorOptionType.DeveloperOption);
        private static readonly IncubatorOption variableMidsurfaceOption = Add(IncubatorCategory.None, "VariableMidsurface", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption vistaDialogsOption = Add(IncubatorCategory.None, "VistaDialogs", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption wpfOverlayRibbonOption = Add(IncubatorCategory.None, "WPFOverlayRibbon", IncubatorOptionType.Incubator);
        private static readonly IncubatorOption wrapPlanarCurvesOrderingOption = Add(IncubatorCategory.None, "WrapPlanarCurvesOrdering", IncubatorOptionType.Incubator);

        private IncubatorOptions()
        {
        }

        private static IncubatorOption Add(IncubatorCategory category, string name, IncubatorOptionType type, bool isChecked = false)
        {
            var option = new IncubatorOption(category, name, type, isChecked);
            options.Add(option);
            optionsByName.Add(name, option);
            return option;
        }

        /// <summary>
        /// Every option, in the order of the table (by name).
        /// </summary>
        public static ICollection<IncubatorOption> Options
        {
            get { return options.AsReadOnly(); }
        }

        public static IEnumerable<IncubatorOption> WalkOptions(IncubatorOptionType type)
        {
            return options.Where(option => option.Type == type);
        }

        /// <summary>
        /// The option of the name, or null when there is no such option.
        /// </summary>
        public static IncubatorOption GetOption(string name)
        {
            IncubatorOption option;
            if (name != null && optionsByName.TryGetValue(name, out option))
                return option;
            return null;
        }

        /// <summary>
        /// True when the named option is set; false for a name that is no option.
        /// </summary>
        public static bool Checked(string name)
        {
            IncubatorOption option = GetOption(name);
            return option != null && option.Checked;
        }

        /// <summary>
        /// Sets the named option; false when there is no option of that name.
        /// </summary>
        public bool SetOption(string name, bool value)
        {
            IncubatorOption option = GetOption(name);
            if (option == null)
                return false;
            option.Checked = value;
            return true;
        }

        /// <summary>
        /// Sets each option of a comma-separated list of names (from the command line or the
        /// environment) to the value, and marks it as set from a string. Names that are no option
        /// are traced and skipped.
        /// </summary>
        public void SetOptionsFromString(string optionsString, bool value)
        {
            if (string.IsNullOrEmpty(optionsString))
                return;
            foreach (string item in optionsString.Split(','))
            {
                string name = item.Trim();
                if (name.Length == 0)
                    continue;
                IncubatorOption option = GetOption(name);
                if (option == null)
                {
                    Trace.WriteLine("Unknown incubator option: " + name);
                    continue;
                }
                option.Checked = value;
                option.IsSetFromString = true;
            }
        }

        public bool CreateImplicitNotesForDimensionsImmediately { get { return createImplicitNotesForDimensionsImmediatelyOption.Checked; } set { createImplicitNotesForDimensionsImmediatelyOption.Checked = value; } }
        public bool PreserveTextAppearanceWhenChanging3DViewScale { get { return preserveTextAppearanceWhenChanging3DViewScaleOption.Checked; } set { preserveTextAppearanceWhenChanging3DViewScaleOption.Checked = value; } }
        public bool SortComponentsInSolveOrder { get { return sortComponentsInSolveOrderOption.Checked; } set { sortComponentsInSolveOrderOption.Checked = value; } }

        public static bool ACISForceAbort { get { return acisForceAbortOption.Checked; } set { acisForceAbortOption.Checked = value; } }
        public static bool ACISUseR21Faceter { get { return acisUseR21FaceterOption.Checked; } set { acisUseR21FaceterOption.Checked = value; } }
        public static bool AcisBasedPmiImporterOnParasolidBasedOblalio { get { return acisBasedPmiImporterOnParasolidBasedOblalioOption.Checked; } set { acisBasedPmiImporterOnParasolidBasedOblalioOption.Checked = value; } }
        public static bool AdvancedGroupEntitiesSelection { get { return advancedGroupEntitiesSelectionOption.Checked; } set { advancedGroupEntitiesSelectionOption.Checked = value; } }
        public static bool AdvancedParameters { get { return advancedParametersOption.Checked; } set { advancedParametersOption.Checked = value; } }
        public static bool AimEmbeddedMultiWindow { get { return aimEmbeddedMultiWindowOption.Checked; } set { aimEmbeddedMultiWindowOption.Checked = value; } }
        public static bool AimSpecialResults { get { return aimSpecialResultsOption.Checked; } set { aimSpecialResultsOption.Checked = value; } }
        public static bool AllowMultimodelDrawings { get { return allowMultimodelDrawingsOption.Checked; } set { allowMultimodelDrawingsOption.Checked = value; } }
        public static bool ApolloExperimentalFeatures { get { return apolloExperimentalFeaturesOption.Checked; } set { apolloExperimentalFeaturesOption.Checked = value; } }
        public static bool AutomotiveLicense { get { return automotiveLicenseOption.Checked; } set { automotiveLicenseOption.Checked = value; } }
        public static bool Backstage { get { return backstageOption.Checked; } set { backstageOption.Checked = value; } }
        public static bool BeamsEnabledForAIM { get { return beamsEnabledForAIMOption.Checked; } set { beamsEnabledForAIMOption.Checked = value; } }
        public static bool BendStepsUnfold { get { return bendStepsUnfoldOption.Checked; } set { bendStepsUnfoldOption.Checked = value; } }
        public static bool BlockingForIGA { get { return blockingForIGAOption.Checked; } set { blockingForIGAOption.Checked = value; } }
        public static bool BlockingLite { get { return blockingLiteOption.Checked; } set { blockingLiteOption.Checked = value; } }
        public static bool BlockingLog { get { return blockingLogOption.Checked; } set { blockingLogOption.Checked = value; } }
        public static bool BlockingNewQuadratic { get { return blockingNewQuadraticOption.Checked; } set { blockingNewQuadraticOption.Checked = value; } }
        public static bool BlockingNoASF { get { return blockingNoASFOption.Checked; } set { blockingNoASFOption.Checked = value; } }
        public static bool BlockingNoMassProp { get { return blockingNoMassPropOption.Checked; } set { blockingNoMassPropOption.Checked = value; } }
        public static bool BlockingPlus { get { return blockingPlusOption.Checked; } set { blockingPlusOption.Checked = value; } }
        public static bool BlockingRemoteServer { get { return blockingRemoteServerOption.Checked; } set { blockingRemoteServerOption.Checked = value; } }
        public static bool BlockingSaveHydraMesh { get { return blockingSaveHydraMeshOption.Checked; } set { blockingSaveHydraMeshOption.Checked = value; } }
        public static bool BlockingSaveResumeAsfMesh { get { return blockingSaveResumeAsfMeshOption.Checked; } set { blockingSaveResumeAsfMeshOption.Checked = value; } }
        public static bool CacheOptionsForm { get { return cacheOptionsFormOption.Checked; } set { cacheOptionsFormOption.Checked = value; } }
        public static bool CatiaV5CGRToTempFacetBodies { get { return catiaV5CGRToTempFacetBodiesOption.Checked; } set { catiaV5CGRToTempFacetBodiesOption.Checked = value; } }
        public static bool CheckBodiesOnEachComplete { get { return checkBodiesOnEachCompleteOption.Checked; } set { checkBodiesOnEachCompleteOption.Checked = value; } }
        public static bool ClearSelectionInTrueWhitespace { get { return clearSelectionInTrueWhitespaceOption.Checked; } set { clearSelectionInTrueWhitespaceOption.Checked = value; } }
        public static bool ClipPlaneNoOutline { get { return clipPlaneNoOutlineOption.Checked; } set { clipPlaneNoOutlineOption.Checked = value; } }
        public static bool CollectOnidleStatistics { get { return collectOnidleStatisticsOption.Checked; } set { collectOnidleStatisticsOption.Checked = value; } }
        public static bool ColorPreview { get { return colorPreviewOption.Checked; } set { colorPreviewOption.Checked = value; } }
        public static bool CondenseMoveSelection { get { return condenseMoveSelectionOption.Checked; } set { condenseMoveSelectionOption.Checked = value; } }
        public static bool ContactDetectionTools { get { return contactDetectionToolsOption.Checked; } set { contactDetectionToolsOption.Checked = value; } }
        public static bool CreateSupports { get { return createSupportsOption.Checked; } set { createSupportsOption.Checked = value; } }
        public static bool CreateTreeSupport { get { return createTreeSupportOption.Checked; } set { createTreeSupportOption.Checked = value; } }
        public static bool CreateTreeSupportBeams { get { return createTreeSupportBeamsOption.Checked; } set { createTreeSupportBeamsOption.Checked = value; } }
        public static bool CurveGroups { get { return curveGroupsOption.Checked; } set { curveGroupsOption.Checked = value; } }
        public static bool CurveGroupsDistinct { get { return curveGroupsDistinctOption.Checked; } set { curveGroupsDistinctOption.Checked = value; } }
        public static bool DebugCaptions { get { return debugCaptionsOption.Checked; } set { debugCaptionsOption.Checked = value; } }
        public static bool DebugModelSpaceNotesIn3D { get { return debugModelSpaceNotesIn3DOption.Checked; } set { debugModelSpaceNotesIn3DOption.Checked = value; } }
        public static bool DebugProgressBar { get { return debugProgressBarOption.Checked; } set { debugProgressBarOption.Checked = value; } }
        public static bool DebugSounds { get { return debugSoundsOption.Checked; } set { debugSoundsOption.Checked = value; } }
        public static bool DebugStatusMessageOccurrences { get { return debugStatusMessageOccurrencesOption.Checked; } set { debugStatusMessageOccurrencesOption.Checked = value; } }
        public static bool DisableRefacetOnOpen { get { return disableRefacetOnOpenOption.Checked; } set { disableRefacetOnOpenOption.Checked = value; } }
        public static bool DiscoBeams { get { return discoBeamsOption.Checked; } set { discoBeamsOption.Checked = value; } }
        public static bool DiscoComponentPerformanceFix { get { return discoComponentPerformanceFixOption.Checked; } set { discoComponentPerformanceFixOption.Checked = value; } }
        public static bool DiscoLoadDrawingSheets { get { return discoLoadDrawingSheetsOption.Checked; } set { discoLoadDrawingSheetsOption.Checked = value; } }
        public static bool DiscoMultipleWindows { get { return discoMultipleWindowsOption.Checked; } set { discoMultipleWindowsOption.Checked = value; } }
        public static bool DiscoShowMeasurementsTableInGraphics { get { return discoShowMeasurementsTableInGraphicsOption.Checked; } set { discoShowMeasurementsTableInGraphicsOption.Checked = value; } }
        public static bool DiscoSkipUnitMixedDocumentCheck { get { return discoSkipUnitMixedDocumentCheckOption.Checked; } set { discoSkipUnitMixedDocumentCheckOption.Checked = value; } }
        public static bool DiscoSmallUnits { get { return discoSmallUnitsOption.Checked; } set { discoSmallUnitsOption.Checked = value; } }
        public static bool DiscoveryWelcome { get { return discoveryWelcomeOption.Checked; } set { discoveryWelcomeOption.Checked = value; } }
        public static bool DoOnIdleForEveryJournalStep { get { return doOnIdleForEveryJournalStepOption.Checked; } set { doOnIdleForEveryJournalStepOption.Checked = value; } }
        public static bool DrawingViewsToExternalModels { get { return drawingViewsToExternalModelsOption.Checked; } set { drawingViewsToExternalModelsOption.Checked = value; } }
        public static bool EBOMTransfer { get { return ebomTransferOption.Checked; } set { ebomTransferOption.Checked = value; } }
        public static bool EchoClipboardToLogFile { get { return echoClipboardToLogFileOption.Checked; } set { echoClipboardToLogFileOption.Checked = value; } }
        public static bool EchoJournalToLogFile { get { return echoJournalToLogFileOption.Checked; } set { echoJournalToLogFileOption.Checked = value; } }
        public static bool EdgeCurveOrientation { get { return edgeCurveOrientationOption.Checked; } set { edgeCurveOrientationOption.Checked = value; } }
        public static bool EnableApolloAdaptiveGrid { get { return enableApolloAdaptiveGridOption.Checked; } set { enableApolloAdaptiveGridOption.Checked = value; } }
        public static bool EnableApolloFidelityMultiplier { get { return enableApolloFidelityMultiplierOption.Checked; } set { enableApolloFidelityMultiplierOption.Checked = value; } }
        public static bool EnableChamferStop { get { return enableChamferStopOption.Checked; } set { enableChamferStopOption.Checked = value; } }
        public static bool EnableFrictionlessSupport { get { return enableFrictionlessSupportOption.Checked; } set { enableFrictionlessSupportOption.Checked = value; } }
        public static bool EnableStrideBackToLightweight { get { return enableStrideBackToLightweightOption.Checked; } set { enableStrideBackToLightweightOption.Checked = value; } }
        public static bool EnableStrideForceHealOn { get { return enableStrideForceHealOnOption.Checked; } set { enableStrideForceHealOnOption.Checked = value; } }
        public static bool EnableStrideHWHeartbeat { get { return enableStrideHWHeartbeatOption.Checked; } set { enableStrideHWHeartbeatOption.Checked = value; } }
        public static bool EnableSymbolNesting { get { return enableSymbolNestingOption.Checked; } set { enableSymbolNestingOption.Checked = value; } }
        public static bool ExportStepFileName { get { return exportStepFileNameOption.Checked; } set { exportStepFileNameOption.Checked = value; } }
        public static bool ExportUniqueAssemblyGeometryPartNames { get { return exportUniqueAssemblyGeometryPartNamesOption.Checked; } set { exportUniqueAssemblyGeometryPartNamesOption.Checked = value; } }
        public static bool ExtremeUnitsModeling { get { return extremeUnitsModelingOption.Checked; } set { extremeUnitsModelingOption.Checked = value; } }
        public static bool FacetsEnabledForAIM { get { return facetsEnabledForAIMOption.Checked; } set { facetsEnabledForAIMOption.Checked = value; } }
        public static bool FindSliverAppendage { get { return findSliverAppendageOption.Checked; } set { findSliverAppendageOption.Checked = value; } }
        public static bool FixDatabase { get { return fixDatabaseOption.Checked; } set { fixDatabaseOption.Checked = value; } }
        public static bool FlattenComplexFormUsingAcisWarp { get { return flattenComplexFormUsingAcisWarpOption.Checked; } set { flattenComplexFormUsingAcisWarpOption.Checked = value; } }
        public static bool FlawedTopology { get { return flawedTopologyOption.Checked; } set { flawedTopologyOption.Checked = value; } }
        public static bool ForceLatestSuperSketcher { get { return forceLatestSuperSketcherOption.Checked; } set { forceLatestSuperSketcherOption.Checked = value; } }
        public static bool ForceLegacyShareTopo { get { return forceLegacyShareTopoOption.Checked; } set { forceLegacyShareTopoOption.Checked = value; } }
        public static bool ForceNewSurfaceWithPull { get { return forceNewSurfaceWithPullOption.Checked; } set { forceNewSurfaceWithPullOption.Checked = value; } }
        public static bool GDTMadCap { get { return gdtMadCapOption.Checked; } set { gdtMadCapOption.Checked = value; } }
        public static bool GDTTools { get { return gdtToolsOption.Checked; } set { gdtToolsOption.Checked = value; } }
        public static bool GenACISFilesForRoundRemovalAlways { get { return genACISFilesForRoundRemovalAlwaysOption.Checked; } set { genACISFilesForRoundRemovalAlwaysOption.Checked = value; } }
        public static bool GenACISFilesForRoundRemovalOnFailure { get { return genACISFilesForRoundRemovalOnFailureOption.Checked; } set { genACISFilesForRoundRemovalOnFailureOption.Checked = value; } }
        public static bool GenACISFilesForSimplifyFacesFailure { get { return genACISFilesForSimplifyFacesFailureOption.Checked; } set { genACISFilesForSimplifyFacesFailureOption.Checked = value; } }
        public static bool GenIOPTranslatorTempFiles { get { return genIOPTranslatorTempFilesOption.Checked; } set { genIOPTranslatorTempFilesOption.Checked = value; } }
        public static bool HeavyweightSheetMetal { get { return heavyweightSheetMetalOption.Checked; } set { heavyweightSheetMetalOption.Checked = value; } }
        public static bool HideToolguideOutlines { get { return hideToolguideOutlinesOption.Checked; } set { hideToolguideOutlinesOption.Checked = value; } }
        public static bool HydraClipPlaneDragUpdate { get { return hydraClipPlaneDragUpdateOption.Checked; } set { hydraClipPlaneDragUpdateOption.Checked = value; } }
        public static bool IOPCatiaPMIImport { get { return iopCatiaPMIImportOption.Checked; } set { iopCatiaPMIImportOption.Checked = value; } }
        public static bool IcepakTools { get { return icepakToolsOption.Checked; } set { icepakToolsOption.Checked = value; } }
        public static bool IdealRoundRemoval { get { return idealRoundRemovalOption.Checked; } set { idealRoundRemovalOption.Checked = value; } }
        public static bool ImportUsingUnscaledResabs { get { return importUsingUnscaledResabsOption.Checked; } set { importUsingUnscaledResabsOption.Checked = value; } }
        public static bool IopDisablePNAMEImport { get { return iopDisablePNAMEImportOption.Checked; } set { iopDisablePNAMEImportOption.Checked = value; } }
        public static bool IsoThreadDisplayWithBooleans { get { return isoThreadDisplayWithBooleansOption.Checked; } set { isoThreadDisplayWithBooleansOption.Checked = value; } }
        public static bool LatticeTool { get { return latticeToolOption.Checked; } set { latticeToolOption.Checked = value; } }
        public static bool LoadDataFromTopoOpt { get { return loadDataFromTopoOptOption.Checked; } set { loadDataFromTopoOptOption.Checked = value; } }
        public static bool ManufacturingOrientBody { get { return manufacturingOrientBodyOption.Checked; } set { manufacturingOrientBodyOption.Checked = value; } }
        public static bool MelmedexAutoMeshing { get { return melmedexAutoMeshingOption.Checked; } set { melmedexAutoMeshingOption.Checked = value; } }
        public static bool MelmedexMapdlSolver { get { return melmedexMapdlSolverOption.Checked; } set { melmedexMapdlSolverOption.Checked = value; } }
        public static bool MelmedexMatchTool { get { return melmedexMatchToolOption.Checked; } set { melmedexMatchToolOption.Checked = value; } }
        public static bool MelmedexMeshingIntegration { get { return melmedexMeshingIntegrationOption.Checked; } set { melmedexMeshingIntegrationOption.Checked = value; } }
        public static bool MelmedexMeshingIntegrationDelayedLoad { get { return melmedexMeshingIntegrationDelayedLoadOption.Checked; } set { melmedexMeshingIntegrationDelayedLoadOption.Checked = value; } }
        public static bool MelmedexMeshingIntegrationHideTree { get { return melmedexMeshingIntegrationHideTreeOption.Checked; } set { melmedexMeshingIntegrationHideTreeOption.Checked = value; } }
        public static bool MelmedexMeshingTestTools { get { return melmedexMeshingTestToolsOption.Checked; } set { melmedexMeshingTestToolsOption.Checked = value; } }
        public static bool MelmedexModelingIntegration { get { return melmedexModelingIntegrationOption.Checked; } set { melmedexModelingIntegrationOption.Checked = value; } }
        public static bool MelmedexModelingIntegrationDelayedLoad { get { return melmedexModelingIntegrationDelayedLoadOption.Checked; } set { melmedexModelingIntegrationDelayedLoadOption.Checked = value; } }
        public static bool MeshClearance { get { return meshClearanceOption.Checked; } set { meshClearanceOption.Checked = value; } }
        public static bool MeshConvertACISGlobal { get { return meshConvertACISGlobalOption.Checked; } set { meshConvertACISGlobalOption.Checked = value; } }
        public static bool MeshLoops { get { return meshLoopsOption.Checked; } set { meshLoopsOption.Checked = value; } }
        public static bool MeshOffset { get { return meshOffsetOption.Checked; } set { meshOffsetOption.Checked = value; } }
        public static bool MeshSkinningByFlattening { get { return meshSkinningByFlatteningOption.Checked; } set { meshSkinningByFlatteningOption.Checked = value; } }
        public static bool Meshing150 { get { return meshing150Option.Checked; } set { meshing150Option.Checked = value; } }
        public static bool MouseSpeedVsHighlight { get { return mouseSpeedVsHighlightOption.Checked; } set { mouseSpeedVsHighlightOption.Checked = value; } }
        public static bool MouseWheelSpinsForms { get { return mouseWheelSpinsFormsOption.Checked; } set { mouseWheelSpinsFormsOption.Checked = value; } }
        public static bool MoveComponentInsteadOfBody { get { return moveComponentInsteadOfBodyOption.Checked; } set { moveComponentInsteadOfBodyOption.Checked = value; } }
        public static bool NewAssemblySave { get { return newAssemblySaveOption.Checked; } set { newAssemblySaveOption.Checked = value; } }
        public static bool NewConstantRound { get { return newConstantRoundOption.Checked; } set { newConstantRoundOption.Checked = value; } }
        public static bool NewLicenseButton { get { return newLicenseButtonOption.Checked; } set { newLicenseButtonOption.Checked = value; } }
        public static bool NewProjectLinesOnBody { get { return newProjectLinesOnBodyOption.Checked; } set { newProjectLinesOnBodyOption.Checked = value; } }
        public static bool NewVarRound { get { return newVarRoundOption.Checked; } set { newVarRoundOption.Checked = value; } }
        public static bool NoHitTestOnMouseMove { get { return noHitTestOnMouseMoveOption.Checked; } set { noHitTestOnMouseMoveOption.Checked = value; } }
        public static bool NoInteropHealing { get { return noInteropHealingOption.Checked; } set { noInteropHealingOption.Checked = value; } }
        public static bool OldMeshPrimitiveHitTest { get { return oldMeshPrimitiveHitTestOption.Checked; } set { oldMeshPrimitiveHitTestOption.Checked = value; } }
        public static bool OldWrapPlanarCurves { get { return oldWrapPlanarCurvesOption.Checked; } set { oldWrapPlanarCurvesOption.Checked = value; } }
        public static bool ParasolidBodyShopChecker { get { return parasolidBodyShopCheckerOption.Checked; } set { parasolidBodyShopCheckerOption.Checked = value; } }
        public static bool PartialUnfold { get { return partialUnfoldOption.Checked; } set { partialUnfoldOption.Checked = value; } }
        public static bool PatternFormsAsObjects { get { return patternFormsAsObjectsOption.Checked; } set { patternFormsAsObjectsOption.Checked = value; } }
        public static bool PreserveTemporaryTranslatorFiles { get { return preserveTemporaryTranslatorFilesOption.Checked; } set { preserveTemporaryTranslatorFilesOption.Checked = value; } }
        public static bool PreserveZDepth { get { return preserveZDepthOption.Checked; } set { preserveZDepthOption.Checked = value; } }
        public static bool PrintCurves { get { return printCurvesOption.Checked; } set { printCurvesOption.Checked = value; } }
        public static bool PullWithoutRBI { get { return pullWithoutRBIOption.Checked; } set { pullWithoutRBIOption.Checked = value; } }
        public static bool RecoverEdgeIds { get { return recoverEdgeIdsOption.Checked; } set { recoverEdgeIdsOption.Checked = value; } }
        public static bool RenderCalcPolygonPoints { get { return renderCalcPolygonPointsOption.Checked; } set { renderCalcPolygonPointsOption.Checked = value; } }
        public static bool ReorderSceneGraph { get { return reorderSceneGraphOption.Checked; } set { reorderSceneGraphOption.Checked = value; } }
        public static bool Ribbon3DPrinting { get { return ribbon3DPrintingOption.Checked; } set { ribbon3DPrintingOption.Checked = value; } }
        public static bool RibbonManufacturing { get { return ribbonManufacturingOption.Checked; } set { ribbonManufacturingOption.Checked = value; } }
        public static bool SaveDataFromTopoOpt { get { return saveDataFromTopoOptOption.Checked; } set { saveDataFromTopoOptOption.Checked = value; } }
        public static bool SaveScgx { get { return saveScgxOption.Checked; } set { saveScgxOption.Checked = value; } }
        public static bool ScSaveAsDsco { get { return scSaveAsDscoOption.Checked; } set { scSaveAsDscoOption.Checked = value; } }
        public static bool ScaffoldingAttributes { get { return scaffoldingAttributesOption.Checked; } set { scaffoldingAttributesOption.Checked = value; } }
        public static bool ScaleImagesUsingDpiInfo { get { return scaleImagesUsingDpiInfoOption.Checked; } set { scaleImagesUsingDpiInfoOption.Checked = value; } }
        public static bool ScdocConvertMT { get { return scdocConvertMTOption.Checked; } set { scdocConvertMTOption.Checked = value; } }
        public static bool ScdocRecoveryMode { get { return scdocRecoveryModeOption.Checked; } set { scdocRecoveryModeOption.Checked = value; } }
        public static bool ScriptFastStart { get { return scriptFastStartOption.Checked; } set { scriptFastStartOption.Checked = value; } }
        public static bool ScriptThrow { get { return scriptThrowOption.Checked; } set { scriptThrowOption.Checked = value; } }
        public static bool ScriptValidation { get { return scriptValidationOption.Checked; } set { scriptValidationOption.Checked = value; } }
        public static bool ScriptValidationRunning { get { return scriptValidationRunningOption.Checked; } set { scriptValidationRunningOption.Checked = value; } }
        public static bool SelectLaminarEdgeLoopsFirst { get { return selectLaminarEdgeLoopsFirstOption.Checked; } set { selectLaminarEdgeLoopsFirstOption.Checked = value; } }
        public static bool SelectTangentArea { get { return selectTangentAreaOption.Checked; } set { selectTangentAreaOption.Checked = value; } }
        public static bool SessionUpdatedDataInDiscoBodyManager { get { return sessionUpdatedDataInDiscoBodyManagerOption.Checked; } set { sessionUpdatedDataInDiscoBodyManagerOption.Checked = value; } }
        public static bool ShareTopo { get { return shareTopoOption.Checked; } set { shareTopoOption.Checked = value; } }
        public static bool ShareTopoGeometric { get { return shareTopoGeometricOption.Checked; } set { shareTopoGeometricOption.Checked = value; } }
        public static bool ShareTopoWithFPQ { get { return shareTopoWithFPQOption.Checked; } set { shareTopoWithFPQOption.Checked = value; } }
        public static bool SheetMetalCutoutPatterns { get { return sheetMetalCutoutPatternsOption.Checked; } set { sheetMetalCutoutPatternsOption.Checked = value; } }
        public static bool SheetMetalGrayoutMoveHandle { get { return sheetMetalGrayoutMoveHandleOption.Checked; } set { sheetMetalGrayoutMoveHandleOption.Checked = value; } }
        public static bool SheetMetalLinkedGeneralView { get { return sheetMetalLinkedGeneralViewOption.Checked; } set { sheetMetalLinkedGeneralViewOption.Checked = value; } }
        public static bool ShowCockpit { get { return showCockpitOption.Checked; } set { showCockpitOption.Checked = value; } }
        public static bool ShowConvertToExplodedView { get { return showConvertToExplodedViewOption.Checked; } set { showConvertToExplodedViewOption.Checked = value; } }
        public static bool ShowDihedralAngleFixOption { get { return showDihedralAngleFixOptionOption.Checked; } set { showDihedralAngleFixOptionOption.Checked = value; } }
        public static bool ShowDimensionReferencesMenuItem { get { return showDimensionReferencesMenuItemOption.Checked; } set { showDimensionReferencesMenuItemOption.Checked = value; } }
        public static bool ShowErrorGeometry { get { return showErrorGeometryOption.Checked; } set { showErrorGeometryOption.Checked = value; } }
        public static bool ShowFaceSweepCurves { get { return showFaceSweepCurvesOption.Checked; } set { showFaceSweepCurvesOption.Checked = value; } }
        public static bool ShowInterruptButton { get { return showInterruptButtonOption.Checked; } set { showInterruptButtonOption.Checked = value; } }
        public static bool ShowMeshTab { get { return showMeshTabOption.Checked; } set { showMeshTabOption.Checked = value; } }
        public static bool ShowOblaLio2018Theme { get { return showOblaLio2018ThemeOption.Checked; } set { showOblaLio2018ThemeOption.Checked = value; } }
        public static bool ShowOffsetBaselinesInPullTool { get { return showOffsetBaselinesInPullToolOption.Checked; } set { showOffsetBaselinesInPullToolOption.Checked = value; } }
        public static bool ShowRemoteTasks { get { return showRemoteTasksOption.Checked; } set { showRemoteTasksOption.Checked = value; } }
        public static bool ShowReverseEngineeringRibbon { get { return showReverseEngineeringRibbonOption.Checked; } set { showReverseEngineeringRibbonOption.Checked = value; } }
        public static bool ShowSegmentation { get { return showSegmentationOption.Checked; } set { showSegmentationOption.Checked = value; } }
        public static bool ShowSrCockpitControl { get { return showSrCockpitControlOption.Checked; } set { showSrCockpitControlOption.Checked = value; } }
        public static bool ShowSrRingControl { get { return showSrRingControlOption.Checked; } set { showSrRingControlOption.Checked = value; } }
        public static bool ShowValdanoLogo { get { return showValdanoLogoOption.Checked; } set { showValdanoLogoOption.Checked = value; } }
        public static bool Shrinkwrap { get { return shrinkwrapOption.Checked; } set { shrinkwrapOption.Checked = value; } }
        public static bool SmallFacesFPQ { get { return smallFacesFPQOption.Checked; } set { smallFacesFPQOption.Checked = value; } }
        public static bool SmallUnitsModeling { get { return smallUnitsModelingOption.Checked; } set { smallUnitsModelingOption.Checked = value; } }
        public static bool SnippetRibbonTab { get { return snippetRibbonTabOption.Checked; } set { snippetRibbonTabOption.Checked = value; } }
        public static bool SolidEquation { get { return solidEquationOption.Checked; } set { solidEquationOption.Checked = value; } }
        public static bool SortProjection { get { return sortProjectionOption.Checked; } set { sortProjectionOption.Checked = value; } }
        public static bool SpecialResultsTab { get { return specialResultsTabOption.Checked; } set { specialResultsTabOption.Checked = value; } }
        public static bool SpeosTreeSelectionBehavior { get { return speosTreeSelectionBehaviorOption.Checked; } set { speosTreeSelectionBehaviorOption.Checked = value; } }
        public static bool SrAllowSurfaceBodies { get { return srAllowSurfaceBodiesOption.Checked; } set { srAllowSurfaceBodiesOption.Checked = value; } }
        public static bool SrBcToggleActiveUI { get { return srBcToggleActiveUIOption.Checked; } set { srBcToggleActiveUIOption.Checked = value; } }
        public static bool SrDeleteApolloDataWithNoMatch { get { return srDeleteApolloDataWithNoMatchOption.Checked; } set { srDeleteApolloDataWithNoMatchOption.Checked = value; } }
        public static bool StoreAllBodiesInOneScdocPart { get { return storeAllBodiesInOneScdocPartOption.Checked; } set { storeAllBodiesInOneScdocPartOption.Checked = value; } }
        public static bool SubDCreateCompositFromTopoOpt { get { return subDCreateCompositFromTopoOptOption.Checked; } set { subDCreateCompositFromTopoOptOption.Checked = value; } }
        public static bool SubdivisionSurfaceRibbon { get { return subdivisionSurfaceRibbonOption.Checked; } set { subdivisionSurfaceRibbonOption.Checked = value; } }
        public static bool SubdivisionSurfaces { get { return subdivisionSurfacesOption.Checked; } set { subdivisionSurfacesOption.Checked = value; } }
        public static bool SuperSketcher { get { return superSketcherOption.Checked; } set { superSketcherOption.Checked = value; } }
        public static bool SupportMixedUnitTypeDesigns { get { return supportMixedUnitTypeDesignsOption.Checked; } set { supportMixedUnitTypeDesignsOption.Checked = value; } }
        public static bool Teamcenter { get { return teamcenterOption.Checked; } set { teamcenterOption.Checked = value; } }
        public static bool TraceDockingLayout { get { return traceDockingLayoutOption.Checked; } set { traceDockingLayoutOption.Checked = value; } }
        public static bool TrumpfMark { get { return trumpfMarkOption.Checked; } set { trumpfMarkOption.Checked = value; } }
        public static bool UniqueDatum { get { return uniqueDatumOption.Checked; } set { uniqueDatumOption.Checked = value; } }
        public static bool UpselectMeshes { get { return upselectMeshesOption.Checked; } set { upselectMeshesOption.Checked = value; } }
        public static bool UseDirectWrapMapping { get { return useDirectWrapMappingOption.Checked; } set { useDirectWrapMappingOption.Checked = value; } }
        public static bool UseNewestKeyShot { get { return useNewestKeyShotOption.Checked; } set { useNewestKeyShotOption.Checked = value; } }
        public static bool UseNewRemesh { get { return useNewRemeshOption.Checked; } set { useNewRemeshOption.Checked = value; } }
        public static bool UseOldSubdivide { get { return useOldSubdivideOption.Checked; } set { useOldSubdivideOption.Checked = value; } }
        public static bool UseOpenSubDiv { get { return useOpenSubDivOption.Checked; } set { useOpenSubDivOption.Checked = value; } }
        public static bool UseOpenSubDivHistory { get { return useOpenSubDivHistoryOption.Checked; } set { useOpenSubDivHistoryOption.Checked = value; } }
        public static bool UseOpenVDBForTopoOpt { get { return useOpenVDBForTopoOptOption.Checked; } set { useOpenVDBForTopoOptOption.Checked = value; } }
        public static bool UseOriginalSketchGroup { get { return useOriginalSketchGroupOption.Checked; } set { useOriginalSketchGroupOption.Checked = value; } }
        public static bool UseRegularizeInsteadOfRemesh { get { return useRegularizeInsteadOfRemeshOption.Checked; } set { useRegularizeInsteadOfRemeshOption.Checked = value; } }
        public static bool UseSingleThreadedFaceterForExport { get { return useSingleThreadedFaceterForExportOption.Checked; } set { useSingleThreadedFaceterForExportOption.Checked = value; } }
        public static bool UseSoundEvents { get { return useSoundEventsOption.Checked; } set { useSoundEventsOption.Checked = value; } }
        public static bool UseToolkitToolOptions { get { return useToolkitToolOptionsOption.Checked; } set { useToolkitToolOptionsOption.Checked = value; } }
        public static bool UseWPFToolOptions { get { return useWPFToolOptionsOption.Checked; } set { useWPFToolOptionsOption.Checked = value; } }
        public static bool ValdanoBackupNoteSelectionBox { get { return valdanoBackupNoteSelectionBoxOption.Checked; } set { valdanoBackupNoteSelectionBoxOption.Checked = value; } }
        public static bool ValdanoBendWrapperFix { get { return valdanoBendWrapperFixOption.Checked; } set { valdanoBendWrapperFixOption.Checked = value; } }
        public static bool ValdanoCreatePlanarBodyFix { get { return valdanoCreatePlanarBodyFixOption.Checked; } set { valdanoCreatePlanarBodyFixOption.Checked = value; } }
        public static bool ValdanoCustomObjectRenderingPerformance { get { return valdanoCustomObjectRenderingPerformanceOption.Checked; } set { valdanoCustomObjectRenderingPerformanceOption.Checked = value; } }
        public static bool ValdanoDebug { get { return valdanoDebugOption.Checked; } set { valdanoDebugOption.Checked = value; } }
        public static bool ValdanoDefaultNoteToolActivate { get { return valdanoDefaultNoteToolActivateOption.Checked; } set { valdanoDefaultNoteToolActivateOption.Checked = value; } }
        public static bool ValdanoMark { get { return valdanoMarkOption.Checked; } set { valdanoMarkOption.Checked = value; } }
        public static bool ValdanoOldGroupTracker { get { return valdanoOldGroupTrackerOption.Checked; } set { valdanoOldGroupTrackerOption.Checked = value; } }
        public static bool ValdanoProjectionUndoFix { get { return valdanoProjectionUndoFixOption.Checked; } set { valdanoProjectionUndoFixOption.Checked = value; } }
        public static bool ValdanoPurgeDeletedLwcos { get { return valdanoPurgeDeletedLwcosOption.Checked; } set { valdanoPurgeDeletedLwcosOption.Checked = value; } }
        public static bool ValdanoRibbon { get { return valdanoRibbonOption.Checked; } set { valdanoRibbonOption.Checked = value; } }
        public static bool ValdanoRoundEdgesFix { get { return valdanoRoundEdgesFixOption.Checked; } set { valdanoRoundEdgesFixOption.Checked = value; } }
        public static bool ValdanoSpinFix { get { return valdanoSpinFixOption.Checked; } set { valdanoSpinFixOption.Checked = value; } }
        public static bool ValdanoUndoDeletedObjectFix { get { return valdanoUndoDeletedObjectFixOption.Checked; } set { valdanoUndoDeletedObjectFixOption.Checked = value; } }
        public static bool ValdanoWrapThreadOverride { get { return valdanoWrapThreadOverrideOption.Checked; } set { valdanoWrapThreadOverrideOption.Checked = value; } }
        public static bool ValidateSelectionSorting { get { return validateSelectionSortingOption.Checked; } set { validateSelectionSortingOption.Checked = value; } }
        public static bool VariableMidsurface { get { return variableMidsurfaceOption.Checked; } set { variableMidsurfaceOption.Checked = value; } }
        public static bool VistaDialogs { get { return vistaDialogsOption.Checked; } set { vistaDialogsOption.Checked = value; } }
        public static bool WPFOverlayRibbon { get { return wpfOverlayRibbonOption.Checked; } set { wpfOverlayRibbonOption.Checked = value; } }
        public static bool WrapPlanarCurvesOrdering { get { return wrapPlanarCurvesOrderingOption.Checked; } set { wrapPlanarCurvesOrderingOption.Checked = value; } }
    }
}
