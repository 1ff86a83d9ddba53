using System;
using System.Windows;
using OblaLio.UserInterface;
using System.Drawing;
using OblaLio.Scripting;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Maps each recorded operation to the resource key of its icon in the feature history. The
    /// overload is picked from the static type of the argument, so a caller holding only a base
    /// type gets the IScripter fallback, not the specific icon.
    /// </summary>
    public static class ReplayImageHelper
    {
        /// <summary>
        /// Fallback for any scripter without a more specific overload; every unmapped operation
        /// shows the arrow cursor icon.
        /// </summary>
        public static object GetImage(IScripter scripter)
        {
            return "ArrowCursorIcon2";
        }

        /// <summary>
        /// Gets the Icon for an ManualScripter.
        /// </summary>
        public static object GetImage(OblaLio.UserInterface.ManualScripter scripter)
        {
            // A scripter without its own feature-track image falls back to the same default key as
            // the IScripter overload.
            if (scripter.FeatureTrackImage == null)
            {
                return "ArrowCursorIcon2";
            }
            else
            {
                // Returns the image object as is, so this overload may yield a non-string value,
                // unlike the others.
                return scripter.FeatureTrackImage;
            }
        }

        /// <summary>
        /// Get the Icon for an IntersectBodiesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.IntersectBodiesCommandInitializer tool)
        {
            // Intersect, merge and imprint operations all share one combine icon, so a new icon
            // here changes only this entry.
            return "GeometryCombineIcon";
        }


        /// <summary>
        /// Get the Icon for a MergeBodiesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.MergeBodiesCommandInitializer tool)
        {
            return "GeometryCombineIcon";
        }

        /// <summary>
        /// Get the Icon for a MergeIntersectOpenFormsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.MergeIntersectOpenFormsCommandInitializer tool)
        {
            return "GeometryCombineIcon";
        }

        /// <summary>
        /// Get the Icon for a SetColorCommandInitalizer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SetColorCommandInitalizer tool)
        {
            return "PaintBrushColorIcon";
        }

        /// <summary>
        /// Get the Icon for a ImprintCurvesFromBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ImprintCurvesFromBodyCommandInitializer tool)
        {
            return "GeometryCombineIcon";
        }

        /// <summary>
        /// Get the Icon for a SplitBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.Intersect.SplitBodyCommandInitializer tool)
        {
            // Split and slice operations share one icon, whether slicing by body, faces or datum.
            return "GeometrySplitBodyIcon";
        }

        /// <summary>
        /// Get the Icon for a SliceBodyByFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.Intersect.SliceBodyByFacesCommandInitializer tool)
        {
            return "GeometrySplitBodyIcon";
        }

        /// <summary>
        /// Get the Icon for a SliceBodyByDatumCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SliceBodyByDatumCommandInitializer tool)
        {
            return "GeometrySplitBodyIcon";
        }

        /// <summary>
        /// Get the Icon for a ImprintCurvesFromDatumCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ImprintCurvesFromDatumCommandInitializer tool)
        {
            return "GeometryCombineIcon";
        }

        /// <summary>
        /// Get the Icon for a CreateEnclosureCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CreateEnclosureCommandInitializer tool)
        {
            return "PrepareEnclosureIcon";
        }

        /// <summary>
        /// Get the Icon for a CreateMidsurfaceCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CreateMidsurfaceCommandInitializer tool)
        {
            return "PrepareMidSurfaceIcon";
        }

        /// <summary>
        /// Get the Icon for a CreateVolumeExtractBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CreateVolumeExtractBodyCommandInitializer tool)
        {
            return "PrepareVolumeExtractionIcon";
        }

        /// <summary>
        /// Get the Icon for a RemoveRegionCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RemoveRegionCommandInitializer tool)
        {
            // Remove-region uses the interference icon, the same one as the interference fixes
            // below.
            return "PrepareInterferenceIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllMissingFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllMissingFacesCommandInitializer tool)
        {
            // Each single-item fix and its fix-all counterpart return the same key, so the pairs
            // must be changed together to stay consistent.
            return "RepairMissingFacesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixMissingFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixMissingFacesCommandInitializer tool)
        {
            return "RepairMissingFacesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixMergeableEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixMergeableEdgesCommandInitializer tool)
        {
            return "RepairExtraEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllMergeableEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllMergeableEdgesCommandInitializer tool)
        {
            return "RepairExtraEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixInterferenceCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixInterferenceCommandInitializer tool)
        {
            return "PrepareInterferenceIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllInterferencesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllInterferencesCommandInitializer tool)
        {
            return "PrepareInterferenceIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllImprintCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllImprintCommandInitializer tool)
        {
            return "PrepareImprintIcon";
        }

        /// <summary>
        /// Get the Icon for a FixImprintCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixImprintCommandInitializer tool)
        {
            return "PrepareImprintIcon";
        }

        /// <summary>
        /// Get the Icon for a FixGapsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixGapsCommandInitializer tool)
        {
            return "RepairGapsIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllGapsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllGapsCommandInitializer tool)
        {
            return "RepairGapsIcon";
        }

        /// <summary>
        /// Get the Icon for a FixExtendableSurfacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixExtendableSurfacesCommandInitializer tool)
        {
            return "PrepareExtendIcon";
        }

        /// <summary>
        /// Get the Icon for a FixDuplicateFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixDuplicateFacesCommandInitializer tool)
        {
            return "RepairDuplicatesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllDuplicateFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllDuplicateFacesCommandInitializer tool)
        {
            return "RepairDuplicatesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixCurveGapsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixCurveGapsCommandInitializer tool)
        {
            return "RepairCurveGapsIcon";
        }

        /// <summary>
        /// Get the Icon for a RenameNamedSelectionCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RenameNamedSelectionCommandInitializer tool)
        {
            // Renaming a named selection reuses the generic replace icon.
            return "ReplaceIcon";
        }

        /// <summary>
        /// Get the Icon for a CreateNamedSelectionGroupCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CreateNamedSelectionGroupCommandInitializer tool)
        {
            return "ArrowNameSelectionIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllCurveGapsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllCurveGapsCommandInitializer tool)
        {
            return "RepairCurveGapsIcon";
        }

        /// <summary>
        /// Get the Icon for a FixShortEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixShortEdgesCommandInitializer tool)
        {
            return "PrepareShortEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllShortEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllShortEdgesCommandInitializer tool)
        {
            return "PrepareShortEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixSmallFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixSmallFacesCommandInitializer tool)
        {
            return "RepairSmallFacesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllSmallFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllSmallFacesCommandInitializer tool)
        {
            return "RepairSmallFacesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixSplitEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixSplitEdgesCommandInitializer tool)
        {
            return "RepairSplitEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllSplitEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllSplitEdgesCommandInitializer tool)
        {
            return "RepairSplitEdgesIcon";
        }

        /// <summary>
        /// Get the Icon for a FixAllExtendableSurfacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FixAllExtendableSurfacesCommandInitializer tool)
        {
            return "PrepareExtendIcon";
        }

        /// <summary>
        /// Get the Icon for a StitchWithToleranceCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.StitchWithToleranceCommandInitializer tool)
        {
            return "RepairStitchIcon";
        }

        /// <summary>
        /// Get the Icon for a StitchAllWithToleranceCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.StitchAllWithToleranceCommandInitializer tool)
        {
            return "RepairStitchIcon";
        }

        /// <summary>
        /// Get the Icon for a MakeShellCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.MakeShellCommandInitializer tool)
        {
            return "GeometryShellIcon";
        }

        /// <summary>
        /// Get the Icon for a MirrorCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.MirrorCommandInitializer tool)
        {
            return "GeometryMirrorIcon";
        }

        /// <summary>
        /// Get the Icon for a Sketch3PointCylinderCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.Sketch3PointCylinderCommandInitializer tool)
        {
            return "InsertCylinderIcon";
        }

        /// <summary>
        /// Get the Icon for a SketchBlockCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SketchBlockCommandInitializer tool)
        {
            return "BoxIsometricIcon";
        }

        /// <summary>
        /// Get the Icon for a SketchSphereCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SketchSphereCommandInitializer tool)
        {
            return "InsertSphereIcon";
        }

        /// <summary>
        /// Get the Icon for a FillCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.FillCommandInitializer tool)
        {
            return "GeometryFillIcon";
        }

        /// <summary>
        /// Get the Icon for a CopyToClipboardCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CopyToClipboardCommandInitializer tool)
        {
            return "FileCopyIcon";
        }

        /// <summary>
        /// Get the Icon for a CutToClipboardCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.CutToClipboardCommandInitializer tool)
        {
            return "FileCopyIcon";
        }

        /// <summary>
        /// Get the Icon for a ChamferCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ChamferCommandInitializer tool)
        {
            return "GeometryChamferIcon";
        }

        /// <summary>
        /// Get the Icon for a ConstantFilletCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ConstantFilletCommandInitializer tool)
        {
            return "GeometryRoundIcon";
        }

        /// <summary>
        /// Get the Icon for a OffsetFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.OffsetFacesCommandInitializer tool)
        {
            // Face, face-curve and edge offsets share one icon.
            return "ArrowUpFromPlaneIcon";
        }

        /// <summary>
        /// Get the Icon for a ThickenFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ThickenFacesCommandInitializer tool)
        {
            return "ArrowThickenSurfacesIcon";
        }

        /// <summary>
        /// Get the Icon for a DeleteItemsScripter.
        /// </summary>
        public static object GetImage(OblaLio.Commands.DeleteItemsScripter tool)
        {
            return "TrashCanIcon";
        }

        /// <summary>
        /// Get the Icon for a DeleteSelectedStructureItemsCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.UserInterface.DeleteSelectedStructureItemsCommandInitializer tool)
        {
            return "TrashCanIcon";
        }

        /// <summary>
        /// Get the Icon for a OffsetFaceCurveCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.OffsetFaceCurveCommandInitializer tool)
        {
            return "ArrowUpFromPlaneIcon";
        }

        /// <summary>
        /// Get the Icon for a ScriptInsertManyFilesWrapperCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ScriptInsertManyFilesWrapperCommandInitializer tool)
        {
            return "InsertFileIcon";
        }

        /// <summary>
        /// Get the Icon for a ScriptSaveCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ScriptSaveCommandInitializer tool)
        {
            return "FileSaveIcon";
        }

        /// <summary>
        /// Get the Icon for a OffsetEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.OffsetEdgesCommandInitializer tool)
        {
            return "ArrowUpFromPlaneIcon";
        }

        /// <summary>
        /// Get the Icon for a MoveImprintEdgesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.MoveImprintEdgesCommandInitializer tool)
        {
            // Edge extrusion, imprint-edge moves and point sweeps share the pull-extend-edge icon.
            return "GeometryPullExtendEdgeIcon";
        }

        /// <summary>
        /// Get the Icon for a ExtrudeFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ExtrudeFacesCommandInitializer tool)
        {
            return "ArrowFromPlaneIcon";
        }

        /// <summary>
        /// Get the Icon for a ExtrudeEdgesCommandInitializer
        /// </summary>
        public static object GetImage(OblaLio.Commands.ExtrudeEdgesCommandInitializer tool)
        {
            return "GeometryPullExtendEdgeIcon";
        }

        /// <summary>
        /// Get the Icon for a ExtrudeUpToBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ExtrudeUpToBodyCommandInitializer tool)
        {
            // Both up-to-body extrusions, of faces or of edges, share one icon.
            return "BoxWithArrowToFaceIcon";
        }

        /// <summary>
        /// Get the Icon for a ExtrudeEdgesUpToBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ExtrudeEdgesUpToBodyCommandInitializer tool)
        {
            return "BoxWithArrowToFaceIcon";
        }

        /// <summary>
        /// Get the Icon for a SweepPointCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SweepPointCommandInitializer tool)
        {
            return "GeometryPullExtendEdgeIcon";
        }

        /// <summary>
        /// Get the Icon for a PatternCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.PatternCommandInitializer tool)
        {
            // Only the three plain pattern kinds have icons; any other PatternType value,
            // including the modify kinds, yields null.
            if (tool.PatternType == OblaLio.Commands.PatternType.Circular)
            {
                return "PatternCircularIcon";
            }
            if (tool.PatternType == OblaLio.Commands.PatternType.Linear)
            {
                return "PatternLinearIcon";
            }
            if (tool.PatternType == OblaLio.Commands.PatternType.Grid)
            {
                return "PatternGridIcon";
            }

            // Null means no icon; callers must accept a null result from this overload.
            return null;
        }


        /// <summary>
        /// Get the Icon for a ModifyPatternCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ModifyPatternCommandInitializer tool)
        {
            // Checks the modify variants of PatternType, not the plain ones, so a plain pattern
            // type here falls through to null.
            if (tool.PatternType == OblaLio.Commands.PatternType.CircularModify)
            {
                return "PatternCircularIcon";
            }
            if (tool.PatternType == OblaLio.Commands.PatternType.LinearModify)
            {
                return "PatternLinearIcon";
            }
            if (tool.PatternType == OblaLio.Commands.PatternType.GridModify)
            {
                return "PatternGridIcon";
            }

            // Null for any PatternType other than the three modify kinds.
            return null;
        }

        /// <summary>
        /// Get the Icon for a SweepFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SweepFacesCommandInitializer tool)
        {
            return "ArrowPathToTopRightIcon";
        }

        /// <summary>
        /// Get the Icon for a ScaleCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.Pull3D.ScaleCommandInitializer tool)
        {

            return "BoxWithRadiatingArrowsIcon";
        }


        /// <summary>
        /// Get the Icon for a RotateUpToBodyCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RotateUpToBodyCommandInitializer tool)
        {
            // All rotate and revolve operations, helix included, share one icon.
            return "ArrowAroundAxisIcon";
        }

        /// <summary>
        /// Get the Icon for a RotateFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RotateFacesCommandInitializer tool)
        {
            return "ArrowAroundAxisIcon";
        }

        /// <summary>
        /// Get the Icon for a RevolveHelixFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RevolveHelixFacesCommandInitializer tool)
        {
            return "ArrowAroundAxisIcon";
        }

        /// <summary>
        /// Get the Icon for a RevolveFacesCommandInitializer.
        /// </summary>
        public static object GetImage(OblaLio.Commands.RevolveFacesCommandInitializer tool)
        {
            return "ArrowAroundAxisIcon";
        }

        /// <summary>
        /// Picks the sketch icon from the curve kind recorded on the tool.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SketchCurveModificationCommandInitializer tool)
        {
            switch (tool.Type)
            {
                case OblaLio.Commands.SketchCommandType.Circle:
                    return "SketchCircleIcon";
                case OblaLio.Commands.SketchCommandType.Rectangle:
                    return "SketchRectangleIcon";
                case OblaLio.Commands.SketchCommandType.Arc:
                    return "SketchArcIcon";
                case OblaLio.Commands.SketchCommandType.Ellipse:
                    return "SketchEllipseIcon";
                case OblaLio.Commands.SketchCommandType.Line:
                    return "SketchLineIcon";
                case OblaLio.Commands.SketchCommandType.Spline:
                    return "SketchSplineIcon";
                case OblaLio.Commands.SketchCommandType.Polygon:
                    return "SketchPolygonIcon";
                // A defined enum member with no case here yields null; a value outside the enum is
                // treated as corrupt and throws.
                default:
                    if (Enum.IsDefined(typeof(OblaLio.Commands.SketchCommandType), tool.Type))
                    {
                        return null;
                    }
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static object GetImage(OblaLio.Commands.CreateEllipseCommandInitializer tool)
        {
            return "SketchEllipseIcon";
        }

        public static object GetImage(OblaLio.Commands.CreateLineCommandInitializer tool)
        {
            return "SketchLineIcon";
        }

        public static object GetImage(OblaLio.Commands.Create2DFilletCommandInitializer tool)
        {
            return "SketchRoundedCornerIcon";
        }

        public static object GetImage(OblaLio.Commands.CreatePolygonCommandInitializer tool)
        {
            return "SketchPolygonIcon";
        }

        public static object GetImage(OblaLio.Commands.CreateTangentLineCommandInitializer tool)
        {
            return "SketchTangentLineIcon";
        }

        public static object GetImage(OblaLio.Commands.OffsetCurveCommandInitializer tool)
        {
            return "SketchOffsetCurveIcon";
        }

        public static object GetImage(OblaLio.Commands.ProjectToSketchCommandInitializer tool)
        {
            return "SketchProjectIcon";
        }

        public static object GetImage(OblaLio.Commands.SetSketchCurveConstructionCommandInitializer tool)
        {
            return "SketchConstructionLineIcon";
        }

        /// <summary>
        /// A three-point arc uses the center-two-point arc icon.
        /// </summary>
        public static object GetImage(OblaLio.Commands.ThreePointArcCommandInitializer tool)
        {
            return "SketchCenterTwoPointArcIcon";
        }

        public static object GetImage(OblaLio.Commands.TrimAwayCommandInitializer tool)
        {
            return "SketchTrimAwayIcon";
        }

        public static object GetImage(OblaLio.Commands.TrimCornerCommandInitializer tool)
        {
            return "SketchCreateCornerIcon";
        }

        /// <summary>
        /// Chosen by a case-sensitive substring test on the tool name: any name containing "Rotate"
        /// gets the rotate icon, everything else the move icon.
        /// </summary>
        public static object GetImage(OblaLio.Commands.TransformCommandInitializer tool)
        {
            return tool.Name.Contains("Rotate")
                ? "ArrowAroundAxisIcon"
                : "ArrowsFromAxisOriginIcon";
        }

        /// <summary>
        /// Every mode other than Planar gets the pen-grid icon; only Planar gets the box icon.
        /// </summary>
        public static object GetImage(OblaLio.Commands.SetToolCommandInitializer tool)
        {
            return (tool.Mode != SectionMode.Planar) ? "GridIconWithPen" : "BoxIsometricIcon";
        }

        public static object GetImage(OblaLio.Commands.ShowSectionCommandInitializer tool)
        {
            return (tool.Mode != SectionMode.Planar) ? "GridIconWithPen" : "BoxIsometricIcon";
        }

        public static object GetImage(OblaLio.Commands.DrawBoxInitializer box)
        {
            return "BoxIsometricIcon";
        }
    }
}
