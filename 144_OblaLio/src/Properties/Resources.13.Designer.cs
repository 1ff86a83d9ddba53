namespace OblaLio.Properties {
    using System;
    
    
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Copy edge.
        /// </summary>
        internal static string PullActionCopyEdge {
            get {
                return ResourceManager.GetString("PullActionCopyEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy edges.
        /// </summary>
        internal static string PullActionCopyEdges {
            get {
                return ResourceManager.GetString("PullActionCopyEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy and offset face.
        /// </summary>
        internal static string PullActionCopyOffsetFace {
            get {
                return ResourceManager.GetString("PullActionCopyOffsetFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy and offset faces.
        /// </summary>
        internal static string PullActionCopyOffsetFaces {
            get {
                return ResourceManager.GetString("PullActionCopyOffsetFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy sphere.
        /// </summary>
        internal static string PullActionCopySphere {
            get {
                return ResourceManager.GetString("PullActionCopySphere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy spheres.
        /// </summary>
        internal static string PullActionCopySpheres {
            get {
                return ResourceManager.GetString("PullActionCopySpheres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy tori.
        /// </summary>
        internal static string PullActionCopyTori {
            get {
                return ResourceManager.GetString("PullActionCopyTori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy torus.
        /// </summary>
        internal static string PullActionCopyTorus {
            get {
                return ResourceManager.GetString("PullActionCopyTorus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create chamfer.
        /// </summary>
        internal static string PullActionCreateChamfer {
            get {
                return ResourceManager.GetString("PullActionCreateChamfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create chamfers.
        /// </summary>
        internal static string PullActionCreateChamfers {
            get {
                return ResourceManager.GetString("PullActionCreateChamfers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create fillet.
        /// </summary>
        internal static string PullActionCreateFillet {
            get {
                return ResourceManager.GetString("PullActionCreateFillet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create fillets.
        /// </summary>
        internal static string PullActionCreateFillets {
            get {
                return ResourceManager.GetString("PullActionCreateFillets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cylinder.
        /// </summary>
        internal static string PullActionCylinder {
            get {
                return ResourceManager.GetString("PullActionCylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cylinders.
        /// </summary>
        internal static string PullActionCylinders {
            get {
                return ResourceManager.GetString("PullActionCylinders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft face.
        /// </summary>
        internal static string PullActionDraftFace {
            get {
                return ResourceManager.GetString("PullActionDraftFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft faces.
        /// </summary>
        internal static string PullActionDraftFacess {
            get {
                return ResourceManager.GetString("PullActionDraftFacess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude edge.
        /// </summary>
        internal static string PullActionExtrudeEdge {
            get {
                return ResourceManager.GetString("PullActionExtrudeEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude edges.
        /// </summary>
        internal static string PullActionExtrudeEdges {
            get {
                return ResourceManager.GetString("PullActionExtrudeEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude face.
        /// </summary>
        internal static string PullActionExtrudeFace {
            get {
                return ResourceManager.GetString("PullActionExtrudeFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude faces.
        /// </summary>
        internal static string PullActionExtrudeFaces {
            get {
                return ResourceManager.GetString("PullActionExtrudeFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude sheet metal edge.
        /// </summary>
        internal static string PullActionExtrudeSheetMetalEdge {
            get {
                return ResourceManager.GetString("PullActionExtrudeSheetMetalEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrude sheet metal edges.
        /// </summary>
        internal static string PullActionExtrudeSheetMetalEdges {
            get {
                return ResourceManager.GetString("PullActionExtrudeSheetMetalEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify chamfer.
        /// </summary>
        internal static string PullActionModifyChamfer {
            get {
                return ResourceManager.GetString("PullActionModifyChamfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify chamfers.
        /// </summary>
        internal static string PullActionModifyChamfers {
            get {
                return ResourceManager.GetString("PullActionModifyChamfers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify fillet.
        /// </summary>
        internal static string PullActionModifyFillet {
            get {
                return ResourceManager.GetString("PullActionModifyFillet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify fillets.
        /// </summary>
        internal static string PullActionModifyFillets {
            get {
                return ResourceManager.GetString("PullActionModifyFillets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify thin solid.
        /// </summary>
        internal static string PullActionModifyThin {
            get {
                return ResourceManager.GetString("PullActionModifyThin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset baseline face.
        /// </summary>
        internal static string PullActionMoveOffsetBaselineFace {
            get {
                return ResourceManager.GetString("PullActionMoveOffsetBaselineFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset baseline faces.
        /// </summary>
        internal static string PullActionMoveOffsetBaselineFaces {
            get {
                return ResourceManager.GetString("PullActionMoveOffsetBaselineFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset edge.
        /// </summary>
        internal static string PullActionOffsetEdge {
            get {
                return ResourceManager.GetString("PullActionOffsetEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset edges.
        /// </summary>
        internal static string PullActionOffsetEdges {
            get {
                return ResourceManager.GetString("PullActionOffsetEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset face.
        /// </summary>
        internal static string PullActionOffsetFace {
            get {
                return ResourceManager.GetString("PullActionOffsetFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move face curve.
        /// </summary>
        internal static string PullActionOffsetFaceCurve {
            get {
                return ResourceManager.GetString("PullActionOffsetFaceCurve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move face curves.
        /// </summary>
        internal static string PullActionOffsetFaceCurves {
            get {
                return ResourceManager.GetString("PullActionOffsetFaceCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset faces.
        /// </summary>
        internal static string PullActionOffsetFaces {
            get {
                return ResourceManager.GetString("PullActionOffsetFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pivot edge.
        /// </summary>
        internal static string PullActionPivotEdge {
            get {
                return ResourceManager.GetString("PullActionPivotEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pivot edges.
        /// </summary>
        internal static string PullActionPivotEdges {
            get {
                return ResourceManager.GetString("PullActionPivotEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pull edge.
        /// </summary>
        internal static string PullActionPullEdge {
            get {
                return ResourceManager.GetString("PullActionPullEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pull edges.
        /// </summary>
        internal static string PullActionPullEdges {
            get {
                return ResourceManager.GetString("PullActionPullEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revolve face.
        /// </summary>
        internal static string PullActionRevolveFace {
            get {
                return ResourceManager.GetString("PullActionRevolveFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revolve faces.
        /// </summary>
        internal static string PullActionRevolveFaces {
            get {
                return ResourceManager.GetString("PullActionRevolveFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revolve helix face.
        /// </summary>
        internal static string PullActionRevolveHelixFace {
            get {
                return ResourceManager.GetString("PullActionRevolveHelixFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revolve helix faces.
        /// </summary>
        internal static string PullActionRevolveHelixFaces {
            get {
                return ResourceManager.GetString("PullActionRevolveHelixFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale body.
        /// </summary>
        internal static string PullActionScaleBody {
            get {
                return ResourceManager.GetString("PullActionScaleBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch.
        /// </summary>
        internal static string PullActionSketch {
            get {
                return ResourceManager.GetString("PullActionSketch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketches.
        /// </summary>
        internal static string PullActionSketches {
            get {
                return ResourceManager.GetString("PullActionSketches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sphere.
        /// </summary>
        internal static string PullActionSphere {
            get {
                return ResourceManager.GetString("PullActionSphere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spheres.
        /// </summary>
        internal static string PullActionSpheres {
            get {
                return ResourceManager.GetString("PullActionSpheres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sweep face.
        /// </summary>
        internal static string PullActionSweepFace {
            get {
                return ResourceManager.GetString("PullActionSweepFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sweep faces.
        /// </summary>
        internal static string PullActionSweepFaces {
            get {
                return ResourceManager.GetString("PullActionSweepFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thicken face.
        /// </summary>
        internal static string PullActionThickenFace {
            get {
                return ResourceManager.GetString("PullActionThickenFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thicken faces.
        /// </summary>
        internal static string PullActionThickenFaces {
            get {
                return ResourceManager.GetString("PullActionThickenFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tori.
        /// </summary>
        internal static string PullActionTori {
            get {
                return ResourceManager.GetString("PullActionTori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torus.
        /// </summary>
        internal static string PullActionTorus {
            get {
                return ResourceManager.GetString("PullActionTorus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string PullBehaviorAdd {
            get {
                return ResourceManager.GetString("PullBehaviorAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        internal static string PullBehaviorAutomatic {
            get {
                return ResourceManager.GetString("PullBehaviorAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        internal static string PullBehaviorCut {
            get {
                return ResourceManager.GetString("PullBehaviorCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No merge.
        /// </summary>
        internal static string PullBehaviorNoMerge {
            get {
                return ResourceManager.GetString("PullBehaviorNoMerge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blend.
        /// </summary>
        internal static string PullBlendOptionsGroup {
            get {
                return ResourceManager.GetString("PullBlendOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apex offset.
        /// </summary>
        internal static string PullChamferApexOffsetLabel {
            get {
                return ResourceManager.GetString("PullChamferApexOffsetLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chamfer.
        /// </summary>
        internal static string PullChamferOptionsGroup {
            get {
                return ResourceManager.GetString("PullChamferOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft.
        /// </summary>
        internal static string PullDraftOptionsGroup {
            get {
                return ResourceManager.GetString("PullDraftOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        internal static string PullGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("PullGeneralOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How.
        /// </summary>
        internal static string PullHow {
            get {
                return ResourceManager.GetString("PullHow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        internal static string PullModeOptionsGroup {
            get {
                return ResourceManager.GetString("PullModeOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotate.
        /// </summary>
        internal static string PullRotateOptionsGroup {
            get {
                return ResourceManager.GetString("PullRotateOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round.
        /// </summary>
        internal static string PullRoundOptionsGroup {
            get {
                return ResourceManager.GetString("PullRoundOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale Hole.
        /// </summary>
        internal static string PullScaleHoleLabel {
            get {
                return ResourceManager.GetString("PullScaleHoleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string PullScaleOptionsGroup {
            get {
                return ResourceManager.GetString("PullScaleOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sweep.
        /// </summary>
        internal static string PullSweepOptionsGroup {
            get {
                return ResourceManager.GetString("PullSweepOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pull options.
        /// </summary>
        internal static string PullToolOptionsTitle {
            get {
                return ResourceManager.GetString("PullToolOptionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not replay a journal for the current Pull.
        /// </summary>
        internal static string PullToolReplayError {
            get {
                return ResourceManager.GetString("PullToolReplayError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What.
        /// </summary>
        internal static string PullWhat {
            get {
                return ResourceManager.GetString("PullWhat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quadratic.
        /// </summary>
        internal static string QuadraticSplineProfileName {
            get {
                return ResourceManager.GetString("QuadraticSplineProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uses the highest available quality level.
        /// </summary>
        internal static string QualityLevelDescription {
            get {
                return ResourceManager.GetString("QualityLevelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click or press the up/down arrows to adjust the radial divisions.
        /// </summary>
        internal static string RadialDivisionsHint {
            get {
                return ResourceManager.GetString("RadialDivisionsHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radial divisions.
        /// </summary>
        internal static string RadialDivisionsLabel {
            get {
                return ResourceManager.GetString("RadialDivisionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read Only.
        /// </summary>
        internal static string ReadOnlyTitleBarLabel {
            get {
                return ResourceManager.GetString("ReadOnlyTitleBarLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output file.
        /// </summary>
        internal static string RecordVideoOutputFile {
            get {
                return ResourceManager.GetString("RecordVideoOutputFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string RecordVideoStart {
            get {
                return ResourceManager.GetString("RecordVideoStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string RecordVideoStop {
            get {
                return ResourceManager.GetString("RecordVideoStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangle.
        /// </summary>
        internal static string RectangleSketchCurveGroup {
            get {
                return ResourceManager.GetString("RectangleSketchCurveGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangle.
        /// </summary>
        internal static string RectangleToolOptionsGroup {
            get {
                return ResourceManager.GetString("RectangleToolOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The redo operation affects multiple documents.
        ///&lt;br /&gt;&lt;br /&gt;
        ///Redo the change made to the open documents of assemblies?
        ///&lt;br /&gt;
        ///
        ///&lt;b&gt;Yes:&lt;/b&gt; Update the open assemblies, but not the part documents.
        ///&lt;br /&gt;
        ///&lt;b&gt;No:&lt;/b&gt; Cancel the redo operation.
        ///&lt;br /&gt;.
        /// </summary>
        internal static string RedoOperationAffectsMultipleDocuments {
            get {
                return ResourceManager.GetString("RedoOperationAffectsMultipleDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes to properties which define which reference files are used, require active reference files to be unloaded and reloaded to take effect. The selected part(s) will be reloaded.
        ///&lt;br&gt;&lt;br&gt;
        ///Would you like to proceed?
        ///&lt;br&gt;.
        /// </summary>
        internal static string ReferenceFilesRenamed {
            get {
                return ResourceManager.GetString("ReferenceFilesRenamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regardless of feature size.
        /// </summary>
        internal static string RegardlessOfFeatureSizeCommand {
            get {
                return ResourceManager.GetString("RegardlessOfFeatureSizeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regardless of material boundary.
        /// </summary>
        internal static string RegardlessOfMaterialBoundaryCommand {
            get {
                return ResourceManager.GetString("RegardlessOfMaterialBoundaryCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejog Compact.
        /// </summary>
        internal static string RejogCompactCommandLabel {
            get {
                return ResourceManager.GetString("RejogCompactCommandLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejog Spread.
        /// </summary>
        internal static string RejogSpreadCommandLabel {
            get {
                return ResourceManager.GetString("RejogSpreadCommandLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relax.
        /// </summary>
        internal static string RelaxPanelSliderTitle {
            get {
                return ResourceManager.GetString("RelaxPanelSliderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deviation tolerance.
        /// </summary>
        internal static string RelaxToolDeviationTolerance {
            get {
                return ResourceManager.GetString("RelaxToolDeviationTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option indicates the greatest amount of deviation from the selected curve(s) that can be used when relaxing the profile.
        /// </summary>
        internal static string RelaxToolDeviationToleranceHint {
            get {
                return ResourceManager.GetString("RelaxToolDeviationToleranceHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option indicates the maximum number of knots that will be used to represent the profile while relaxing.
        /// </summary>
        internal static string RelaxToolMaximumKnotsHint {
            get {
                return ResourceManager.GetString("RelaxToolMaximumKnotsHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum points.
        /// </summary>
        internal static string RelaxToolMaximumPoints {
            get {
                return ResourceManager.GetString("RelaxToolMaximumPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum distance.
        /// </summary>
        internal static string RelaxToolMinimumDistance {
            get {
                return ResourceManager.GetString("RelaxToolMinimumDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option indicates the distance below which the relax operation will not attempt to create new knots.
        /// </summary>
        internal static string RelaxToolMinimumDistanceHint {
            get {
                return ResourceManager.GetString("RelaxToolMinimumDistanceHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task completed.
        /// </summary>
        internal static string RemoteTaskCompleted {
            get {
                return ResourceManager.GetString("RemoteTaskCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task &apos;{0}&apos; is processing.
        /// </summary>
        internal static string RemoteTaskProcessing {
            get {
                return ResourceManager.GetString("RemoteTaskProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task &apos;{0}&apos; started.
        /// </summary>
        internal static string RemoteTaskStartedFormat {
            get {
                return ResourceManager.GetString("RemoteTaskStartedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task &apos;{0}&apos; state changed to &apos;{1}&apos;.
        /// </summary>
        internal static string RemoteTaskStateChangedFormat {
            get {
                return ResourceManager.GetString("RemoteTaskStateChangedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task uninitialized.
        /// </summary>
        internal static string RemoteTaskUninitialized {
            get {
                return ResourceManager.GetString("RemoteTaskUninitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved data type {0} is not supported by the current library.  It will be removed from the saved element.
        /// </summary>
        internal static string RemovableBacking {
            get {
                return ResourceManager.GetString("RemovableBacking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove {0}.
        /// </summary>
        internal static string RemoveDrawingFormat {
            get {
                return ResourceManager.GetString("RemoveDrawingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Feature Relating Tolerance Zone Framework.
        /// </summary>
        internal static string RemoveFeatureRelatingToleranceZoneFrameworkCommand {
            get {
                return ResourceManager.GetString("RemoveFeatureRelatingToleranceZoneFrameworkCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyperlink &apos;{0}&apos; could not be removed.
        /// </summary>
        internal static string RemoveHyperlink {
            get {
                return ResourceManager.GetString("RemoveHyperlink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Limited Region or Group of Features.
        /// </summary>
        internal static string RemoveLimitedRegionOrGroupOfFeaturesCommand {
            get {
                return ResourceManager.GetString("RemoveLimitedRegionOrGroupOfFeaturesCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Separate Requirements.
        /// </summary>
        internal static string RemoveSeparateRequirements {
            get {
                return ResourceManager.GetString("RemoveSeparateRequirements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Simultaneous Requirements.
        /// </summary>
        internal static string RemoveSimultaneousRequirements {
            get {
                return ResourceManager.GetString("RemoveSimultaneousRequirements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Tolerance Applied on Unit Basis.
        /// </summary>
        internal static string RemoveToleranceAppliedOnUnitBasisCommand {
            get {
                return ResourceManager.GetString("RemoveToleranceAppliedOnUnitBasisCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Topology Optimization Constraint.
        /// </summary>
        internal static string RemoveTopoOptConstraintCommandText {
            get {
                return ResourceManager.GetString("RemoveTopoOptConstraintCommandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Unequally Disposed Profile.
        /// </summary>
        internal static string RemoveUnequallyDisposedProfile {
            get {
                return ResourceManager.GetString("RemoveUnequallyDisposedProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Welding Symbol&apos;s Reference Line.
        /// </summary>
        internal static string RemoveWeldingSymbolReferenceLine {
            get {
                return ResourceManager.GetString("RemoveWeldingSymbolReferenceLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename Boundary Condition.
        /// </summary>
        internal static string RenameBoundaryConditionCommandName {
            get {
                return ResourceManager.GetString("RenameBoundaryConditionCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename Parameter Study.
        /// </summary>
        internal static string RenameParameterStudyCommand {
            get {
                return ResourceManager.GetString("RenameParameterStudyCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename Solution.
        /// </summary>
        internal static string RenameSolutionCommand {
            get {
                return ResourceManager.GetString("RenameSolutionCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename View.
        /// </summary>
        internal static string RenameViewCommandName {
            get {
                return ResourceManager.GetString("RenameViewCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnose.
        /// </summary>
        internal static string RepairRibbon {
            get {
                return ResourceManager.GetString("RepairRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeated Datum References.
        /// </summary>
        internal static string RepeatedDatumReferences1Command {
            get {
                return ResourceManager.GetString("RepeatedDatumReferences1Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeated Datum References.
        /// </summary>
        internal static string RepeatedDatumReferences2Command {
            get {
                return ResourceManager.GetString("RepeatedDatumReferences2Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeated Datum References.
        /// </summary>
        internal static string RepeatedDatumReferences3Command {
            get {
                return ResourceManager.GetString("RepeatedDatumReferences3Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your EVA terms have expired. Please enter a new key, or Cancel to block the model..
        /// </summary>
        internal static string ReplaceEVALicense {
            get {
                return ResourceManager.GetString("ReplaceEVALicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Face (simplified).
        /// </summary>
        internal static string ReplaceFaceNoneSimplified {
            get {
                return ResourceManager.GetString("ReplaceFaceNoneSimplified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay Editor.
        /// </summary>
        internal static string ReplayEditorDockItemTitle {
            get {
                return ResourceManager.GetString("ReplayEditorDockItemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The contents of the loaded journal have changed. Do you want to save the changes?.
        /// </summary>
        internal static string ReplayEditorSaveDirtyMessageBoxMessage {
            get {
                return ResourceManager.GetString("ReplayEditorSaveDirtyMessageBoxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Changes.
        /// </summary>
        internal static string ReplayEditorSaveFile {
            get {
                return ResourceManager.GetString("ReplayEditorSaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locate Journal File.
        /// </summary>
        internal static string ReplayJournalFileDialogTitle {
            get {
                return ResourceManager.GetString("ReplayJournalFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay files.
        /// </summary>
        internal static string ReplayOpenFilterName {
            get {
                return ResourceManager.GetString("ReplayOpenFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay Part X Coordinate Label.
        /// </summary>
        internal static string ReplayXLabel {
            get {
                return ResourceManager.GetString("ReplayXLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay Part Y Coordinate Label.
        /// </summary>
        internal static string ReplayYLabel {
            get {
                return ResourceManager.GetString("ReplayYLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay Part Z Coordinate Label.
        /// </summary>
        internal static string ReplayZLabel {
            get {
                return ResourceManager.GetString("ReplayZLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReportStyleSheet.css.
        /// </summary>
        internal static string ReportStyleSheet {
            get {
                return ResourceManager.GetString("ReportStyleSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must have administrative privileges to modify the installation directory of this addin..
        /// </summary>
        internal static string RequiresAdmin {
            get {
                return ResourceManager.GetString("RequiresAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual DRF Mobility.
        /// </summary>
        internal static string ResidualDRFMobility {
            get {
                return ResourceManager.GetString("ResidualDRFMobility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A restart is required for your settings to take effect.
        ///&lt;br /&gt; You have the option of restarting OblaLio now or later..
        /// </summary>
        internal static string RestartRequred {
            get {
                return ResourceManager.GetString("RestartRequred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving file.
        /// </summary>
        internal static string RetrievingFile {
            get {
                return ResourceManager.GetString("RetrievingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t show me again.
        /// </summary>
        internal static string ReturnToAimPopupDoNotShowCheckBoxLabel {
            get {
                return ResourceManager.GetString("ReturnToAimPopupDoNotShowCheckBoxLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReverseEngineering.
        /// </summary>
        internal static string ReverseEngineeringRibbon {
            get {
                return ResourceManager.GetString("ReverseEngineeringRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color generator Charcoal.
        /// </summary>
        internal static string RibbonColorGeneratorCharcoal {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorCharcoal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        internal static string RibbonColorGeneratorCustom {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color generator Dark Grey.
        /// </summary>
        internal static string RibbonColorGeneratorDarkGrey {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorDarkGrey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color generator Faded Blue.
        /// </summary>
        internal static string RibbonColorGeneratorFadedBlue {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorFadedBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color generator OblaLio Blue.
        /// </summary>
        internal static string RibbonColorGeneratorOblaLioBlue {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorOblaLioBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color generator OblaLio Purple.
        /// </summary>
        internal static string RibbonColorGeneratorOblaLioPurple {
            get {
                return ResourceManager.GetString("RibbonColorGeneratorOblaLioPurple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand the Ribbon.
        /// </summary>
        internal static string RibbonExpandHint {
            get {
                return ResourceManager.GetString("RibbonExpandHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand Ribbon.
        /// </summary>
        internal static string RibbonExpandText {
            get {
                return ResourceManager.GetString("RibbonExpandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string RibbonFileMenuCopyGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuCopyGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        internal static string RibbonFileMenuCreateGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuCreateGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        internal static string RibbonFileMenuOpenGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuOpenGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string RibbonFileMenuPrintGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuPrintGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string RibbonFileMenuSaveGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuSaveGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share.
        /// </summary>
        internal static string RibbonFileMenuShareGroupTitle {
            get {
                return ResourceManager.GetString("RibbonFileMenuShareGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        internal static string RibbonFileMenuText {
            get {
                return ResourceManager.GetString("RibbonFileMenuText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimize the Ribbon.
        /// </summary>
        internal static string RibbonMinimizeHint {
            get {
                return ResourceManager.GetString("RibbonMinimizeHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimize Ribbon.
        /// </summary>
        internal static string RibbonMinimizeText {
            get {
                return ResourceManager.GetString("RibbonMinimizeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title row line position.
        /// </summary>
        internal static string RightToLeftTextDirection {
            get {
                return ResourceManager.GetString("RightToLeftTextDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WellariaDesigner.
        /// </summary>
        internal static string WellariaDesignRibbon {
            get {
                return ResourceManager.GetString("WellariaDesignRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Root Part.
        /// </summary>
        internal static string RootPart {
            get {
                return ResourceManager.GetString("RootPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotate.
        /// </summary>
        internal static string RotateButtonText {
            get {
                return ResourceManager.GetString("RotateButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotation.
        /// </summary>
        internal static string Rotation {
            get {
                return ResourceManager.GetString("Rotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotational Velocity.
        /// </summary>
        internal static string RotationalVelocityValueInfoName {
            get {
                return ResourceManager.GetString("RotationalVelocityValueInfoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        internal static string RSAbout {
            get {
                return ResourceManager.GetString("RSAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows application build and user information.
        /// </summary>
        internal static string RSAboutHint {
            get {
                return ResourceManager.GetString("RSAboutHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OblaLio Version: {0}
        ///&lt;br /&gt;OblaLio Core Version: {1}
        ///&lt;br /&gt;&lt;br /&gt;{2}.
        /// </summary>
        internal static string RSAboutString {
            get {
                return ResourceManager.GetString("RSAboutString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About OblaLio.
        /// </summary>
        internal static string RSAboutTitle {
            get {
                return ResourceManager.GetString("RSAboutTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;Update your registration&lt;/p&gt;.
        /// </summary>
        internal static string RsAboutUpdateRegDetails {
            get {
                return ResourceManager.GetString("RsAboutUpdateRegDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;Registered to {0}, at {1}&lt;/p&gt;.
        /// </summary>
        internal static string RsAboutUserIdString {
            get {
                return ResourceManager.GetString("RsAboutUserIdString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;Registered to {0}&lt;/p&gt;.
        /// </summary>
        internal static string RsAboutUserIdStringNoCompany {
            get {
                return ResourceManager.GetString("RsAboutUserIdStringNoCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add-ins.
        /// </summary>
        internal static string RSAddinsTitle {
            get {
                return ResourceManager.GetString("RSAddinsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        internal static string RSAdvancedTitle {
            get {
                return ResourceManager.GetString("RSAdvancedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        internal static string RSAppearanceTitle {
            get {
                return ResourceManager.GetString("RSAppearanceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup failed.
        /// </summary>
        internal static string RSBOMLookupError {
            get {
                return ResourceManager.GetString("RSBOMLookupError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email your questions and suggestions to {0}.
        /// </summary>
        internal static string RSContactHint {
            get {
                return ResourceManager.GetString("RSContactHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support.
        /// </summary>
        internal static string RSContactUs {
            get {
                return ResourceManager.GetString("RSContactUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adds parts to the BOM for the assembly and may also include sub assemblies.
        /// </summary>
        internal static string RsCreateBomCommandHint {
            get {
                return ResourceManager.GetString("RsCreateBomCommandHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design.
        /// </summary>
        internal static string RSDesignRibbon {
            get {
                return ResourceManager.GetString("RSDesignRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If entered and selected, order will be placed for this part number rather than the manufacturer part number.  The user will be able to specify quantity, but the Order Online link may not replicate the manufacturer part number..
        /// </summary>
        internal static string RsEditOrderingInfoOtherPartNumHint {
            get {
                return ResourceManager.GetString("RsEditOrderingInfoOtherPartNumHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates the manufacturer part number that is to be prefilled for use with the Order Online link.
        /// </summary>
        internal static string RsEditOrderingInfoPartNumHint {
            get {
                return ResourceManager.GetString("RsEditOrderingInfoPartNumHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No attached design..
        /// </summary>
        internal static string RSEmptyDesign {
            get {
                return ResourceManager.GetString("RSEmptyDesign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string RSExit {
            get {
                return ResourceManager.GetString("RSExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full details.
        /// </summary>
        internal static string RsFullDetailsBomCommandText {
            get {
                return ResourceManager.GetString("RsFullDetailsBomCommandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image to be displayed and exported in General File:.
        /// </summary>
        internal static string RSGeneralFile1 {
            get {
                return ResourceManager.GetString("RSGeneralFile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link to be exported in General File dialog:.
        /// </summary>
        internal static string RSGeneralFile2 {
            get {
                return ResourceManager.GetString("RSGeneralFile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the OblaLio installation directory, tutorials and resources.
        /// </summary>
        internal static string RSHelpHint {
            get {
                return ResourceManager.GetString("RSHelpHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string RSHelpText {
            get {
                return ResourceManager.GetString("RSHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License.
        /// </summary>
        internal static string RSLicenseTitle {
            get {
                return ResourceManager.GetString("RSLicenseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit.
        /// </summary>
        internal static string RSLimit {
            get {
                return ResourceManager.GetString("RSLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation.
        /// </summary>
        internal static string RSNavigationTitle {
            get {
                return ResourceManager.GetString("RSNavigationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are not licensed to import data from this source.
        /// </summary>
        internal static string RsNotLicensedImport {
            get {
                return ResourceManager.GetString("RsNotLicensedImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to https://www.traceparts.com/en/purchase?CatalogPath=TRACEPARTS%3ATP08000K1B0000000000&amp;Product=03040406100605090&amp;ProductCADFormat=250026%7C0300000500000300000000%7C12323.
        /// </summary>
        internal static string RsNotLicensedImportUrl {
            get {
                return ResourceManager.GetString("RsNotLicensedImportUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        internal static string RSOptions {
            get {
                return ResourceManager.GetString("RSOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change options for OblaLio.
        /// </summary>
        internal static string RSOptionsHint {
            get {
                return ResourceManager.GetString("RSOptionsHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popular.
        /// </summary>
        internal static string RSPopularTitle {
            get {
                return ResourceManager.GetString("RSPopularTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resources.
        /// </summary>
        internal static string RSResourcesTitle {
            get {
                return ResourceManager.GetString("RSResourcesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ribbon lines.
        /// </summary>
        internal static string RSRibbonSmall {
            get {
                return ResourceManager.GetString("RSRibbonSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support Files.
        /// </summary>
        internal static string RsSupportFilesTitle {
            get {
                return ResourceManager.GetString("RsSupportFilesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traceparts.
        /// </summary>
        internal static string RSTracePartsName {
            get {
                return ResourceManager.GetString("RSTracePartsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to http://www.traceparts.com/.
        /// </summary>
        internal static string RSTracePartsWebURL {
            get {
                return ResourceManager.GetString("RSTracePartsWebURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot find a data sheet file..
        /// </summary>
        internal static string RsViewDataSheetCannotFindFile {
            get {
                return ResourceManager.GetString("RsViewDataSheetCannotFindFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot open a downloaded data sheet file..
        /// </summary>
        internal static string RsViewDataSheetCannotOpenFile {
            get {
                return ResourceManager.GetString("RsViewDataSheetCannotOpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No data sheet is available..
        /// </summary>
        internal static string RsViewDataSheetNoDataSheet {
            get {
                return ResourceManager.GetString("RsViewDataSheetNoDataSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The part doesn&apos;t appear to have a manufacturer name set..
        /// </summary>
        internal static string RsViewDataSheetNoMfgFound {
            get {
                return ResourceManager.GetString("RsViewDataSheetNoMfgFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot determine the manufacturer name. Configure it in Manage Part or Assembly Properties..
        /// </summary>
        internal static string RsViewDataSheetNoMfgName {
            get {
                return ResourceManager.GetString("RsViewDataSheetNoMfgName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot determine the manufacturing part number. Configure it in Manage Part or Assembly Properties..
        /// </summary>
        internal static string RsViewDataSheetNoMfgNum {
            get {
                return ResourceManager.GetString("RsViewDataSheetNoMfgNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot find part &apos;{0}&apos;..
        /// </summary>
        internal static string RsViewDataSheetNoRsAlliedNum {
            get {
                return ResourceManager.GetString("RsViewDataSheetNoRsAlliedNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown server error..
        /// </summary>
        internal static string RsViewDataSheetServerError {
            get {
                return ResourceManager.GetString("RsViewDataSheetServerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replay Journal Command Name.
        /// </summary>
        internal static string RunJournalCommandName {
            get {
                return ResourceManager.GetString("RunJournalCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Running a journal in the current application state may result in unexpected results.  To return to the default state, restart the application after running the journal..
        /// </summary>
        internal static string RunningJournalProblematic {
            get {
                return ResourceManager.GetString("RunningJournalProblematic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runout Tolerances.
        /// </summary>
        internal static string RunoutTolerancesLabel {
            get {
                return ResourceManager.GetString("RunoutTolerancesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save all as new version.
        /// </summary>
        internal static string SaveAllAsNewVersion {
            get {
                return ResourceManager.GetString("SaveAllAsNewVersion", resourceCulture);
            }
        }
    }
}
