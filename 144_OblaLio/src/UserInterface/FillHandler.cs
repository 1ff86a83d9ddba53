/*
 * Drives the fill tool's interaction with the design window: clicks, selection changes, tool-guide
 * buttons and option toggles all pass through this handler. Enabling it registers eight UI command
 * handlers and subscribes to the options panel and window selection events, and disabling removes
 * exactly the same set. In patch-blend mode every selection change runs a non-recorded
 * ReplaceWithSingleFaceCommand as a preview, whose bodies are kept in previewBodyList and handed
 * back to the next preview run. If that preview cannot be built, open loop ends are computed from
 * the selected edges and segments instead. Completing runs the same command for real, or falls
 * back to a FillCommand when it cannot be created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class FillHandler : AbstractClickInteractionHandler, IHasIsActive, IToolGuide
    {
        /// <summary>
        /// Tool supplied at construction; it supplies the options panel and has its preview fill
        /// display reset, while accuracy info is written to Window.ActiveTool instead.
        /// </summary>
        private FillTool tool;
        /// <summary>
        /// Only exists between InitializeToolOptions(…, true) and InitializeToolOptions(…, false);
        /// AllTangentFaces, Update and ToolGuideFillComplete_Execute read FillAllTangent from it
        /// without a null check, so they need the group to exist.
        /// </summary>
        public FillToolOptionsGroup optionsGroup { get; private set; }

        public FillHandler(IInteractionWindow window, FillTool tool)
            : base(window)
        {
            this.tool = tool;
        }

        /// <summary>
        /// A true call builds a new options group bound to this handler, the window and the tool; a
        /// false call disposes and clears it, and repeating a false call does nothing because of
        /// the null check.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            for (;;)
            {
                if (enable)
                {
                    optionsGroup = new FillToolOptionsGroup(optionsPanel, this, Window, tool);
                    break;
                }
                else
                {
                    if (optionsGroup != null)
                    {
                        optionsGroup.Dispose();
                        optionsGroup = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// PickingTargets is the initial mode and the only one in which quick fill edges are
        /// offered; PickingInfluences keeps Window.NextSelectionAlt set after each click.
        /// </summary>
        internal enum ToolMode { PickingTargets, PickingInfluences }
        private ToolMode mode;

        /// <summary>
        /// User toggle for patch versus extend blending; readers that need the effective mode use
        /// PatchBlend, which also counts secondary selection.
        /// </summary>
        private bool patchBlend;
        private bool tangentExtension = false;
        /// <summary>
        /// Static, so toggling the UV grid in one handler changes it for every FillHandler in the
        /// process and it survives tool reactivation.
        /// </summary>
        private static bool showUVgrid = true;
        /// <summary>
        /// Preview bodies returned by the last preview command; passed back into the next preview
        /// or the completing command, and disposed when a preview cannot be created or after a
        /// successful completion.
        /// </summary>
        public IList<Tuple<ISolidBody, IList<object>, Matrix>> previewBodyList = null;
        /// <summary>
        /// Alpha is 0, so this color is fully transparent.
        /// </summary>
        public Color PreviewColor = Color.FromArgb(0, Color.Pink);
        /// <summary>
        /// Reset to open=false with undefined points when a preview is built or the selection is
        /// empty; otherwise filled from CloseLoopCheck and mapped into world space by Update.
        /// </summary>
        public ReplaceWithSingleFaceCommand.OpenLoopStruct OpenEndsPreview;
        bool showDeviation = false;

        private const bool autoExtend = false;

        public bool AutoExtend
        {
            get { return false; }
        }

        /// <summary>
        /// Secondary selection forces patch mode: with patchBlend false but one guide curve
        /// selected this still returns true, which is why the blend toggle commands disable
        /// themselves while secondary selection exists.
        /// </summary>
        public bool PatchBlend
        {
            get { return patchBlend || CurrentContext.SecondarySelection.Count > 0; }
        }

        public bool AllTangentFaces => optionsGroup.FillAllTangent;
        
        public bool TangentExtension => tangentExtension;

        public bool ShowDeviation => showDeviation;

        public bool ShowUVgrid => showUVgrid;

        /// <summary>
        /// Setting the current value again exits early, so command handlers and event subscriptions
        /// are never attached twice; true attaches them and false detaches the same set.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                for (;;)
                {
                    if (value == IsEnabled)
                    {
                        break;
                    }
                    else
                    {
                        base.IsEnabled = value;
                        SetCommandHandlers(value);
                        if (value)
                        {
                            // The panel is re-read and cast on each change; if it is not a
                            // FillToolOptionsPanel, the deviation events are neither subscribed
                            // nor unsubscribed.
                            FillToolOptionsPanel fillToolOptions = tool.FillToolOptionsPanel as FillToolOptionsPanel;
                            if (fillToolOptions != null)
                            {
                                fillToolOptions.OnDeviationColorChanged += OnDeviationColor_Changed;
                                fillToolOptions.OnDeviationColorDefaultButtonClick += OnDeviationColor_DefaultButtonClick;
                                fillToolOptions.OnDeviationChanged += FillToolOptionsPanel_OnDeviationChanged;
                            }

                            Window.SelectionChanged += OnSelectionChanged;
                        }
                        else
                        {
                            FillToolOptionsPanel fillToolOptions = tool.FillToolOptionsPanel as FillToolOptionsPanel;
                            if (fillToolOptions != null)
                            {
                                fillToolOptions.OnDeviationColorChanged -= OnDeviationColor_Changed;
                                fillToolOptions.OnDeviationColorDefaultButtonClick -= OnDeviationColor_DefaultButtonClick;
                                fillToolOptions.OnDeviationChanged -= FillToolOptionsPanel_OnDeviationChanged;
                            }

                            Window.SelectionChanged -= OnSelectionChanged;
                        }
                        break;
                    }
                }
            }
        }


        private void OnSelectionChanged(object sender, SelectionEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Does nothing unless PatchBlend is true. It first tries to build a preview command from
        /// the primary and secondary selection; on failure it clears preview bodies and derives
        /// open loop ends instead.
        /// </summary>
        public void Update()
        {
            for (; ; )
            {

                if (PatchBlend)
                {
                    tool.ResetPreviewFillDisplay();
                    var tangencyType = optionsGroup.FillAllTangent ? TangencyType.All : TangencyType.Auto;
                    // The only argument difference from the completing call in
                    // ToolGuideFillComplete_Execute is the third boolean, true here and false
                    // there.
                    ReplaceWithSingleFaceCommand cmd = ReplaceWithSingleFaceCommand.TryCreate(this.Window.RootContext,
                        this.CurrentContext.Selection, this.CurrentContext.SecondarySelection, !patchBlend, false, true,
                        tangencyType);
                    if (cmd != null)
                    {
                        // The preview is executed with stitching off and IgnoreRecord set, and it
                        // receives the previous preview bodies; the list the command ends up with
                        // is then stored back for the next call.
                        cmd.noStitch = true;
                        if (this.previewBodyList != null)
                        {
                            cmd.previewBodyList = this.previewBodyList;
                        }
                        cmd.IgnoreRecord = true;
                        Session.Current.ExecuteCommand(cmd);
                        this.previewBodyList = cmd.previewBodyList;

                        OpenEndsPreview = new ReplaceWithSingleFaceCommand.OpenLoopStruct { open = false, start = Point3D.UnDefined, end = Point3D.UnDefined };
                        // This local shadows the tool field and targets whichever FillTool is
                        // currently active in the window.
                        var tool = this.Window.ActiveTool as FillTool;
                        if (tool != null)
                            tool.ReplaceFaceAccuracyInfo = cmd.replaceFaceAccuracyInfo;
                    }
                    else
                    {
                        // No preview could be built, so any preview bodies not already deleted are
                        // disposed and the list is dropped.
                        if (this.previewBodyList != null)
                        {
                            foreach (var ele in this.previewBodyList)
                            {
                                if (ele.Item1 != null && !ele.Item1.IsDeleted)
                                {
                                    ele.Item1.Dispose();
                                }
                            }
                            this.previewBodyList = null;
                        }

                        ICollection<IEvaluation> selection = CurrentContext.Selection;
                        // With nothing selected there are no loop ends to show, so the open-ends
                        // preview is cleared and the method returns.
                        if (selection.Count == 0)
                        {
                            OpenEndsPreview = new ReplaceWithSingleFaceCommand.OpenLoopStruct { open = false, start = Point3D.UnDefined, end = Point3D.UnDefined };
                            return;
                        }

                        ICollection<IEvaluation> expandedSelection = this.CurrentContext.Selection;
                        expandedSelection = SelectionHelper.ExpandSelection(expandedSelection);
                        // The transform of the first expanded member is the reference; every other
                        // member is compared against it in the loop below.
                        var tranform = TransformOcc.GetTransformFromMaster(CollectionHelper.GetFirstMember(expandedSelection));
                        var connector = new List<INominalEdge>();
                        var addtionConnector = new List<ITrimmedCurve>();
                        var sameTransform = true;
                        // Master nominal edges go into connector, and master segments that yield a
                        // trimmed curve go into addtionConnector; any other master is ignored for
                        // the loop check.
                        foreach (var ele in expandedSelection)
                        {
                            if (TransformOcc.GetTransformFromMaster(ele) != tranform)
                                sameTransform = false;
                            var master = Occurrence.GetMaster(ele);
                            var nonametypE = master as INominalEdge;
                            if (nonametypE != null)
                            {
                                connector.Add(nonametypE);
                            }
                            else
                            {
                                var segment = master as ISegment;
                                if (segment != null)
                                {
                                    ITrimmedCurve trimmed;
                                    if (segment.TryGetTrimmedCurve(out trimmed))
                                    {
                                        addtionConnector.Add(trimmed);
                                    }
                                }
                            }
                        }

                        // Loop ends are computed only when all members share one transform, and
                        // are mapped from master space with it; if transforms differ,
                        // OpenEndsPreview keeps its previous value.
                        if (sameTransform)
                        {
                            OpenEndsPreview =
                                ReplaceWithSingleFaceCommand.CloseLoopCheck(
                                    connector, addtionConnector);

                            OpenEndsPreview.start = tranform * OpenEndsPreview.start;
                            OpenEndsPreview.end = tranform * OpenEndsPreview.end;
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// All three deviation panel events only trigger an overlay redraw.
        /// </summary>
        private void OnDeviationColor_Changed(object sender, EventArgs e)
        {
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private void OnDeviationColor_DefaultButtonClick(object sender, EventArgs e)
        {
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private void FillToolOptionsPanel_OnDeviationChanged(object sender, EventArgs e)
        {
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private ToolMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Returns the evaluation as an edge only in PickingTargets mode and only when its modeler
        /// edge is smooth; every other case gives null. StartClick and GetStatusHint both rely on
        /// this test.
        /// </summary>
        public INominalEdge GetQuickFillEdge(IEvaluation eval)
        {
            if (mode != ToolMode.PickingTargets)
                return null;
            INominalEdge edge = eval as INominalEdge;
            if (edge == null)
                return null;
            if (!edge.ModelerEdge.IsSmooth)
                return null;
            return edge;
        }

        /// <summary>
        /// Makes the edges the current selection, then runs a FillCommand on them with an empty
        /// secondary selection and the current patchBlend flag.
        /// </summary>
        public void QuickFillEdges(ICollection<INominalEdge> nomEdges)
        {
            for (;;)
            {
                ((IHasSelection) CurrentContext).Selection =
                    new CollectionConverter<INominalEdge, IEvaluation>(nomEdges);
                FillOptions options = new FillOptions(false, patchBlend, false);
                Session.Current.ExecuteCommand(new FillCommand(Window,
                    new CollectionConverter<INominalEdge, IEvaluation>(nomEdges),
                    EmptyCollection<IEvaluation>.Default, options));
                break;
            }
        }

        /// <summary>
        /// Without Ctrl, clicking a preselected smooth edge fills it at once and skips normal
        /// selection handling; holding Ctrl always selects normally.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            for (;;)
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    INominalEdge edge = GetQuickFillEdge(CurrentContext.Preselection);
                    if (edge != null)
                    {
                        QuickFillEdges(CollectionHelper.Create(edge));
                        break;
                    }
                }

                Window.HandleSelection(CurrentContext);
                if (mode == ToolMode.PickingInfluences)
                {
                    // Set again after each selection so that, in influence mode, the next pick
                    // keeps going through the alternate selection.
                    Window.NextSelectionAlt = true;
                }

                break;
            }
        }

        /// <summary>
        /// Accepts faces, edges, sketch curves, sheet metal objects, holes and sheet metal markers,
        /// and curve points only at their parent's start or end. Anything else passes only when
        /// NextSelectionAlt is set and PlaneFactory can derive a point from it; for example, a
        /// curve midpoint is rejected unless alternate selection is on and a point can be taken
        /// from it.
        /// </summary>
        public virtual bool IsValid(IEvaluation selection)
        {
            for (;;)
            {
                if (selection is INominalFace)
                {
                    return true;
                }
                else if (selection is INominalEdge)
                {
                    return true;
                }
                else if (selection is ISketchCurve)
                {
                    return true;
                }
                else
                {
                    ICurvePoint curvePoint = selection as ICurvePoint;
                    if (curvePoint != null)
                    {
                        if (curvePoint.Point == curvePoint.Parent.StartPoint ||
                            curvePoint.Point == curvePoint.Parent.EndPoint)
                        {
                            return true;
                        }
                    }

                    if (selection is ISheetMetalObject)
                    {
                        return true;
                    }
                    else if (selection is INominalHole)
                    {
                        return true;
                    }
                    else if (selection is ISheetMetalMarkerBase)
                    {
                        return true;
                    }
                    else
                    {
                        if (Window.NextSelectionAlt)
                        {
                            if (PlaneFactory.GetPointFromObject(selection) != null)
                            {
                                return true;
                            }
                        }

                        break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The add flag attaches the execute and update handlers of all eight commands when true
        /// and detaches them when false; IsEnabled is the only caller.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideFillSelect", ToolGuideFillSelect_Execute,
                ToolGuideFillSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFillSelectGuideCurves",
                ToolGuideFillSelectGuideCurves_Execute, ToolGuideFillSelectGuideCurves_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFillComplete", ToolGuideFillComplete_Execute,
                ToolGuideFillComplete_Update, add);
            UICommandHelper.SetCommandHandlers("FillToolPatchBlend", FillToolPatchBlend_Execute,
                FillToolPatchBlend_Update, add);
            UICommandHelper.SetCommandHandlers("FillToolExtendBlend", FillToolExtendBlend_Execute,
                FillToolExtendBlend_Update, add);
            UICommandHelper.SetCommandHandlers("PatchFillShowUVgrid", PatchFillShowUVgrid_Execute,
                PatchFillShowUVgrid_Update, add);
            UICommandHelper.SetCommandHandlers("FillToolShowDeviation", FillToolShowDeviation_Execute,
                FillToolShowDeviation_Update, add);
            UICommandHelper.SetCommandHandlers("FillToolPatchBlendHud", FillToolPatchBlendHud_Execute,
                FillToolPatchBlendHud_Update, add);
        }

        private void ToolGuideFillSelect_Execute(object sender, UICommandEventArgs e)
        {
            // Each command handler returns early while the tool is inactive, so shared UI commands
            // do not act on an idle handler.
            if (!IsActive)
                return;

            mode = ToolMode.PickingTargets;
            Window.NextSelectionAlt = false;
        }

        private void ToolGuideFillSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = mode == ToolMode.PickingTargets;
        }

        private void ToolGuideFillSelectGuideCurves_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            mode = ToolMode.PickingInfluences;
            // This toggles rather than sets the flag, so pressing the button twice turns alternate
            // selection off while the mode stays PickingInfluences.
            Window.NextSelectionAlt = !Window.NextSelectionAlt;
        }

        private void ToolGuideFillSelectGuideCurves_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = ((UICommand)sender);
            command.Checked = mode == ToolMode.PickingInfluences;
            // Guide curves can only be picked when the effective mode is patch blend.
            command.Enabled = PatchBlend;
        }

        /// <summary>
        /// First tries a real ReplaceWithSingleFaceCommand that reuses the preview bodies. On
        /// success it resets the preview, disposes the bodies and clears both selections. If the
        /// command cannot be created, it falls back to a FillCommand. Either way the mode returns
        /// to PickingTargets.
        /// </summary>
        private void ToolGuideFillComplete_Execute(object sender, UICommandEventArgs e = null)
        {
            for (;;)
            {
                if (!IsActive)
                    break;

                var tangencyType = optionsGroup.FillAllTangent ? TangencyType.All : TangencyType.Auto;
                ReplaceWithSingleFaceCommand cmd = ReplaceWithSingleFaceCommand.TryCreate(this.Window.RootContext,
                    this.CurrentContext.Selection, this.CurrentContext.SecondarySelection, !patchBlend, false, false,
                    tangencyType);
                if (cmd != null)
                {
                    cmd.previewBodyList = this.previewBodyList;
                    if (Session.Current.ExecuteCommand(cmd))
                    {
                        tool.ResetPreviewFillDisplay();
                        if (this.previewBodyList != null)
                        {
                            foreach (var ele in this.previewBodyList)
                            {
                                if (ele.Item1 != null && !ele.Item1.IsDeleted)
                                {
                                    ele.Item1.Dispose();
                                }
                            }
                            // The list is emptied but kept, so the next Update passes an empty
                            // list rather than null to the preview command.
                            this.previewBodyList.Clear();
                        }
                        this.CurrentContext.ClearSelection();
                        this.CurrentContext.ClearSecondarySelection();
                    }

                    // Accuracy info is copied even when execution returned false.
                    var activeTool = this.Window.ActiveTool as FillTool;
                    if (activeTool != null)
                        activeTool.ReplaceFaceAccuracyInfo = cmd.replaceFaceAccuracyInfo;
                }
                else
                {
                    ICollection<IEvaluation> selection;
                    ICollection<IEvaluation> secondarySelection;
                    // Arguments derived by FillCommand are preferred; if none are found, the raw
                    // primary and secondary selections are used.
                    bool hasArguments = FillCommand.TryGetArguments(Window, CurrentContext, out selection,
                        out secondarySelection);
                    if (!hasArguments)
                    {
                        selection = CurrentContext.Selection;
                        secondarySelection = CurrentContext.SecondarySelection;
                    }

                    FillOptions options = new FillOptions(false, patchBlend, false);
                    Session.Current.ExecuteCommand(new FillCommand(Window, selection, secondarySelection, options));
                }

                mode = ToolMode.PickingTargets;
                break;
            }
        }

        private void ToolGuideFillComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Enabled = CurrentContext.Selection.Count > 0;
        }

        /// <summary>
        /// Patch and extend buttons set the toggle explicitly, while the HUD command below flips
        /// it.
        /// </summary>
        private void FillToolPatchBlend_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            patchBlend = true;
        }

        private void FillToolExtendBlend_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            patchBlend = false;
        }

        private void FillToolPatchBlend_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (!IsActive)
                    break;

                (sender as UICommand).Enabled = (this.CurrentContext as IHasSelection).SecondarySelection.Count == 0;
                (sender as UICommand).Checked = PatchBlend;

                break;
            }
        }

        private void FillToolExtendBlend_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (!IsActive)
                    break;

                (sender as UICommand).Enabled = (this.CurrentContext as IHasSelection).SecondarySelection.Count == 0;
                (sender as UICommand).Checked = !PatchBlend;

                break;
            }
        }


        private void FillToolShowDeviation_Execute(object sender, UICommandEventArgs e)
        {
            for (;;)
            {
                if (!IsActive)
                    break;

                // The new state is written to user settings on each toggle; the field itself
                // starts false in each handler.
                showDeviation = !showDeviation;
                UserSettings.Default.FillToolShowDeviation = showDeviation;
                Window.UpdateScenes(UpdateSceneType.Overlay);
                break;
            }
        }

        private void FillToolShowDeviation_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                if (!IsActive)
                    break;

                (sender as UICommand).Checked = showDeviation;

                FillToolOptionsPanel fillToolOptions = tool.FillToolOptionsPanel as FillToolOptionsPanel;
                // Keeps the panel's deviation controls in step with the effective blend mode and
                // the deviation flag on every command update pass.
                if (fillToolOptions != null)
                    fillToolOptions.UpdateDeviationGui(PatchBlend, showDeviation);

                break;
            }
        }


        private void PatchFillShowUVgrid_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Changes the static flag, so the new state applies to all handlers.
            showUVgrid = !showUVgrid;
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private void PatchFillShowUVgrid_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            (sender as UICommand).Checked = showUVgrid;
        }


        private void FillToolPatchBlendHud_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            patchBlend = !patchBlend;
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private void FillToolPatchBlendHud_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            (sender as UICommand).Checked = patchBlend;
        }


        /// <summary>
        /// Adds the select, guide curve and complete buttons to the tool guide in that order.
        /// </summary>
        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            for (;;)
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFillSelect"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFillSelectGuideCurves"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFillComplete"));
                break;
            }
        }

        bool IToolGuide.Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset only when it has subscribers, with this handler as sender.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Picks the hint from the mode; in PickingTargets a hovered smooth edge gives the quick
        /// fill hint instead of the general select hint, and any other mode gives null.
        /// </summary>
        public string GetStatusHint()
        {
            switch (mode)
            {
                case ToolMode.PickingTargets:
                    if (GetQuickFillEdge(CurrentContext.Preselection) != null)
                        return HintResources.FillRemove1Edge;
                    return HintResources.FillSelect;

                case ToolMode.PickingInfluences:
                    return HintResources.FillSelectAnObject;

                default:
                    return null;
            }
        }
    }
}
