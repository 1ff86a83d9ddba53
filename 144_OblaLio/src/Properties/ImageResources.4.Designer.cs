namespace OblaLio.Properties {
    internal partial class ImageResources {

        internal static System.Drawing.Bitmap MeshInfillTriangleSurfaceLattice24 {
            get {
                object obj = ResourceManager.GetObject("MeshInfillTriangleSurfaceLattice24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshOverhangAddSupport {
            get {
                object obj = ResourceManager.GetObject("MeshOverhangAddSupport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshOverhangConvertToSelection {
            get {
                object obj = ResourceManager.GetObject("MeshOverhangConvertToSelection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshPlaneFit {
            get {
                object obj = ResourceManager.GetObject("MeshPlaneFit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshQuality_16x16 {
            get {
                object obj = ResourceManager.GetObject("MeshQuality_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshQuality_32x32 {
            get {
                object obj = ResourceManager.GetObject("MeshQuality_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSchwarzDLattice {
            get {
                object obj = ResourceManager.GetObject("MeshSchwarzDLattice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSchwarzDLattice24 {
            get {
                object obj = ResourceManager.GetObject("MeshSchwarzDLattice24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSchwarzPLattice {
            get {
                object obj = ResourceManager.GetObject("MeshSchwarzPLattice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSchwarzPLattice24 {
            get {
                object obj = ResourceManager.GetObject("MeshSchwarzPLattice24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshShapeLinkIcon16x16 {
            get {
                object obj = ResourceManager.GetObject("MeshShapeLinkIcon16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSphereFit {
            get {
                object obj = ResourceManager.GetObject("MeshSphereFit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSplineFit {
            get {
                object obj = ResourceManager.GetObject("MeshSplineFit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MeshSplineFit16 {
            get {
                object obj = ResourceManager.GetObject("MeshSplineFit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MfgCopyEdges32 {
            get {
                object obj = ResourceManager.GetObject("MfgCopyEdges32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MfgCurveTable16 {
            get {
                object obj = ResourceManager.GetObject("MfgCurveTable16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MfgWorkpieceCreationSelectFace {
            get {
                object obj = ResourceManager.GetObject("MfgWorkpieceCreationSelectFace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MinimizeOverhang {
            get {
                object obj = ResourceManager.GetObject("MinimizeOverhang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap minus {
            get {
                object obj = ResourceManager.GetObject("minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MirrorIcon {
            get {
                object obj = ResourceManager.GetObject("MirrorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MixedCheck {
            get {
                object obj = ResourceManager.GetObject("MixedCheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MMC {
            get {
                object obj = ResourceManager.GetObject("MMC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModalSolution32 {
            get {
                object obj = ResourceManager.GetObject("ModalSolution32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap More16 {
            get {
                object obj = ResourceManager.GetObject("More16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Move24 {
            get {
                object obj = ResourceManager.GetObject("Move24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Move32 {
            get {
                object obj = ResourceManager.GetObject("Move32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Move48 {
            get {
                object obj = ResourceManager.GetObject("Move48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveAlongDirection48 {
            get {
                object obj = ResourceManager.GetObject("MoveAlongDirection48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveComponent24 {
            get {
                object obj = ResourceManager.GetObject("MoveComponent24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveComponent32 {
            get {
                object obj = ResourceManager.GetObject("MoveComponent32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveComponent48 {
            get {
                object obj = ResourceManager.GetObject("MoveComponent48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveRotate32 {
            get {
                object obj = ResourceManager.GetObject("MoveRotate32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveSectionPlaneTool {
            get {
                object obj = ResourceManager.GetObject("MoveSectionPlaneTool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveSectionPlaneTool32 {
            get {
                object obj = ResourceManager.GetObject("MoveSectionPlaneTool32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MoveTransformOrigin {
            get {
                object obj = ResourceManager.GetObject("MoveTransformOrigin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MultiTouchGizmoPreview {
            get {
                object obj = ResourceManager.GetObject("MultiTouchGizmoPreview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MultiTouchQueryDirection {
            get {
                object obj = ResourceManager.GetObject("MultiTouchQueryDirection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NamedGroupNode {
            get {
                object obj = ResourceManager.GetObject("NamedGroupNode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NamedScriptGroupPause {
            get {
                object obj = ResourceManager.GetObject("NamedScriptGroupPause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NamedScriptGroupPauseOutdated {
            get {
                object obj = ResourceManager.GetObject("NamedScriptGroupPauseOutdated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NamedScriptGroupPlay {
            get {
                object obj = ResourceManager.GetObject("NamedScriptGroupPlay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New16 {
            get {
                object obj = ResourceManager.GetObject("New16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New32 {
            get {
                object obj = ResourceManager.GetObject("New32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New3DMarkup32 {
            get {
                object obj = ResourceManager.GetObject("New3DMarkup32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcConvection16 {
            get {
                object obj = ResourceManager.GetObject("NewBcConvection16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcConvectionRadiation16 {
            get {
                object obj = ResourceManager.GetObject("NewBcConvectionRadiation16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcCurrent16 {
            get {
                object obj = ResourceManager.GetObject("NewBcCurrent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcDisplacement16 {
            get {
                object obj = ResourceManager.GetObject("NewBcDisplacement16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcFixedSupport16 {
            get {
                object obj = ResourceManager.GetObject("NewBcFixedSupport16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcForce16 {
            get {
                object obj = ResourceManager.GetObject("NewBcForce16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcFrictionlessSupport16 {
            get {
                object obj = ResourceManager.GetObject("NewBcFrictionlessSupport16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcGravity16 {
            get {
                object obj = ResourceManager.GetObject("NewBcGravity16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcHeatFlow16 {
            get {
                object obj = ResourceManager.GetObject("NewBcHeatFlow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcHeatFlux16 {
            get {
                object obj = ResourceManager.GetObject("NewBcHeatFlux16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcInlet16 {
            get {
                object obj = ResourceManager.GetObject("NewBcInlet16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcInsulatedFace16 {
            get {
                object obj = ResourceManager.GetObject("NewBcInsulatedFace16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcMass16 {
            get {
                object obj = ResourceManager.GetObject("NewBcMass16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcMassFlow16 {
            get {
                object obj = ResourceManager.GetObject("NewBcMassFlow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcMoment16 {
            get {
                object obj = ResourceManager.GetObject("NewBcMoment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcOutlet16 {
            get {
                object obj = ResourceManager.GetObject("NewBcOutlet16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcPressure16 {
            get {
                object obj = ResourceManager.GetObject("NewBcPressure16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcRotatingWall16 {
            get {
                object obj = ResourceManager.GetObject("NewBcRotatingWall16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcRotationalVelocity16 {
            get {
                object obj = ResourceManager.GetObject("NewBcRotationalVelocity16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcSlipSymmetry16 {
            get {
                object obj = ResourceManager.GetObject("NewBcSlipSymmetry16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcSupportBall16 {
            get {
                object obj = ResourceManager.GetObject("NewBcSupportBall16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcSupportCylindrical16 {
            get {
                object obj = ResourceManager.GetObject("NewBcSupportCylindrical16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcSupportHinged16 {
            get {
                object obj = ResourceManager.GetObject("NewBcSupportHinged16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcSupportPlanar16 {
            get {
                object obj = ResourceManager.GetObject("NewBcSupportPlanar16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcTemp16 {
            get {
                object obj = ResourceManager.GetObject("NewBcTemp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewBcVoltage16 {
            get {
                object obj = ResourceManager.GetObject("NewBcVoltage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewDesignAndDrawingSheet32 {
            get {
                object obj = ResourceManager.GetObject("NewDesignAndDrawingSheet32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewDrawingSheet32 {
            get {
                object obj = ResourceManager.GetObject("NewDrawingSheet32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewEmptyDrawingSheet32 {
            get {
                object obj = ResourceManager.GetObject("NewEmptyDrawingSheet32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewLayer {
            get {
                object obj = ResourceManager.GetObject("NewLayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewSlide32 {
            get {
                object obj = ResourceManager.GetObject("NewSlide32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewSrCalculation {
            get {
                object obj = ResourceManager.GetObject("NewSrCalculation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap newToolStripButton_Image {
            get {
                object obj = ResourceManager.GetObject("newToolStripButton_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewWindow32 {
            get {
                object obj = ResourceManager.GetObject("NewWindow32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NextView {
            get {
                object obj = ResourceManager.GetObject("NextView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoArrow {
            get {
                object obj = ResourceManager.GetObject("NoArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NonCylindricalToleranceZone {
            get {
                object obj = ResourceManager.GetObject("NonCylindricalToleranceZone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoSideSignificanceSeam16 {
            get {
                object obj = ResourceManager.GetObject("NoSideSignificanceSeam16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoSideSignificanceSpot16 {
            get {
                object obj = ResourceManager.GetObject("NoSideSignificanceSpot16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoteLeader {
            get {
                object obj = ResourceManager.GetObject("NoteLeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoteLeader32 {
            get {
                object obj = ResourceManager.GetObject("NoteLeader32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ObjectPropertiesFaceChamfer {
            get {
                object obj = ResourceManager.GetObject("ObjectPropertiesFaceChamfer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ObjectPropertiesFaceRound {
            get {
                object obj = ResourceManager.GetObject("ObjectPropertiesFaceRound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ObjectPropertiesSketchConstruction {
            get {
                object obj = ResourceManager.GetObject("ObjectPropertiesSketchConstruction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OffsetIcon {
            get {
                object obj = ResourceManager.GetObject("OffsetIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OffsetTool {
            get {
                object obj = ResourceManager.GetObject("OffsetTool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OneView {
            get {
                object obj = ResourceManager.GetObject("OneView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OneView32 {
            get {
                object obj = ResourceManager.GetObject("OneView32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_100_255_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_100_255_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_13_33_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_13_33_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_25_64_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_25_64_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_38_97_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_38_97_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_50_128_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_50_128_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_63_161_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_63_161_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_75_191_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_75_191_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opacity_88_224_ {
            get {
                object obj = ResourceManager.GetObject("Opacity_88_224_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpaqueIcon {
            get {
                object obj = ResourceManager.GetObject("OpaqueIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Open32 {
            get {
                object obj = ResourceManager.GetObject("Open32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpenGL38x16 {
            get {
                object obj = ResourceManager.GetObject("OpenGL38x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap openToolStripButton_Image {
            get {
                object obj = ResourceManager.GetObject("openToolStripButton_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Options {
            get {
                object obj = ResourceManager.GetObject("Options", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Options24 {
            get {
                object obj = ResourceManager.GetObject("Options24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsFormBackground {
            get {
                object obj = ResourceManager.GetObject("OptionsFormBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelDefault {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelFile32 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelFile32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelLabs16 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelLabs16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelLabs32 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelLabs32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelMisc32 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelMisc32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelSC32 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelSC32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsPanelSnap32 {
            get {
                object obj = ResourceManager.GetObject("OptionsPanelSnap32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsTreeCollapsed {
            get {
                object obj = ResourceManager.GetObject("OptionsTreeCollapsed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsTreeExpanded {
            get {
                object obj = ResourceManager.GetObject("OptionsTreeExpanded", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsTreeSpacer {
            get {
                object obj = ResourceManager.GetObject("OptionsTreeSpacer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OrientBodyOrigin {
            get {
                object obj = ResourceManager.GetObject("OrientBodyOrigin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OrientBodyOrigin24 {
            get {
                object obj = ResourceManager.GetObject("OrientBodyOrigin24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OrientBodyOrigin241 {
            get {
                object obj = ResourceManager.GetObject("OrientBodyOrigin241", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OrientToTopology48 {
            get {
                object obj = ResourceManager.GetObject("OrientToTopology48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Orthographic24 {
            get {
                object obj = ResourceManager.GetObject("Orthographic24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OtherSideAbove {
            get {
                object obj = ResourceManager.GetObject("OtherSideAbove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanView {
            get {
                object obj = ResourceManager.GetObject("PanView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperFormat32 {
            get {
                object obj = ResourceManager.GetObject("PaperFormat32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperLandscape16 {
            get {
                object obj = ResourceManager.GetObject("PaperLandscape16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperLandscape32 {
            get {
                object obj = ResourceManager.GetObject("PaperLandscape32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperOrientation32 {
            get {
                object obj = ResourceManager.GetObject("PaperOrientation32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperPortrait32 {
            get {
                object obj = ResourceManager.GetObject("PaperPortrait32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PaperSize32 {
            get {
                object obj = ResourceManager.GetObject("PaperSize32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ParameterSweep16 {
            get {
                object obj = ResourceManager.GetObject("ParameterSweep16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PartCooling {
            get {
                object obj = ResourceManager.GetObject("PartCooling", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Paste32 {
            get {
                object obj = ResourceManager.GetObject("Paste32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pasteToolStripButton_Image {
            get {
                object obj = ResourceManager.GetObject("pasteToolStripButton_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternCircular {
            get {
                object obj = ResourceManager.GetObject("PatternCircular", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternDefine {
            get {
                object obj = ResourceManager.GetObject("PatternDefine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternDirection {
            get {
                object obj = ResourceManager.GetObject("PatternDirection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternFill {
            get {
                object obj = ResourceManager.GetObject("PatternFill", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternLinear {
            get {
                object obj = ResourceManager.GetObject("PatternLinear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PatternSelect {
            get {
                object obj = ResourceManager.GetObject("PatternSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth1 {
            get {
                object obj = ResourceManager.GetObject("PenWidth1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth2 {
            get {
                object obj = ResourceManager.GetObject("PenWidth2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth3 {
            get {
                object obj = ResourceManager.GetObject("PenWidth3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth32 {
            get {
                object obj = ResourceManager.GetObject("PenWidth32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth4 {
            get {
                object obj = ResourceManager.GetObject("PenWidth4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth5 {
            get {
                object obj = ResourceManager.GetObject("PenWidth5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth6 {
            get {
                object obj = ResourceManager.GetObject("PenWidth6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PenWidth7 {
            get {
                object obj = ResourceManager.GetObject("PenWidth7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Perspective24 {
            get {
                object obj = ResourceManager.GetObject("Perspective24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Picture {
            get {
                object obj = ResourceManager.GetObject("Picture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pin {
            get {
                object obj = ResourceManager.GetObject("Pin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pinned {
            get {
                object obj = ResourceManager.GetObject("Pinned", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pivot {
            get {
                object obj = ResourceManager.GetObject("Pivot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlaceAnnotationPlane {
            get {
                object obj = ResourceManager.GetObject("PlaceAnnotationPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Placeholder16 {
            get {
                object obj = ResourceManager.GetObject("Placeholder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Placeholder24 {
            get {
                object obj = ResourceManager.GetObject("Placeholder24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Placeholder32 {
            get {
                object obj = ResourceManager.GetObject("Placeholder32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlacePlanarImage {
            get {
                object obj = ResourceManager.GetObject("PlacePlanarImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
