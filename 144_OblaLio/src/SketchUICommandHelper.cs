/*
 * Connects sketch UI commands, looked up by name, to a pair of handlers each: an execute handler
 * that runs when the command is invoked and an update handler that sets its Enabled, Checked or
 * Visible state. The constructor keeps the command container, which supplies UpdateInfo, and then
 * registers every pair in Initialize. Most execute handlers build a new tool for the active window
 * and pass it to SetToolCommand.Execute. Most update handlers check for a window and test the
 * active tool's type. Handlers that change the model put the work in a Task run by
 * Session.Current.ExecuteCommand, and two static flags hold the create-layout choice separately
 * for drawing sheets and designs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.Core.Design;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Drawing;

namespace OblaLio
{
    partial class SketchUICommandHelper
    {
        /// <summary>
        /// Source of the UpdateInfo that many update handlers read; it is assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly CoreCommandContainer commandContainer;
        /// <summary>
        /// Create-layout choice for windows that are not drawing sheets. It is static, so every
        /// instance and the static GetCreateLayout/SetCreateLayout pair share one value.
        /// </summary>
        private static bool createLayoutDesign;
        /// <summary>
        /// Create-layout choice for drawing-sheet windows. It is toggled by ExecuteCreateLayout,
        /// set through SetCreateLayout, and forced to true by ExecuteCreateViewOnlyCurves.
        /// </summary>
        private static bool createLayoutDrawing;

        /// <summary>
        /// The container must be stored before Initialize runs, because the handlers registered
        /// there are bound to this instance and read UpdateInfo through the field.
        /// </summary>
        public SketchUICommandHelper(CoreCommandContainer commandContainer)
        {
            this.commandContainer = commandContainer;

            Initialize();
        }

        private void Initialize()
        {
            {
                // The tool classes' own static registration calls run first, before this
                // instance's handler pairs are set below.
                OblaLio.UserInterface.AddSplinePoint.InitializeSplineCommands();
                OblaLio.UserInterface.LineToolBase.InitializeUICommands();
                OblaLio.UserInterface.RectangleToolBase.InitializeUICommands();
                OblaLio.UserInterface.PolygonTool.InitializeUICommands();
                // Each call pairs a command name with an execute delegate and an update delegate.
                // Names are plain strings matched elsewhere by lookup, as SetCreateLayout does
                // with "CreateLayout", so renaming one here breaks that link.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Bend", new OblaLio.UICommands.UICommandEventHandler(this.OnBend), new System.EventHandler(this.UpdateBend));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Circle", new OblaLio.UICommands.UICommandEventHandler(this.OnCircleTool), new System.EventHandler(this.UpdateCircleTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ConstructionCircle", new OblaLio.UICommands.UICommandEventHandler(this.OnConstructionCircle), new System.EventHandler(this.UpdateConstructionCircle));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ConstructionLine", new OblaLio.UICommands.UICommandEventHandler(this.OnConstructionLine), new System.EventHandler(this.UpdateConstructionLine));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CurveOffset", new OblaLio.UICommands.UICommandEventHandler(this.OnCurveOffset), new System.EventHandler(this.UpdateCurveOffset));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Ellipse", new OblaLio.UICommands.UICommandEventHandler(this.OnEllipseTool), new System.EventHandler(this.UpdateEllipseTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Fillet2D", new OblaLio.UICommands.UICommandEventHandler(this.OnFillet2D), new System.EventHandler(this.UpdateFillet2D));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Line", new OblaLio.UICommands.UICommandEventHandler(this.OnLineTool), new System.EventHandler(this.UpdateLineTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Move2D", new OblaLio.UICommands.UICommandEventHandler(this.OnMove2D), new System.EventHandler(this.UpdateMove2D));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Point", new OblaLio.UICommands.UICommandEventHandler(this.OnPointCommand), new System.EventHandler(this.UpdatePointCommand));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Polygon", new OblaLio.UICommands.UICommandEventHandler(this.OnPolygon), new System.EventHandler(this.UpdatePolygon));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ProjectToSketch", new OblaLio.UICommands.UICommandEventHandler(this.OnProjectToSketchTool), new System.EventHandler(this.UpdateProjectToSketchTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Pull2D", new OblaLio.UICommands.UICommandEventHandler(this.OnPull2D), new System.EventHandler(this.UpdatePull2D));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Rect", new OblaLio.UICommands.UICommandEventHandler(this.OnRectangleTool), new System.EventHandler(this.UpdateRectangleTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ScaleBox", new OblaLio.UICommands.UICommandEventHandler(this.OnScaleBox), new System.EventHandler(this.UpdateScaleBox));
                // The Sphere command is bound to handlers named after the command object rather
                // than the On/Update pattern used by the others.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Sphere", new OblaLio.UICommands.UICommandEventHandler(this.sphereCommand_Execute), new System.EventHandler(this.sphereCommand_Update));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("Spline", new OblaLio.UICommands.UICommandEventHandler(this.OnSplineTool), new System.EventHandler(this.UpdateSplineTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("SweepArc", new OblaLio.UICommands.UICommandEventHandler(this.OnSweepArcTool), new System.EventHandler(this.UpdateSweepArcTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("TangentArc", new OblaLio.UICommands.UICommandEventHandler(this.OnTangentArcTool), new System.EventHandler(this.UpdateTangentArcTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("TangentLine", new OblaLio.UICommands.UICommandEventHandler(this.OnTangent), new System.EventHandler(this.UpdateTangent));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ThreePointArc", new OblaLio.UICommands.UICommandEventHandler(this.OnThreePointArcTool), new System.EventHandler(this.UpdateThreePointArcTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ToggleConstruction", new OblaLio.UICommands.UICommandEventHandler(this.OnToggleConstruction), new System.EventHandler(this.UpdateToggleConstruction));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ToggleMirror", new OblaLio.UICommands.UICommandEventHandler(this.OnToggleMirror), new System.EventHandler(this.UpdateToggleMirror));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ThreePointCircle", new OblaLio.UICommands.UICommandEventHandler(this.OnThreePointCircle), new System.EventHandler(this.UpdateThreePointCircle));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ThreePointCylinder", new OblaLio.UICommands.UICommandEventHandler(this.OnThreePointCylinderTool), new System.EventHandler(this.UpdateThreePointCylinderTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ThreePointRectangle", new OblaLio.UICommands.UICommandEventHandler(this.OnThreePointRectangleTool), new System.EventHandler(this.UpdateThreePointRectangleTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("SnapGridOnOff", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteSnapGridOnOff), new System.EventHandler(this.UpdateSnapGridOnOff));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("SnapAngleOnOff", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteSnapAngleOnOff), new System.EventHandler(this.UpdateSnapAngleOnOff));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("EditSpline", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteEditSpline), new System.EventHandler(this.UpdateEditSpline));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("MaintainSketchConnectivity", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteMaintainSketchConnectivity), new System.EventHandler(this.UpdateMaintainSketchConnectivity));
                // The command name and the handler name differ here: "EditLayoutSketch" runs
                // ExecuteActivateCurveFolder and "EditSuperSketch" runs the super-sketch variant.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("EditLayoutSketch", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteActivateCurveFolder), new System.EventHandler(this.UpdateActiveCurveFolder));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("EditSuperSketch", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteActivateSuperSketchCurveFolder), new System.EventHandler(this.UpdateActiveSuperSketchCurveFolder));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("GenerateScriptForSketchEntities", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteGenerateScript), new System.EventHandler(this.UpdateGenerateScript));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("AdvSkEnableDynamicConstraints", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteEnableDynamicConstraints), new System.EventHandler(this.UpdateEnableDynamicConstraints));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("LayoutSketch", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteLayoutSketch), new System.EventHandler(this.UpdateLayoutSketch));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CreateLayout", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteCreateLayout), new System.EventHandler(this.UpdateCreateLayout));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CreateViewOnlyCurves", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteCreateViewOnlyCurves), new System.EventHandler(this.UpdateCreateViewOnlyCurves));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("DrawSpline", new OblaLio.UICommands.UICommandEventHandler(this.OnDrawSplineTool), new System.EventHandler(this.UpdateDrawSplineTool));
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("UseLastSketchPlane", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteUseLastSketchPlane), new System.EventHandler(this.UpdateUseLastSketchPlane));
                // The update handler is inline and only sets Enabled to true. It never writes
                // Checked, so the check mark is held only by the command and flipped by
                // ExecuteUIDimensionLockBasePoint.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("UIDimensionLockBasePoint", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteUIDimensionLockBasePoint), delegate(object sender, System.EventArgs e)
                {
                    ((OblaLio.UICommands.UICommand)sender).Enabled = true;
                });
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CreateCoordinateSystem", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteCreateCoordinateSystemCommand), new System.EventHandler(this.UpdateCreateCoordinateSystemCommand));

                // The grouping commands use method-group delegates; the behaviour is the same as
                // the explicit this.Method form above.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("GroupSketchCurves",
                    new OblaLio.UICommands.UICommandEventHandler(GroupSketchCurves_Execute),
                    new EventHandler(GroupSketchCurves_Update));

                OblaLio.UICommands.UICommandHelper.SetCommandHandlers("UngroupSketchCurves",
                    new OblaLio.UICommands.UICommandEventHandler(UngroupSketchCurves_Execute),
                    new EventHandler(UngroupSketchCurves_Update));
            }
        }

        /// <summary>
        /// Each access reads the static InteractionWindow.ActiveWindow again. Handlers that need
        /// one consistent window copy it into a local first.
        /// </summary>
        private static OblaLio.UserInterface.IInteractionWindow ActiveWindow
        {
            get { return OblaLio.UserInterface.InteractionWindow.ActiveWindow; }
        }

        /// <summary>
        /// Returns null when there is no window, so every "ActiveTool is X" test in the update
        /// handlers yields false instead of throwing.
        /// </summary>
        private static OblaLio.UserInterface.IInteractionTool ActiveTool
        {
            get
            {
                OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return null;
                }
                else
                {
                    return window.ActiveTool;
                }
            }
        }

        /// <summary>
        /// Forwards to the container. The update handlers use it for IsGeometryEmpty,
        /// IsDrawingSheetWithNoDesign and IsCommandEnabledForActivePart.
        /// </summary>
        UpdateInfo UpdateInfo
        {
            get { return this.commandContainer.UpdateInfo; }
        }

        /// <summary>
        /// The command is enabled only with the super-sketcher license. Checked needs both the
        /// license and the user setting, so the mark clears without the license even if the setting
        /// is still true.
        /// </summary>
        private void UpdateEnableDynamicConstraints(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                // A null sender casts to null and returns here. A sender of another type throws at
                // the cast before this check.
                if (command == null)
                    return;
                command.Enabled = (License.Instance.IsSuperSketcherEnabled);
                command.Checked = License.Instance.IsSuperSketcherEnabled && UserSettings.Default.CreateDynamicConstraints;
            }
        }

        /// <summary>
        /// Flips the persisted CreateDynamicConstraints setting. The update handler reads it back
        /// for the check mark.
        /// </summary>
        private void ExecuteEnableDynamicConstraints(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The license check comes first, so invoking the command without the license leaves
            // the setting unchanged.
            if (!License.Instance.IsSuperSketcherEnabled)
                return;

            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            if (command == null)
                return;

            UserSettings.Default.CreateDynamicConstraints = !UserSettings.Default.CreateDynamicConstraints;
        }

        /// <summary>
        /// Execute handlers of this shape build a fresh tool bound to the active window on every
        /// invocation and pass the command's Text with ToggleSame. What happens when the same kind
        /// of tool is already active is decided inside SetToolCommand.
        /// </summary>
        private void OnCurveOffset(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.CurveOffsetTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateCurveOffset(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                // Needs a window, geometry to offset, and 3D sketching switched off in the
                // provider manager.
                command.Enabled = ActiveWindow != null && !this.UpdateInfo.IsGeometryEmpty && !OblaLio.Sketch.DCMProviderManager.Instance.ThreeDSketchEnabled;
                // The check mark follows the window's active tool, so it shows the tool that
                // OnCurveOffset set.
                command.Checked = ActiveTool is OblaLio.UserInterface.CurveOffsetTool;
            }
        }

        /// <summary>
        /// Point tool: same set-tool pattern; it is enabled whenever a window exists.
        /// </summary>
        private void OnPointCommand(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.PointTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdatePointCommand(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            command.Checked = ActiveTool is OblaLio.UserInterface.PointTool;
        }

        /// <summary>
        /// Line tool: same pattern; enabled whenever a window exists.
        /// </summary>
        private void OnLineTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.LineTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateLineTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            command.Checked = ActiveTool is OblaLio.UserInterface.LineTool;
        }

        /// <summary>
        /// Tangent line tool, set with ToggleSame like the other drawing tools.
        /// </summary>
        public void OnTangent(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.TangentLineTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateTangent(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                // Unlike the plain line tool, this one also needs non-empty geometry.
                command.Enabled = ActiveWindow != null && !this.UpdateInfo.IsGeometryEmpty;
                command.Checked = ActiveTool is OblaLio.UserInterface.TangentLineTool;
            }
        }

        /// <summary>
        /// Rectangle tool, set through SetToolCommand with ToggleSame.
        /// </summary>
        private void OnRectangleTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.RectangleTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateRectangleTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            // DisableOn3DSketchEnabled returns true when 3D sketching is off, so the rectangle is
            // available only in 2D sketching.
            command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
            command.Checked = ActiveTool is OblaLio.UserInterface.RectangleTool;
        }

        /// <summary>
        /// Three-point rectangle tool, set with the same pattern as the plain rectangle.
        /// </summary>
        private void OnThreePointRectangleTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ThreePointRectangleTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateThreePointRectangleTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
            command.Checked = ActiveTool is OblaLio.UserInterface.ThreePointRectangleTool;
        }

        /// <summary>
        /// Takes one of three paths. If every selected item is a segment, it sets a TubeTool. If
        /// one circular-edge mesh point or more than two mesh points are selected, it fits an axis,
        /// trims it to the selection's extent along that axis and runs CreateTubeCommand at once.
        /// Otherwise it falls back to the interactive ThreePointCylinderTool.
        /// </summary>
        public void OnThreePointCylinderTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IDesignContext context = MainForm.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
                // With no design context, no tool is set and nothing is created.
                if (context == null)
                    return;

                // The counts are equal only when every selected item passes the ISegment filter.
                // Count > 0 is needed because an empty selection would otherwise match as 0 == 0.
                if (context.Selection.Count > 0 &&
                    context.Selection.Filter<IEvaluation, ISegment>().Count == context.Selection.Count)
                {
                    // This is the pickmesh to 3D curve to tube tool case

                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.TubeTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
                    return;
                }

                // The axis stays null unless a fit below succeeds, and a null axis selects the
                // interactive fallback at the end.
                ILine axis = null;

                double? minParam = null;
                double? maxParam = null;
                // Overwritten by the out parameter of GetAxisFromMeshPoints and passed to
                // CreateTubeCommand as the tube's radius.
                double curvatureRadius = -1;

                // For a single selection, only a mesh point coded FacetCircularEdge leads to an
                // axis fit.
                if (context.Selection.Count == 1)
                {
                    IMeshPoint meshPoint = context.Selection.GetFirstMember() as IMeshPoint;
                    if (meshPoint != null && meshPoint != null &&
                        meshPoint.Code == MeshPointCode.FacetCircularEdge)
                    {
                        // The enumerable is consumed twice, once by GetAxisFromMeshPoints and
                        // again by the loop below, so it has to support being enumerated more than
                        // once.
                        var wfEnum = meshPoint.WalkFacets(true);
                        // This overload is given the facet walk and a null list; the
                        // multi-selection path gives a list and a null walk.
                        axis = LineFactory.GetAxisFromMeshPoints(null, wfEnum, true, out curvatureRadius);
                        foreach (Quadruple<Point3D, Point3D, Point3D, Direction> pointData in wfEnum)
                        {
                            // Tracks the smallest and largest projection parameters along the
                            // axis. Lifted comparisons on a null double? are false, which is why
                            // the first point seeds both bounds through the explicit null tests.
                            // For example, params 2, -1 and 5 give minParam -1 and maxParam 5.
                            double param = axis.ProjectPoint(pointData.First).Param;
                            if (minParam == null || minParam > param)
                                minParam = param;
                            if (maxParam == null || maxParam < param)
                                maxParam = param;
                            param = axis.ProjectPoint(pointData.Second).Param;
                            if (minParam > param)
                                minParam = param;
                            if (maxParam < param)
                                maxParam = param;
                            param = axis.ProjectPoint(pointData.Third).Param;
                            if (minParam > param)
                                minParam = param;
                            if (maxParam < param)
                                maxParam = param;
                        }
                    }
                }
                else
                {
                    // Collects the selected mesh points in selection order. The break stops at the
                    // first item that is not a mesh point, so mesh points after it are ignored.
                    List<IMeshPoint> segments = new List<IMeshPoint>();
                    foreach (IEvaluation eval in context.Selection)
                    {
                        IMeshPoint segment = eval as IMeshPoint;
                        if (segment == null)
                            break;
                        segments.Add(segment);
                    }
                    // More than two mesh points are needed for the fit. With zero to two the axis
                    // stays null and the interactive tool is used.
                    if (segments.Count > 2)
                    {
                        axis = LineFactory.GetAxisFromMeshPoints(segments, null, true, out curvatureRadius);
                        foreach (IMeshPoint seg in segments)
                        {
                            // Same min/max tracking as the single-point path, using each mesh
                            // point's end points.
                            double param = axis.ProjectPoint(seg.P0).Param;
                            if (minParam == null || minParam > param)
                                minParam = param;
                            if (maxParam == null || maxParam < param)
                                maxParam = param;
                            param = axis.ProjectPoint(seg.P1).Param;
                            if (minParam > param)
                                minParam = param;
                            if (maxParam < param)
                                maxParam = param;
                            param = axis.ProjectPoint(seg.P1).Param;
                            if (minParam > param)
                                minParam = param;
                            if (maxParam < param)
                                maxParam = param;
                        }
                    }
                }
                // A fitted axis means both bounds were set by the loops above. The resulting
                // interval spans the selection's extent along the axis.
                if (axis != null)
                {
                    // The trimmed axis curve is the single sweep path handed to the tube command.
                    Interval trimInterval = new Interval(minParam.Value, maxParam.Value);
                    ITrimmedCurve swep2 = new TrimmedCurve(axis, trimInterval);
                    ICollection<ITrimmedCurve> tcs = new List<ITrimmedCurve>(1);
                    tcs.Add(swep2);
                    // The tube is built as a new surface with the fitted radius. It runs through
                    // the session straight away, so this path needs no further interactive input.
                    CreateTubeCommand cmd = new CreateTubeCommand(MainForm.GetActiveContext<IRootContext>(), context, tcs, OblaLio.Commands.ExtrudeType.NewSurface, curvatureRadius);
                    OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
                }
                else
                {
                    // No usable selection, so the user places the cylinder interactively.
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ThreePointCylinderTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
                }
            }
        }

        /// <summary>
        /// Disabled and unchecked without a window or on a drawing sheet with no design. Otherwise
        /// it is enabled for normal, folded sheet-metal and sketch-only parts.
        /// </summary>
        private void UpdateThreePointCylinderTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow == null || this.UpdateInfo.IsDrawingSheetWithNoDesign)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }
                command.Enabled = this.UpdateInfo.IsCommandEnabledForActivePart(
                    UpdatePartType.Normal | UpdatePartType.SheetMetalFolded | UpdatePartType.SketchOnly);

                // Only the ThreePointCylinderTool checks the command; the TubeTool set by the same
                // command does not.
                OblaLio.UserInterface.ThreePointCylinderTool tool = ActiveTool as OblaLio.UserInterface.ThreePointCylinderTool;
                command.Checked = tool != null;
            }
        }

        /// <summary>
        /// Without a design context or with an empty selection, it sets the interactive SphereTool.
        /// Otherwise it derives a center and a point on the surface from a selected spherical face,
        /// a sphere fitted to a mesh point, or the selection's bounding box. It then runs
        /// SketchSphereCommand and selects the faces it returns.
        /// </summary>
        public void sphereCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UserInterface.IDesignContext context = MainForm.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
                if (context == null || context.Selection.Count == 0)
                {
                    // Uses the overload without command text or a SetToolOperation, unlike most
                    // tools here.
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.SphereTool(ActiveWindow));
                    return;
                }

                // Marks a sphere that came from mesh fitting; that changes the radius scale below.
                bool fitted = false;
                ISphere sphere = null;
                // Only a single selection tries to recover an existing sphere; larger selections
                // go straight to the bounding box.
                if (context.Selection.Count == 1)
                {
                    // A face whose surface is not an ISphere leaves sphere null, and the fit is
                    // tried next.
                    INominalFace face = context.Selection.GetFirstMember() as INominalFace;
                    if (face != null)
                    {
                        sphere = face.ModelerFace.GetSurface<ISphere>();
                    }
                    if (sphere == null)
                    {
                        // The same member is cast to IMeshPoint for the fit. A non-null result is
                        // flagged as fitted.
                        sphere = MeshPointHelper.FitSphere(context.Selection.GetFirstMember() as IMeshPoint);
                        if (sphere != null)
                        {
                            fitted = true;
                        }
                    }
                }

                Point3D ptCenter;
                Point3D ptMax;
                // ptMax sits on the new sphere, so its distance from ptCenter is the radius passed
                // to SketchSphereCommand.
                if (sphere == null)
                {
                    // Unions the untransformed bounding boxes of every bounded item. Items that
                    // are not IBounded add nothing, and an empty box ends the command without
                    // changes.
                    Box box = new Box();
                    foreach (IEvaluation eval in context.Selection)
                    {
                        IBounded bounded = eval as IBounded;
                        if (bounded != null)
                        {
                            box += bounded.GetBoundingBox(Matrix.Identity);
                        }
                    }
                    if (box.IsEmpty)
                        return;
                    ptCenter = box.Center;
                    // The radius becomes the distance from the center to one corner. For a box
                    // from (0,0,0) to (2,2,2) with Corners[0] at (0,0,0), the center is (1,1,1)
                    // and the radius is about 1.732.
                    ptMax = box.Corners[0];
                }
                else
                {
                    ptCenter = sphere.Origin;
                    // A face's sphere is made 10% larger, while a fitted sphere keeps its radius.
                    // For radius 10 at the origin, ptMax is (11,0,0) from a face and (10,0,0) from
                    // a fit.
                    double scale = fitted ? 1 : 1.1;
                    ptMax = sphere.Origin + scale * sphere.Radius * Direction.DirX;
                }

                // Equal points would mean zero radius, so nothing is created.
                if (ptCenter != ptMax)
                {
                    // The active window is cast to IHasRootContext for the root context, and the
                    // sphere is added with ExtrudeType.Add.
                    ICollection<INominalFace> result = OblaLio.Commands.SketchSphereCommand.Execute(((OblaLio.UserInterface.IHasRootContext)ActiveWindow).RootContext, context, OblaLio.Commands.ExtrudeType.Add, ptCenter, ptMax);
                    if (result != null)
                    {
                        // A null result leaves the selection as it was; otherwise the new faces
                        // replace it.
                        context.Selection = OblaLio.Collections.CollectionHelper.ConvertAll<INominalFace, IEvaluation>(result);
                    }
                }
            }
        }

        /// <summary>
        /// Same enabling rules as the three-point cylinder. Checked only while the SphereTool is
        /// active.
        /// </summary>
        private void sphereCommand_Update(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow == null || this.UpdateInfo.IsDrawingSheetWithNoDesign)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }
                // The part-type flags are combined with OR, so any one of the three part types
                // enables the command.
                command.Enabled = this.UpdateInfo.IsCommandEnabledForActivePart(
                    OblaLio.UpdatePartType.Normal | OblaLio.UpdatePartType.SheetMetalFolded | OblaLio.UpdatePartType.SketchOnly);

                command.Checked = (ActiveTool is OblaLio.UserInterface.SphereTool);
            }
        }

        /// <summary>
        /// Construction line tool: same set-tool pattern, enabled whenever a window exists.
        /// </summary>
        private void OnConstructionLine(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ConstructionLineTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateConstructionLine(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            command.Checked = ActiveTool is OblaLio.UserInterface.ConstructionLineTool;
        }

        /// <summary>
        /// Uses the same CircleTool class as the Circle command but in Construction mode.
        /// </summary>
        private void OnConstructionCircle(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            // The mode passed here is what UpdateConstructionCircle reads back through
            // IsConstruction.
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.CircleTool(ActiveWindow, OblaLio.UserInterface.CircleToolMode.Construction), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateConstructionCircle(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            OblaLio.UserInterface.CircleTool tool = ActiveTool as OblaLio.UserInterface.CircleTool;
            // Both circle commands share CircleTool, so the mode tells them apart: this one is
            // checked only for a construction circle, and UpdateCircleTool only for a normal one.
            command.Checked = (tool != null && tool.IsConstruction);
        }

        /// <summary>
        /// Three-point circle tool, enabled whenever a window exists.
        /// </summary>
        private void OnThreePointCircle(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ThreePointCircleTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateThreePointCircle(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            command.Checked = ActiveTool is OblaLio.UserInterface.ThreePointCircleTool;
        }

        /// <summary>
        /// Sets every selected or preselected non-generated sketch curve to the opposite of the
        /// state IsConstructionLine reports for the set.
        /// </summary>
        private void OnToggleConstruction(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                ICollection<OblaLio.Sketch.ISketchCurve> selectedCurves = OblaLio.UserInterface.SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
                bool shouldSetConstruction;
                // The shouldSetConstruction output is not used here; the update handler uses it
                // for Enabled.
                bool isConstructionLine = OblaLio.Sketch.SketchHelper.IsConstructionLine(selectedCurves, out shouldSetConstruction);
                // Generated curves are filtered out before the command. For example, if the set
                // reports as construction lines, false is passed and the curves become normal.
                OblaLio.Commands.SetSketchCurveConstructionCommand.Execute(selectedCurves.Where(selectedCurve => !selectedCurve.IsGeneratedCurve).ToArray(), !isConstructionLine);
            }
        }

        /// <summary>
        /// With no window, Checked is false and Enabled is left as it was. Otherwise Enabled comes
        /// from shouldSetConstruction and Checked from the current construction state.
        /// </summary>
        private void UpdateToggleConstruction(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                bool check = false;
                if (ActiveWindow != null)
                {
                    bool shouldSetConstruction;
                    check = OblaLio.Sketch.SketchHelper.IsConstructionLine(OblaLio.UserInterface.SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false), out shouldSetConstruction);
                    command.Enabled = shouldSetConstruction;
                }

                command.Checked = check;
            }
        }

        /// <summary>
        /// Toggles mirroring on the selected and preselected items. In super sketching with no
        /// active sketch container or datum, it first creates a new sketch and swaps implicit datum
        /// lines in the selection for the new sketch's lines of the same axis type. It then checks
        /// eligibility, records a script if recording, deselects the inputs, and runs the toggle in
        /// one session command.
        /// </summary>
        private void OnToggleMirror(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                bool isMirror;
                var window = ActiveWindow;
                // A null window gives a null context through ?. and returns early.
                var context = window?.RootContext;
                if (context == null)
                    return;
                ICollection<IEvaluation> mirrorEntities;
                // A missing mirror bucket is treated as an empty collection rather than an error.
                if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorEntities))
                    mirrorEntities = EmptyCollection<IEvaluation>.Default;
                // Distinct keeps an item that is both selected and preselected from being
                // processed twice.
                var list = Walk.Over(context.Selection, context.Preselection).Distinct().ToList();
                // A separate copy is edited below while the loop walks list, so items can be
                // removed and added without changing the collection being enumerated.
                var selections = new List<IEvaluation>(list);
                bool enabled;
                // Datum replacement applies only while super sketching; otherwise the selection
                // goes straight to the mirror check.
                if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
                {
                    // A new sketch is needed when there is no active sketch container or the
                    // window has no active sketching datum.
                    if (Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer() == null ||
                        window.ActiveDatumForSketching == null)
                    {
                        // SetNewSketchCommand is built for InteractionWindow.ActiveWindow directly
                        // rather than the local window.
                        var cmd = new SetNewSketchCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                        // If creating the sketch fails or still leaves no datum, nothing is
                        // mirrored.
                        if (!Session.Current.ExecuteCommand(cmd) || window.ActiveDatumForSketching == null)
                            return;

                        // Datum-line replacement is skipped when the new container is null, and
                        // the mirror check then runs with the original items.
                        var newContainer = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer();
                        if (newContainer != null)
                        {
                            // Let's handle any datum lines that were part of the selection, because
                            // when they get created as part of the SetNewSketch, their names may have
                            // changed so they will not match those that were in the selection/preselection
                            var datumList = (from datumLine in newContainer.GetChildren<IEvaluation>()
                                .OfType<IDatumLine>()
                                            select datumLine).ToList();

                            // Loop though all implicit datum lines in the list of selected items
                            foreach (var eval in list)
                            {
                                // Only ImplicitDatumLine items are replaced; every other selected
                                // item is kept as it is.
                                var datumLine = eval as ImplicitDatumLine;
                                if (datumLine != null)
                                {
                                    // The axis type is the only key used to find the new line that
                                    // stands in for the old one.
                                    var flagType = datumLine.AxisType;

                                    // If the datum line is contained in the selection or preselection, remove it

                                    if (context.Selection.Contains(datumLine))
                                    {
                                        // The old line leaves the context selection, the
                                        // preselection and the local copy, so it is not mirrored
                                        // or left selected.
                                        context.Selection.Remove(datumLine);
                                    }
                                    // Equals is called on the preselection, so the null check must
                                    // come first.
                                    if (context.Preselection != null && context.Preselection.Equals(datumLine))
                                    {
                                        context.Preselection = null;
                                    }
                                    if (selections.Contains(datumLine))
                                    {
                                        selections.Remove(datumLine);
                                    }

                                    // Find the new datum line and add it to the list of selected items

                                    foreach (var newDatumLine in datumList)
                                    {
                                        // The first new line with the same axis type is added, and
                                        // the break stops after one match. No match means the old
                                        // line is just dropped.
                                        if (newDatumLine.AxisType.Equals(flagType))
                                        {
                                            selections.Add(newDatumLine);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reports whether mirroring is allowed for these items on the sketching plane, and
                // whether they are mirrored now.
                SketchMirrorHelper.CheckMirrorObject(selections, mirrorEntities, context.SketchingPlane, out enabled, out isMirror);
                if (enabled)
                {
                    // The scripter is set up before the command runs and records the items with
                    // the target state !isMirror.
                    if (Session.Current.ScriptingContext.IsRecording)
                    {
                        Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter = new SetMirrorCommandScripter(selections, !isMirror);
                    }

                    // De-select all items the user checked as inputs to prevent errors when a mirror changes 
                    // a contingent input that was selected into a dependent

                    foreach (IEvaluation eval in selections)
                    {
                        // Deselection happens outside the session task, before it runs, and null
                        // entries are skipped.
                        if (eval != null)
                            context.Deselect(eval);
                    }

                    // The task is named with the command's text. Every item gets the same target
                    // state !isMirror, even if the items started in mixed states.
                    Session.Current.ExecuteCommand(command.Text, new Task(() =>
                    {
                        foreach (IEvaluation eval in selections)
                        {
                            if (eval != null)
                            {
                                // Uses window.RootContext as captured when the handler started.
                                SetSketchCurveMirror.SetCurveMirror(!isMirror, eval, window.RootContext);
                            }
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Runs the same eligibility check as OnToggleMirror, on the raw selection and preselection
        /// with no Distinct and no datum-line replacement.
        /// </summary>
        private void UpdateToggleMirror(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                bool check = false;
                if (ActiveWindow != null)
                {
                    OblaLio.UserInterface.IInteractionContext context = ActiveWindow.RootContext;
                    // The combined sequence feeds CheckMirrorObject, which sets Enabled and the
                    // check mark.
                    IEnumerable<IEvaluation> input = Walk.Over(context.Selection, context.Preselection);
                    bool enabled;
                    ICollection<IEvaluation> mirrorEntities;
                    // A missing bucket counts as empty, as in the execute handler.
                    if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorEntities))
                        mirrorEntities = EmptyCollection<IEvaluation>.Default;
                    // The check output becomes Checked below. Enabled is left unchanged when there
                    // is no window.
                    SketchMirrorHelper.CheckMirrorObject(input, mirrorEntities, context.SketchingPlane, out enabled, out check);
                    command.Enabled = enabled;
                }

                command.Checked = check;
            }
        }

        /// <summary>
        /// Ellipse tool: set with ToggleSame, disabled during 3D sketching.
        /// </summary>
        public void OnEllipseTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.EllipseTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        /// <summary>
        /// Enabled only with a window and with 3D sketching off.
        /// </summary>
        private void UpdateEllipseTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
            command.Checked = ActiveTool is OblaLio.UserInterface.EllipseTool;
        }

        /// <summary>
        /// Spline tool, set with ToggleSame.
        /// </summary>
        public void OnSplineTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.SplineTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        /// <summary>
        /// With the super-sketcher license, the command is also disabled while the mirror bucket
        /// holds any entries. The bucket is read by indexer here, not through TryGetValue as in the
        /// mirror handlers.
        /// </summary>
        private void UpdateSplineTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                bool @enabled = ActiveWindow != null;
                if (@enabled && License.Instance.IsSuperSketcherEnabled)
                {
                    @enabled = !ActiveWindow.RootContext.BucketSelections[SelectionBucket.SketchMirror].Any();
                }

                command.Enabled = @enabled;
                // It is also checked while DrawSplineTool is active, so the Spline button stays
                // lit during freehand spline drawing.
                command.Checked = ActiveTool is OblaLio.UserInterface.DrawSplineTool || ActiveTool is OblaLio.UserInterface.SplineTool;
            }
        }

        /// <summary>
        /// Sweep arc tool, disabled during 3D sketching.
        /// </summary>
        public void OnSweepArcTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.SweepArcTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateSweepArcTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
            command.Checked = ActiveTool is OblaLio.UserInterface.SweepArcTool;
        }

        /// <summary>
        /// Three-point arc tool, enabled whenever a window exists.
        /// </summary>
        public void OnThreePointArcTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ThreePointArcTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateThreePointArcTool(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null;
            command.Checked = ActiveTool is OblaLio.UserInterface.ThreePointArcTool;
        }

        /// <summary>
        /// Tangent arc tool; like the tangent line, it needs existing geometry.
        /// </summary>
        public void OnTangentArcTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.TangentArcTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateTangentArcTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null && !this.UpdateInfo.IsGeometryEmpty;
                command.Checked = ActiveTool is OblaLio.UserInterface.TangentArcTool;
            }
        }

        /// <summary>
        /// Normal-mode CircleTool, shared with the Construction Circle command.
        /// </summary>
        public void OnCircleTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.CircleTool(ActiveWindow, OblaLio.UserInterface.CircleToolMode.Normal), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        /// <summary>
        /// Disabled in 3D sketching. Checked only for a non-construction CircleTool.
        /// </summary>
        private void UpdateCircleTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
                OblaLio.UserInterface.CircleTool tool = ActiveTool as OblaLio.UserInterface.CircleTool;
                command.Checked = (tool != null && !tool.IsConstruction);
            }
        }

        /// <summary>
        /// Project-to-sketch tool, set with ToggleSame.
        /// </summary>
        private void OnProjectToSketchTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ProjectToSketchTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        /// <summary>
        /// Enabled does not test for a window; it needs a valid design context, non-empty geometry
        /// and 3D sketching off.
        /// </summary>
        private void UpdateProjectToSketchTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Checked = ActiveTool is OblaLio.UserInterface.ProjectToSketchTool;
                command.Enabled = OblaLio.Core.DesignManager.Instance.IsValidDesignContext() &&
                                  !this.UpdateInfo.IsGeometryEmpty &&
                                  !OblaLio.Sketch.DCMProviderManager.Instance.ThreeDSketchEnabled;
            }
        }

        /// <summary>
        /// Does nothing without a window. If an edit-blend tool handler is active, that handler
        /// switches to bending instead of a new BendTool being set.
        /// </summary>
        public void OnBend(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;

                var window = ActiveWindow;
                if (window == null)
                    return;

                // The lookup is scoped to the local window captured above.
                OblaLio.UserInterface.EditBlendToolHandler toolHandler = OblaLio.UserInterface.EditBlendTool.FindActiveHandler(window);
                if (toolHandler != null)
                {
                    toolHandler.SwitchToBendTool();
                    return;
                }

                // Reached only when no edit-blend handler was found.
                OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.BendTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
            }
        }

        /// <summary>
        /// Enabled only for normal parts, unlike the cylinder and sphere commands that also accept
        /// sheet-metal and sketch-only parts.
        /// </summary>
        private void UpdateBend(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Checked = ActiveTool is OblaLio.UserInterface.BendTool;
                command.Enabled = !this.UpdateInfo.IsGeometryEmpty &&
                    this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal) &&
                    !OblaLio.Sketch.DCMProviderManager.Instance.ThreeDSketchEnabled;
            }
        }

        /// <summary>
        /// Scale box tool, set with ToggleSame.
        /// </summary>
        private void OnScaleBox(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.ScaleBoxTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        /// <summary>
        /// Enabled with a window and geometry, and either without the super-sketcher license or
        /// with the forced super-sketch state on.
        /// </summary>
        private void UpdateScaleBox(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null &&
                                  !this.UpdateInfo.IsGeometryEmpty &&
                                  (!License.Instance.IsSuperSketcherEnabled ||
                                   DCMProviderManager.IsForceSuperSketchStateOn());
                command.Checked = ActiveTool is OblaLio.UserInterface.ScaleBoxTool;
            }
        }

        /// <summary>
        /// 2D fillet tool; it needs existing geometry.
        /// </summary>
        public void OnFillet2D(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.Fillet2DTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdateFillet2D(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null && !this.UpdateInfo.IsGeometryEmpty;
                command.Checked = ActiveTool is OblaLio.UserInterface.Fillet2DTool;
            }
        }

        /// <summary>
        /// Pull2D is not a separate tool class: it sets a SelectionTool in LegacyPull2D mode.
        /// </summary>
        public void OnPull2D(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.SelectionTool(ActiveWindow, OblaLio.UserInterface.SelectionToolMode.LegacyPull2D), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
            }
        }

        /// <summary>
        /// Disabled when NewSectionModes is on, and Checked is then left untouched. Otherwise it is
        /// never checked and is enabled whenever there is geometry.
        /// </summary>
        private void UpdatePull2D(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            if (LegacyHelper.NewSectionModes)
            {
                command.Enabled = false;
                return;
            }
            command.Checked = false;
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// The execute handler is empty, and the update handler always disables the command, so it
        /// cannot be invoked from the UI.
        /// </summary>
        void OnMove2D(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // command = Move2D
        }

        void UpdateMove2D(object sender, System.EventArgs e)
        {
            // command = Move2D
            ((OblaLio.UICommands.UICommand)sender).Enabled = false;
        }

        /// <summary>
        /// Polygon tool, disabled during 3D sketching.
        /// </summary>
        private void OnPolygon(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.PolygonTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.ToggleSame);
        }

        private void UpdatePolygon(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = ActiveWindow != null && DisableOn3DSketchEnabled();
            command.Checked = ActiveTool is OblaLio.UserInterface.PolygonTool;
        }

        /// <summary>
        /// Returns true when 3D sketching is off, so callers AND it into Enabled.
        /// </summary>
        private bool DisableOn3DSketchEnabled()
        {
            return (!DCMProviderManager.Instance.ThreeDSketchEnabled);
        }

        /// <summary>
        /// The method takes plain EventArgs, and binding it to a UICommandEventHandler is valid
        /// because UICommandEventArgs derives from EventArgs. It flips the persisted grid-snap
        /// setting.
        /// </summary>
        private void ExecuteSnapGridOnOff(object sender, System.EventArgs e)
        {
            UserSettings.Default.SnapSettings.SnapGrid = !UserSettings.Default.SnapSettings.SnapGrid;
        }

        /// <summary>
        /// Checked follows the window's snap manager when there is one, and the user setting
        /// otherwise. A SnapManager with SnapGridOverride set disables the command.
        /// </summary>
        private void UpdateSnapGridOnOff(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = true;
                OblaLio.UserInterface.Snap.ISnapManager manager = null;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                if (window != null)
                {
                    manager = window.RootContext.SnapManager;
                }
                // Execute writes the user setting, but with a window the check mark shows the
                // manager's IsSnapGridEnabled, so the two can differ while an override is in
                // force.
                command.Checked = (manager == null) ? UserSettings.Default.SnapSettings.SnapGrid : manager.IsSnapGridEnabled;

                OblaLio.UserInterface.Snap.SnapManager sm = manager as OblaLio.UserInterface.Snap.SnapManager;
                if (sm != null)
                {
                    command.Enabled = !sm.SnapGridOverride;
                }
            }
        }

        /// <summary>
        /// Flips the persisted angular-snap setting.
        /// </summary>
        private void ExecuteSnapAngleOnOff(object sender, System.EventArgs e)
        {
            UserSettings.Default.SnapSettings.SnapSketchAngularEnabled = !UserSettings.Default.SnapSettings.SnapSketchAngularEnabled;
        }

        /// <summary>
        /// Always enabled; the check mark reads the setting directly, with no window needed.
        /// </summary>
        private void UpdateSnapAngleOnOff(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = true;
                command.Checked = UserSettings.Default.SnapSettings.SnapSketchAngularEnabled;
            }
        }

        /// <summary>
        /// Enabled when the single selection is a sketch curve. Checked when that curve is already
        /// in the EditSpline bucket.
        /// </summary>
        private void UpdateEditSpline(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                if (window == null)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }
                OblaLio.Sketch.ISketchCurve curve = window.RootContext.SingleSelection as OblaLio.Sketch.ISketchCurve;
                command.Enabled = (curve != null);
                // If the single selection is not a sketch curve, curve is null and Contains is
                // asked about null.
                command.Checked = window.RootContext.BucketSelections[OblaLio.UserInterface.SelectionBucket.EditSpline].Contains(curve);
            }
        }

        /// <summary>
        /// Adds the single selected sketch curve to the EditSpline bucket or removes it if present.
        /// </summary>
        private void ExecuteEditSpline(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.Sketch.ISketchCurve curve = ActiveWindow.RootContext.SingleSelection as OblaLio.Sketch.ISketchCurve;
            ToggleObjectInBucket(ActiveWindow.RootContext, curve, OblaLio.UserInterface.SelectionBucket.EditSpline);
        }

        /// <summary>
        /// Removes eval from the bucket if it is there. Otherwise it appends a selection point for
        /// it, reusing one from the context's current selection points when one targets eval, and
        /// rebuilds the bucket's list and assigns it back.
        /// </summary>
        private void ToggleObjectInBucket(OblaLio.UserInterface.IInteractionContext context, IEvaluation eval, OblaLio.UserInterface.SelectionBucket intoBucket)
        {
            {
                if (RemoveFromBucket(context, intoBucket, eval))
                    return;

                OblaLio.UserInterface.SelectionPoint selPoint = OblaLio.UserInterface.SelectionPoint.Empty;
                foreach (OblaLio.UserInterface.SelectionPoint pt in context.SelectionPoints)
                {
                    // == on an interface type compares references, so only the same object
                    // matches.
                    if (pt.Target == eval)
                    {
                        selPoint = pt;
                        break;
                    }
                }
                // Without an existing point, a new SelectionPoint is built from the object alone.
                if (selPoint.IsEmpty)
                    selPoint = new OblaLio.UserInterface.SelectionPoint(eval);

                // Copies the bucket's current points so the new list can be assigned as a whole
                // rather than modified in place.
                List<OblaLio.UserInterface.SelectionPoint> selPoints = new List<OblaLio.UserInterface.SelectionPoint>(context.BucketSelectionPoints[intoBucket]);
                selPoints.Add(selPoint);
                context.BucketSelectionPoints[intoBucket] = selPoints;
            }
        }

        /// <summary>
        /// Membership is tested on BucketSelections, but removal rebuilds BucketSelectionPoints
        /// without every point targeting eval, keeping the rest in order. Returns true only when
        /// eval was present.
        /// </summary>
        private bool RemoveFromBucket(OblaLio.UserInterface.IInteractionContext context, OblaLio.UserInterface.SelectionBucket intoBucket, IEvaluation eval)
        {
            {
                if (context.BucketSelections[intoBucket].Contains(eval))
                {
                    List<OblaLio.UserInterface.SelectionPoint> selPoints = new List<OblaLio.UserInterface.SelectionPoint>();
                    foreach (OblaLio.UserInterface.SelectionPoint selPoint in context.BucketSelectionPoints[intoBucket])
                    {
                        if (selPoint.Target != eval)
                            selPoints.Add(selPoint);
                    }
                    context.BucketSelectionPoints[intoBucket] = selPoints;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Enabled with any window; Checked mirrors the window's MaintainConnectivity option.
        /// </summary>
        private void UpdateMaintainSketchConnectivity(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null;
                command.Checked = ActiveWindow != null && ActiveWindow.RootContext.ModificationOptions.MaintainConnectivity;
            }
        }

        /// <summary>
        /// Does nothing without a window.
        /// </summary>
        private void ExecuteMaintainSketchConnectivity(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            var window = ActiveWindow;
            if (window == null)
                return;

            // The options are replaced by a toggled copy from GetToggledConnectivity and assigned
            // back.
            window.RootContext.ModificationOptions = window.RootContext.ModificationOptions.GetToggledConnectivity();
        }

        /// <summary>
        /// Toggles by hand instead of using ToggleSame: it cancels the tool when a DrawSplineTool
        /// is already active and sets a new one otherwise.
        /// </summary>
        public void OnDrawSplineTool(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow != null && ActiveWindow.ActiveTool is OblaLio.UserInterface.DrawSplineTool)
                {
                    // Cancel is called with no tool and no text.
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, null, null, OblaLio.UserInterface.SetToolOperation.Cancel);
                }
                else
                {
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.DrawSplineTool(ActiveWindow), command.Text, OblaLio.UserInterface.SetToolOperation.Set);
                }
            }
        }

        /// <summary>
        /// Disabled in 3D sketching. Checked only for DrawSplineTool, while the Spline command's
        /// check also covers this tool.
        /// </summary>
        private void UpdateDrawSplineTool(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = ActiveWindow != null && !OblaLio.Sketch.DCMProviderManager.Instance.ThreeDSketchEnabled;
                command.Checked = ActiveTool is OblaLio.UserInterface.DrawSplineTool;
            }
        }

        /// <summary>
        /// Activates a datum for sketching: the preselected or single-selected datum, or the layout
        /// datum on the section plane. It then refreshes the structure tree whatever the command
        /// result.
        /// </summary>
        private void ExecuteActivateCurveFolder(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                var window = ActiveWindow;
                if (window == null)
                {
                    return;
                }

                // With the super-sketcher license this does nothing unless
                // ForceLatestSuperSketcher is set; EditSuperSketch handles that case.
                if (License.Instance.IsSuperSketcherEnabled && !IncubatorOptions.ForceLatestSuperSketcher)
                    return;

                // The fallback covers a selection that is not a datum. The result may still be
                // null and is passed to the command as it is.
                var datum = (window.RootContext.PreselectionOrSingleSelection as IDatum)
                    ?? ActiveWindow.GetLayoutDatumOnSectionPlane();

                OblaLio.Commands.ActivateDatumForSketchingCommand cmd = new OblaLio.Commands.ActivateDatumForSketchingCommand(ActiveWindow, datum);
                Session.Current.ExecuteCommand(cmd);
                // The tree update runs even when the command reported failure.
                Application.Instance.ApplicationForm.StructureView.UpdateTree(false);
            }
        }

        /// <summary>
        /// Super-sketch variant with no license check. Only on success does it make the datum
        /// active, return to the selection tool, and refresh the tree outside IsDisco.
        /// </summary>
        private void ExecuteActivateSuperSketchCurveFolder(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                var window = ActiveWindow;
                if (window == null)
                {
                    return;
                }

                // Same datum choice as ExecuteActivateCurveFolder.
                var datum = (window.RootContext.PreselectionOrSingleSelection as IDatum)
                         ?? ActiveWindow.GetLayoutDatumOnSectionPlane();

                OblaLio.Commands.ActivateDatumForSketchingCommand cmd = new OblaLio.Commands.ActivateDatumForSketchingCommand(ActiveWindow, datum);
                // ExecuteCommand's result gates all the follow-up steps.
                if (Session.Current.ExecuteCommand(cmd))
                {
                    // The window's ActiveDatum is set here as well as by the command.
                    window.ActiveDatum = datum;
                    OblaLio.UserInterface.SelectionToolHelper.SetSelectTool(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                    // The structure view is not refreshed when IsDisco is set.
                    if (!ApplicationHelper.Instance.IsDisco)
                    {
                        Application.Instance.ApplicationForm.StructureView.UpdateTree(false);
                    }
                }
            }
        }

        /// <summary>
        /// Enabled when the candidate, taken from the selection or else the layout datum on the
        /// section plane, is a curve folder or a plane datum. Checked compares it with the active
        /// sketching datum when there is one.
        /// </summary>
        private void UpdateActiveCurveFolder(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                if (window == null)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }
                OblaLio.UserInterface.IRootContext context = window.RootContext;

                // The preselection takes priority over the single selection, and the section-plane
                // datum is used only when both are null.
                IEvaluation eval = context.PreselectionOrSingleSelection;
                if (eval == null)
                    eval = ActiveWindow.GetLayoutDatumOnSectionPlane();
                // Anything other than a curve folder or a datum is dropped.
                if (!(eval is OblaLio.Sketch.ICurveFolder) && !(eval is IDatum))
                    eval = null;

                IDatum datum = eval as IDatum;
                // Only plane datums count. For example, a selected datum axis clears the candidate
                // and disables the command.
                if (datum != null && datum.Type != DatumType.Plane)
                    eval = null;
                command.Enabled = (eval != null);

                // An active sketching datum decides Checked alone, and the curve-folder test below
                // is skipped.
                IDatum toplevelDatum = window.ActiveDatumForSketching;
                if (toplevelDatum != null)
                {
                    // With an active datum and no candidate, this compares against null, which is
                    // false, so the command is unchecked.
                    command.Checked = (toplevelDatum == eval);
                    return;
                }

                // Without an active datum, only a curve folder directly under the current part is
                // shown as checked.
                command.Checked = (eval != null) && (eval is OblaLio.Sketch.ICurveFolder) && (eval.Parent == CurrentPartHelper.GetCurrentPart(context));
            }
        }

        /// <summary>
        /// Enabled when the selected datum is not the one already active for sketching and has at
        /// least one IDCMSketchCurveContainer child. It is never checked.
        /// </summary>
        private void UpdateActiveSuperSketchCurveFolder(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                if (window == null)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }

                IDatum datum = window.RootContext.PreselectionOrSingleSelection as IDatum;
                IDatum toplevelDatum = window.ActiveDatumForSketching;

                // Equals is called on datum after the null test, so a null active datum just fails
                // the comparison.
                command.Enabled = (datum != null && !datum.Equals(toplevelDatum) &&
                    datum.GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>().Any());
                command.Checked = false;
            }
        }

        /// <summary>
        /// Chooses the drawing-sheet flag or the design flag.
        /// </summary>
        public static bool GetCreateLayout(bool drawingWindow)
        {
            return drawingWindow ? createLayoutDrawing : createLayoutDesign;
        }

        /// <summary>
        /// Sets the chosen flag and then forces the CreateLayout command to refresh, so its check
        /// mark shows the new value.
        /// </summary>
        public static void SetCreateLayout(bool drawingWindow, bool value)
        {
            // An unchanged value returns early, and no refresh is triggered.
            if (value == GetCreateLayout(drawingWindow))
                return;

            if (drawingWindow)
            {
                createLayoutDrawing = value;
            }
            else
            {
                createLayoutDesign = value;
            }
            // The command is looked up by the same name registered in Initialize.
            OblaLio.UICommands.UICommand command = OblaLio.UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");

            // The update is forced with a null sender and arguments from CreateFromAllUpdaters.
            command.OnUpdate(null, OblaLio.UICommands.UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
        }

        /// <summary>
        /// Without the super-sketcher license it returns without touching the command. With it,
        /// only Checked is set, from ShouldSuperSketchCreateLayout.
        /// </summary>
        private void UpdateLayoutSketch(object sender, System.EventArgs e)
        {
            {
                if (!License.Instance.IsSuperSketcherEnabled)
                    return;

                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (command == null)
                    return;
                command.Checked = Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout;

            }
        }

        /// <summary>
        /// Flips ShouldSuperSketchCreateLayout. Inside a feature-track environment with an active
        /// sketch it relayouts that sketch, then records a LayoutCurveScripter with the new value.
        /// </summary>
        private void ExecuteLayoutSketch(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                if (!License.Instance.IsSuperSketcherEnabled)
                    return;

                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (command == null)
                    return;

                // Kept so that the relayout command gets !original, the new value. For example,
                // original false passes true to both the command and the scripter.
                bool original = Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout;
                // Toggle layout type and change layout correspondingly.
                Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout = !original;

                // Execute a command that either converts our current active layout to curve-only or back.
                // Do NOT do it if we're not in a SuperSketch layout container, as this will probably happen
                // for the first time in a sketch operation, and if we did it now we would end up making the
                // sketch layout nothing but View Only curves.

                if (Session.Current.ScriptingContext.HasEnvironment &&
                    Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    // Explicit cast, so an active container of another type throws instead of
                    // giving null.
                    IDCMSketchCurveContainer sketch = (IDCMSketchCurveContainer)Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer();
                    if (sketch != null)
                    {
                        // The command is built for the active window and the new layout value.
                        LayoutSuperSketchCommand cmd = new LayoutSuperSketchCommand(ActiveWindow, sketch, !original);
                        Session.Current.ExecuteCommand(cmd);
                    }
                }

                // Generate record script. In this case it could be the scenario of did not need to create a layout before,
                // and request creating a layout afterwards.
                if (Session.Current.ScriptingContext.ScriptRecordManager == null ||
                    !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled ||
                    ScriptHelper.IsScriptRunning)
                    return;
                // The scripter reads the flag after the flip, so it records the new value.
                LayoutCurveScripter scripter = new LayoutCurveScripter(Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout);
                Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(scripter);
            }
        }

        /// <summary>
        /// Sets only Checked; Enabled is never written here.
        /// </summary>
        private void UpdateCreateLayout(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                // No window clears the check mark.
                if (window == null)
                {
                    command.Checked = false;
                    return;
                }
                // Picks the flag by window kind, the same way GetCreateLayout does.
                command.Checked = window.Object is OblaLio.Drawing.IDrawingSheet ? createLayoutDrawing : createLayoutDesign;
            }
        }

        /// <summary>
        /// Flips the flag for the active window's kind. Unlike SetCreateLayout, it does not force a
        /// command refresh.
        /// </summary>
        private void ExecuteCreateLayout(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (ActiveWindow == null)
                return;
            // Drawing-sheet windows and other windows keep separate choices.
            if (ActiveWindow.Object is OblaLio.Drawing.IDrawingSheet)
                createLayoutDrawing = !createLayoutDrawing;
            else
                createLayoutDesign = !createLayoutDesign;
        }

        /// <summary>
        /// Always enabled, and visible only while the active window shows a drawing sheet.
        /// </summary>
        private void UpdateCreateViewOnlyCurves(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
            command.Enabled = true;
            command.Visible = window != null && window.Object is OblaLio.Drawing.IDrawingSheet;
        }

        /// <summary>
        /// Flips its own check mark and sets the drawing-sheet layout flag to true either way.
        /// Unchecking still leaves createLayoutDrawing true.
        /// </summary>
        private void ExecuteCreateViewOnlyCurves(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Checked = !command.Checked;
                createLayoutDrawing = true;
            }
        }

        /// <summary>
        /// Enabled with a custom section mode or a remembered last sketch plane; never checked.
        /// </summary>
        private void UpdateUseLastSketchPlane(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                // Either condition is enough, as long as a window exists.
                command.Enabled = (window != null && (window.SectionMode == OblaLio.UserInterface.SectionMode.Custom || window.LastSketchPlane != null));
                command.Checked = false;
                // In IsDisco with feature tracking active and its environment Initialized, the
                // command is disabled regardless.
                if (ApplicationHelper.Instance != null && ApplicationHelper.Instance.IsDisco &&
                    Session.Current.ScriptingContext != null && Session.Current.ScriptingContext.IsFeatureTrackingActive &&
                    Session.Current.ScriptingContext?.FeatureTrackEnvironment?.TrackingState == OblaLio.UserInterface.FeatureTrackTrackingState.Initialized)
                {
                    command.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows a section plane again and then cancels the window's interaction. In custom section
        /// mode it reuses the current section site; otherwise it uses the last sketch plane, if
        /// any.
        /// </summary>
        private void ExecuteUseLastSketchPlane(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            {
                OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
                if (window == null)
                    return;

                // Custom section mode takes priority over the last sketch plane.
                if ((window.SectionMode == OblaLio.UserInterface.SectionMode.Custom))
                {
                    OblaLio.UserInterface.ISectionPlane plane = window.GetSectionSite();
                    OblaLio.UserInterface.WindowTool tool = ActiveTool as OblaLio.UserInterface.WindowTool;
                    // A window tool in dynamic plane mode leaves that mode before the section is
                    // shown.
                    if (tool != null && tool.DynamicPlaneMode)
                    {
                        tool.CancelDynamicPlaneMode(false);
                    }
                    OblaLio.Commands.ShowSectionCommand.Execute(window, true, plane, true);
                }
                else
                {
                    // A null last sketch plane skips ShowSectionCommand, but interaction is still
                    // cancelled below.
                    OblaLio.UserInterface.ISectionPlane plane = window.LastSketchPlane;
                    if (plane != null)
                    {
                        OblaLio.Commands.ShowSectionCommand.Execute(window, true, plane, true);
                    }
                }
                // Runs on both branches and even when no plane was shown.
                window.CancelInteraction(false);
            }
        }

        /// <summary>
        /// Flips only the command's own check mark; the inline update handler never resets it.
        /// </summary>
        private void ExecuteUIDimensionLockBasePoint(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Checked = !command.Checked;
        }

        /// <summary>
        /// Does nothing when a CoordinateSystemTool is already active. Otherwise it starts creating
        /// a coordinate system labelled with the command's text.
        /// </summary>
        private void ExecuteCreateCoordinateSystemCommand(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            if (ActiveTool is OblaLio.UserInterface.CoordinateSystemTool) return;
            OblaLio.UserInterface.CoordinateSystemTool.CreateCoordinateSystem(ActiveWindow, command.Text);
        }

        /// <summary>
        /// Same enabling rules as the cylinder and sphere commands; checked only while the
        /// coordinate system tool is active.
        /// </summary>
        private void UpdateCreateCoordinateSystemCommand(object sender, System.EventArgs e)
        {
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow == null || this.UpdateInfo.IsDrawingSheetWithNoDesign)
                {
                    command.Enabled = false;
                    command.Checked = false;
                    return;
                }
                command.Enabled = this.UpdateInfo.IsCommandEnabledForActivePart(
                    UpdatePartType.Normal | UpdatePartType.SheetMetalFolded | UpdatePartType.SketchOnly);

                command.Checked = ActiveTool is OblaLio.UserInterface.CoordinateSystemTool;
            }
        }

        /// <summary>
        /// The selected curves are collected before ExecuteCommand, outside the task.
        /// IncubatorOptions.CurveGroupsDistinct chooses between replacing the curves' groups and
        /// merging into an existing group.
        /// </summary>
        void GroupSketchCurves_Execute(object sender, UICommandEventArgs e)
        {
            // Replace mode: every group holding a selected curve is deleted, and one new group is
            // made from all the selected curves.
            if (IncubatorOptions.CurveGroupsDistinct)
            {
                ICollection<ISketchCurve> selectedCurves = OblaLio.UserInterface.SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
                Session.Current.ExecuteCommand("Group Sketch Curves", new Task(() =>
                {
                    ISketchCurveContainer sketch;
                    // The curves must share one parent sketch; otherwise a CommandException
                    // listing them is thrown inside the task.
                    if (!selectedCurves.TryGetCommonParent(out sketch))
                        throw CommandException.Create("Curves must be in same sketch", selectedCurves);
                    // Maps each existing group to its selected curves. Only the keys are used, to
                    // find the groups to delete.
                    var curveHolder = new MultiValueDictionary<ISketchCurveGroup, ISketchCurve>();
                    foreach (ISketchCurve eval in selectedCurves)
                    {
                        ISketchCurveGroup sketchCurveGroup = SketchCurveGroup.GetSketchCurveGroup(eval);
                        if (sketchCurveGroup != null)
                        {
                            curveHolder.Add(sketchCurveGroup, eval);
                        }
                    }
                    if (curveHolder.Any())
                    {
                        // Deleting the old groups first leaves the new group as the only group for
                        // these curves.
                        foreach (ISketchCurveGroup sketchCurveGroup in curveHolder.Keys)
                        {
                            sketchCurveGroup.Delete();
                        }
                    }
                    // The new group is created in the common sketch, with the generic resource
                    // name and the Sketched type.
                    SketchCurveGroup.Create(sketch, Properties.Resources.GenericSketchCurveGroup, SketchCurveGroupType.Sketched, selectedCurves);
                }));
            }
            else
            {
                // Merge mode: selected groups and the groups of selected curves are combined into
                // the first group, or a new group is made when none exist.
                ICollection<ISketchCurve> selectedCurves = OblaLio.UserInterface.SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
                Session.Current.ExecuteCommand("Group Sketch Curves", new Task(() =>
                {
                    ISketchCurveContainer sketch = null;
                    // A common parent is required only when curves are selected, so a selection of
                    // groups alone is allowed.
                    if (selectedCurves.Any() && !selectedCurves.TryGetCommonParent(out sketch))
                        throw CommandException.Create("Curves must be in same sketch", selectedCurves);
                    // The selected groups are read when the task runs, not when the handler
                    // started.
                    ICollection<ISketchCurveGroup> selectedGroups = ActiveWindow.RootContext.FilterSelection<ISketchCurveGroup>();
                    // Nothing to group, so the task ends without changes.
                    if (!selectedCurves.Any() && !selectedGroups.Any()) return;
                    // With groups and no curves, the sketch comes from the first selected group's
                    // parent.
                    if (sketch == null) sketch = selectedGroups.First().Parent;
                    var curveHolder = new MultiValueDictionary<ISketchCurveGroup, ISketchCurve>();
                    foreach (ISketchCurve eval in selectedCurves)
                    {
                        ISketchCurveGroup sketchCurveGroup = SketchCurveGroup.GetSketchCurveGroup(eval);
                        if (sketchCurveGroup != null)
                        {
                            curveHolder.Add(sketchCurveGroup, eval);
                        }
                    }
                    // Adds the groups of the selected curves to the selected groups without
                    // duplicates. For example, with G1 selected and a curve c of G2 selected, the
                    // list becomes G1, G2, and G1 absorbs G2.
                    selectedGroups.AddUnique(curveHolder.Keys);
                    if (selectedGroups.Any())
                    {
                        // The first group survives; every later group's curves are taken over
                        // before it is deleted.
                        ISketchCurveGroup first = selectedGroups.First();
                        foreach (ISketchCurveGroup group in selectedGroups.Skip(1))
                        {
                            // The curves are added before Delete, so they are read while the group
                            // still exists.
                            selectedCurves.AddRange(group.SketchCurves);
                            group.Delete();
                        }
                        // The surviving group becomes Sketched whatever type it had.
                        first.Type = SketchCurveGroupType.Sketched;
                        foreach (ISketchCurve curve in selectedCurves)
                        {
                            first.AddSketchCurve(curve);
                        }
                    }
                    else
                    {
                        // No groups at all: a new group is made from the selected curves in their
                        // common sketch.
                        SketchCurveGroup.Create(sketch, Properties.Resources.GenericSketchCurveGroup, SketchCurveGroupType.Sketched, selectedCurves);
                    }
                }));
            }
        }

        /// <summary>
        /// Enabled when more than one item, counting groups and curves, is selected and fewer than
        /// two groups are selected. One group and one curve enables it; two groups, or a single
        /// curve, do not. Without a window, Enabled is left as it was.
        /// </summary>
        void GroupSketchCurves_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                ICollection<ISketchCurve> selectedCurves = OblaLio.UserInterface.SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
                int selectedGroups = ActiveWindow.RootContext.FilterSelection<ISketchCurveGroup>().Count;
                // The group count comes from FilterSelection and the curve count from the selected
                // and preselected sketch curves.
                command.Enabled = selectedGroups + selectedCurves.Count > 1 && selectedGroups < 2;
            }
        }

        /// <summary>
        /// Groups come from the selection only, and curves also from the preselection. Both are
        /// captured before the task runs.
        /// </summary>
        void UngroupSketchCurves_Execute(object sender, UICommandEventArgs e)
        {
            List<ISketchCurveGroup> selectedSketchCurveGroups = ActiveWindow.RootContext.Selection.OfType<ISketchCurveGroup>().ToList();
            ICollection<ISketchCurve> selectedCurves = SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
            Session.Current.ExecuteCommand("Ungroup Sketch Curves", new Task(() =>
            {
                // Each selected group is emptied of its curves and then deleted.
                foreach (ISketchCurveGroup eval in selectedSketchCurveGroups)
                {
                    eval.ReplaceSketchCurves(EmptyCollection<ISketchCurve>.Default);
                    eval.Delete();
                }
                // Collects the groups that the selected curves still belong to.
                var curveHolder = new MultiValueDictionary<ISketchCurveGroup, ISketchCurve>();
                foreach (ISketchCurve eval in selectedCurves)
                {
                    ISketchCurveGroup sketchCurveGroup = SketchCurveGroup.GetSketchCurveGroup(eval);
                    if (sketchCurveGroup != null)
                    {
                        curveHolder.Add(sketchCurveGroup, eval);
                    }
                }
                // Iterating the dictionary yields one entry per group, so each remaining group of
                // a selected curve is deleted once.
                foreach (var key in curveHolder)
                {
                    key.Key.Delete();
                }
            }));
        }

        /// <summary>
        /// Enabled with a preselected group, any selected group, or any selected or preselected
        /// sketch curve. Without a window, Enabled is left as it was.
        /// </summary>
        void UngroupSketchCurves_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                ICollection<ISketchCurve> selectedCurves = SketchPopupHelper.GetSelectedAndPreselectedSketchCurves(ActiveWindow, false);
                IEnumerable<ISketchCurveGroup> selections = ActiveWindow.RootContext.Selection.OfType<ISketchCurveGroup>();
                ISketchCurveGroup preSelection = ActiveWindow.RootContext.Preselection as ISketchCurveGroup;
                // The preselection is tested here as a group, while the execute handler reads
                // groups from the selection only.
                command.Enabled = preSelection != null || selections.Any() || selectedCurves.Any();
            }
        }

        /// <summary>
        /// Runs GenerateScript inside a named session command for the active window's root context.
        /// </summary>
        private void ExecuteGenerateScript(object sender, UICommandEventArgs e)
        {
            OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            OblaLio.UserInterface.IInteractionContext context = window.RootContext;
            if (context != null)
            {
                // The lambda captures the context read here.
                Session.Current.ExecuteCommand("Generate Script For Sketch Entities", new Task(() => GenerateScript(context)));
            }
        }

        /// <summary>
        /// Writes the script of the selected sketch entities (the curves, the curves of the selected
        /// groups, the selected constraints and dimensions), a sketch at a time, with the active script
        /// environment's sketch generator, and adds it to the script record.
        /// </summary>
        private static void GenerateScript(OblaLio.UserInterface.IInteractionContext context)
        {
            // The record manager is read from the scripting context when the task runs.
            var recordManager = Session.Current.ScriptingContext.ScriptRecordManager;
            // The generator is chosen by the active environment's API version. Without one,
            // nothing is generated or recorded.
            var generator = recordManager.GeneratorManger.GetSketchGenerator(Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion);
            if (generator == null)
                return;

            // A copy of the selection, so the queries below all see the same items.
            List<IEvaluation> selection = new List<IEvaluation>(context.Selection);
            // Curves selected directly and curves reached through selected groups are merged, and
            // Distinct keeps a curve that appears both ways only once.
            List<ISketchCurve> curves = selection.OfType<ISketchCurve>()
                .Concat(selection.OfType<ISketchCurveGroup>().SelectMany(group => group.SketchCurves))
                .Distinct().ToList();
            var script = new System.Text.StringBuilder();
            // Curves are grouped by their parent datum. GroupBy keeps the order in which each
            // datum first appears, so sketches are written in that order.
            foreach (IGrouping<IDatum, ISketchCurve> sketch in curves.GroupBy(curve => curve.GetParent<IDatum>()))
            {
                // Curves with no datum parent are skipped.
                if (sketch.Key == null)
                    continue;
                // Constraints and dimensions are matched to a sketch by parent datum. One whose
                // sketch has no selected curves is never written.
                List<ISketchConstraintProxy> constraints = selection.OfType<ISketchConstraintProxy>()
                    .Where(constraint => constraint.GetParent<IDatum>() == sketch.Key).ToList();
                List<IDimensionPresentation> dimensions = selection.OfType<IDimensionPresentation>()
                    .Where(dimension => ((IEvaluation)dimension).GetParent<IDatum>() == sketch.Key).ToList();
                // Each sketch's text is appended in turn, forming one combined script.
                script.Append(generator.OnDemandGenerateScript(sketch.ToList(), sketch.Key, constraints, dimensions));
            }

            // An empty result adds no record entry.
            if (script.Length > 0)
                recordManager.Add(new EmptyScripter { Name = "Generate Script For Sketch Entities", Script = script.ToString() });
        }

        /// <summary>
        /// Enabled with a window whose root context has a non-null selection. An empty selection
        /// still enables the command.
        /// </summary>
        private void UpdateGenerateScript(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            OblaLio.UserInterface.IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }
            ICollection<IEvaluation> selection = window.RootContext.Selection;
            command.Enabled = selection != null;
        }
    }
}
