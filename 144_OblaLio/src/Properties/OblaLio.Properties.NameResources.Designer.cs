namespace OblaLio.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NameResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NameResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaLio.Properties.NameResources", typeof(NameResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Analysis Mesh.
        /// </summary>
        internal static string AnalysisMesh {
            get {
                return ResourceManager.GetString("AnalysisMesh", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Analysis Meshes.
        /// </summary>
        internal static string AnalysisMeshes {
            get {
                return ResourceManager.GetString("AnalysisMeshes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Annotation Leader.
        /// </summary>
        internal static string AnnotationLeader {
            get {
                return ResourceManager.GetString("AnnotationLeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Annotation Leader Point.
        /// </summary>
        internal static string AnnotationLeaderPoint {
            get {
                return ResourceManager.GetString("AnnotationLeaderPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Annotation Leader Points.
        /// </summary>
        internal static string AnnotationLeaderPoints {
            get {
                return ResourceManager.GetString("AnnotationLeaderPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Annotation Leaders.
        /// </summary>
        internal static string AnnotationLeaders {
            get {
                return ResourceManager.GetString("AnnotationLeaders", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Axes.
        /// </summary>
        internal static string Axes {
            get {
                return ResourceManager.GetString("Axes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Axis.
        /// </summary>
        internal static string Axis {
            get {
                return ResourceManager.GetString("Axis", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Barcode Label.
        /// </summary>
        internal static string BarcodeLabel {
            get {
                return ResourceManager.GetString("BarcodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Barcode Labels.
        /// </summary>
        internal static string BarcodeLabels {
            get {
                return ResourceManager.GetString("BarcodeLabels", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Beam.
        /// </summary>
        internal static string Beam {
            get {
                return ResourceManager.GetString("Beam", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Beam Point.
        /// </summary>
        internal static string BeamPoint {
            get {
                return ResourceManager.GetString("BeamPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Beam Points.
        /// </summary>
        internal static string BeamPoints {
            get {
                return ResourceManager.GetString("BeamPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Beams.
        /// </summary>
        internal static string Beams {
            get {
                return ResourceManager.GetString("Beams", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Edge.
        /// </summary>
        internal static string BlockEdge {
            get {
                return ResourceManager.GetString("BlockEdge", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Edge Point.
        /// </summary>
        internal static string BlockEdgePoint {
            get {
                return ResourceManager.GetString("BlockEdgePoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Edge Points.
        /// </summary>
        internal static string BlockEdgePoints {
            get {
                return ResourceManager.GetString("BlockEdgePoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Edges.
        /// </summary>
        internal static string BlockEdges {
            get {
                return ResourceManager.GetString("BlockEdges", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Face.
        /// </summary>
        internal static string BlockFace {
            get {
                return ResourceManager.GetString("BlockFace", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Faces.
        /// </summary>
        internal static string BlockFaces {
            get {
                return ResourceManager.GetString("BlockFaces", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Blocking.
        /// </summary>
        internal static string Blocking {
            get {
                return ResourceManager.GetString("Blocking", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Blockings.
        /// </summary>
        internal static string Blockings {
            get {
                return ResourceManager.GetString("Blockings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Vertex.
        /// </summary>
        internal static string BlockVertex {
            get {
                return ResourceManager.GetString("BlockVertex", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Vertices.
        /// </summary>
        internal static string BlockVertices {
            get {
                return ResourceManager.GetString("BlockVertices", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Volume.
        /// </summary>
        internal static string BlockVolume {
            get {
                return ResourceManager.GetString("BlockVolume", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Block Volumes.
        /// </summary>
        internal static string BlockVolumes {
            get {
                return ResourceManager.GetString("BlockVolumes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bodies.
        /// </summary>
        internal static string Bodies {
            get {
                return ResourceManager.GetString("Bodies", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Body.
        /// </summary>
        internal static string Body {
            get {
                return ResourceManager.GetString("Body", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Body Cross Section.
        /// </summary>
        internal static string BodyCrossSection {
            get {
                return ResourceManager.GetString("BodyCrossSection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Body Cross Sections.
        /// </summary>
        internal static string BodyCrossSections {
            get {
                return ResourceManager.GetString("BodyCrossSections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bolt.
        /// </summary>
        internal static string Bolt {
            get {
                return ResourceManager.GetString("Bolt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bolt Circle.
        /// </summary>
        internal static string BoltCircle {
            get {
                return ResourceManager.GetString("BoltCircle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bolt Circles.
        /// </summary>
        internal static string BoltCircles {
            get {
                return ResourceManager.GetString("BoltCircles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bolts.
        /// </summary>
        internal static string Bolts {
            get {
                return ResourceManager.GetString("Bolts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Bom.
        /// </summary>
        internal static string Bom {
            get {
                return ResourceManager.GetString("Bom", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to BOMs.
        /// </summary>
        internal static string Boms {
            get {
                return ResourceManager.GetString("Boms", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Boundary Condition.
        /// </summary>
        internal static string BoundaryCondition {
            get {
                return ResourceManager.GetString("BoundaryCondition", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Boundary Conditions.
        /// </summary>
        internal static string BoundaryConditions {
            get {
                return ResourceManager.GetString("BoundaryConditions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Broken View Cut.
        /// </summary>
        internal static string BrokenViewCut {
            get {
                return ResourceManager.GetString("BrokenViewCut", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Broken View Cuts.
        /// </summary>
        internal static string BrokenViewCuts {
            get {
                return ResourceManager.GetString("BrokenViewCuts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Car Grid.
        /// </summary>
        internal static string CarGrid {
            get {
                return ResourceManager.GetString("CarGrid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Car Grid Handle.
        /// </summary>
        internal static string CarGridHandle {
            get {
                return ResourceManager.GetString("CarGridHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Car Grid Handles.
        /// </summary>
        internal static string CarGridHandles {
            get {
                return ResourceManager.GetString("CarGridHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Car Grids.
        /// </summary>
        internal static string CarGrids {
            get {
                return ResourceManager.GetString("CarGrids", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Center Line.
        /// </summary>
        internal static string CenterLine {
            get {
                return ResourceManager.GetString("CenterLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Center Line Extension Handle.
        /// </summary>
        internal static string CenterLineExtensionHandle {
            get {
                return ResourceManager.GetString("CenterLineExtensionHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Center Line Extension Handles.
        /// </summary>
        internal static string CenterLineExtensionHandles {
            get {
                return ResourceManager.GetString("CenterLineExtensionHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Center Lines.
        /// </summary>
        internal static string CenterLines {
            get {
                return ResourceManager.GetString("CenterLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Component.
        /// </summary>
        internal static string Component {
            get {
                return ResourceManager.GetString("Component", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Components.
        /// </summary>
        internal static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Control Point.
        /// </summary>
        internal static string ControlPoint {
            get {
                return ResourceManager.GetString("ControlPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Control Points.
        /// </summary>
        internal static string ControlPoints {
            get {
                return ResourceManager.GetString("ControlPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Coordinate System.
        /// </summary>
        internal static string CoordinateSystem {
            get {
                return ResourceManager.GetString("CoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Coordinate System Axes.
        /// </summary>
        internal static string CoordinateSystemAxes {
            get {
                return ResourceManager.GetString("CoordinateSystemAxes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Coordinate System Axe.
        /// </summary>
        internal static string CoordinateSystemAxis {
            get {
                return ResourceManager.GetString("CoordinateSystemAxis", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Coordinate Systems.
        /// </summary>
        internal static string CoordinateSystems {
            get {
                return ResourceManager.GetString("CoordinateSystems", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrow.
        /// </summary>
        internal static string CrossSectionArrow {
            get {
                return ResourceManager.GetString("CrossSectionArrow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrow Length Handle.
        /// </summary>
        internal static string CrossSectionArrowLengthHandle {
            get {
                return ResourceManager.GetString("CrossSectionArrowLengthHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrow Length Handles.
        /// </summary>
        internal static string CrossSectionArrowLengthHandles {
            get {
                return ResourceManager.GetString("CrossSectionArrowLengthHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrows.
        /// </summary>
        internal static string CrossSectionArrows {
            get {
                return ResourceManager.GetString("CrossSectionArrows", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrow Side Offset Handle.
        /// </summary>
        internal static string CrossSectionArrowSideOffsetHandle {
            get {
                return ResourceManager.GetString("CrossSectionArrowSideOffsetHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Cross Section Arrow Side Offset Handles.
        /// </summary>
        internal static string CrossSectionArrowSideOffsetHandles {
            get {
                return ResourceManager.GetString("CrossSectionArrowSideOffsetHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Curves Folder.
        /// </summary>
        internal static string CurvesFolder {
            get {
                return ResourceManager.GetString("CurvesFolder", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Curves Folders.
        /// </summary>
        internal static string CurvesFolders {
            get {
                return ResourceManager.GetString("CurvesFolders", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Custom Object.
        /// </summary>
        internal static string CustomObject {
            get {
                return ResourceManager.GetString("CustomObject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Custom Objects.
        /// </summary>
        internal static string CustomObjects {
            get {
                return ResourceManager.GetString("CustomObjects", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Callout.
        /// </summary>
        internal static string DatumCallout {
            get {
                return ResourceManager.GetString("DatumCallout", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Callouts.
        /// </summary>
        internal static string DatumCallouts {
            get {
                return ResourceManager.GetString("DatumCallouts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Feature.
        /// </summary>
        internal static string DatumFeature {
            get {
                return ResourceManager.GetString("DatumFeature", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Features.
        /// </summary>
        internal static string DatumFeatures {
            get {
                return ResourceManager.GetString("DatumFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Feature Symbol.
        /// </summary>
        internal static string DatumFeatureSymbol {
            get {
                return ResourceManager.GetString("DatumFeatureSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Feature Symbols.
        /// </summary>
        internal static string DatumFeatureSymbols {
            get {
                return ResourceManager.GetString("DatumFeatureSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Point.
        /// </summary>
        internal static string DatumPoint {
            get {
                return ResourceManager.GetString("DatumPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Points.
        /// </summary>
        internal static string DatumPoints {
            get {
                return ResourceManager.GetString("DatumPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Reference Frame.
        /// </summary>
        internal static string DatumReferenceFrame {
            get {
                return ResourceManager.GetString("DatumReferenceFrame", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Reference Frames.
        /// </summary>
        internal static string DatumReferenceFrames {
            get {
                return ResourceManager.GetString("DatumReferenceFrames", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Target.
        /// </summary>
        internal static string DatumTarget {
            get {
                return ResourceManager.GetString("DatumTarget", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Datum Targets.
        /// </summary>
        internal static string DatumTargets {
            get {
                return ResourceManager.GetString("DatumTargets", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Detail View Graphic.
        /// </summary>
        internal static string DetailViewGraphics {
            get {
                return ResourceManager.GetString("DetailViewGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Detail View Graphics.
        /// </summary>
        internal static string DetailViewGraphicsPlural {
            get {
                return ResourceManager.GetString("DetailViewGraphicsPlural", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Arrow.
        /// </summary>
        internal static string DimensionArrow {
            get {
                return ResourceManager.GetString("DimensionArrow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Arrows.
        /// </summary>
        internal static string DimensionArrows {
            get {
                return ResourceManager.GetString("DimensionArrows", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Extension Line.
        /// </summary>
        internal static string DimensionExtensionLine {
            get {
                return ResourceManager.GetString("DimensionExtensionLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Extension Line Handle.
        /// </summary>
        internal static string DimensionExtensionLineHandle {
            get {
                return ResourceManager.GetString("DimensionExtensionLineHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Extension Line Handles.
        /// </summary>
        internal static string DimensionExtensionLineHandles {
            get {
                return ResourceManager.GetString("DimensionExtensionLineHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Extension Lines.
        /// </summary>
        internal static string DimensionExtensionLines {
            get {
                return ResourceManager.GetString("DimensionExtensionLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Jog Point.
        /// </summary>
        internal static string DimensionJogPoint {
            get {
                return ResourceManager.GetString("DimensionJogPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Jog Points.
        /// </summary>
        internal static string DimensionJogPoints {
            get {
                return ResourceManager.GetString("DimensionJogPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Leader.
        /// </summary>
        internal static string DimensionLeader {
            get {
                return ResourceManager.GetString("DimensionLeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Leaders.
        /// </summary>
        internal static string DimensionLeaders {
            get {
                return ResourceManager.GetString("DimensionLeaders", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Note Drag Handle.
        /// </summary>
        internal static string DimensionNoteDragHandle {
            get {
                return ResourceManager.GetString("DimensionNoteDragHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Dimension Note Drag Handles.
        /// </summary>
        internal static string DimensionNoteDragHandles {
            get {
                return ResourceManager.GetString("DimensionNoteDragHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawing.
        /// </summary>
        internal static string Drawing {
            get {
                return ResourceManager.GetString("Drawing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawings.
        /// </summary>
        internal static string Drawings {
            get {
                return ResourceManager.GetString("Drawings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawing Sheet.
        /// </summary>
        internal static string DrawingSheet {
            get {
                return ResourceManager.GetString("DrawingSheet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawing Sheets.
        /// </summary>
        internal static string DrawingSheets {
            get {
                return ResourceManager.GetString("DrawingSheets", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawing View.
        /// </summary>
        internal static string DrawingView {
            get {
                return ResourceManager.GetString("DrawingView", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Drawing Views.
        /// </summary>
        internal static string DrawingViews {
            get {
                return ResourceManager.GetString("DrawingViews", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edge.
        /// </summary>
        internal static string Edge {
            get {
                return ResourceManager.GetString("Edge", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edge Loop.
        /// </summary>
        internal static string EdgeLoop {
            get {
                return ResourceManager.GetString("EdgeLoop", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edge Loops.
        /// </summary>
        internal static string EdgeLoops {
            get {
                return ResourceManager.GetString("EdgeLoops", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edges.
        /// </summary>
        internal static string Edges {
            get {
                return ResourceManager.GetString("Edges", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edge Vertex.
        /// </summary>
        internal static string EdgeVertex {
            get {
                return ResourceManager.GetString("EdgeVertex", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Edge Vertices.
        /// </summary>
        internal static string EdgeVertices {
            get {
                return ResourceManager.GetString("EdgeVertices", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Face.
        /// </summary>
        internal static string Face {
            get {
                return ResourceManager.GetString("Face", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Face Group.
        /// </summary>
        internal static string FaceGroup {
            get {
                return ResourceManager.GetString("FaceGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Face Groups.
        /// </summary>
        internal static string FaceGroups {
            get {
                return ResourceManager.GetString("FaceGroups", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Faces.
        /// </summary>
        internal static string Faces {
            get {
                return ResourceManager.GetString("Faces", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Feature.
        /// </summary>
        internal static string Feature {
            get {
                return ResourceManager.GetString("Feature", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Feature Control Frame.
        /// </summary>
        internal static string FeatureControlFrame {
            get {
                return ResourceManager.GetString("FeatureControlFrame", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Feature Control Frames.
        /// </summary>
        internal static string FeatureControlFrames {
            get {
                return ResourceManager.GetString("FeatureControlFrames", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Feature Control Frame Symbol.
        /// </summary>
        internal static string FeatureControlFrameSymbol {
            get {
                return ResourceManager.GetString("FeatureControlFrameSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Feature Control Frame Symbols.
        /// </summary>
        internal static string FeatureControlFrameSymbols {
            get {
                return ResourceManager.GetString("FeatureControlFrameSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Features.
        /// </summary>
        internal static string Features {
            get {
                return ResourceManager.GetString("Features", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Fillet Weld.
        /// </summary>
        internal static string FilletWeld {
            get {
                return ResourceManager.GetString("FilletWeld", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Fillet Welds.
        /// </summary>
        internal static string FilletWelds {
            get {
                return ResourceManager.GetString("FilletWelds", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Folder.
        /// </summary>
        internal static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Folders.
        /// </summary>
        internal static string Folders {
            get {
                return ResourceManager.GetString("Folders", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Groove Weld.
        /// </summary>
        internal static string GrooveWeld {
            get {
                return ResourceManager.GetString("GrooveWeld", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Groove Welds.
        /// </summary>
        internal static string GrooveWelds {
            get {
                return ResourceManager.GetString("GrooveWelds", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Hole.
        /// </summary>
        internal static string Hole {
            get {
                return ResourceManager.GetString("Hole", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Hole Label.
        /// </summary>
        internal static string HoleLabel {
            get {
                return ResourceManager.GetString("HoleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Hole Labels.
        /// </summary>
        internal static string HoleLabels {
            get {
                return ResourceManager.GetString("HoleLabels", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Holes.
        /// </summary>
        internal static string Holes {
            get {
                return ResourceManager.GetString("Holes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Hole Table Origin.
        /// </summary>
        internal static string HoleTableOrigin {
            get {
                return ResourceManager.GetString("HoleTableOrigin", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Hole Table Origins.
        /// </summary>
        internal static string HoleTableOrigins {
            get {
                return ResourceManager.GetString("HoleTableOrigins", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Image.
        /// </summary>
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Images.
        /// </summary>
        internal static string Images {
            get {
                return ResourceManager.GetString("Images", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mating Condition.
        /// </summary>
        internal static string MatingCondition {
            get {
                return ResourceManager.GetString("MatingCondition", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mating Conditions.
        /// </summary>
        internal static string MatingConditions {
            get {
                return ResourceManager.GetString("MatingConditions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh.
        /// </summary>
        internal static string Mesh {
            get {
                return ResourceManager.GetString("Mesh", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Body Control.
        /// </summary>
        internal static string MeshBodyControl {
            get {
                return ResourceManager.GetString("MeshBodyControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Body Controls.
        /// </summary>
        internal static string MeshBodyControls {
            get {
                return ResourceManager.GetString("MeshBodyControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Boundary Layers Control.
        /// </summary>
        internal static string MeshBoundaryLayersControl {
            get {
                return ResourceManager.GetString("MeshBoundaryLayersControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Boundary Layers Controls.
        /// </summary>
        internal static string MeshBoundaryLayersControls {
            get {
                return ResourceManager.GetString("MeshBoundaryLayersControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Connection.
        /// </summary>
        internal static string MeshConnection {
            get {
                return ResourceManager.GetString("MeshConnection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Connections.
        /// </summary>
        internal static string MeshConnections {
            get {
                return ResourceManager.GetString("MeshConnections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Edge Control.
        /// </summary>
        internal static string MeshEdgeControl {
            get {
                return ResourceManager.GetString("MeshEdgeControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Edge Controls.
        /// </summary>
        internal static string MeshEdgeControls {
            get {
                return ResourceManager.GetString("MeshEdgeControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Meshes.
        /// </summary>
        internal static string Meshes {
            get {
                return ResourceManager.GetString("Meshes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Face Control.
        /// </summary>
        internal static string MeshFaceControl {
            get {
                return ResourceManager.GetString("MeshFaceControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Face Controls.
        /// </summary>
        internal static string MeshFaceControls {
            get {
                return ResourceManager.GetString("MeshFaceControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Face Style Control.
        /// </summary>
        internal static string MeshFaceStyleControl {
            get {
                return ResourceManager.GetString("MeshFaceStyleControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Face Style Controls.
        /// </summary>
        internal static string MeshFaceStyleControls {
            get {
                return ResourceManager.GetString("MeshFaceStyleControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Facet.
        /// </summary>
        internal static string MeshFacet {
            get {
                return ResourceManager.GetString("MeshFacet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Facets.
        /// </summary>
        internal static string MeshFacets {
            get {
                return ResourceManager.GetString("MeshFacets", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Match Control.
        /// </summary>
        internal static string MeshMatchControl {
            get {
                return ResourceManager.GetString("MeshMatchControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Match Controls.
        /// </summary>
        internal static string MeshMatchControls {
            get {
                return ResourceManager.GetString("MeshMatchControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Pinch Control.
        /// </summary>
        internal static string MeshPinchControl {
            get {
                return ResourceManager.GetString("MeshPinchControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Pinch Controls.
        /// </summary>
        internal static string MeshPinchControls {
            get {
                return ResourceManager.GetString("MeshPinchControls", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Point.
        /// </summary>
        internal static string MeshPoint {
            get {
                return ResourceManager.GetString("MeshPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Mesh Points.
        /// </summary>
        internal static string MeshPoints {
            get {
                return ResourceManager.GetString("MeshPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Nominal Thread.
        /// </summary>
        internal static string NominalThread {
            get {
                return ResourceManager.GetString("NominalThread", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Nominal Threads.
        /// </summary>
        internal static string NominalThreads {
            get {
                return ResourceManager.GetString("NominalThreads", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Note.
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Notes.
        /// </summary>
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Note Selection Handle.
        /// </summary>
        internal static string NoteSelectionHandle {
            get {
                return ResourceManager.GetString("NoteSelectionHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Note Selection Handles.
        /// </summary>
        internal static string NoteSelectionHandles {
            get {
                return ResourceManager.GetString("NoteSelectionHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Other Object.
        /// </summary>
        internal static string OtherObject {
            get {
                return ResourceManager.GetString("OtherObject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Other Objects.
        /// </summary>
        internal static string OtherObjects {
            get {
                return ResourceManager.GetString("OtherObjects", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Part.
        /// </summary>
        internal static string Part {
            get {
                return ResourceManager.GetString("Part", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Parts.
        /// </summary>
        internal static string Parts {
            get {
                return ResourceManager.GetString("Parts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Pattern.
        /// </summary>
        internal static string Pattern {
            get {
                return ResourceManager.GetString("Pattern", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Pattern Member.
        /// </summary>
        internal static string PatternMember {
            get {
                return ResourceManager.GetString("PatternMember", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Pattern Members.
        /// </summary>
        internal static string PatternMembers {
            get {
                return ResourceManager.GetString("PatternMembers", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Patterns.
        /// </summary>
        internal static string Patterns {
            get {
                return ResourceManager.GetString("Patterns", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Plane.
        /// </summary>
        internal static string Plane {
            get {
                return ResourceManager.GetString("Plane", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Planes.
        /// </summary>
        internal static string Planes {
            get {
                return ResourceManager.GetString("Planes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projected View Arrow.
        /// </summary>
        internal static string ProjectedViewArrow {
            get {
                return ResourceManager.GetString("ProjectedViewArrow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projected View Arrows.
        /// </summary>
        internal static string ProjectedViewArrows {
            get {
                return ResourceManager.GetString("ProjectedViewArrows", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projection Arrow Length Handle.
        /// </summary>
        internal static string ProjectionArrowLengthHandle {
            get {
                return ResourceManager.GetString("ProjectionArrowLengthHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projection Arrow Length Handles.
        /// </summary>
        internal static string ProjectionArrowLengthHandles {
            get {
                return ResourceManager.GetString("ProjectionArrowLengthHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projection Arrow Side Offset Handle.
        /// </summary>
        internal static string ProjectionArrowSideOffsetHandle {
            get {
                return ResourceManager.GetString("ProjectionArrowSideOffsetHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Projection Arrow Side Offset Handles.
        /// </summary>
        internal static string ProjectionArrowSideOffsetHandles {
            get {
                return ResourceManager.GetString("ProjectionArrowSideOffsetHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Published Planar Cross Section.
        /// </summary>
        internal static string PublishedPlanarCrossSection {
            get {
                return ResourceManager.GetString("PublishedPlanarCrossSection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Published Planar Cross Sections.
        /// </summary>
        internal static string PublishedPlanarCrossSections {
            get {
                return ResourceManager.GetString("PublishedPlanarCrossSections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Radius.
        /// </summary>
        internal static string Radius {
            get {
                return ResourceManager.GetString("Radius", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Script Group.
        /// </summary>
        internal static string ScriptGroup {
            get {
                return ResourceManager.GetString("ScriptGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Script Group Parameter.
        /// </summary>
        internal static string ScriptGroupParameter {
            get {
                return ResourceManager.GetString("ScriptGroupParameter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Aligned End.
        /// </summary>
        internal static string SectionViewAlignedEnd {
            get {
                return ResourceManager.GetString("SectionViewAlignedEnd", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Aligned Ends.
        /// </summary>
        internal static string SectionViewAlignedEnds {
            get {
                return ResourceManager.GetString("SectionViewAlignedEnds", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Principal Plane.
        /// </summary>
        internal static string SectionViewPrincipalPlane {
            get {
                return ResourceManager.GetString("SectionViewPrincipalPlane", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Principal Planes.
        /// </summary>
        internal static string SectionViewPrincipalPlanes {
            get {
                return ResourceManager.GetString("SectionViewPrincipalPlanes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Segment Handle.
        /// </summary>
        internal static string SectionViewSegmentHandle {
            get {
                return ResourceManager.GetString("SectionViewSegmentHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Section View Segment Handles.
        /// </summary>
        internal static string SectionViewSegmentHandles {
            get {
                return ResourceManager.GetString("SectionViewSegmentHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Bead.
        /// </summary>
        internal static string SheetMetalBead {
            get {
                return ResourceManager.GetString("SheetMetalBead", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Beads.
        /// </summary>
        internal static string SheetMetalBeads {
            get {
                return ResourceManager.GetString("SheetMetalBeads", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Bend.
        /// </summary>
        internal static string SheetMetalBend {
            get {
                return ResourceManager.GetString("SheetMetalBend", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Bend Relief.
        /// </summary>
        internal static string SheetMetalBendRelief {
            get {
                return ResourceManager.GetString("SheetMetalBendRelief", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Bend Reliefs.
        /// </summary>
        internal static string SheetMetalBendReliefs {
            get {
                return ResourceManager.GetString("SheetMetalBendReliefs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Bends.
        /// </summary>
        internal static string SheetMetalBends {
            get {
                return ResourceManager.GetString("SheetMetalBends", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Corner Relief.
        /// </summary>
        internal static string SheetMetalCornerRelief {
            get {
                return ResourceManager.GetString("SheetMetalCornerRelief", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Corner Reliefs.
        /// </summary>
        internal static string SheetMetalCornerReliefs {
            get {
                return ResourceManager.GetString("SheetMetalCornerReliefs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Cross Break.
        /// </summary>
        internal static string SheetMetalCrossBreak {
            get {
                return ResourceManager.GetString("SheetMetalCrossBreak", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Cross Breaks.
        /// </summary>
        internal static string SheetMetalCrossBreaks {
            get {
                return ResourceManager.GetString("SheetMetalCrossBreaks", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Form.
        /// </summary>
        internal static string SheetMetalForm {
            get {
                return ResourceManager.GetString("SheetMetalForm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Forms.
        /// </summary>
        internal static string SheetMetalForms {
            get {
                return ResourceManager.GetString("SheetMetalForms", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Gusset.
        /// </summary>
        internal static string SheetMetalGusset {
            get {
                return ResourceManager.GetString("SheetMetalGusset", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Gussets.
        /// </summary>
        internal static string SheetMetalGussets {
            get {
                return ResourceManager.GetString("SheetMetalGussets", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Hem.
        /// </summary>
        internal static string SheetMetalHem {
            get {
                return ResourceManager.GetString("SheetMetalHem", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Hems.
        /// </summary>
        internal static string SheetMetalHems {
            get {
                return ResourceManager.GetString("SheetMetalHems", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Hinge.
        /// </summary>
        internal static string SheetMetalHinge {
            get {
                return ResourceManager.GetString("SheetMetalHinge", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Hinges.
        /// </summary>
        internal static string SheetMetalHinges {
            get {
                return ResourceManager.GetString("SheetMetalHinges", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Joggle.
        /// </summary>
        internal static string SheetMetalJoggle {
            get {
                return ResourceManager.GetString("SheetMetalJoggle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Joggles.
        /// </summary>
        internal static string SheetMetalJoggles {
            get {
                return ResourceManager.GetString("SheetMetalJoggles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Marker.
        /// </summary>
        internal static string SheetMetalMarker {
            get {
                return ResourceManager.GetString("SheetMetalMarker", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Markers.
        /// </summary>
        internal static string SheetMetalMarkers {
            get {
                return ResourceManager.GetString("SheetMetalMarkers", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Miter.
        /// </summary>
        internal static string SheetMetalMiter {
            get {
                return ResourceManager.GetString("SheetMetalMiter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Miter Corner.
        /// </summary>
        internal static string SheetMetalMiterCorner {
            get {
                return ResourceManager.GetString("SheetMetalMiterCorner", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Miter Corners.
        /// </summary>
        internal static string SheetMetalMiterCorners {
            get {
                return ResourceManager.GetString("SheetMetalMiterCorners", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Miters.
        /// </summary>
        internal static string SheetMetalMiters {
            get {
                return ResourceManager.GetString("SheetMetalMiters", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Notch.
        /// </summary>
        internal static string SheetMetalNotch {
            get {
                return ResourceManager.GetString("SheetMetalNotch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Notches.
        /// </summary>
        internal static string SheetMetalNotches {
            get {
                return ResourceManager.GetString("SheetMetalNotches", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Panel Bend.
        /// </summary>
        internal static string SheetMetalPanelBend {
            get {
                return ResourceManager.GetString("SheetMetalPanelBend", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Panel Bends.
        /// </summary>
        internal static string SheetMetalPanelBends {
            get {
                return ResourceManager.GetString("SheetMetalPanelBends", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Tab.
        /// </summary>
        internal static string SheetMetalTab {
            get {
                return ResourceManager.GetString("SheetMetalTab", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sheet Metal Tabs.
        /// </summary>
        internal static string SheetMetalTabs {
            get {
                return ResourceManager.GetString("SheetMetalTabs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curve.
        /// </summary>
        internal static string SketchCurve {
            get {
                return ResourceManager.GetString("SketchCurve", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curve Group.
        /// </summary>
        internal static string SketchCurveGroup {
            get {
                return ResourceManager.GetString("SketchCurveGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curve Groups.
        /// </summary>
        internal static string SketchCurveGroups {
            get {
                return ResourceManager.GetString("SketchCurveGroups", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curve Point.
        /// </summary>
        internal static string SketchCurvePoint {
            get {
                return ResourceManager.GetString("SketchCurvePoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curve Points.
        /// </summary>
        internal static string SketchCurvePoints {
            get {
                return ResourceManager.GetString("SketchCurvePoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Sketch Curves.
        /// </summary>
        internal static string SketchCurves {
            get {
                return ResourceManager.GetString("SketchCurves", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Calculator.
        /// </summary>
        internal static string SpecialResultsCalculator {
            get {
                return ResourceManager.GetString("SpecialResultsCalculator", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Calculators.
        /// </summary>
        internal static string SpecialResultsCalculators {
            get {
                return ResourceManager.GetString("SpecialResultsCalculators", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results LIC Tool.
        /// </summary>
        internal static string SpecialResultsLICTool {
            get {
                return ResourceManager.GetString("SpecialResultsLICTool", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results LIC Tools.
        /// </summary>
        internal static string SpecialResultsLICTools {
            get {
                return ResourceManager.GetString("SpecialResultsLICTools", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Particle Emitter.
        /// </summary>
        internal static string SpecialResultsParticleEmitter {
            get {
                return ResourceManager.GetString("SpecialResultsParticleEmitter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Particle Emitters.
        /// </summary>
        internal static string SpecialResultsParticleEmitters {
            get {
                return ResourceManager.GetString("SpecialResultsParticleEmitters", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Solution.
        /// </summary>
        internal static string SpecialResultsSolution {
            get {
                return ResourceManager.GetString("SpecialResultsSolution", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Solutions.
        /// </summary>
        internal static string SpecialResultsSolutions {
            get {
                return ResourceManager.GetString("SpecialResultsSolutions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Streamline Tool.
        /// </summary>
        internal static string SpecialResultsStreamlineTool {
            get {
                return ResourceManager.GetString("SpecialResultsStreamlineTool", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Special Results Streamline Tools.
        /// </summary>
        internal static string SpecialResultsStreamlineTools {
            get {
                return ResourceManager.GetString("SpecialResultsStreamlineTools", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Spot Weld.
        /// </summary>
        internal static string SpotWeld {
            get {
                return ResourceManager.GetString("SpotWeld", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Spot Welds.
        /// </summary>
        internal static string SpotWelds {
            get {
                return ResourceManager.GetString("SpotWelds", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Parameter Study.
        /// </summary>
        internal static string SrParameterStudy {
            get {
                return ResourceManager.GetString("SrParameterStudy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Solution.
        /// </summary>
        internal static string SrSolution {
            get {
                return ResourceManager.GetString("SrSolution", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Surface Finish.
        /// </summary>
        internal static string SurfaceFinish {
            get {
                return ResourceManager.GetString("SurfaceFinish", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Surface Finishes.
        /// </summary>
        internal static string SurfaceFinishes {
            get {
                return ResourceManager.GetString("SurfaceFinishes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbol.
        /// </summary>
        internal static string Symbol {
            get {
                return ResourceManager.GetString("Symbol", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbol Insert.
        /// </summary>
        internal static string SymbolInsert {
            get {
                return ResourceManager.GetString("SymbolInsert", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbol Insert Handle.
        /// </summary>
        internal static string SymbolInsertHandle {
            get {
                return ResourceManager.GetString("SymbolInsertHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbol Insert Handles.
        /// </summary>
        internal static string SymbolInsertHandles {
            get {
                return ResourceManager.GetString("SymbolInsertHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbol Inserts.
        /// </summary>
        internal static string SymbolInserts {
            get {
                return ResourceManager.GetString("SymbolInserts", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Symbols.
        /// </summary>
        internal static string Symbols {
            get {
                return ResourceManager.GetString("Symbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Table.
        /// </summary>
        internal static string Table {
            get {
                return ResourceManager.GetString("Table", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Tables.
        /// </summary>
        internal static string Tables {
            get {
                return ResourceManager.GetString("Tables", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Topology Optimization Settings.
        /// </summary>
        internal static string TopologyOptimizationSettings {
            get {
                return ResourceManager.GetString("TopologyOptimizationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Traceline.
        /// </summary>
        internal static string Traceline {
            get {
                return ResourceManager.GetString("Traceline", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Tracelines.
        /// </summary>
        internal static string Tracelines {
            get {
                return ResourceManager.GetString("Tracelines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Curve.
        /// </summary>
        internal static string TransientCurve {
            get {
                return ResourceManager.GetString("TransientCurve", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Curves.
        /// </summary>
        internal static string TransientCurves {
            get {
                return ResourceManager.GetString("TransientCurves", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Face.
        /// </summary>
        internal static string TransientFace {
            get {
                return ResourceManager.GetString("TransientFace", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Faces.
        /// </summary>
        internal static string TransientFaces {
            get {
                return ResourceManager.GetString("TransientFaces", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Line.
        /// </summary>
        internal static string TransientLine {
            get {
                return ResourceManager.GetString("TransientLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Lines.
        /// </summary>
        internal static string TransientLines {
            get {
                return ResourceManager.GetString("TransientLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Plane.
        /// </summary>
        internal static string TransientPlane {
            get {
                return ResourceManager.GetString("TransientPlane", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Planes.
        /// </summary>
        internal static string TransientPlanes {
            get {
                return ResourceManager.GetString("TransientPlanes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Point.
        /// </summary>
        internal static string TransientPoint {
            get {
                return ResourceManager.GetString("TransientPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Transient Points.
        /// </summary>
        internal static string TransientPoints {
            get {
                return ResourceManager.GetString("TransientPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Valdano Note.
        /// </summary>
        internal static string ValdanoNote {
            get {
                return ResourceManager.GetString("ValdanoNote", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Valdano Notes.
        /// </summary>
        internal static string ValdanoNotes {
            get {
                return ResourceManager.GetString("ValdanoNotes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharp.
        /// </summary>
        internal static string VirtualSharp {
            get {
                return ResourceManager.GetString("VirtualSharp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharp Extension Handle.
        /// </summary>
        internal static string VirtualSharpExtensionHandle {
            get {
                return ResourceManager.GetString("VirtualSharpExtensionHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharp Extension Handles.
        /// </summary>
        internal static string VirtualSharpExtensionHandles {
            get {
                return ResourceManager.GetString("VirtualSharpExtensionHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharp Extension Point Handle.
        /// </summary>
        internal static string VirtualSharpExtensionPointHandle {
            get {
                return ResourceManager.GetString("VirtualSharpExtensionPointHandle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharp Extension Point Handles.
        /// </summary>
        internal static string VirtualSharpExtensionPointHandles {
            get {
                return ResourceManager.GetString("VirtualSharpExtensionPointHandles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Virtual Sharps.
        /// </summary>
        internal static string VirtualSharps {
            get {
                return ResourceManager.GetString("VirtualSharps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Dimension.
        /// </summary>
        internal static string WeldDimension {
            get {
                return ResourceManager.GetString("WeldDimension", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Dimensions.
        /// </summary>
        internal static string WeldDimensions {
            get {
                return ResourceManager.GetString("WeldDimensions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Welding Symbol.
        /// </summary>
        internal static string WeldingSymbol {
            get {
                return ResourceManager.GetString("WeldingSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Welding Symbols.
        /// </summary>
        internal static string WeldingSymbols {
            get {
                return ResourceManager.GetString("WeldingSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Point.
        /// </summary>
        internal static string WeldPoint {
            get {
                return ResourceManager.GetString("WeldPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Points.
        /// </summary>
        internal static string WeldPoints {
            get {
                return ResourceManager.GetString("WeldPoints", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Symbol.
        /// </summary>
        internal static string WeldSymbol {
            get {
                return ResourceManager.GetString("WeldSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Weld Symbols.
        /// </summary>
        internal static string WeldSymbols {
            get {
                return ResourceManager.GetString("WeldSymbols", resourceCulture);
            }
        }
    }
}
