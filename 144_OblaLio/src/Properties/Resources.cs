/*
 * Exposes localized strings as static read-only properties, each of which asks ResourceManager for
 * the entry whose key is spelled the same as the property and passes resourceCulture as the lookup
 * culture. Nothing is cached in these getters. Every read does a fresh lookup, so a change to
 * resourceCulture, or to the current UI culture when resourceCulture is null, shows up on the next
 * access. The properties share no state except those two members, do not depend on one another and
 * need no call order.
 */
namespace OblaLio.Properties {
    
    internal partial class Resources {
        
        /// <summary>
        /// The property has no backing field. The getter's only work is the lookup below, so there
        /// is nothing to set up or reset. Reading it early just uses whatever resourceCulture holds
        /// at that moment.
        /// </summary>
        internal static string MeshBackFaceDisabled {
            get {
                // With resourceCulture null, GetString searches under the current thread's UI
                // culture. With a specific culture it tries that culture, then its parent
                // cultures, then the neutral resources. It returns null if the name is in none of
                // them, and throws MissingManifestResourceException only when no resource set can
                // be located at all.
                return ResourceManager.GetString("MeshBackFaceDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// The enabled and disabled texts are two unrelated entries, and neither is derived from
        /// the other. A caller that shows the current state must read the property that matches
        /// that state each time the state changes.
        /// </summary>
        internal static string MeshBackFaceEnabled {
            get {
                return ResourceManager.GetString("MeshBackFaceEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller that stores this string keeps the text of the culture that was active when it
        /// read the property. Only a fresh read picks up a culture change made later.
        /// </summary>
        internal static string MeshConvertOptionsTitle {
            get {
                return ResourceManager.GetString("MeshConvertOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the SharpAngle and Vertices keys below share a prefix, but the manager
        /// matches whole keys only. Each one needs its own entry, and no prefix search or grouping
        /// happens here.
        /// </summary>
        internal static string MeshCurvatureOptionsEdgesLabel {
            get {
                return ResourceManager.GetString("MeshCurvatureOptionsEdgesLabel", resourceCulture);
            }
        }
        
        internal static string MeshCurvatureOptionsSharpAngleLabel {
            get {
                return ResourceManager.GetString("MeshCurvatureOptionsSharpAngleLabel", resourceCulture);
            }
        }
        
        internal static string MeshCurvatureOptionsVerticesLabel {
            get {
                return ResourceManager.GetString("MeshCurvatureOptionsVerticesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this class, this one returns null for a missing entry rather than
        /// an empty string. Code that concatenates or measures the result must allow for null.
        /// </summary>
        internal static string MeshDetachOptionsTitle {
            get {
                return ResourceManager.GetString("MeshDetachOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshDeviationOptionsTitle {
            get {
                return ResourceManager.GetString("MeshDeviationOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group label and MeshVertexCurvatureOptionsGroupLabel further down are looked up on
        /// their own. The order in which the properties are declared has no effect on lookup or on
        /// how callers arrange the texts.
        /// </summary>
        internal static string MeshEdgeCurvatureOptionsGroupLabel {
            get {
                return ResourceManager.GetString("MeshEdgeCurvatureOptionsGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The pause and play labels are separate keys, with no state here linking them. A button
        /// that switches between them must read the other property when it changes mode.
        /// </summary>
        internal static string MesherPauseButton {
            get {
                return ResourceManager.GetString("MesherPauseButton", resourceCulture);
            }
        }
        
        internal static string MesherPlayButton {
            get {
                return ResourceManager.GetString("MesherPlayButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// All getters read the same resourceCulture member. Changing it switches every property at
        /// once, and no single property can keep a different culture through this call.
        /// </summary>
        internal static string MeshExportOptionsTitle {
            get {
                return ResourceManager.GetString("MeshExportOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshFillHoles {
            get {
                return ResourceManager.GetString("MeshFillHoles", resourceCulture);
            }
        }
        
        internal static string MeshFitCurvesSettingsOptionsPanelGroupLabel {
            get {
                return ResourceManager.GetString("MeshFitCurvesSettingsOptionsPanelGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The hint and the label for the fit tolerance are distinct entries. Editing one leaves
        /// the other untouched, and both keys must stay exactly as written here.
        /// </summary>
        internal static string MeshFitCurvesToleranceHint {
            get {
                return ResourceManager.GetString("MeshFitCurvesToleranceHint", resourceCulture);
            }
        }
        
        internal static string MeshFitCurvesToleranceLabel {
            get {
                return ResourceManager.GetString("MeshFitCurvesToleranceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter neither throws nor logs on its own. If the entry is missing, the value is
        /// null, so code that builds an error or message from it should expect that case.
        /// </summary>
        internal static string MeshFitSplineError {
            get {
                return ResourceManager.GetString("MeshFitSplineError", resourceCulture);
            }
        }
        
        /// <summary>
        /// MeshFixSharpsToolOptions has four keys here (Convexity, Find, Header and MaxAngle), and
        /// each resolves independently. A culture that lacks only some of them falls back for those
        /// alone and still gets its own text for the rest.
        /// </summary>
        internal static string MeshFixSharpsToolOptionsConvexityLabel {
            get {
                return ResourceManager.GetString("MeshFixSharpsToolOptionsConvexityLabel", resourceCulture);
            }
        }
        
        internal static string MeshFixSharpsToolOptionsFindLabel {
            get {
                return ResourceManager.GetString("MeshFixSharpsToolOptionsFindLabel", resourceCulture);
            }
        }
        
        internal static string MeshFixSharpsToolOptionsHeaderText {
            get {
                return ResourceManager.GetString("MeshFixSharpsToolOptionsHeaderText", resourceCulture);
            }
        }
        
        internal static string MeshFixSharpsToolOptionsMaxAngleLabel {
            get {
                return ResourceManager.GetString("MeshFixSharpsToolOptionsMaxAngleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read costs a dictionary lookup in the manager, not a stored field access. Code that
        /// reads it in a tight loop pays that cost on every pass, while caching the value outside
        /// gives up the live culture switch.
        /// </summary>
        internal static string MeshHasFoldovers {
            get {
                return ResourceManager.GetString("MeshHasFoldovers", resourceCulture);
            }
        }
        
        internal static string MeshHolesOptionsTitle {
            get {
                return ResourceManager.GetString("MeshHolesOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshInfillConformLatticeToBounds {
            get {
                return ResourceManager.GetString("MeshInfillConformLatticeToBounds", resourceCulture);
            }
        }
        
        /// <summary>
        /// The nine MeshingAddMeshToolOptionDecomposition keys run from Aggressive through
        /// ThinSweep, and each returns its own entry. Any list built from them takes its order and
        /// its mapping to option values from the caller, not from this class.
        /// </summary>
        internal static string MeshingAddMeshToolOptionDecompositionAggressive {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionAggressive", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionBlockingAutomatic {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionBlockingAutomatic", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionBoundingBox {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionBoundingBox", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionCartesian {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionCartesian", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionFree {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionFree", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionLoad {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionLoad", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the bare None key further down are different entries. Localizing one does
        /// not change the other, even if a caller shows both in the same place.
        /// </summary>
        internal static string MeshingAddMeshToolOptionDecompositionNone {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionNone", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionStandard {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionStandard", resourceCulture);
            }
        }
        
        internal static string MeshingAddMeshToolOptionDecompositionThinSweep {
            get {
                return ResourceManager.GetString("MeshingAddMeshToolOptionDecompositionThinSweep", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title and header keys such as this one are ordinary string entries to the manager.
        /// Nothing in the getter treats them differently from labels or messages.
        /// </summary>
        internal static string MeshingDisplayPanelTitleText {
            get {
                return ResourceManager.GetString("MeshingDisplayPanelTitleText", resourceCulture);
            }
        }
        
        internal static string MeshingGeneralOptionsPanelGroupHeaderText {
            get {
                return ResourceManager.GetString("MeshingGeneralOptionsPanelGroupHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five MeshingInflationToolOption keys (FirstAspectRatio, FirstLayerThickness,
        /// LastAspectRatio, SmoothTransition and TotalThickness) are plain text lookups. Any units
        /// or numeric formatting shown next to them must come from the caller.
        /// </summary>
        internal static string MeshingInflationToolOptionFirstAspectRatio {
            get {
                return ResourceManager.GetString("MeshingInflationToolOptionFirstAspectRatio", resourceCulture);
            }
        }
        
        internal static string MeshingInflationToolOptionFirstLayerThickness {
            get {
                return ResourceManager.GetString("MeshingInflationToolOptionFirstLayerThickness", resourceCulture);
            }
        }
        
        internal static string MeshingInflationToolOptionLastAspectRatio {
            get {
                return ResourceManager.GetString("MeshingInflationToolOptionLastAspectRatio", resourceCulture);
            }
        }
        
        internal static string MeshingInflationToolOptionSmoothTransition {
            get {
                return ResourceManager.GetString("MeshingInflationToolOptionSmoothTransition", resourceCulture);
            }
        }
        
        internal static string MeshingInflationToolOptionTotalThickness {
            get {
                return ResourceManager.GetString("MeshingInflationToolOptionTotalThickness", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are matched case-sensitively unless the manager's IgnoreCase flag is set. The
        /// capital letters in this name and its MeshingLicense neighbours must therefore match the
        /// stored entries exactly.
        /// </summary>
        internal static string MeshingLicenseElectronics {
            get {
                return ResourceManager.GetString("MeshingLicenseElectronics", resourceCulture);
            }
        }
        
        /// <summary>
        /// The run of capital letters in this key is part of the name. It is used as it stands, and
        /// renaming the property with different casing would no longer match the entry while
        /// IgnoreCase is off.
        /// </summary>
        internal static string MeshingLicenseLSDYNA {
            get {
                return ResourceManager.GetString("MeshingLicenseLSDYNA", resourceCulture);
            }
        }
        
        internal static string MeshingLicenseMechanicalEnterprise {
            get {
                return ResourceManager.GetString("MeshingLicenseMechanicalEnterprise", resourceCulture);
            }
        }
        
        internal static string MeshingLicenseMechanicalEnterprisePrepPost {
            get {
                return ResourceManager.GetString("MeshingLicenseMechanicalEnterprisePrepPost", resourceCulture);
            }
        }
        
        internal static string MeshingLicenseMechanicalPremium {
            get {
                return ResourceManager.GetString("MeshingLicenseMechanicalPremium", resourceCulture);
            }
        }
        
        internal static string MeshingLicenseMechanicalPro {
            get {
                return ResourceManager.GetString("MeshingLicenseMechanicalPro", resourceCulture);
            }
        }
        
        internal static string MeshingLicensePrepPost {
            get {
                return ResourceManager.GetString("MeshingLicensePrepPost", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells Licensing where the neighbouring keys spell License. The manager sees
        /// them as unrelated names, so a search or rename that covers one spelling does not reach
        /// the other.
        /// </summary>
        internal static string MeshingLicensingFailed {
            get {
                return ResourceManager.GetString("MeshingLicensingFailed", resourceCulture);
            }
        }
        
        internal static string MeshIntersectionsOptionsTitle {
            get {
                return ResourceManager.GetString("MeshIntersectionsOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// MeshIntersectOptionsTitle and MeshIntersectionsOptionsTitle just above are two distinct
        /// keys. Swapping the properties at a call site would silently show the other entry's text,
        /// with no error.
        /// </summary>
        internal static string MeshIntersectOptionsTitle {
            get {
                return ResourceManager.GetString("MeshIntersectOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshMergeOptionsTitle {
            get {
                return ResourceManager.GetString("MeshMergeOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Metric keys here and the Metrics keys below differ only by the trailing s. Each
        /// spelling names its own entry, and both must be kept as written to resolve.
        /// </summary>
        internal static string MeshMetricAppliedElementFilterMessage {
            get {
                return ResourceManager.GetString("MeshMetricAppliedElementFilterMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text unchanged and fills in nothing. Any placeholders the
        /// entry contains are left for the caller to format.
        /// </summary>
        internal static string MeshMetricCalcElapsedMessage {
            get {
                return ResourceManager.GetString("MeshMetricCalcElapsedMessage", resourceCulture);
            }
        }
        
        internal static string MeshMetricCalcMessage {
            get {
                return ResourceManager.GetString("MeshMetricCalcMessage", resourceCulture);
            }
        }
        
        internal static string MeshMetricsAppliedElementFilterProgress {
            get {
                return ResourceManager.GetString("MeshMetricsAppliedElementFilterProgress", resourceCulture);
            }
        }
        
        /// <summary>
        /// A progress key is read like every other key. Fetching it repeatedly during a long
        /// operation repeats the lookup each time instead of reusing the first result.
        /// </summary>
        internal static string MeshMetricsCalculatingProgress {
            get {
                return ResourceManager.GetString("MeshMetricsCalculatingProgress", resourceCulture);
            }
        }
        
        internal static string MeshOverhangOptionsTitle {
            get {
                return ResourceManager.GetString("MeshOverhangOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshPreviewOptionsTitle {
            get {
                return ResourceManager.GetString("MeshPreviewOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshReduceOptionsTitle {
            get {
                return ResourceManager.GetString("MeshReduceOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three MeshRegularize parameter keys and the title below are independent entries. A
        /// culture can translate some of them and fall back to the neutral text for the others.
        /// </summary>
        internal static string MeshRegularizeAngleThreshold {
            get {
                return ResourceManager.GetString("MeshRegularizeAngleThreshold", resourceCulture);
            }
        }
        
        internal static string MeshRegularizeMaxEdgeLength {
            get {
                return ResourceManager.GetString("MeshRegularizeMaxEdgeLength", resourceCulture);
            }
        }
        
        internal static string MeshRegularizeMaxError {
            get {
                return ResourceManager.GetString("MeshRegularizeMaxError", resourceCulture);
            }
        }
        
        internal static string MeshRegularizeOptionsTitle {
            get {
                return ResourceManager.GetString("MeshRegularizeOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshScaleOptionsTitle {
            get {
                return ResourceManager.GetString("MeshScaleOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with every getter here, the key is a literal string, not derived from the property
        /// name at run time. Renaming the property through tooling leaves the literal unchanged
        /// unless it is edited too.
        /// </summary>
        internal static string MeshShellBoundaryTransitionRadius {
            get {
                return ResourceManager.GetString("MeshShellBoundaryTransitionRadius", resourceCulture);
            }
        }
        
        internal static string MeshShellInfillOptionsTitle {
            get {
                return ResourceManager.GetString("MeshShellInfillOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshShellOptionsTitle {
            get {
                return ResourceManager.GetString("MeshShellOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three MeshShellShapeFilter keys (Lattices, MinimalSurf and ThreeDShapes) return one
        /// entry each. No combined or joined filter text is produced here.
        /// </summary>
        internal static string MeshShellShapeFilterLattices {
            get {
                return ResourceManager.GetString("MeshShellShapeFilterLattices", resourceCulture);
            }
        }
        
        internal static string MeshShellShapeFilterMinimalSurf {
            get {
                return ResourceManager.GetString("MeshShellShapeFilterMinimalSurf", resourceCulture);
            }
        }
        
        internal static string MeshShellShapeFilterThreeDShapes {
            get {
                return ResourceManager.GetString("MeshShellShapeFilterThreeDShapes", resourceCulture);
            }
        }
        
        internal static string MeshShellToolAllBodyNoDensityAttributes {
            get {
                return ResourceManager.GetString("MeshShellToolAllBodyNoDensityAttributes", resourceCulture);
            }
        }
        
        internal static string MeshShellToolTargetBodyModified {
            get {
                return ResourceManager.GetString("MeshShellToolTargetBodyModified", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six MeshShrinkwrap keys, from AngleThresholdOption to OptionsTitle, follow the same
        /// lookup. They have no relation to the MeshSmoothAngleThreshold and
        /// MeshRegularizeAngleThreshold entries, even though the wording overlaps.
        /// </summary>
        internal static string MeshShrinkwrapAngleThresholdOption {
            get {
                return ResourceManager.GetString("MeshShrinkwrapAngleThresholdOption", resourceCulture);
            }
        }
        
        internal static string MeshShrinkwrapCurvatureNormalAngleOption {
            get {
                return ResourceManager.GetString("MeshShrinkwrapCurvatureNormalAngleOption", resourceCulture);
            }
        }
        
        internal static string MeshShrinkwrapGapSizeOption {
            get {
                return ResourceManager.GetString("MeshShrinkwrapGapSizeOption", resourceCulture);
            }
        }
        
        internal static string MeshShrinkwrapMaxGapOption {
            get {
                return ResourceManager.GetString("MeshShrinkwrapMaxGapOption", resourceCulture);
            }
        }
        
        internal static string MeshShrinkwrapMinGapOption {
            get {
                return ResourceManager.GetString("MeshShrinkwrapMinGapOption", resourceCulture);
            }
        }
        
        internal static string MeshShrinkwrapOptionsTitle {
            get {
                return ResourceManager.GetString("MeshShrinkwrapOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshSmoothAngleThreshold {
            get {
                return ResourceManager.GetString("MeshSmoothAngleThreshold", resourceCulture);
            }
        }
        
        internal static string MeshSmoothOptionsTitle {
            get {
                return ResourceManager.GetString("MeshSmoothOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is a string, not an enumeration. Whatever choice of smoothing type a caller
        /// offers comes from elsewhere, and only its caption comes from here.
        /// </summary>
        internal static string MeshSmoothType {
            get {
                return ResourceManager.GetString("MeshSmoothType", resourceCulture);
            }
        }
        
        internal static string MeshSplitOptionsTitle {
            get {
                return ResourceManager.GetString("MeshSplitOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshSubtractOptionsTitle {
            get {
                return ResourceManager.GetString("MeshSubtractOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshThickenOptionsTitle {
            get {
                return ResourceManager.GetString("MeshThickenOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MeshThicknessOptionsTitle {
            get {
                return ResourceManager.GetString("MeshThicknessOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The minimum and maximum thickness labels are separate entries. This class keeps no
        /// ordering or value relation between them.
        /// </summary>
        internal static string MeshThicknessToolOptionMaxThickness {
            get {
                return ResourceManager.GetString("MeshThicknessToolOptionMaxThickness", resourceCulture);
            }
        }
        
        internal static string MeshThicknessToolOptionMinThickness {
            get {
                return ResourceManager.GetString("MeshThicknessToolOptionMinThickness", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and MeshToSubDOptionsPanelTitle below share a prefix but are fetched
        /// independently. A missing fit-tolerance entry yields null without affecting the panel
        /// title.
        /// </summary>
        internal static string MeshToSubDFitTolerance {
            get {
                return ResourceManager.GetString("MeshToSubDFitTolerance", resourceCulture);
            }
        }
        
        internal static string MeshToSubDOptionsPanelTitle {
            get {
                return ResourceManager.GetString("MeshToSubDOptionsPanelTitle", resourceCulture);
            }
        }
        
        internal static string MeshUniteTolerance {
            get {
                return ResourceManager.GetString("MeshUniteTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the counterpart of MeshEdgeCurvatureOptionsGroupLabel above. The two keys differ
        /// only in the Vertex and Edge words and resolve separately.
        /// </summary>
        internal static string MeshVertexCurvatureOptionsGroupLabel {
            get {
                return ResourceManager.GetString("MeshVertexCurvatureOptionsGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// A name outside the Mesh prefix makes no difference to the lookup. All properties draw on
        /// the one manager and culture regardless of name.
        /// </summary>
        internal static string MetadataVariable {
            get {
                return ResourceManager.GetString("MetadataVariable", resourceCulture);
            }
        }
        
        internal static string MetalCamLicenseLost {
            get {
                return ResourceManager.GetString("MetalCamLicenseLost", resourceCulture);
            }
        }
        
        internal static string MfgCrvTableOptionsDeviationLabel {
            get {
                return ResourceManager.GetString("MfgCrvTableOptionsDeviationLabel", resourceCulture);
            }
        }
        
        internal static string MfgCrvTableOptionsTableTypeLabel {
            get {
                return ResourceManager.GetString("MfgCrvTableOptionsTableTypeLabel", resourceCulture);
            }
        }
        
        internal static string MfgWorkpieceCushionLabel {
            get {
                return ResourceManager.GetString("MfgWorkpieceCushionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text of an exception message is localized like any other entry. An exception built
        /// from it carries the wording of the culture active at the moment the property was read.
        /// </summary>
        internal static string MfgWorkpieceDoNotSelectASinglePlanarFaceException {
            get {
                return ResourceManager.GetString("MfgWorkpieceDoNotSelectASinglePlanarFaceException", resourceCulture);
            }
        }
        
        internal static string MfgWorkpieceOptionsPanelRadioLabel {
            get {
                return ResourceManager.GetString("MfgWorkpieceOptionsPanelRadioLabel", resourceCulture);
            }
        }
        
        internal static string MfgWorkpieceToolOptionsTitle {
            get {
                return ResourceManager.GetString("MfgWorkpieceToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MidsurfaceActivePartLabel {
            get {
                return ResourceManager.GetString("MidsurfaceActivePartLabel", resourceCulture);
            }
        }
        
        internal static string MidsurfaceComponentLabel {
            get {
                return ResourceManager.GetString("MidsurfaceComponentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells MidSurface with a capital S, while the neighbouring keys use Midsurface.
        /// With case-sensitive lookup, each must match its own stored entry exactly.
        /// </summary>
        internal static string MidSurfaceGroup {
            get {
                return ResourceManager.GetString("MidSurfaceGroup", resourceCulture);
            }
        }
        
        internal static string MidsurfaceLocationLabel {
            get {
                return ResourceManager.GetString("MidsurfaceLocationLabel", resourceCulture);
            }
        }
        
        internal static string MidsurfaceSamePartLabel {
            get {
                return ResourceManager.GetString("MidsurfaceSamePartLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Disco suffix is part of the key as it stands. This entry is distinct from
        /// MidsurfaceThicknessToleranceLabel below, and neither one falls back to the other.
        /// </summary>
        internal static string MidsurfaceThicknessToleranceDiscoLabel {
            get {
                return ResourceManager.GetString("MidsurfaceThicknessToleranceDiscoLabel", resourceCulture);
            }
        }
        
        internal static string MidsurfaceThicknessToleranceLabel {
            get {
                return ResourceManager.GetString("MidsurfaceThicknessToleranceLabel", resourceCulture);
            }
        }
        
        internal static string MidsurfaceToolCreateOptionsGroup {
            get {
                return ResourceManager.GetString("MidsurfaceToolCreateOptionsGroup", resourceCulture);
            }
        }
        
        internal static string MidsurfaceToolOptionsTitle {
            get {
                return ResourceManager.GetString("MidsurfaceToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string MidsurfaceToolSelectOptionsGroup {
            get {
                return ResourceManager.GetString("MidsurfaceToolSelectOptionsGroup", resourceCulture);
            }
        }
        
        internal static string MinimalBarLayout {
            get {
                return ResourceManager.GetString("MinimalBarLayout", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and ModifyMinimumProjectedToleranceZoneHeightCommand below are separate
        /// entries. A name that contains another key is not used as a fallback for it.
        /// </summary>
        internal static string MinimumProjectedToleranceZoneHeightCommand {
            get {
                return ResourceManager.GetString("MinimumProjectedToleranceZoneHeightCommand", resourceCulture);
            }
        }
        
        internal static string MinSizeHint {
            get {
                return ResourceManager.GetString("MinSizeHint", resourceCulture);
            }
        }
        
        internal static string MirrorLineMenuItem {
            get {
                return ResourceManager.GetString("MirrorLineMenuItem", resourceCulture);
            }
        }
        
        internal static string MirrorToolOptionsGroup {
            get {
                return ResourceManager.GetString("MirrorToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string MiscGroup {
            get {
                return ResourceManager.GetString("MiscGroup", resourceCulture);
            }
        }
        
        internal static string ModifyBlockInsert {
            get {
                return ResourceManager.GetString("ModifyBlockInsert", resourceCulture);
            }
        }
        
        internal static string ModifyDatumReferenceFrameCommand {
            get {
                return ResourceManager.GetString("ModifyDatumReferenceFrameCommand", resourceCulture);
            }
        }
        
        internal static string ModifyMinimumProjectedToleranceZoneHeightCommand {
            get {
                return ResourceManager.GetString("ModifyMinimumProjectedToleranceZoneHeightCommand", resourceCulture);
            }
        }
        
        internal static string ModifySectionDepth {
            get {
                return ResourceManager.GetString("ModifySectionDepth", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit 2 makes this a different key from ModifyToleranceValueCommand below. Both
        /// exist side by side, and neither getter consults the other.
        /// </summary>
        internal static string ModifyToleranceValue2Command {
            get {
                return ResourceManager.GetString("ModifyToleranceValue2Command", resourceCulture);
            }
        }
        
        internal static string ModifyToleranceValueCommand {
            get {
                return ResourceManager.GetString("ModifyToleranceValueCommand", resourceCulture);
            }
        }
        
        internal static string ModifyTracelineCommand {
            get {
                return ResourceManager.GetString("ModifyTracelineCommand", resourceCulture);
            }
        }
        
        internal static string ModifyUnequallyDisposedProfileValueCommand {
            get {
                return ResourceManager.GetString("ModifyUnequallyDisposedProfileValueCommand", resourceCulture);
            }
        }
        
        internal static string ModifyUnitValueCommand {
            get {
                return ResourceManager.GetString("ModifyUnitValueCommand", resourceCulture);
            }
        }
        
        internal static string MonikerColumnLabel {
            get {
                return ResourceManager.GetString("MonikerColumnLabel", resourceCulture);
            }
        }
        
        internal static string MorePaperSizes {
            get {
                return ResourceManager.GetString("MorePaperSizes", resourceCulture);
            }
        }
        
        /// <summary>
        /// MouseGesture and MouseGestureCanceled are unrelated to the manager even though one name
        /// extends the other. Each is a whole-key lookup.
        /// </summary>
        internal static string MouseGesture {
            get {
                return ResourceManager.GetString("MouseGesture", resourceCulture);
            }
        }
        
        internal static string MouseGestureCanceled {
            get {
                return ResourceManager.GetString("MouseGestureCanceled", resourceCulture);
            }
        }
        
        internal static string MoveBlockEdgePointCommandName {
            get {
                return ResourceManager.GetString("MoveBlockEdgePointCommandName", resourceCulture);
            }
        }
        
        internal static string MoveGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("MoveGeneralOptionsGroup", resourceCulture);
            }
        }
        
        internal static string MoveLeaderHookPoint {
            get {
                return ResourceManager.GetString("MoveLeaderHookPoint", resourceCulture);
            }
        }
        
        internal static string MoveLeaderJogPoint {
            get {
                return ResourceManager.GetString("MoveLeaderJogPoint", resourceCulture);
            }
        }
        
        internal static string MoveLeaderPoint {
            get {
                return ResourceManager.GetString("MoveLeaderPoint", resourceCulture);
            }
        }
        
        internal static string MoveToolOptionsTitle {
            get {
                return ResourceManager.GetString("MoveToolOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short, general keys such as Multiple are still exact names. Any caller in the program
        /// that reads this property gets the same entry, since nothing here varies the lookup by
        /// context.
        /// </summary>
        internal static string Multiple {
            get {
                return ResourceManager.GetString("Multiple", resourceCulture);
            }
        }
        
        internal static string MultipleContacts {
            get {
                return ResourceManager.GetString("MultipleContacts", resourceCulture);
            }
        }
        
        internal static string MultiTouchStyleAlternative {
            get {
                return ResourceManager.GetString("MultiTouchStyleAlternative", resourceCulture);
            }
        }
        
        internal static string MultiTouchStyleDefault {
            get {
                return ResourceManager.GetString("MultiTouchStyleDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscores are part of the three MultiViewProjection keys. They must appear in the
        /// stored entries exactly as they do here for the lookup to succeed.
        /// </summary>
        internal static string MultiViewProjection_Default {
            get {
                return ResourceManager.GetString("MultiViewProjection_Default", resourceCulture);
            }
        }
        
        internal static string MultiViewProjection_FirstAngle {
            get {
                return ResourceManager.GetString("MultiViewProjection_FirstAngle", resourceCulture);
            }
        }
        
        internal static string MultiViewProjection_ThirdAngle {
            get {
                return ResourceManager.GetString("MultiViewProjection_ThirdAngle", resourceCulture);
            }
        }
        
        internal static string NameColumnLabel {
            get {
                return ResourceManager.GetString("NameColumnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Named...FolderName keys below are separate entries that happen to share a suffix.
        /// Changing one localized folder name does not change the others.
        /// </summary>
        internal static string NamedFilletSelectionsFolderName {
            get {
                return ResourceManager.GetString("NamedFilletSelectionsFolderName", resourceCulture);
            }
        }
        
        internal static string NamedFormatPickerLabel {
            get {
                return ResourceManager.GetString("NamedFormatPickerLabel", resourceCulture);
            }
        }
        
        internal static string NamedFormatPickerLabelSimple {
            get {
                return ResourceManager.GetString("NamedFormatPickerLabelSimple", resourceCulture);
            }
        }
        
        internal static string NamedFormatSheetPickerLabel {
            get {
                return ResourceManager.GetString("NamedFormatSheetPickerLabel", resourceCulture);
            }
        }
        
        internal static string NamedFormatSheetPickerLabelSimple {
            get {
                return ResourceManager.GetString("NamedFormatSheetPickerLabelSimple", resourceCulture);
            }
        }
        
        internal static string NamedProxySelectionsFolderName {
            get {
                return ResourceManager.GetString("NamedProxySelectionsFolderName", resourceCulture);
            }
        }
        
        internal static string NamedScriptGroupFolderName {
            get {
                return ResourceManager.GetString("NamedScriptGroupFolderName", resourceCulture);
            }
        }
        
        internal static string NamedScriptParameterFolderName {
            get {
                return ResourceManager.GetString("NamedScriptParameterFolderName", resourceCulture);
            }
        }
        
        internal static string NamedSelectionsFolderName {
            get {
                return ResourceManager.GetString("NamedSelectionsFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits 1 to 4 belong to the four NavigationSchemaAlternative keys. These properties
        /// give typed access to each key only by its own name, so code that lists all four must
        /// refer to each property in turn.
        /// </summary>
        internal static string NavigationSchemaAlternative1 {
            get {
                return ResourceManager.GetString("NavigationSchemaAlternative1", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaAlternative2 {
            get {
                return ResourceManager.GetString("NavigationSchemaAlternative2", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaAlternative3 {
            get {
                return ResourceManager.GetString("NavigationSchemaAlternative3", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaAlternative4 {
            get {
                return ResourceManager.GetString("NavigationSchemaAlternative4", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaConflict {
            get {
                return ResourceManager.GetString("NavigationSchemaConflict", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaCustom {
            get {
                return ResourceManager.GetString("NavigationSchemaCustom", resourceCulture);
            }
        }
        
        internal static string NavigationSchemaDefault {
            get {
                return ResourceManager.GetString("NavigationSchemaDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key names in the NavigationStyle group, including the then, and, Or and underscore
        /// parts, are used exactly as written. Shortening or recasing any of them breaks the match
        /// with the stored entry.
        /// </summary>
        internal static string NavigationStyleF3thenLMB {
            get {
                return ResourceManager.GetString("NavigationStyleF3thenLMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleF4thenLMB {
            get {
                return ResourceManager.GetString("NavigationStyleF4thenLMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleMMB {
            get {
                return ResourceManager.GetString("NavigationStyleMMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleMMBandCtrl {
            get {
                return ResourceManager.GetString("NavigationStyleMMBandCtrl", resourceCulture);
            }
        }
        
        internal static string NavigationStyleMMBandShift {
            get {
                return ResourceManager.GetString("NavigationStyleMMBandShift", resourceCulture);
            }
        }
        
        internal static string NavigationStyleMMBthenCtrl_MMBthenLMBorRMB {
            get {
                return ResourceManager.GetString("NavigationStyleMMBthenCtrl_MMBthenLMBorRMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleMMBthenLMBclickOrRMBclick_CtrlThenMMB {
            get {
                return ResourceManager.GetString("NavigationStyleMMBthenLMBclickOrRMBclick_CtrlThenMMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleRMB {
            get {
                return ResourceManager.GetString("NavigationStyleRMB", resourceCulture);
            }
        }
        
        internal static string NavigationStyleRMBandCtrl {
            get {
                return ResourceManager.GetString("NavigationStyleRMBandCtrl", resourceCulture);
            }
        }
        
        internal static string NavigationStyleRMBandShift {
            get {
                return ResourceManager.GetString("NavigationStyleRMBandShift", resourceCulture);
            }
        }
        
        /// <summary>
        /// The leading digit inside the key is legal because the whole name is only a string passed
        /// to the manager. The property name itself starts with a letter, as C# requires.
        /// </summary>
        internal static string New3DMarkupCommandName {
            get {
                return ResourceManager.GetString("New3DMarkupCommandName", resourceCulture);
            }
        }
        
        internal static string NewDesignCommandName {
            get {
                return ResourceManager.GetString("NewDesignCommandName", resourceCulture);
            }
        }
        
        internal static string NewDesignName {
            get {
                return ResourceManager.GetString("NewDesignName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other getters, this one returns only the stored entry. Any appending or
        /// combining with a file or document name happens at the caller.
        /// </summary>
        internal static string NewDocumentFileAppend {
            get {
                return ResourceManager.GetString("NewDocumentFileAppend", resourceCulture);
            }
        }
        
        internal static string NewNamedViewName {
            get {
                return ResourceManager.GetString("NewNamedViewName", resourceCulture);
            }
        }
        
        internal static string NewShortcutFormPopularCommandsHint {
            get {
                return ResourceManager.GetString("NewShortcutFormPopularCommandsHint", resourceCulture);
            }
        }
        
        internal static string NewShortcutFormPopularCommandsText {
            get {
                return ResourceManager.GetString("NewShortcutFormPopularCommandsText", resourceCulture);
            }
        }
        
        internal static string NewShortcutFormRibbonCommandsHint {
            get {
                return ResourceManager.GetString("NewShortcutFormRibbonCommandsHint", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells ShortCut with a capital C, while NewShortcutFormRibbonCommandsHint above
        /// uses Shortcut. Each getter must keep its own casing to match its entry while lookup is
        /// case-sensitive.
        /// </summary>
        internal static string NewShortCutFormRibbonCommandsText {
            get {
                return ResourceManager.GetString("NewShortCutFormRibbonCommandsText", resourceCulture);
            }
        }
        
        internal static string NewWindowCommandName {
            get {
                return ResourceManager.GetString("NewWindowCommandName", resourceCulture);
            }
        }
        
        internal static string NoAdditionalPhysics {
            get {
                return ResourceManager.GetString("NoAdditionalPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        /// This lookup works like every other in the class. The key is used exactly as it stands.
        /// </summary>
        internal static string NoVallaliaLicense {
            get {
                return ResourceManager.GetString("NoVallaliaLicense", resourceCulture);
            }
        }
        
        internal static string NoBlocksException {
            get {
                return ResourceManager.GetString("NoBlocksException", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is another whole-key lookup with no special handling. If the entry is missing, the
        /// result is null for whichever culture is in use.
        /// </summary>
        internal static string NoOblaVelLicense {
            get {
                return ResourceManager.GetString("NoOblaVelLicense", resourceCulture);
            }
        }
        
        internal static string NoContacts {
            get {
                return ResourceManager.GetString("NoContacts", resourceCulture);
            }
        }
        
        internal static string NoDiffDomainTypeComboBoxItem {
            get {
                return ResourceManager.GetString("NoDiffDomainTypeComboBoxItem", resourceCulture);
            }
        }
        
        internal static string NoFinishing {
            get {
                return ResourceManager.GetString("NoFinishing", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry and MeshingLicensingFailed are different keys. Reading one never yields the
        /// other's text.
        /// </summary>
        internal static string NoLicenseFound {
            get {
                return ResourceManager.GetString("NoLicenseFound", resourceCulture);
            }
        }
        
        internal static string NominalThreadOptionsTitle {
            get {
                return ResourceManager.GetString("NominalThreadOptionsTitle", resourceCulture);
            }
        }
        
        internal static string NominalThreadToolCreationOptionsGroup {
            get {
                return ResourceManager.GetString("NominalThreadToolCreationOptionsGroup", resourceCulture);
            }
        }
        
        internal static string NoModelerImport {
            get {
                return ResourceManager.GetString("NoModelerImport", resourceCulture);
            }
        }
        
        /// <summary>
        /// This bare None entry stands apart from MeshingAddMeshToolOptionDecompositionNone. A
        /// caller needing a general None text reads this property.
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NonSemanticDatumFeatureSymbolToolTip {
            get {
                return ResourceManager.GetString("NonSemanticDatumFeatureSymbolToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This tooltip key and NonSemanticDatumFeatureSymbolToolTip above have the same shape, but
        /// they resolve to separate entries and can be localized differently.
        /// </summary>
        internal static string NonSemanticFeatureControlFrameSymbolToolTip {
            get {
                return ResourceManager.GetString("NonSemanticFeatureControlFrameSymbolToolTip", resourceCulture);
            }
        }
    }
}
