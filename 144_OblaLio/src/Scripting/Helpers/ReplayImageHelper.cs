/*
 * Maps a scripter or command initializer to an image name through one GetImage overload per type;
 * which overload runs is chosen from the argument's type, at compile time or by dynamic binding.
 * Most overloads return a fixed name, and many types share one. A few look at the instance
 * instead: a manual scripter's own image, a pattern or sketch-modification type, a transform's
 * name, or a section mode. Results are typed Object and are names or null; null comes back for
 * pattern and sketch types that have no image here.
 */
using System;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Helpers
{
    // Helper to provide the image names in the SCDOC for each of the ScripterMethods called in the replay
    public static class ReplayImageHelper
    {
        /// <summary>
        /// Returns the arrow cursor name whatever the instance; the ManualScripter overload falls
        /// back to this same name.
        /// </summary>
        public static Object GetImage(IScripter scripter)
        {
            return "ArrowCursorIcon2";
        }

        /// <summary>
        /// Uses the scripter's own FeatureTrackImage when it is set and otherwise the arrow cursor
        /// name, so this overload never returns null.
        /// </summary>
        public static Object GetImage(ManualScripter scripter)
        {
            return scripter.FeatureTrackImage == null ? "ArrowCursorIcon2" : scripter.FeatureTrackImage;
        }

        /// <summary>
        /// Intersect, merge and merge of open forms share the combine image; the two imprint-curves
        /// initializers below reuse it as well.
        /// </summary>
        public static Object GetImage(IntersectBodiesCommandInitializer tool) => "GeometryCombineIcon";
        public static Object GetImage(MergeBodiesCommandInitializer tool) => "GeometryCombineIcon";
        public static Object GetImage(MergeIntersectOpenFormsCommandInitializer tool) => "GeometryCombineIcon";

        /// <summary>
        /// Setting a color is the only initializer mapped to the paint brush image.
        /// </summary>
        public static Object GetImage(SetColorCommandInitalizer tool) => "PaintBrushColorIcon";

        public static Object GetImage(ImprintCurvesFromBodyCommandInitializer tool) => "GeometryCombineIcon";
        /// <summary>
        /// Splitting a body, slicing by faces and slicing by datum all share the split-body image.
        /// </summary>
        public static Object GetImage(OblaLio.Commands.Intersect.SplitBodyCommandInitializer tool) => "GeometrySplitBodyIcon";
        public static Object GetImage(OblaLio.Commands.Intersect.SliceBodyByFacesCommandInitializer tool) => "GeometrySplitBodyIcon";
        public static Object GetImage(SliceBodyByDatumCommandInitializer tool) => "GeometrySplitBodyIcon";
        
        public static Object GetImage(ImprintCurvesFromDatumCommandInitializer tool) => "GeometryCombineIcon";

        /// <summary>
        /// The prepare operations each have their own image, except that removing a region shares
        /// the interference image with the interference fixes below.
        /// </summary>
        public static Object GetImage(CreateEnclosureCommandInitializer tool) => "PrepareEnclosureIcon";
        public static Object GetImage(CreateMidsurfaceCommandInitializer tool) => "PrepareMidSurfaceIcon";
        public static Object GetImage(CreateVolumeExtractBodyCommandInitializer tool) => "PrepareVolumeExtractionIcon";
        public static Object GetImage(RemoveRegionCommandInitializer tool) => "PrepareInterferenceIcon";

        /// <summary>
        /// Each fix comes as a single form and an all form that return the same name, so renaming
        /// an image means changing both lines to keep the pair alike.
        /// </summary>
        public static Object GetImage(FixAllMissingFacesCommandInitializer tool) => "RepairMissingFacesIcon";
        public static Object GetImage(FixMissingFacesCommandInitializer tool) => "RepairMissingFacesIcon";
        public static Object GetImage(FixMergeableEdgesCommandInitializer tool) => "RepairExtraEdgesIcon";
        public static Object GetImage(FixAllMergeableEdgesCommandInitializer tool) => "RepairExtraEdgesIcon";
        public static Object GetImage(FixInterferenceCommandInitializer tool) => "PrepareInterferenceIcon";
        public static Object GetImage(FixAllInterferencesCommandInitializer tool) => "PrepareInterferenceIcon";
        public static Object GetImage(FixAllImprintCommandInitializer tool) => "PrepareImprintIcon";
        public static Object GetImage(FixImprintCommandInitializer tool) => "PrepareImprintIcon";

        /// <summary>
        /// The pairing continues here: the curve-gap pair is split around the two named-selection
        /// entries, and the extendable-surfaces pair is split across the block; stitching with
        /// tolerance and its all form share one image.
        /// </summary>
        public static Object GetImage(FixGapsCommandInitializer tool) => "RepairGapsIcon";
        public static Object GetImage(FixAllGapsCommandInitializer tool) => "RepairGapsIcon";
        public static Object GetImage(FixExtendableSurfacesCommandInitializer tool) => "PrepareExtendIcon";
        public static Object GetImage(FixDuplicateFacesCommandInitializer tool) => "RepairDuplicatesIcon";
        public static Object GetImage(FixAllDuplicateFacesCommandInitializer tool) => "RepairDuplicatesIcon";
        public static Object GetImage(FixCurveGapsCommandInitializer tool) => "RepairCurveGapsIcon";
        /// <summary>
        /// Renaming and grouping named selections each have their own image rather than a repair
        /// one.
        /// </summary>
        public static Object GetImage(RenameNamedSelectionCommandInitializer tool) => "ReplaceIcon";
        public static Object GetImage(CreateNamedSelectionGroupCommandInitializer tool) => "ArrowNameSelectionIcon";
        public static Object GetImage(FixAllCurveGapsCommandInitializer tool) => "RepairCurveGapsIcon";
        public static Object GetImage(FixShortEdgesCommandInitializer tool) => "PrepareShortEdgesIcon";
        public static Object GetImage(FixAllShortEdgesCommandInitializer tool) => "PrepareShortEdgesIcon";
        public static Object GetImage(FixSmallFacesCommandInitializer tool) => "RepairSmallFacesIcon";
        public static Object GetImage(FixAllSmallFacesCommandInitializer tool) => "RepairSmallFacesIcon";
        public static Object GetImage(FixSplitEdgesCommandInitializer tool) => "RepairSplitEdgesIcon";
        public static Object GetImage(FixAllSplitEdgesCommandInitializer tool) => "RepairSplitEdgesIcon";
        public static Object GetImage(FixAllExtendableSurfacesCommandInitializer tool) => "PrepareExtendIcon";
        public static Object GetImage(StitchWithToleranceCommandInitializer tool) => "RepairStitchIcon";
        public static Object GetImage(StitchAllWithToleranceCommandInitializer tool) => "RepairStitchIcon";

        /// <summary>
        /// Modeling, sketch-solid and clipboard initializers; copy and cut share the file copy
        /// image.
        /// </summary>
        public static Object GetImage(MakeShellCommandInitializer tool) => "GeometryShellIcon";
        public static Object GetImage(MirrorCommandInitializer tool) => "GeometryMirrorIcon";
        public static Object GetImage(Sketch3PointCylinderCommandInitializer tool) => "InsertCylinderIcon";
        public static Object GetImage(SketchBlockCommandInitializer tool) => "BoxIsometricIcon";
        public static Object GetImage(SketchSphereCommandInitializer tool) => "InsertSphereIcon";
        public static Object GetImage(FillCommandInitializer tool) => "GeometryFillIcon";
        public static Object GetImage(CopyToClipboardCommandInitializer tool) => "FileCopyIcon";
        public static Object GetImage(CutToClipboardCommandInitializer tool) => "FileCopyIcon";
        public static Object GetImage(ChamferCommandInitializer tool) => "GeometryChamferIcon";
        public static Object GetImage(ConstantFilletCommandInitializer tool) => "GeometryRoundIcon";
        public static Object GetImage(OffsetFacesCommandInitializer tool) => "ArrowUpFromPlaneIcon";
        public static Object GetImage(ThickenFacesCommandInitializer tool) => "ArrowThickenSurfacesIcon";
        /// <summary>
        /// Deleting through the scripter and through the structure-items initializer both give the
        /// trash can image.
        /// </summary>
        public static Object GetImage(DeleteItemsScripter tool) => "TrashCanIcon";
        public static Object GetImage(DeleteSelectedStructureItemsCommandInitializer tool) => "TrashCanIcon";
        public static Object GetImage(OffsetFaceCurveCommandInitializer tool) => "ArrowUpFromPlaneIcon";

        /// <summary>
        /// File commands followed by the pull-style initializers: offsets of faces, face curves and
        /// edges all share the up-from-plane image, and edge extrusion, sweeping a point and moving
        /// imprint edges share the pull-extend-edge image.
        /// </summary>
        public static Object GetImage(ScriptInsertManyFilesWrapperCommandInitializer tool) => "InsertFileIcon";
        public static Object GetImage(ScriptSaveCommandInitializer tool) => "FileSaveIcon";
        public static Object GetImage(OffsetEdgesCommandInitializer tool) => "ArrowUpFromPlaneIcon";
        public static Object GetImage(MoveImprintEdgesCommandInitializer tool) => "GeometryPullExtendEdgeIcon";
        public static Object GetImage(ExtrudeFacesCommandInitializer tool) => "ArrowFromPlaneIcon";
        public static Object GetImage(ExtrudeEdgesCommandInitializer tool) => "GeometryPullExtendEdgeIcon";
        public static Object GetImage(ExtrudeUpToBodyCommandInitializer tool) => "BoxWithArrowToFaceIcon";
        public static Object GetImage(ExtrudeEdgesUpToBodyCommandInitializer tool) => "BoxWithArrowToFaceIcon";
        public static Object GetImage(SweepPointCommandInitializer tool) => "GeometryPullExtendEdgeIcon";
        /// <summary>
        /// Picks the image from the pattern's type: Circular gives the circular image, Rectangular
        /// the linear one and Grid the grid one. Any other type, such as the feature-driven kinds
        /// handled by the next overload, yields null.
        /// </summary>
        public static Object GetImage(PatternCommandInitializer tool)
        {
            if (tool.PatternType == PatternType.Circular)
            {
                    return "PatternCircularIcon";
            }

            if (tool.PatternType == PatternType.Rectangular)
            {
                return "PatternLinearIcon";                
            }
            if(tool.PatternType == PatternType.Grid)
            {
                return "PatternGridIcon";
            }
            return null;
        }
        /// <summary>
        /// Matches the previous overload for the feature-driven types and reuses the same three
        /// images; for example, FeatureDrivenLinear gives the linear image, while a plain Circular
        /// pattern here yields null.
        /// </summary>
        public static Object GetImage(ModifyPatternCommandInitializer tool)
        {
            if (tool.PatternType == PatternType.FeatureDrivenCircular)
            {
                    return "PatternCircularIcon";
            }
            
            if (tool.PatternType == PatternType.FeatureDrivenLinear)
            {
                return "PatternLinearIcon";                
            }
            if (tool.PatternType == PatternType.FeatureDrivenGrid)
            {
                return "PatternGridIcon";
            }
            return null;
        }
        /// <summary>
        /// All four rotate and revolve initializers share the around-axis image; sweeping faces and
        /// scaling each have their own.
        /// </summary>
        public static Object GetImage(SweepFacesCommandInitializer tool) => "ArrowPathToTopRightIcon";
        public static Object GetImage(OblaLio.Commands.Pull3D.ScaleCommandInitializer tool) => "BoxWithRadiatingArrowsIcon";
        public static Object GetImage(RotateUpToBodyCommandInitializer tool) => "ArrowAroundAxisIcon";
        public static Object GetImage(RotateFacesCommandInitializer tool) => "ArrowAroundAxisIcon";
        public static Object GetImage(RevolveHelixFacesCommandInitializer tool) => "ArrowAroundAxisIcon";
        public static Object GetImage(RevolveFacesCommandInitializer tool) => "ArrowAroundAxisIcon";

        /// <summary>
        /// Maps each modify kind to the sketch image of the same shape; for example, ModifyArc
        /// gives the arc image and ModifyPolygon the polygon image.
        /// </summary>
        public static Object GetImage(SketchCurveModificationCommandInitializer tool)
        {
            switch (tool.Type)
            {
                case SketchCommandType.ModifyCircle:
                    return "SketchCircleIcon";
                case SketchCommandType.ModifyRectangle:
                    return "SketchRectangleIcon";
                case SketchCommandType.ModifyArc:
                    return "SketchArcIcon";
                case SketchCommandType.ModifyEllipse:
                    return "SketchEllipseIcon";
                case SketchCommandType.ModifyLine:
                    return "SketchLineIcon";
                case SketchCommandType.ModifySpline:
                    return "SketchSplineIcon";
                case SketchCommandType.ModifyPolygon:
                    return "SketchPolygonIcon";
                default:
                    // A SketchCommandType value that is defined but not listed above returns null;
                    // a value outside the enum, such as an integer cast to it, throws
                    // ArgumentOutOfRangeException.
                    if (Enum.IsDefined(typeof(SketchCommandType), tool.Type))
                        return null;
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Sketch create initializers: ellipse, line and polygon reuse the images of the matching
        /// modify kinds above, and the remaining tools each have their own.
        /// </summary>
        public static Object GetImage(CreateEllipseCommandInitializer tool) => "SketchEllipseIcon";

        public static Object GetImage(CreateLineCommandInitializer tool) => "SketchLineIcon";
        public static Object GetImage(Create2DFilletCommandInitializer tool) => "SketchRoundedCornerIcon";
        public static Object GetImage(CreatePolygonCommandInitializer tool) => "SketchPolygonIcon";
        public static Object GetImage(CreateTangentLineCommandInitializer tool) => "SketchTangentLineIcon";
        public static Object GetImage(OffsetCurveCommandInitializer tool) => "SketchOffsetCurveIcon";
        public static Object GetImage(ProjectToSketchCommandInitializer tool) => "SketchProjectIcon";
        public static Object GetImage(SetSketchCurveConstructionCommandInitializer tool) => "SketchConstructionLineIcon";
        public static Object GetImage(ThreePointArcCommandInitializer tool) => "SketchCenterTwoPointArcIcon";
        public static Object GetImage(TrimAwayCommandInitializer tool) => "SketchTrimAwayIcon";
        public static Object GetImage(TrimCornerCommandInitializer tool) => "SketchCreateCornerIcon";
        /// <summary>
        /// Chooses by a case-sensitive substring test: a Name containing "Rotate", such as
        /// "RotateAxis", gets the around-axis image, and any other name gets the arrows-from-origin
        /// image.
        /// </summary>
        public static Object GetImage(TransformCommandInitializer tool) => tool.Name.Contains("Rotate") ? "ArrowAroundAxisIcon" : "ArrowsFromAxisOriginIcon";

        /// <summary>
        /// A Fixed section mode gives the isometric box image and any other mode the grid-with-pen
        /// image; the ShowSection overload below applies the identical rule.
        /// </summary>
        public static Object GetImage(SetToolCommandInitializer tool) => tool.Mode == SectionMode.Fixed ? "BoxIsometricIcon" : "GridIconWithPen";

        public static Object GetImage(ShowSectionCommandInitializer tool) => tool.Mode == SectionMode.Fixed ? "BoxIsometricIcon" : "GridIconWithPen";

        /// <summary>
        /// Drawing a box shares the isometric box image with the block sketch and the fixed section
        /// mode.
        /// </summary>
        public static Object GetImage(DrawBoxInitializer box) => "BoxIsometricIcon";
    }
}
