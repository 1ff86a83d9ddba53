/*
 * Runs an interactive draft analysis in a modeling window. The user picks faces or bodies, a pull
 * direction, probe points and shadow curves, and the tool draws draft information for the selected
 * faces. When the window selection or the session changes, UpdateFacesList rebuilds a per-body map
 * of selected master faces. UpdateDraftCurves then recomputes shadow curves if the direction,
 * angle or both-direction option changed. A Mode value, set through the tool-guide commands,
 * decides how clicks, hit testing, pickbox drags, hints and rendering behave. Enabling the tool
 * subscribes to window and session events and pushes a selection post-filter; disabling undoes
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using System.IO;
using Application = System.Windows.Forms.Application;
using DialogResult = System.Windows.Forms.DialogResult;
using TreeView = System.Windows.Forms.TreeView;
using UserControl = System.Windows.Forms.UserControl;

using OblaLio.SessionCore;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    #region AnalysisDraftTool specific

    /// <summary>
    /// Draft analysis tool. It keeps the selected faces per body, an optional pull direction, a set
    /// of numbered probes and the shadow curves that can be picked. Rendering, hit testing and
    /// clicks all switch on the current Mode.
    /// </summary>
    public class AnalysisDraftTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IAnalysisDraftTool, IAnalysisInteractionTool, ISelectionPostFilter, ICustomRender, ICustomRenderAfterSelection, IToolGuide, IAnalysisTool, ITreeHandler, IHasToolHints
    {
        #region Properties

        public string CommandName => "AnalysisDraft";

        /// <summary>
        /// The HUD option groups below are created when their panel is enabled and disposed and set
        /// to null when it is disabled, so each one is null while its panel is inactive.
        /// </summary>
        private HudAnalysisDraftToolCommonOptionsGroup hudAnalysisDraftToolCommonOptionsGroup;
        private HudAnalysisDraftToolExpendedOptionsGroup hudAnalysisDraftToolExpendedOptionsGroup;
        private HudAnalysisDraftToolPrimaryGroup hudAnalysisDraftToolPrimaryGroup;

        private bool _isExpanded;
        /// <summary>
        /// The setter returns early when the value is unchanged. Nothing else in the tool reads or
        /// reacts to this flag.
        /// </summary>
        public bool IsExpanded
        {
            get => _isExpanded; set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
            }
        }


        /// <summary>
        /// The tool reports no state text. GestureHints builds a new empty list on every read.
        /// </summary>
        public string ToolState => string.Empty;

        public IList<OblaLio.UICommands.UICommand> GestureHints => EmptyCollection<UICommand>.Default.ToList();




        /// <summary>
        /// Called with enable true to build the common group and add its controls, and later with
        /// false to tear it down. The false branch uses the group created by an earlier true call.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                hudAnalysisDraftToolCommonOptionsGroup = new HudAnalysisDraftToolCommonOptionsGroup(extended, this);
                hudAnalysisDraftToolCommonOptionsGroup.AddInputControls(extended);
            }
            else
            {
                hudAnalysisDraftToolCommonOptionsGroup.Dispose();
                hudAnalysisDraftToolCommonOptionsGroup = null;
            }
        }

        /// <summary>
        /// Besides building the expanded group, this wires the group's ValueChanged event to the
        /// group's own handler. The disable branch unhooks that handler before Dispose, so the
        /// subscription does not outlive the group.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                hudAnalysisDraftToolExpendedOptionsGroup = new HudAnalysisDraftToolExpendedOptionsGroup(expandedOptionsPanel, this);
                hudAnalysisDraftToolExpendedOptionsGroup.AddInputControls(expandedOptionsPanel, this);
                hudAnalysisDraftToolExpendedOptionsGroup.ValueChanged += hudAnalysisDraftToolExpendedOptionsGroup.DraftExpendGroup_ValueChanged;
            }
            else
            {
                hudAnalysisDraftToolExpendedOptionsGroup.ValueChanged -= hudAnalysisDraftToolExpendedOptionsGroup.DraftExpendGroup_ValueChanged;
                hudAnalysisDraftToolExpendedOptionsGroup.Dispose();
                hudAnalysisDraftToolExpendedOptionsGroup = null;
            }
        }

        /// <summary>
        /// The primary group is built with this tool, but its input controls are given the tool's
        /// handler. As with the expanded group, ValueChanged is hooked on enable and unhooked
        /// before Dispose.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                hudAnalysisDraftToolPrimaryGroup = new HudAnalysisDraftToolPrimaryGroup(primaryOptionsPanel, this);
                hudAnalysisDraftToolPrimaryGroup.AddInputControls(primaryOptionsPanel, handler);
                hudAnalysisDraftToolPrimaryGroup.ValueChanged += hudAnalysisDraftToolPrimaryGroup.DraftPrimaryAngle_ValueChanged;
            }
            else
            {
                hudAnalysisDraftToolPrimaryGroup.ValueChanged -= hudAnalysisDraftToolPrimaryGroup.DraftPrimaryAngle_ValueChanged;
                hudAnalysisDraftToolPrimaryGroup.Dispose();
                hudAnalysisDraftToolPrimaryGroup = null;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Holds either the WPF options group or the shared options panel. It is null until
        /// InitializeToolOptions(true) runs. UpdateDraftCurves does nothing while it is null.
        /// </summary>
        private IAnalysisDraftOptions options;
        /// <summary>
        /// Starts at PickFace, the first enum member and so the default value.
        /// </summary>
        private Mode mode;
        /// <summary>
        /// currentDirection, currentAngle and currentBothDirection hold the parameters of the last
        /// shadow-curve computation. UpdateDraftCurves compares them with the current options to
        /// decide whether existing curves are stale.
        /// </summary>
        private Direction currentDirection;
        private double currentAngle;
        private bool currentBothDirection;
        /// <summary>
        /// A null value means no direction has been picked; UpdateDraftCurves then falls back to
        /// the Z direction.
        /// </summary>
        private IAnalysisDraftDirectionDrawInfo directionInfo;
        /// <summary>
        /// Keyed by the body as selected, which may be an occurrence. Each value holds the master
        /// faces of that body that are under analysis, plus their computed shadow curves.
        /// </summary>
        private Dictionary<INominalBody, AnalysisDraftFaceDrawInfo> faces;
        /// <summary>
        /// Rebuilt on every preselection change while in curve mode. It maps each curve under the
        /// cursor to its host body and its graphics, so Render and clicks can find them.
        /// </summary>
        private Dictionary<ITrimmedCurve, Pair<IEvaluation, TrimCurveGraphics>> trimCurves;
        /// <summary>
        /// Set only while a CreateShadowCurveCommand runs. SessionUpdated checks it and skips
        /// rebuilding the face list during that command.
        /// </summary>
        private bool addingCurves;
        /// <summary>
        /// The candidate probe. MouseMove fills it from the surface under the cursor, and a click
        /// moves it into probes and replaces it with a new instance.
        /// </summary>
        private DraftProbe activeProbe;
        /// <summary>
        /// Next probe id. It is reset to 1 each time the tool is enabled or disabled, so ids run 1,
        /// 2, 3 and so on.
        /// </summary>
        private int nextPprobeId;
        /// <summary>
        /// Id of the stored probe closest to the cursor, or -1 when the cursor is near no probe.
        /// </summary>
        private int hotProbe;
        /// <summary>
        /// True when activeProbe sits on a valid analysed face and can be placed by a click.
        /// </summary>
        private bool probeReady;
        private Dictionary<int, DraftProbe> probes;

        private readonly AnalysisDraftToolHandler handler;
        private readonly ICollection<UICommand> toolGuideCommands = new List<UICommand>();

        /// <summary>
        /// Starts with no hot probe and an empty probe set. Registers a pickbox plugin limited to
        /// bodies and faces, with no show delegate.
        /// </summary>
        public AnalysisDraftTool(IInteractionWindow window)
            : base(window)
        {
            hotProbe = -1;
            probes = new Dictionary<int, DraftProbe>();
            handler = new AnalysisDraftToolHandler(window, this);
            RegisterPlugin(new DraftPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces, null));
        }

        #endregion Constructor

        #region Analysis Draft Tool Options

        /// <summary>
        /// draft tool direction options
        /// </summary>
        public IAnalysisDraftDirectionDrawInfo DraftDirectionDrawInfo => directionInfo;
        public IAnalysisDraftOptions DraftToolOptions => options;
        /// <summary>
        /// The as-cast gives null when options is the WPF group, so only the older panel is exposed
        /// as a UserControl.
        /// </summary>
        public UserControl OptionsPanel => options as AnalysisToolsOptionsPanel;
        public string OptionsPanelName => Properties.Resources.AnalysisToolsOptionsTitle;
        public event EventHandler PanelChanged;
        protected virtual void OnPanelChanged()
        {
            PanelChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// On enable, IncubatorOptions.UseWPFToolOptions chooses between a new WPF options group
        /// and the shared panel singleton, which is refreshed for this window. On disable, only the
        /// WPF group is disposed and cleared; the shared panel stays assigned to options.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                if (IncubatorOptions.UseWPFToolOptions)
                {
                    options = new AnalysisDraftToolOptionsGroup(optionsPanel, this, Window);
                }
                else
                {
                    AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
                    panel.Update(Window, this);
                    options = panel;
                }
            }
            else
            {
                if (options is AnalysisDraftToolOptionsGroup opts)
                {
                    opts.Dispose();
                    options = null;
                }
            }
        }

        #endregion Analysis Draft Tool Options

        #region IWindowTool Interface

        /// <summary>
        /// The setter returns early on no change, so event subscriptions and the selection
        /// post-filter are added and removed exactly once per real toggle.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                    return;

                // Probe placement state is reset on both enable and disable. Stored probes are
                // kept here; later clicks or selection changes clear them.
                nextPprobeId = 1;
                probeReady = false;
                probeHit = null;

                base.IsEnabled = value;

                // update the tool guide
                toolGuideCommands.Clear();
                // The list is cleared first, so each toggle passes a fresh collection, together
                // with the enable flag, to the helper for all four guide commands.
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDraftSelect", ExecuteGuideSelect, UpdateGuideSelect, value, toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDraftSelectDirection", ExecuteGuideDraftDirection, UpdateGuideDraftDirection, value, toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDraftProbe", ExecuteGuideDraftProbe, UpdateGuideDraftProbe, value, toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDraftSelectCurve", ExecuteGuideDraftCurve, UpdateGuideDraftCurve, value, toolGuideCommands);

                EnableHandler(handler, value);
                IInteractionWindow window = Window;
                if (value)
                {
                    // Builds the face map from the current selection before subscribing, so a
                    // selection that exists when the tool is enabled is analysed at once.
                    UpdateFacesList();
                    window.PushSelectionPostFilter(this, true);
                    window.PreselectionHitListChanged += PreselectionHitListChanged;
                    window.SelectionChanged += SelectionChanged;
                    Session.Current.Updated += SessionUpdated;
                }
                else
                {
                    // Dropping the direction and face map here means nothing stale is drawn after
                    // disabling. The post-filter is popped last, mirroring the push on enable.
                    directionInfo = null;
                    faces.Clear();
                    window.PreselectionHitListChanged -= PreselectionHitListChanged;
                    window.SelectionChanged -= SelectionChanged;
                    Session.Current.Updated -= SessionUpdated;
                    window.PopSelectionPostFilter(this, true);
                }
            }
        }

        #endregion IWindowTool Interface

        #region Draft Mode

        public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.FaceOnly;

        /// <summary>
        /// Interaction modes chosen through the tool-guide commands. CancelInteraction returns the
        /// tool to PickFace.
        /// </summary>
        private enum Mode
        {
            PickFace,
            PickDirection,
            PickProbe,
            PickCurve
        }

        #endregion Draft Mode

        #region Tool Guide UI

        /// <summary>
        /// The guide update handlers below do nothing while the tool is inactive. Otherwise they
        /// check the command that matches the current mode.
        /// </summary>
        private void UpdateGuideSelect(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;
            (sender as UICommand).Checked = mode == Mode.PickFace;
            (sender as UICommand).Enabled = true;
        }

        /// <summary>
        /// The guide execute handlers below only switch the mode. The scene is not redrawn here, so
        /// mode-dependent drawing refreshes on the next scene update.
        /// </summary>
        public void ExecuteGuideSelect(object sender, UICommandEventArgs e)
        {
            if (IsActive == false)
                return;

            mode = Mode.PickFace;
        }

        private void UpdateGuideDraftDirection(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;

            (sender as UICommand).Checked = mode == Mode.PickDirection;
            (sender as UICommand).Enabled = true;
        }

        public void ExecuteGuideDraftDirection(object sender, UICommandEventArgs e)
        {
            if (IsActive == false)
                return;

            mode = Mode.PickDirection;
        }

        /// <summary>
        /// The curve command is enabled only when the options compute draft curves. If options is
        /// null, the Enabled state is left as it was.
        /// </summary>
        private void UpdateGuideDraftCurve(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;

            UICommand cmd = sender as UICommand;
            cmd.Checked = mode == Mode.PickCurve;
            if (options != null)
            {
                cmd.Enabled = options.ComputeDraftCurves;
            }
        }

        public void ExecuteGuideDraftCurve(object sender, UICommandEventArgs e)
        {
            if (IsActive == false)
                return;

            mode = Mode.PickCurve;
        }

        /// <summary>
        /// Probing needs at least one analysed face, so the probe command is disabled while the
        /// face map is empty.
        /// </summary>
        private void UpdateGuideDraftProbe(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;

            (sender as UICommand).Checked = mode == Mode.PickProbe;
            (sender as UICommand).Enabled = faces.Count > 0;
        }

        public void ExecuteGuideDraftProbe(object sender, UICommandEventArgs e)
        {
            if (IsActive == false)
                return;

            mode = Mode.PickProbe;
        }

        #endregion Tool Guide UI

        #region Command Infrastructure

        /// <summary>
        /// In any mode other than PickFace, cancelling returns to PickFace, discards all probes,
        /// redraws and reports that it handled the cancel. In PickFace mode the base result is
        /// returned unchanged.
        /// </summary>
        public override bool CancelInteraction()
        {
            bool ret = base.CancelInteraction();
            if (mode != Mode.PickFace)
            {
                mode = Mode.PickFace;
                probes.Clear();
                Window.UpdateScenes(UpdateSceneType.StateChange);
                ret = true;
            }
            return ret;
        }

        #endregion - Command Infrastructure

        #region Rendering / Selection Info
        /// <summary>
        /// Draw info for one body. Faces holds master faces. The curves field is null when no
        /// shadow curves were computed or when all of them have been turned into real curves.
        /// </summary>
        private class FaceDrawInfo : AnalysisDraftFaceDrawInfo
        {
            private readonly HashSet<IDesignFace> faces;
            internal Dictionary<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> curves;

            internal FaceDrawInfo()
            {
                faces = new HashSet<IDesignFace>();
            }

            public override HashSet<IDesignFace> Faces => faces;

            public override Dictionary<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> Curves => curves;
        }

        /// <summary>
        /// Keeps the picked object in eval so SessionUpdated can drop the direction when that
        /// object is deleted.
        /// </summary>
        private class DirectionInfo : IAnalysisDraftDirectionDrawInfo
        {
            internal IEvaluation eval;
            internal Point3D origin;
            internal Direction direction;

            public Point3D Origin => origin;

            public Direction Direction => direction;
        }

        /// <summary>
        /// Selection post-filter. It lets through only targets that make sense for the current
        /// mode; in PickCurve mode every target is rejected.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (mode == Mode.PickDirection)
            {
                // Valid direction sources are faces, datums, coordinate-system axes, and sketch
                // curves whose trimmed curve is a straight line segment.
                return
                    target is INominalFace ||
                    target is IDatum ||
                    target is ICoordinateSystemAxis ||
                    (target is OblaLio.Sketch.ISketchCurve && (target as OblaLio.Sketch.ISketchCurve).TrimmedCurve is LineSegment)
                    ;
            }
            else if (mode == Mode.PickFace)
            {
                return target is INominalFace || target is INominalBody;
            }
            else if (mode == Mode.PickProbe)
            {
                // A probe target must be a face whose parent body is in the face map and whose
                // master face is in that body's set. The master comparison matters because the map
                // stores master faces while hits may be occurrences.
                INominalFace nomFace = target as INominalFace;
                AnalysisDraftFaceDrawInfo info;
                if (nomFace != null &&
                    faces.TryGetValue(nomFace.Parent, out info) &&
                    info.Faces.Contains(Occurrence.GetMaster(nomFace)))
                {
                    return true;
                }
            }

            return false;
        }

        #region ICustomRender Interface

        /// <summary>
        /// Draws only when faces are under analysis. It looks up the preselected curve in
        /// trimCurves so its body and graphics can be highlighted, and dims the graphics while in
        /// curve mode.
        /// </summary>
        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (faces.Count > 0)
            {
                GraphicsScene scene = graphics as GraphicsScene;
                INominalBody hitBody = null;
                TrimCurveGraphics hitCurveGraphics = null;
                ITrimmedCurve hit = ((IHasSelection)CurrentContext).PreselectionHit.Target as ITrimmedCurve;
                Pair<IEvaluation, TrimCurveGraphics> pair;
                if (hit != null && trimCurves.TryGetValue(hit, out pair))
                {
                    hitBody = pair.First as INominalBody;
                    hitCurveGraphics = pair.Second;
                }
                DrawAnalysisDraftInfo args = new DrawAnalysisDraftInfo();
                args.Faces = faces;
                args.HitTrimCurveGraphics = hitCurveGraphics;
                args.HitTrimCurveBody = hitBody;
                args.DimGraphics = (mode == Mode.PickCurve);

                scene.DrawAnalysisDraft(args,
                    directionInfo,
                    options);
            }

            return true;
        }

        bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics graphics, double pixelSize, bool highLight)
        {
            // In face and curve modes the draft shading is drawn again after the selection, so it
            // stays visible over selection highlighting.
            if (mode == Mode.PickFace ||
                mode == Mode.PickCurve)
            {
                Render(graphics, pixelSize, highLight);
            }
            GraphicsScene scene = graphics.OriginalScene as GraphicsScene;
            // Either a picked direction or any analysed face causes the direction to be drawn.
            // directionInfo may still be null here and is passed on as it is.
            if (directionInfo != null ||
                faces.Count > 0)
            {
                scene.DrawAnalysisDraftDirection(
                    directionInfo,
                    options);
            }
            if (probeReady || probes.Count > 0)
            {
                // The candidate probe is passed only when it is ready; stored probes are drawn
                // with hotProbe marked.
                scene.DrawAnalysisDraftProbe(probeReady ? activeProbe : null,
                    hotProbe,
                    probes,
                    directionInfo,
                    options);
            }
            return true;
        }

        #endregion ICustomRender Interface

        #endregion

        #region Analysis Draft Probe

        SelectionHit probeHit;
        SelectionHit IAnalysisInteractionTool.SelectionHit
        {
            get
            {
                return probeHit;
            }
        }
        /// <summary>
        /// In probe mode, a stored probe near the cursor takes priority. Only when the code treats
        /// the cursor as near no probe (a negative id) is the candidate probe moved to the surface
        /// under the cursor. The return value is true when something visible changed and a redraw
        /// is needed.
        /// </summary>
        bool IAnalysisInteractionTool.MouseMove(IGraphics render, ICursorRay cursorRay)
        {
            bool ret = false;
            if (mode == Mode.PickProbe)
            {
                int overProbe = -1;
                // Cleared on every move so that a cursor leaving the analysed faces leaves no
                // stale candidate.
                probeReady = false;
                probeHit = null;
                if (probes.Count > 0)
                {
                    overProbe = ((GraphicsScene)render.OriginalScene).GetClosestDraftProbe(cursorRay, probes);
                }
                if (hotProbe != overProbe)
                {
                    hotProbe = overProbe;
                    ret = true;
                }
                if (hotProbe < 0)
                {
                    SelectionHit hit = Window.CurrentHit;
                    INominalFace nomFace = hit.Target as INominalFace;
                    AnalysisDraftFaceDrawInfo info;
                    if (nomFace != null &&
                        faces.TryGetValue(nomFace.Parent, out info) &&
                        info.Faces.Contains(Occurrence.GetMaster(nomFace)))
                    {
                        probeHit = hit;
                        probeReady = true;
                        Point3D pointOnSurface = hit.RefinedPoint;
                        activeProbe.ProbePoint = pointOnSurface;
                        // The probe direction is the surface normal at the refined hit point on
                        // the face.
                        activeProbe.ProbeDir = FaceGeometry.Normal(nomFace.ModelerFace, pointOnSurface);
                        activeProbe.ProbeFace = nomFace;
                        ret = true;
                    }
                }
            }
            return ret;
        }

        #endregion Analysis Draft Probe

        #region Click handling

        /// <summary>
        /// A scene click acts on the current preselection.
        /// </summary>
        public void Click()
        {
            ProcessSceneAndTreeClick(((IHasSelection)CurrentContext).Preselection);
        }

        /// <summary>
        /// Tree clicks go through the same path as scene clicks and always report that they were
        /// handled.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            ProcessSceneAndTreeClick(obj);
            return true;
        }

        /// <summary>
        /// The direction branch runs in PickDirection mode, or in any mode when the window's next
        /// selection is an alternate one. Otherwise the current mode chooses the branch.
        /// </summary>
        private void ProcessSceneAndTreeClick(IEvaluation obj)
        {
            if (mode == Mode.PickDirection ||
                Window.NextSelectionAlt)
            {
                // Remembers whether a direction existed, so that clearing it still triggers a
                // redraw.
                bool wasDirectionNonNull = directionInfo != null;
                // direction pick can pick edges and faces or datum
                DirectionInfo newDirectionInfo = null;
                INominalFace face = obj as INominalFace;
                if (face != null)
                {
                    newDirectionInfo = new DirectionInfo();
                    newDirectionInfo.eval = face;
                    SelectionPoint selPt = ((IHasSelection)CurrentContext).PreselectionPoint;
                    if (selPt.RefinedPoint != null) // has face normal
                    {
                        Direction normal = FaceGeometry.Normal(face.ModelerFace, (Point3D)selPt.RefinedPoint);
                        newDirectionInfo.origin = (Point3D)selPt.RefinedPoint;
                        newDirectionInfo.direction = normal;
                    }
                    else // not face normal (an edge or vertex selected)
                    {
                        ILine normalLine = FaceGeometry.NormalLine(face.ModelerFace);
                        newDirectionInfo.origin = normalLine.Origin;
                        newDirectionInfo.direction = normalLine.Direction;
                    }
                }
                else
                {
                    // A datum gives its plane origin and the plane's Z axis as the direction.
                    IDatum datum = obj as IDatum;
                    if (datum != null)
                    {
                        newDirectionInfo = new DirectionInfo();
                        newDirectionInfo.eval = datum;
                        IPlane plane = datum.Plane;
                        newDirectionInfo.origin = plane.Origin;
                        newDirectionInfo.direction = plane.DirZ;
                    }
                    else
                    {
                        ICoordinateSystemAxis axis = obj as ICoordinateSystemAxis;
                        if (axis != null)
                        {
                            newDirectionInfo = new DirectionInfo();
                            newDirectionInfo.eval = axis;
                            // For an axis occurrence, the master's origin and direction are mapped
                            // through the occurrence transform into world space.
                            ITransformOcc transformOcc = axis as ITransformOcc;
                            if (transformOcc != null)
                            {
                                Matrix transform = transformOcc.TransformFromMaster;
                                ICoordinateSystemAxis master = Occurrence.GetMaster(axis);
                                newDirectionInfo.origin = transform * master.Origin;
                                newDirectionInfo.direction = transform * master.Direction;
                            }
                            else
                            {
                                newDirectionInfo.origin = axis.Origin;
                                newDirectionInfo.direction = axis.Direction;
                            }
                        }
                        else
                        {
                            OblaLio.Sketch.ISketchCurve curve = obj as OblaLio.Sketch.ISketchCurve;
                            if (curve != null)
                            {
                                LineSegment line = curve.TrimmedCurve as LineSegment;
                                if (line != null)
                                {
                                    newDirectionInfo = new DirectionInfo();
                                    newDirectionInfo.eval = curve;
                                    newDirectionInfo.origin = line.Origin;
                                    newDirectionInfo.direction = line.Direction;
                                }
                            }
                        }
                    }
                }
                // A click on anything that is not a valid direction source leaves newDirectionInfo
                // null, which clears the direction and falls back to Z.
                directionInfo = newDirectionInfo;

                // Shadow curves depend on the direction, so they are refreshed before redrawing.
                UpdateDraftCurves();

                // No redraw is needed when there was no direction before and there is none now.
                if (wasDirectionNonNull ||
                    directionInfo != null)
                {
                    Window.UpdateScenes(UpdateSceneType.StateChange);
                }
            }
            else if (mode == Mode.PickFace)
            {
                // This branch reads the window preselection rather than obj. A click on a body is
                // expanded to all its faces; any other click uses the window's normal selection
                // handling.
                INominalBody body = ((IHasSelection)CurrentContext).Preselection as INominalBody;
                if (body == null)
                {
                    Window.HandleSelection(CurrentContext);
                }
                else
                {
                    bool rubber;
                    // The body's faces are added to or toggled in the selection according to the
                    // control-selection state. The rubber flag is not used here.
                    ICollection<SelectionPoint> inc = SelectionHelper.IncrementSelection(((IHasSelection)CurrentContext).SelectionPoints, Window.ControlSelection, new CollectionConverter<INominalFace, IEvaluation>(body.Faces), out rubber);
                    ((IHasSelection)CurrentContext).SelectionPoints = inc;
                }
            }
            else if (mode == Mode.PickCurve)
            {
                if (((IHasSelection)CurrentContext).PreselectionHit.IsEmpty == false)
                {
                    ITrimmedCurve trimmedCurve = ((IHasSelection)CurrentContext).PreselectionHit.Target as ITrimmedCurve;
                    Pair<IEvaluation, TrimCurveGraphics> pair;
                    if (trimCurves != null &&
                        trimmedCurve != null &&
                        trimCurves.TryGetValue(trimmedCurve, out pair))
                    {
                        // The curve is removed from both trimCurves and the body's curve map, so
                        // it is no longer drawn as a candidate once it becomes a real curve.
                        trimCurves.Remove(trimmedCurve);

                        AnalysisDraftFaceDrawInfo info;
                        // The body key comes from the pair stored by PreselectionHitListChanged,
                        // so the lookup targets the same body whose curve map holds this curve.
                        faces.TryGetValue(pair.First as INominalBody, out info);
                        info.Curves.Remove(trimmedCurve);

                        // Stored curves are in master space. For a transformed occurrence the
                        // curve is mapped into world space before the command creates it.
                        ITransformOcc occ = pair.First as ITransformOcc;
                        if (occ != null &&
                            occ.TransformFromMaster.IsIdentity == false)
                        {
                            trimmedCurve = TrimmedCurve.Create(trimmedCurve, occ.TransformFromMaster);
                        }
                        IEvaluation[] hostList = new IEvaluation[] { pair.First };
                        ITrimmedCurve[] newCurveList = new ITrimmedCurve[] { trimmedCurve };
                        // Without this flag, the session update fired by the command would rebuild
                        // the face map. Each body would get fresh draw info with null curves,
                        // every curve would be recomputed, and the curve just removed would
                        // reappear.
                        addingCurves = true;
                        CreateShadowCurveCommand cmd = new CreateShadowCurveCommand(Window, hostList, newCurveList);
                        Session.Current.ExecuteCommand(cmd);
                        addingCurves = false;
                    }
                }
            }
            else if (mode == Mode.PickProbe)
            {
                // Clicking a ready candidate stores it; with Ctrl held it is added to the existing
                // probes, otherwise it replaces them. For example, three Ctrl-clicks give ids 1, 2
                // and 3, and a plain click then leaves only id 4.
                bool redraw = false;
                if (probeReady)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control) == false)
                    {
                        probes.Clear();
                    }
                    int pid = nextPprobeId++;
                    probes.Add(pid, activeProbe);
                    activeProbe = new DraftProbe();
                    probeReady = false;
                    redraw = true;
                }
                else if (hotProbe > 0)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control) == true)
                    {
                        probes.Remove(hotProbe);
                        hotProbe = -1;
                        redraw = true;
                    }
                }
                else if (probes.Count > 0)
                {
                    probes.Clear();
                    redraw = true;
                }
                if (redraw)
                {
                    Window.UpdateScenes(UpdateSceneType.StateChange);
                }
            }
        }

        /// <summary>
        /// Keeps the window hit list in step with shadow curves in curve mode. trimCurves is
        /// cleared on every change, so it only ever describes curves under the current cursor.
        /// </summary>
        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            trimCurves.Clear();
            if (mode == Mode.PickCurve)
            {
                CursorRay cursorRay = (CursorRay)Window.ActiveView.CursorRay;
                foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> pair in this.faces)
                {
                    FaceDrawInfo info = pair.Value as FaceDrawInfo;
                    if (info.curves != null)
                    {
                        CursorRay localCursorRay;
                        ITransformOcc occ = pair.Key as ITransformOcc;
                        if (occ != null &&
                            occ.TransformFromMaster.IsIdentity == false)
                        {
                            // The curves are stored in master space, so the world cursor ray is
                            // mapped back through the inverse occurrence transform before the
                            // polyline test.
                            localCursorRay = occ.TransformFromMaster.Inverse * cursorRay;
                        }
                        else
                        {
                            localCursorRay = cursorRay;
                        }
                        foreach (KeyValuePair<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> curvePair in info.curves)
                        {
                            Point3D point_3d;
                            if (CursorRay.IsSelectPolyline(localCursorRay, curvePair.Value.First.Points, out point_3d))
                            {
                                // Each curve crossed by the ray is added as a hit and recorded
                                // with its host body and graphics for Render and click handling.
                                SelectionHit hit = new SelectionHit(curvePair.Key, point_3d, localCursorRay.Ray);
                                e.Hitlist.Add(hit);
                                trimCurves.Add(curvePair.Key, new Pair<IEvaluation, TrimCurveGraphics>(pair.Key, curvePair.Value.Second));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws only when the face map was or became non-empty.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (UpdateFacesList() == true)
            {
                Window.UpdateScenes(UpdateSceneType.StateChange);
            }
        }

        /// <summary>
        /// Drops the direction if its source object was deleted. The face map is rebuilt except
        /// while this tool's own curve command runs, and the scene is always redrawn.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            if (directionInfo != null &&
                (directionInfo as DirectionInfo).eval.IsDeleted)
            {
                directionInfo = null;
            }
            if (addingCurves == false)
            {
                UpdateFacesList();
            }
            Window.UpdateScenes(UpdateSceneType.StateChange);
        }

        /// <summary>
        /// Rebuilds the face map from scratch from the current selection. It returns true when the
        /// map was non-empty before, or when any face was added. Every body gets new draw info with
        /// null curves, so UpdateDraftCurves recomputes curves for all of them.
        /// </summary>
        private bool UpdateFacesList()
        {
            bool update = false;

            if (faces.Count > 0)
            {
                update = true;
                faces.Clear();
            }

            // With an empty selection the map stays empty and all probes are dropped.
            if (((IHasSelection)CurrentContext).SelectionPoints.Count > 0)
            {
                using (new SetWaitCursor(true))
                {
                    foreach (SelectionPoint point in ((IHasSelection)CurrentContext).SelectionPoints)
                    {
                        INominalFace face = point.Target as INominalFace;
                        if (face != null)
                        {
                            INominalBody body = face.Parent;
                            AnalysisDraftFaceDrawInfo info;
                            if (faces.TryGetValue(body, out info) == false)
                            {
                                info = new FaceDrawInfo();
                                faces[body] = info;
                            }
                            // The key is the selected body, which may be an occurrence; the stored
                            // face is its master. This matches the master comparisons in IsValid
                            // and MouseMove.
                            info.Faces.Add(Occurrence.GetMaster<INominalFace>(face));
                            update = true;
                        }
                        else
                        {
                            INominalBody body = point.Target as INominalBody;
                            if (body != null)
                            {
                                AnalysisDraftFaceDrawInfo info;
                                if (faces.TryGetValue(body, out info) == false)
                                {
                                    info = new FaceDrawInfo();
                                    faces[body] = info;
                                }
                                // A selected body adds all faces of its master body.
                                foreach (INominalFace face2 in Occurrence.GetMaster<INominalBody>(body).Faces)
                                {
                                    info.Faces.Add(face2);
                                    update = true;
                                }
                            }
                        }
                    }

                    // Probes whose face is no longer analysed are removed. Their ids are collected
                    // first because removing entries while enumerating the dictionary would throw.
                    if (probes.Count > 0)
                    {
                        List<int> invalid = new List<int>();
                        foreach (KeyValuePair<int, DraftProbe> pair in probes)
                        {
                            INominalFace face = pair.Value.ProbeFace;
                            AnalysisDraftFaceDrawInfo info;
                            if (!faces.TryGetValue(face.Parent, out info) || !info.Faces.Contains(Occurrence.GetMaster(face)))
                            {
                                invalid.Add(pair.Key);
                            }
                        }
                        foreach (int i in invalid)
                        {
                            probes.Remove(i);
                        }
                    }
                }
                UpdateDraftCurves();
            }
            else
            {
                probes.Clear();
            }

            return update;
        }

        /// <summary>
        /// Runs only when faces exist, options are present and draft curves are enabled. A body's
        /// curves are recomputed if its curves are null or if the direction, both-direction flag or
        /// angle differs from the cached values. For example, changing only the angle from 3 to 5
        /// recomputes every body.
        /// </summary>
        public void UpdateDraftCurves()
        {
            if (faces.Count > 0 &&
                options != null &&
                 options.ComputeDraftCurves == true)
            {
                Direction direction = directionInfo == null ? Direction.DirZ : directionInfo.Direction;
                bool recompute = (currentDirection != direction);
                recompute |= (currentBothDirection != options.DraftDirectionBoth);
                // The angle is compared exactly, so any change at all in the option value triggers
                // a recomputation.
                recompute |= (currentAngle != options.DraftDirectionAngle);
                foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> pair in faces)
                {
                    FaceDrawInfo info = pair.Value as FaceDrawInfo;
                    if (recompute || (info.curves == null))
                    {
                        List<IFace> faceList = new List<IFace>(pair.Value.Faces.Count);
                        foreach (IDesignFace face in pair.Value.Faces)
                        {
                            faceList.Add(face.ModelerFace);
                        }
                        Direction localDir;
                        INominalBodyOcc occ = pair.Key as INominalBodyOcc;
                        if (occ != null)
                        {
                            // For a body occurrence, the world direction is mapped into master
                            // space, because the faces passed on are master faces.
                            localDir = occ.TransformFromMaster.Inverse * direction;
                        }
                        else
                        {
                            localDir = direction;
                        }
                        ICollection<ITrimmedCurve> curveList = FaceHelper.ComputeShadowCurves(faceList, localDir, options.DraftDirectionAngle, options.DraftDirectionBoth);
                        // A null or empty result leaves the body with null curves, which the
                        // hit-testing and pickbox code treat as having nothing to pick.
                        if (curveList != null &&
                            curveList.Count > 0)
                        {
                            info.curves = new Dictionary<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>>();
                            foreach (ITrimmedCurve curve in curveList)
                            {
                                // Each curve is tessellated at the scene's quality. These polyline
                                // points are what PreselectionHitListChanged tests against the
                                // cursor ray.
                                TrimCurveRendering rendering = new TrimCurveRendering(curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality));
                                TrimCurveGraphics graphics = new TrimCurveGraphics();
                                info.curves.Add(curve,
                                    new Pair<TrimCurveRendering, TrimCurveGraphics>(rendering, graphics));
                            }
                        }
                        else
                        {
                            info.curves = null;
                        }
                    }
                }
                // The cached parameters are updated only when this branch ran, so a later call can
                // still detect changes made while it was skipped.
                currentDirection = direction;
                currentBothDirection = options.DraftDirectionBoth;
                currentAngle = options.DraftDirectionAngle;
            }
        }

        #endregion Click handling

        #region IToolGuide Implementation

        /// <summary>
        /// Adds to the dialog the commands gathered when the tool was last enabled or disabled.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(toolGuideCommands);
        }

        #endregion IToolGuide Implementation

        #region ITreeHandler

        public bool Locked => false;

        public event EventHandler Reset;
        public void OnReset()
        {
            Reset?.Invoke(this, EventArgs.Empty);
        }

        #endregion ITreeHandler

        #region IHasToolHints

        /// <summary>
        /// Chooses the hint from the mode; PickCurve is the remaining case and falls to the final
        /// branch.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (mode == Mode.PickFace)
                {
                    return Properties.HintResources.AnalysisDraftSelectFace;
                }
                else if (mode == Mode.PickDirection)
                {
                    return Properties.HintResources.AnalysisDraftSelectDirection;
                }
                else if (mode == Mode.PickProbe)
                {
                    return Properties.HintResources.AnalysisDraftSelectProbe;
                }
                else
                {
                    return Properties.HintResources.AnalysisDraftMakeCurves;
                }
            }
        }

        #endregion IHasToolHints

        #region IAnalysisTool

        bool IAnalysisTool.DrawSelected => true;

        /// <summary>
        /// Lightweight faces are supported exactly while the tool is enabled.
        /// </summary>
        public override bool SupportsLightweightFaces => IsEnabled;

        #endregion IAnalysisTool

        #region Draft Pickbox

        /// <summary>
        /// Ignores its argument and reports true only in face and curve modes.
        /// </summary>
        private bool ShowPickbox(bool show)
        {
            return mode == Mode.PickFace || mode == Mode.PickCurve;
        }

        /// <summary>
        /// Pickbox handling for this tool. In curve mode a drag turns the enclosed shadow curves
        /// into real curves; in other modes it selects faces.
        /// </summary>
        private class DraftPickboxPlugin : PickboxPlugin
        {
            private readonly AnalysisDraftTool tool;
            public DraftPickboxPlugin(AnalysisDraftTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }
            /// <summary>
            /// The curve branch checks every stored curve of every body against the pick box, in
            /// world space. Enclosed curves are removed from the candidates, all of them are
            /// created in one command, and the new sketch curves become the selection.
            /// </summary>
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                if (tool.mode == Mode.PickCurve)
                {
                    IPathPickBox paths = pickBox as IPathPickBox;
                    if (paths != null)
                    {
                        IPart part = CurrentPartHelper.GetRootPart(Window);
                        PickBoxInfo info = paths.GetPickBoxInfo(part, Filter);
                        List<IEvaluation> hostList = new List<IEvaluation>();
                        List<ITrimmedCurve> newCurveList = new List<ITrimmedCurve>();
                        List<ITrimmedCurve> removeList = new List<ITrimmedCurve>();
                        foreach (KeyValuePair<INominalBody, AnalysisDraftFaceDrawInfo> pair in tool.faces)
                        {
                            FaceDrawInfo info2 = pair.Value as FaceDrawInfo;
                            if (info2.curves != null)
                            {
                                foreach (KeyValuePair<ITrimmedCurve, Pair<TrimCurveRendering, TrimCurveGraphics>> curvePair in info2.curves)
                                {
                                    ITrimmedCurve trimmedCurve = curvePair.Key;
                                    ITransformOcc occ = pair.Key as ITransformOcc;
                                    if (occ != null &&
                                        occ.TransformFromMaster.IsIdentity == false)
                                    {
                                        // Curves of transformed occurrences are mapped into world
                                        // space before the pick-box test, so the test and the
                                        // created curve both use world coordinates.
                                        trimmedCurve = TrimmedCurve.Create(trimmedCurve, occ.TransformFromMaster);
                                    }
                                    if (PickBoxHelper.SelectTrimmedCurve(info, trimmedCurve))
                                    {
                                        hostList.Add(pair.Key);
                                        newCurveList.Add(trimmedCurve);
                                        removeList.Add(curvePair.Key);
                                    }
                                }
                                // Removal happens after the inner loop because a dictionary cannot
                                // change while it is being enumerated.
                                foreach (ITrimmedCurve trimmedCurve in removeList)
                                {
                                    info2.curves.Remove(trimmedCurve);
                                }
                                // An emptied curve map is set to null, so later checks for null
                                // treat the body as having no candidates.
                                if (info2.curves.Count == 0)
                                {
                                    info2.curves = null;
                                }
                            }
                        }
                        if (hostList.Count > 0)
                        {
                            // The flag stops SessionUpdated from rebuilding the face map, which
                            // would bring back the curves just consumed.
                            tool.addingCurves = true;
                            CreateShadowCurveCommand cmd = new CreateShadowCurveCommand(Window, hostList, newCurveList);
                            Session.Current.ExecuteCommand(cmd);
                            tool.addingCurves = false;

                            // The created sketch curves replace the selection only when the
                            // command produced some.
                            if (cmd.Curves != null && cmd.Curves.Count > 0)
                            {
                                ((IHasSelection)tool.CurrentContext).SelectionPoints = SelectionPoint.CreateCollection(new CollectionConverter<OblaLio.Sketch.ISketchCurve, IEvaluation>(cmd.Curves), null);
                            }
                        }
                    }
                }
                else
                {
                    // select faces
                    List<IEvaluation> finalSelection = new List<IEvaluation>();
                    // Outside curve mode, each selected body is expanded to its faces and faces
                    // are kept as they are. Empty points and other targets are dropped, and the
                    // result is merged with the original selection.
                    foreach (SelectionPoint point in pickboxSelection)
                    {
                        if (!point.IsEmpty)
                        {
                            IEvaluation eval = point.Target;
                            INominalBody body = eval as INominalBody;
                            if (body != null)
                            {
                                finalSelection.AddRange(new CollectionConverter<INominalFace, IEvaluation>(body.Faces));
                            }
                            else
                            {
                                INominalFace face = eval as INominalFace;
                                if (face != null)
                                {
                                    finalSelection.Add(face);
                                }
                            }
                        }
                    }
                    ((IHasSelection)tool.CurrentContext).SelectionPoints = MergeSelection(originalSelection, SelectionPoint.CreateCollection(finalSelection, null));
                }
            }
        }
        #endregion Draft Pickbox
    }

    #endregion AnalysisDraftTool specific
}
