/*
 * Drives the sheet-metal hinge tool. The user selects edges, sets five length options in the
 * options panel and sees blue preview curves before committing. The option values live in static
 * fields, so they persist between uses of the tool: they are loaded into the panel when the
 * options are enabled and read back when they are disabled. Each selection click, option edit or
 * reverse toggle rebuilds the preview. Complete checks the options, runs
 * CreateSheetMetalHingeCommand in stages, clears the preview and records an undo action from
 * snapshots made by GetState, which RestoreState applies back.
 */
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Gx = DxWrapper.Gx;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    internal class SmtHingeHandler : AbstractSmtBaseHandler, IUndoableState<SmtHingeHandler.HandlerUndoState>
    {
        /// <summary>
        /// Snapshot of the preview curves, used by the UI undo action recorded on Complete.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            ICollection<ITrimmedCurve> previewTrimmedCurves;
            internal ICollection<ITrimmedCurve> PreviewTrimmedCurves
            {
                get { return previewTrimmedCurves; }
                // Builds a new list filled through TrimmedCurve.Create with the identity matrix,
                // so later replacement of the handler's list does not alter this snapshot's list.
                set
                {
                    previewTrimmedCurves = new List<ITrimmedCurve>(value.Count);
                    foreach (ITrimmedCurve curve in value)
                        previewTrimmedCurves.Add(TrimmedCurve.Create(curve, Matrix.Identity));
                }
            }

            public string Name => "SmtHingeHandler";
        }

        /// <summary>
        /// Snapshots the current preview; called before and after hinge creation to form an undo
        /// pair.
        /// </summary>
        public SmtHingeHandler.HandlerUndoState GetState()
        {
            return new SmtHingeHandler.HandlerUndoState() { PreviewTrimmedCurves = this.previewTrimmedCurves };
        }

        /// <summary>
        /// Rebuilds the handler's preview list from the snapshot the same way the snapshot was
        /// built, keeping the two lists separate.
        /// </summary>
        public void RestoreState(SmtHingeHandler.HandlerUndoState state)
        {
            this.previewTrimmedCurves = new List<ITrimmedCurve>(state.PreviewTrimmedCurves.Count);
            foreach (ITrimmedCurve curve in state.PreviewTrimmedCurves)
                this.previewTrimmedCurves.Add(TrimmedCurve.Create(curve, Matrix.Identity));
        }

        /// <summary>
        /// Starts as the shared empty collection so that Render's Count check works before any
        /// preview exists. The code only replaces this field and never adds to the shared default.
        /// </summary>
        ICollection<ITrimmedCurve> previewTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;

        /// <summary>
        /// Starting values for the five hinge options; the static constructor copies them into the
        /// persistent fields below.
        /// </summary>
        public const double DefaultPinDiameter = 0.003;
        public const double DefaultPitch = 0.01;
        public const double DefaultKnuckleLength = 0.005;
        public const double DefaultEndPlay = 0.00001;
        public const double DefaultPaintClearance = 0.0002;

        /// <summary>
        /// Static, so every handler instance shares the last values the user entered.
        /// </summary>
        static double persistentPinDiameter;
        static double persistentPitch;
        static double persistentKnuckleLength;
        static double persistentEndPlay;
        static double persistentPaintClearance;

        private OptionsGroup optionsGroup;
        private bool reverse;

        static SmtHingeHandler()
        {
            persistentPinDiameter = DefaultPinDiameter;
            persistentPitch = DefaultPitch;
            persistentKnuckleLength = DefaultKnuckleLength;
            persistentEndPlay = DefaultEndPlay;
            persistentPaintClearance = DefaultPaintClearance;
        }

        /// <summary>
        /// On enable, this creates the options group, loads the persistent values and sets each
        /// minimum to zero. On disable, it copies the panel values back into the statics before
        /// disposing the group.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new OptionsGroup(optionsPanel, this);
                optionsGroup.PinDiameterInput.SetValue(persistentPinDiameter);
                optionsGroup.PinDiameterInput.MinimumValue = 0;
                optionsGroup.KnuckleLengthInput.SetValue(persistentKnuckleLength);
                optionsGroup.KnuckleLengthInput.MinimumValue = 0;
                optionsGroup.PitchInput.SetValue(persistentPitch);
                optionsGroup.PitchInput.MinimumValue = 0;
                optionsGroup.EndPlayInput.SetValue(persistentEndPlay);
                optionsGroup.EndPlayInput.MinimumValue = 0;
                optionsGroup.PaintClearanceInput.SetValue(persistentPaintClearance);
                optionsGroup.PaintClearanceInput.MinimumValue = 0;
            }
            else
            {
                // Read before Dispose so that the next enable starts from what the user last
                // typed.
                persistentPinDiameter = optionsGroup.PinDiameterInput.Value;
                persistentKnuckleLength = optionsGroup.KnuckleLengthInput.Value;
                persistentPitch = optionsGroup.PitchInput.Value;
                persistentEndPlay = optionsGroup.EndPlayInput.Value;
                persistentPaintClearance = optionsGroup.PaintClearanceInput.Value;
                optionsGroup.Dispose();
            }

            // ValueChanged is subscribed only after the initial SetValue calls above.
            if (enable)
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
        }

        /// <summary>
        /// Any option edit rebuilds the preview with the new HingeCreationInfo.
        /// </summary>
        void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            this.UpdatePreview();
        }

        /// <summary>
        /// Holds the five numeric length inputs shown under the general options header.
        /// </summary>
        private sealed class OptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption endPlayInput;
            private readonly INumericInputOption knuckleLengthInput;
            private readonly INumericInputOption paintClearanceInput;
            private readonly INumericInputOption pinDiameterInput;
            private readonly INumericInputOption pitchInput;

            public OptionsGroup(IDynamicToolOptionsPanel panel, SmtHingeHandler handler)
                : base(panel)
            {
                pinDiameterInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtHingePinDiameterLabel, handler, 0);
                knuckleLengthInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtHingeKnuckleLengthLabel, handler, 1);
                pitchInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtHingePitchLabel, handler, 2);
                endPlayInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtHingeEndPlayLabel, handler, 3);
                paintClearanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtHingePaintClearanceLabel, handler, 4);
            }

            protected override string HeaderText => Resources.GeneralOptionsGroup;
            public INumericInputOption PinDiameterInput => pinDiameterInput;
            public INumericInputOption PitchInput => pitchInput;
            public INumericInputOption KnuckleLengthInput => knuckleLengthInput;
            public INumericInputOption EndPlayInput => endPlayInput;
            public INumericInputOption PaintClearanceInput => paintClearanceInput;
        }

        public SmtHingeHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Enabling attaches the selection listener and command handlers and rebuilds the preview;
        /// disabling detaches them.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == base.IsEnabled)
                    return;

                base.IsEnabled = value;

                if (value)
                    Window.SelectionChanged += Window_SelectionChanged;
                else
                    Window.SelectionChanged -= Window_SelectionChanged;

                SetCommandHandlers(value);

                // The preview is not rebuilt while the undo manager is rolling, so
                // previewTrimmedCurves stays as it is during an undo or redo.
                if (value && !UndoManagerBase.Instance.IsRolling)
                    UpdatePreview();
            }
        }

        public override string Hint => HintResources.SmtHingesSelectEdges;

        /// <summary>
        /// Same whitespace handling as the other sheet-metal tools, except that the preview is
        /// rebuilt right after each selection change made here.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CurrentContext.Preselection == null)
            {
                if (!IsOverObject())
                {
                    Window.ResetSelection();
                    UpdatePreview();
                }
            }
            else
            {
                Window.HandleSelection();
                UpdatePreview();
            }
        }

        void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
        }

        /// <summary>
        /// Draws the preview only when there are curves. The device depth and render states are
        /// swapped for the drawing, and the original values returned by the setters are restored
        /// afterwards.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);

            if (this.previewTrimmedCurves.Count > 0)
            {
                int originalDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                int originalRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);
                {
                    foreach (ITrimmedCurve curve in this.previewTrimmedCurves)
                    {
                        // Each curve is drawn as a polyline at the scene's tessellation quality,
                        // 1.5 wide, in blue.
                        graphics.DrawLines(curve.GetPolyline(GraphicsSceneContext.TessellationQuality).Array(), 1.5f, Color.Blue);
                    }
                }
                Gx.Device.SetRenderState(originalRenderState);
                Gx.Device.SetDepthState(originalDepthState);
            }

            return true;
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return IsValidEdge(target);
        }

        /// <summary>
        /// An edge is accepted when SheetMetalBehavior.GetBehavior returns a behavior for it.
        /// </summary>
        bool IsValidEdge(IEvaluation target)
        {
            INominalEdge nomEdge = target as INominalEdge;
            if (nomEdge == null)
                return false;

            if (SheetMetalBehavior.GetBehavior(nomEdge) == null)
                return false;

            return true;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtHingeSelectEdges"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtHingeComplete"));
        }

        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtHingeSelectEdges", new UICommandEventHandler(ToolGuideSmtHingeSelectEdges_Execute), new System.EventHandler(ToolGuideSmtHingeSelectEdges_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtHingeComplete", new UICommandEventHandler(ToolGuideSmtHingeComplete_Execute), new System.EventHandler(ToolGuideSmtHingeComplete_Update), add);
            // SmtHingeReverse has no tool guide button but is attached and detached together with
            // the other two commands.
            UICommandHelper.SetCommandHandlers("SmtHingeReverse", new UICommandEventHandler(SmtHingeReverse_Execute), new System.EventHandler(SmtHingeReverse_Update), add);
        }

        void ToolGuideSmtHingeSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
        }

        void ToolGuideSmtHingeSelectEdges_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = true;
        }

        /// <summary>
        /// Every selected edge is mapped to the same current reverse flag, so one toggle sets the
        /// direction for all of them.
        /// </summary>
        void ToolGuideSmtHingeComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            IDictionary<INominalEdge, bool> edges = new Dictionary<INominalEdge, bool>();

            foreach (var edge in CurrentContext.FilterSelection<INominalEdge>())
                edges.Add(edge, reverse);

            // Invalid option values stop the command here with a status message, and no undo state
            // is recorded.
            if (!CreateSheetMetalHingeCommand.IsValidHingeCreationInfo(HingeCreationInfo))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.OnlyPositiveValues, StatusMessageType.Information);
                return;
            }
            ICommand command = new CreateSheetMetalHingeCommand(Window, edges, HingeCreationInfo);

            // The old state is captured before execution. The stage delegate then clears the
            // preview and records the undo action from the old state to the new, empty one.
            SmtHingeHandler.HandlerUndoState oldState = this.GetState();
            Session.Current.ExecuteCommandInStages(command, delegate
            {
                this.previewTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;
                UIStateChangeHelper.AddUIStateUndoAction(this, oldState, this.GetState());
                return true;
            });
        }

        /// <summary>
        /// Complete is enabled when at least one edge is selected.
        /// </summary>
        void ToolGuideSmtHingeComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Enabled = CurrentContext.FilterSelection<INominalEdge>().Count > 0;
        }

        /// <summary>
        /// Flips the direction used for every selected edge and refreshes the preview to show it.
        /// </summary>
        void SmtHingeReverse_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            reverse = !reverse;
            UpdatePreview();
        }

        void SmtHingeReverse_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = reverse;
        }

        /// <summary>
        /// Builds a new CreationInfo from the panel's current values on each access, so it always
        /// reflects the latest input.
        /// </summary>
        private CreateSheetMetalHingeCommand.CreationInfo HingeCreationInfo
        {
            get
            {
                return new CreateSheetMetalHingeCommand.CreationInfo()
                {
                    PinDiameter = optionsGroup.PinDiameterInput.Value,
                    Pitch = optionsGroup.PitchInput.Value,
                    KnuckleLength = optionsGroup.KnuckleLengthInput.Value,
                    EndPlay = optionsGroup.EndPlayInput.Value,
                    PaintClearance = optionsGroup.PaintClearanceInput.Value
                };
            }
        }

        /// <summary>
        /// Rebuilds the preview from scratch. Only edges whose parent part has sheet-metal behavior
        /// are tried, and each one is computed inside its own "Preview" command. A CommandException
        /// is swallowed, and because trimmedCurves starts empty, a failing edge just adds nothing.
        /// Example: with three selected edges where the second throws, the preview holds only the
        /// curves of edges one and three.
        /// </summary>
        void UpdatePreview()
        {
            List<ITrimmedCurve> preview = new List<ITrimmedCurve>();
            foreach(var nomEdge in CurrentContext.FilterSelection<INominalEdge>())
            {
                IPart part = nomEdge.GetParent<IPart>();
                if(SheetMetalBehavior.GetBehavior(part) != null)
                {
                    ICollection<ITrimmedCurve> trimmedCurves = EmptyCollection<ITrimmedCurve>.Default;
                    try { Session.Current.ExecuteCommand("Preview", delegate { CreateSheetMetalHingeCommand.TryCreateHingePreviewCurves(part, new KeyValuePair<INominalEdge, bool>(nomEdge, reverse), this.HingeCreationInfo, out trimmedCurves); }); }
                    catch (CommandException) { }
                    if (trimmedCurves.Count > 0)
                        preview.AddRange(trimmedCurves);
                }
            }

            // The whole list is replaced rather than edited, then the scenes are redrawn so that
            // Render shows it.
            this.previewTrimmedCurves = preview;
            Window.UpdateScenes();
        }
    }
}
