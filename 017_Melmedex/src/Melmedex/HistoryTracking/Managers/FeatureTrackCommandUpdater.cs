/*
 * Adjusts ribbon commands on each UI update so that tools are locked out while a feature-track
 * environment is the active scripting environment. PostUpdate works in two stages. Whenever such
 * an environment is active, the listed ribbon groups and the _disableCommandList commands are
 * disabled. When its tracking state is also Geometry, the _disableGeometryList commands are
 * disabled too. Before the first disable, each command's hint is saved in one of two maps keyed by
 * command name and, outside Disco, gets an unavailability note. Once a stage's condition stops
 * holding, the saved hints are written back and their entries removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
namespace Melmedex.HistoryTracking.Managers
{
    public class FeatureTrackCommandUpdater : UICommandSetUpdater
    {
        /// <summary>
        /// Original hints of commands disabled through _disableCommandList, saved before the note
        /// is appended. Entries are removed when they are restored, after the feature-track
        /// environment stops being active.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<string, string> _commandNameMap = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Original hints of commands disabled through _disableGeometryList. They are restored and
        /// removed once the tracking state leaves Geometry or the environment is no longer active.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<string, string> _commandNameMapDisco = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Ribbon groups switched as a whole: disabled while a feature-track environment is active
        /// and enabled otherwise, with no hint handling.
        /// </summary>
        private readonly ISet<string> _disableGroupCommandList = new HashSet<string>(StringComparer.Ordinal)
        {
            "SmtImportRibbonGroup",
            "SmtSketchRibbonGroup",
            "SmtEditRibbonGroup",
            "SmtModifyRibbonGroup",
            "SmtCreateRibbonGroup",
            "SmtFlatRibbonGroup",
            "SmtShowRibbonGroup",
            "AnnotateRibbonGroup",
            "ViewsRibbonGroup",
            "BlockRibbonBar",
            "MarkupRibbonGroup",
            "SheetSetupRibbonGroup"

        };
        /// <summary>
        /// Commands disabled whenever a feature-track environment is active. Repeated names such as
        /// CreateBillOfMaterials collapse into one entry, since HashSet.Add ignores duplicates in
        /// the initializer. A name that is also in _disableGeometryList is caught here first, so
        /// its hint is saved only in _commandNameMap.
        /// </summary>
        private readonly ISet<string> _disableCommandList = new HashSet<string>(StringComparer.Ordinal)
        {
            "EquationToolThreeD",
            "CaeFitCurves",
            "CaeSimplify",
            "CaeDuplicates",
            "CaeDuplicateCurves",
            "CaeAlign",
            "CaeReduce",
            "CaeTangency",
            "CaeTolerantEdges",
            "CaeSmallCurves",
            "InsertToolPathRoot",
            "MfgBlipTool",
            "Unroll",
            "StandardHoleTool",
            "StandardHoleIdentifyTool",
            "OrientBodyToWorldOrigin",
            "NewDrawingSheet",
            "AnnotationPlaneDimension",
            "CreateBillOfMaterials",
            "TopLevelNoteLeader",
            "InsertGeometricTolerance",
            "CreateWeldingSymbol",

            "CreateCosmeticThread",
            "InsertCenterLine",
            "InsertGeometricTolerance",
            "InsertDatumSymbol",
            "InsertDatumTarget",
            "CreateWeldingSymbol",
            "CreateBarcodeLabel",
            "CreateBoltCircle",
            "CreateBillOfMaterials",
            "CreateBalloon",
            "SurfaceFinish",
            "CreateTable",
            "InsertHoleTable",
            "InsertMfgCurveTable",
            "UpdateAnnotationsReadingDirection",
            "DecodeGDT",
            "TrackGdtEncoding",
            "PageFormat",
            "PaperOrientation",
            "PaperSize",
            "CreateNote",
            "Center",
            "Orient",
            "AssemblyGear",
            "AssemblyRigid",
            "AssemblyAnchor",
            "NewScript",
            "ToggleScript",
            "Wrap",
            "Pull",
            "CaeWeldPoints", "CaeWeld",
            "Align",
            "Disco.StartInternalFlowWizard",
            "Disco.StartExternalFlowWizard",
            "Disco.QuickScopeTool",
            "UpdateSourceFromCAD"
        };
        /// <summary>
        /// Commands disabled only while the tracking state is Geometry, on top of
        /// _disableCommandList. The comparison is ordinal, so names must match case exactly.
        /// </summary>
        private readonly ISet<string> _disableGeometryList = new HashSet<string>(StringComparer.Ordinal)
        {
            "PullTool",
            "SetModeSketch",
            "Transform",
            "Fill",
            "Loft",
            "ReplaceAndSimplify",
            "StartSurfaceEditing",
            "IntersectTool",
            "SplitBodyTool",
            "SplitFace",
            "ProjectToSolid",
            "CreateRefDatum",
            "CreateDatumLine",
            "CreateCoordinateSystem",
            "CreateDatumPoint",
            "LinearPatternTool",
            "CircularPatternTool",
            "FillPatternTool",
            "ShellTool",
            "ThinTool",
            "Mirror",
            "EquationToolThreeD",
            "ThreePointCylinder",
            "Sphere",
            "CaeStitch",
            "CaeGaps",
            "CaeMissingFaces",
            "CaeSplitEdges",
            "CaeSplitEdges",
            "CaeDuplicates",
            "CaeFitCurves",
            "CaeCurveGaps",
            "CaeDuplicatesCurves",
            "CaeSmallCurves",
            "CaeSmallFaces",
            "CaeMergeFaces",
            "CaeSimplify",
            "CaeTolerantEdges",
            "CaeAlign",
            "CaeReduce",
            "CaeTangency",
            "CaeVolumeExtract",
            "CaeMidsurface",
            "CaeEnclosure",
            "CaeWeldPoints",
            "CaeWeld",
            "Wrap",
            "CaeSlice",
            "CaeExtend",
            "CaeImprint",
            "CaeInterference",
            "CaeRemoveFillets",
            "CaeRemoveFaces",
            "CaeRemoveEdges",
            "CaeFixShortEdges",
            "CaeFixBadFaces",
            "FixSharpsTool",
            "CaeNearFaces",
            "CaeBeamProfileGallery",
            "CaeCreateBeams",
            "CaeExtractBeams",
            "CaeOrientBeams",
            "CaeConnectBeams",
            "CaeSplitBeams",
            "AdditiveMfgCheckMeshTool",
            "AdditiveMfgAutoFixTool",
            "AdditiveMfgShrinkwrapTool",
            "AdditiveMfgHolesTool",
            "AdditiveMfgFixSharpsTool",
            "AdditiveMfgIntersectionsTool",
            "AdditiveMfgFixNonManifold",
            "MeshDetachPiecesTool",
            "MeshSplitAllTool",
            "MeshJoinTool",
            "AdditiveMfgMergeTool",
            "AdditiveMfgSubtractTool",
            "AdditiveMfgIntersectTool",
            "AdditiveMfgShellTool",
            "AdditiveMfgScaleTool",
            "AdditiveMfgThickenTool",
            "AdditiveMfgSmoothTool",
            "AdditiveMfgReduceTool",
            "AdditiveMfgRegularizeTool",
            "AdditiveMfgOverhangsTool",
            "AdditiveMfgThicknessTool",
            "AdditiveMfgConvertTool",
            "FindFacetCavity",
            "FindSharpsTool",
            "CaeSTChecker",
            "CaeShareTopo",
            "CaeUnshareTopo",
            "CaeForceShareTopo",
            "SetModeSection",
            "AdvSk_3DSketchModeToggle",
            "AdvSk_UseSketchFor3D",
            "Line",
            "Circle",
            "Rect",
            "ThreePointCircle",
            "TangentLine",
            "ConstructionLine",
            "ThreePointRectangle",
            "Ellipse",
            "Spline",
            "SweepArc",
            "ThreePointArc",
            "TangentArc",
            "Polygon",
            "Point",
            "CurveOnSolid",
            "Fillet2D",
            "CurveOffset",
            "ProjectToSketch",
            "SplitOneCurve",
            "TrimExtend",
            "TrimCorner",
            "Bend",
            "Mirror",
            "CreateSavedScene"
        };

        public FeatureTrackCommandUpdater() : base()
        {
        }

        /// <summary>
        /// Always reports true; whether anything is changed is decided inside PostUpdate instead.
        /// </summary>
        public override bool IsActive
        {
            get { return true; }
        }

        public override void PostUpdate(UICommand command)
        {
            // Base processing runs first, so the checks below see the command as the base updater
            // left it.
            base.PostUpdate(command);

            // Active means a scripting environment exists and implements IFeatureTrackEnvironment;
            // this gates both stages.
            var isActive = ((IScriptContext)Session.Current.ScriptingContext).HasEnvironment &&
                           Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment;
            // Group commands are set on every update, whatever their visibility, so they follow
            // the environment state directly.
            if(_disableGroupCommandList.Contains(command.CommandName))
            {
                command.Enabled = !(isActive);
            }

            if (!isActive)
            {
                if (!command.Enabled && _disableGroupCommandList.Contains(command.CommandName))
                {
                    command.Enabled = true;
                }
                // Only hints are restored in this branch; Enabled is not set here for commands
                // from the two command lists. Removing the entry lets a later tracking session
                // save a fresh hint.
                if (_commandNameMap.TryGetValue(command.CommandName, out var hint))
                {
                    command.Hint = hint;
                    _commandNameMap.Remove(command.CommandName);
                }
                if (_commandNameMapDisco.TryGetValue(command.CommandName, out var geometryHint))
                {
                    command.Hint = geometryHint;
                    _commandNameMapDisco.Remove(command.CommandName);
                }
                return;
            }

            // Hidden or already disabled commands are left alone, which also skips the groups just
            // disabled above.
            if (!command.Visible ||
                !command.Enabled)
                return;

            if (_disableCommandList.Contains(command.CommandName))
            {
                //backup
                if (command.Enabled &&
                    command.Hint != null &&
                    !_commandNameMap.ContainsKey(command.CommandName))
                {
                    // The ContainsKey check keeps the first hint, without the note, as the backup.
                    // If the command arrives enabled on a later update, its noted hint is not
                    // saved and the note is not appended twice. A null hint is neither saved nor
                    // changed, but the command is still disabled.
                    _commandNameMap[command.CommandName] = command.Hint;
                    if (!ApplicationHelper.Instance.IsDisco)
                    {
                            // Example: a hint "Orient the view" becomes that text, a blank line,
                            // then the "Feature unavailable" sentence. In Disco the hint is saved
                            // but left unchanged.
                            command.Hint = $"{command.Hint}\n\nFeature unavailable while {(ApplicationHelper.Instance.IsDisco ? "tracking history" : "block recording")}.";
                    }
                }

                command.Enabled = false;
            }

            // The second stage narrows activity to the Geometry tracking state. A null
            // FeatureTrackEnvironment makes the lifted comparison false, so it counts as not
            // Geometry.
            isActive = isActive &&
                       Session.Current.ScriptingContext.FeatureTrackEnvironment?.TrackingState == FeatureTrackTrackingState.Geometry;
            if (!isActive)
            {
                // Leaving Geometry while still tracking restores only geometry hints;
                // _commandNameMap entries stay until the environment itself is inactive.
                if (_commandNameMapDisco.TryGetValue(command.CommandName, out var hint))
                {
                    command.Hint = hint;
                    _commandNameMapDisco.Remove(command.CommandName);
                }
                return;
            }

            // Checked again because the first stage may just have disabled the command, in which
            // case geometry handling is skipped.
            if (!command.Visible ||
                !command.Enabled)
                return;

            if (_disableGeometryList.Contains(command.CommandName))
            {
                //backup
                if (command.Enabled &&
                    command.Hint != null &&
                    !_commandNameMapDisco.ContainsKey(command.CommandName))
                {
                    // Same backup rule as the first stage, but into _commandNameMapDisco, which
                    // both the Geometry-exit path and the inactive path restore from.
                    _commandNameMapDisco[command.CommandName] = command.Hint;
                    if (!ApplicationHelper.Instance.IsDisco)
                    {
                            command.Hint = $"{command.Hint}\n\nFeature unavailable while {(ApplicationHelper.Instance.IsDisco ? "tracking history" : "block recording")}.";
                    }
                }

                command.Enabled = false;

            }
        }
    }
}
