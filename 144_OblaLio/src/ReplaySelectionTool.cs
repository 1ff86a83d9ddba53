/*
 * Lets a user pick again the selection that a recorded script parameter holds, with Complete and
 * Cancel buttons in the tool guide. ReplaySelectionTool is the tool the window runs, and it passes
 * guide, options, hint and validity questions to a ReplaySelectionToolHandler, which owns the
 * parameter and its selection validation. On Initialize the handler preselects whatever the
 * parameter's current value evaluates to, and Complete is enabled only while something is
 * selected. Complete writes the new selection back into the parameter as an expression value, and
 * Cancel reactivates the feature track block; both then switch to a plain selection tool.
 */
using System;
using System.Collections.Generic;
using Melmedex.HistoryTracking.Commands;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Scripting;
using OblaLio.Serialization;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio
{
    internal class ReplaySelectionTool : 
        SelectionTool, 
        IToolGuide, 
        ICustomSelectionBucket,
        IScriptTool,
        IReplayTool
    {
        /// <summary>
        /// Created once in the constructor and used by every forwarding member.
        /// </summary>
        private readonly ReplaySelectionToolHandler _baseToolHandler;
        /// <summary>
        /// Copy of the window's filter settings taken when the tool is enabled for body selection;
        /// it is put back when the tool is disabled.
        /// </summary>
        private FilterSettings oldFilterSettings;
        public ReplaySelectionTool(IInteractionWindow window,
            IScriptParameter parameter, IFeatureTrackBlockViewModel active,
            IFeatureTrackBlockContext context)
            : base(window, SelectionToolMode.Normal )
        {
            _baseToolHandler = new ReplaySelectionToolHandler(window, parameter, active, context);
        }

        /// <summary>
        /// When enabling, the setter subscribes to active-window changes, narrows the filter,
        /// enables the tool, then enables the handler, whose setter attaches the button and
        /// selection handlers; disabling unsubscribes, restores the filter and disables both.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the same value again returns here, so the event is not subscribed twice
                // and the filter snapshot is not overwritten.
                if (value == IsEnabled)
                    return;
                
                if (value)
                    InteractionWindow.ActiveWindowChanged += InteractionWindowOnActiveWindowChanged;
                else
                    InteractionWindow.ActiveWindowChanged -= InteractionWindowOnActiveWindowChanged;

                if (value)
                {
                    // Equals compares the whole value, so the filter is narrowed only when the
                    // type is Body alone; a combined value such as Body|Face leaves the filter
                    // unchanged.
                    if (_baseToolHandler?.SelectionType != null)
                        if (Equals(_baseToolHandler.SelectionType.Value, SelectionType.Body))
                        {
                            oldFilterSettings = InteractionWindow.ActiveWindow.FilterSettings.Clone();
                            InteractionWindow.ActiveWindow.FilterSettings.UpdateFrom(_baseToolHandler.SelectionType.Value);
                        }
                }

                // Restores only if a snapshot exists, that is, if this tool was once enabled for
                // body selection.
                if(!value && oldFilterSettings != null)
                {
                    InteractionWindow.ActiveWindow.FilterSettings.UpdateFrom(oldFilterSettings);
                }

                base.IsEnabled = value;
                EnableHandler(_baseToolHandler, value);
            }
        }

        private void InteractionWindowOnActiveWindowChanged(
            object sender,
            ActiveWindowChangedEventArgs e
            )
        {
            // If another window becomes active while this tool is enabled, the scripting context
            // is asked to set its selection tool.
            if (IsEnabled == true)
            {
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        /// <summary>
        /// The generic basic selection hint is replaced by the handler's hint, which is the
        /// parameter's validation description or "Update selection"; any other base hint is kept.
        /// </summary>
        public override string Hint
        {
            get
            {
                var baseHint = base.Hint;
                if (baseHint == HintResources.SelectBasic)
                    return _baseToolHandler.Hint;
                return baseHint;
            }
        }

        public SelectionBucket NextSelectionBucket
        {
            get { return SelectionBucket.Primary; }
        }

        /// <summary>
        /// True while the Control key is held, read at the moment of the call.
        /// </summary>
        public bool? ControlSelection
        {
            get { return ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control);}
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            _baseToolHandler.InitializeToolGuideDialog(dialog);
        }

        public override void Initialize()
        {
            _baseToolHandler.Initialize();
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsP, bool enable)
        {
            _baseToolHandler.InitializeToolOptions(optionsP, enable);
        }

        /// <summary>
        /// A target is accepted only when both the base selection rules and the parameter's type
        /// rules allow it; the handler is always told it is not initializing.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            return base.IsValid(target, preselection) && _baseToolHandler.IsValid(target, preselection, false);
        }

        /// <summary>
        /// Whether the parameter's validation type includes bodies; false when the parameter has no
        /// selection validation.
        /// </summary>
        public bool AllowBodies => _baseToolHandler.AllowBodies;
    }

    /// <summary>
    /// Keeps the script parameter being edited, the block view model and the block context it
    /// belongs to, and the two tool guide commands.
    /// </summary>
    internal class ReplaySelectionToolHandler : BaseToolHandler
    {

        private readonly IFeatureTrackBlockViewModel _active;
        private readonly IFeatureTrackBlockContext _context;
        private readonly IScriptParameter _parameter;
        /// <summary>
        /// Null when the parameter has no validation attribute or it is of another type; every type
        /// check then allows all targets.
        /// </summary>
        private readonly SelectionValidationAttribute2 _selectionValidation;
        public bool AllowBodies {
            get
            {
                if (_selectionValidation == null)
                    return false;
                // HasFlag is true for any type that includes Body, for example Body|Face.
                return _selectionValidation.Type.HasFlag(Scripting.SelectionType.Body);
            }
        }
        /// <summary>
        /// Looked up by name once in LoadCommands; the same names are used in SetCommandHandlers to
        /// attach the execute and update handlers.
        /// </summary>
        private UICommand _acceptButton;
        private UICommand _cancelButton;

        /// <summary>
        /// The parameter's selection validation, if it has one, gives the kinds of object that
        /// may be picked and the hint.
        /// </summary>
        public ReplaySelectionToolHandler(IInteractionWindow window, IScriptParameter parameter,
            IFeatureTrackBlockViewModel active, IFeatureTrackBlockContext context)
            : base(window)
        {
            _parameter = parameter;
            _active = active;
            _context = context;
            _selectionValidation = parameter?.ValidationAttribute as SelectionValidationAttribute2;
            LoadCommands();
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Command and selection handlers follow the enabled state, so the buttons react
                // only while the handler is enabled.
                base.IsEnabled = value;
                SetCommandHandlers(IsEnabled);
            }
        }

        /// <summary>
        /// Null when there is no selection validation; the tool reads this to decide whether to
        /// narrow the filter.
        /// </summary>
        public SelectionType? SelectionType => _selectionValidation?.Type;

        public override string Hint => _selectionValidation?.Description ?? "Update selection";

        /// <summary>
        /// Recomputes whether Complete is enabled after each selection change that carries a
        /// bucket, while a design context is active.
        /// </summary>
        private void WindowOnSelectionChanged(
            object sender,
            SelectionEventArgs selectionEventArgs
            )
        {
            var activeContext = Window.GetActiveContext<IDesignContext>();
            if (activeContext == null)
                return;
            if (selectionEventArgs == null)
                return;
            if (selectionEventArgs.Bucket == null)
                return;

            ToolGuideCompleteUpdate(_acceptButton, EventArgs.Empty);
        }

        /// <summary>
        /// The first interface the target matches decides, checked in the order edge, face, body,
        /// sketch curve, mesh, mesh point, component, part, datum, datum point, datum axis,
        /// coordinate system, hole. For example, with Type Edge|Face a face gives true and a body
        /// gives false. Targets that match none of these are allowed, and so is every target when
        /// there is no validation.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            var validation = _selectionValidation;

            if (validation == null)
            {
                return true;
            }
            if (target is INominalEdge)
            {
                return (validation.Type & Scripting.SelectionType.Edge) > 0;
            }

            if (target is INominalFace)
            {
                return (validation.Type & Scripting.SelectionType.Face) > 0;
            }

            if (target is INominalBody)
            {
                return (validation.Type & Scripting.SelectionType.Body) > 0;
            }

            if (target is OblaLio.Sketch.ISketchCurve)
            {
                return (validation.Type & Scripting.SelectionType.Curve) > 0;
            }

            if (target is IMesh)
            {
                return (validation.Type & Scripting.SelectionType.Mesh) > 0;
            }

            if (target is IMeshPoint)
            {
                return (validation.Type & Scripting.SelectionType.MeshNode) > 0;
            }

            if (target is IComponent)
            {
                return (validation.Type & Scripting.SelectionType.Group) > 0;
            }

            if (target is IPart)
            {
                return (validation.Type & Scripting.SelectionType.Part) > 0;
            }

            if (target is IDatum)
            {
                return (validation.Type & Scripting.SelectionType.Datum) > 0;
            }

            if (target is IDatumPoint)
            {
                return (validation.Type & Scripting.SelectionType.DatumPoint) > 0;
            }

            if (target is IDatumAxis)
            {
                return (validation.Type & Scripting.SelectionType.DatumAxis) > 0;
            }

            if (target is ICoordinateSystem)
            {
                return (validation.Type & Scripting.SelectionType.CoordSys) > 0;
            }

            if (target is INominalHole)
            {
                return (validation.Type & Scripting.SelectionType.Hole) > 0;
            }

            return true;
        }

        /// <summary>
        /// Each click goes straight to the window's own selection handling; the resulting change
        /// arrives through WindowOnSelectionChanged.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            Window.HandleSelection();
        }

        /// <summary>
        /// Updates the Complete button first, then tries to preselect the parameter's current
        /// value. Each step that yields nothing stops quietly and leaves the existing selection: no
        /// value, a failed run in the block context, a result that is not a script selection, or an
        /// empty list.
        /// </summary>
        public void Initialize()
        {
            // The button is passed as the sender because the update handler casts its sender to
            // UICommand.
            ToolGuideCompleteUpdate(_acceptButton, EventArgs.Empty);
            var value = _parameter.Value;
            if (value == null)
            {
                return;
            }

            object result;
            if (!(value.TryRun(_context, out result)))
            {
                return;
            }

            var selection = result as OblaLio.Commands.Scripting.IScriptEvaluationSelection;
            if (selection == null)
            {
                return;
            }

            var evaluations = selection.Evaluations;
            if (evaluations == null || evaluations.Count == 0)
            {
                return;
            }

            var activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            // Without an active design context, nothing is preselected.
            if (activeContext == null)
            {
                return;
            }
            // The whole selection is replaced with the evaluated objects.
            activeContext.Selection = evaluations;
        }

        private void LoadCommands()
        {
            _acceptButton = UICommandManager.Instance.GetUICommand("ToolGuideReplayComplete");
            _cancelButton = UICommandManager.Instance.GetUICommand("ToolGuideReplayCancel");
        }

        /// <summary>
        /// Complete and Cancel are placed together as one right-aligned group.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            var commands = new List<UICommand> { _acceptButton, _cancelButton };
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Right);
        }

        private void SetCommandHandlers(bool add)
        {
            UICommands.UICommandHelper.SetCommandHandlers("ToolGuideReplayComplete", ToolGuideScriptComplete_Execute, ToolGuideCompleteUpdate, add);
            UICommands.UICommandHelper.SetCommandHandlers("ToolGuideReplayCancel", ToolGuideScriptCancel_Execute, ToolGuideCancelUpdate, add);

            // Removing before adding keeps a single subscription even if handlers are attached
            // twice in a row.
            if (add)
            {
                //attach handler
                Window.SelectionChanged -= WindowOnSelectionChanged;
                Window.SelectionChanged += WindowOnSelectionChanged;
            }
            else
            {
                //detach handler
               Window.SelectionChanged -= WindowOnSelectionChanged;
            }
        }

        /// <summary>
        /// Cancel leaves the parameter untouched. It switches the active window to a plain
        /// selection tool, then reactivates the block through the feature track manager with undo
        /// of command blocks allowed.
        /// </summary>
        private void ToolGuideScriptCancel_Execute(object sender, UICommandEventArgs e)
        {
            SetToolCommand.Execute(
                    InteractionWindow.ActiveWindow,
                    new SelectionTool(Window)
                );
            ActivateBlockCommand.ExecuteCommand(
                _active,
                Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager,
                canUndoDoCommandBlocks: true
                );
        }

        /// <summary>
        /// The parameter is changed before the tool is swapped, so EditBlock reads the selection
        /// made with this tool.
        /// </summary>
        private void ToolGuideScriptComplete_Execute(object sender, UICommandEventArgs e)
        {
            EditBlock();
            SetToolCommand.Execute(InteractionWindow.ActiveWindow, new SelectionTool(Window));
        }

        /// <summary>
        /// Turns the recorded current selection into an expression value for the parameter and
        /// applies it through ChangeParameterValueCommand. With no feature track environment, or
        /// when no value can be made, the parameter stays as it was.
        /// </summary>
        private void EditBlock()
        {
            if (Session.Current.ScriptingContext.FeatureTrackEnvironment == null)
                return;
            var selection =
                Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
            if (!OblaLio.Commands.FeatureTracking.ExpressionValueFactory.Instance.TryCreate(
                _parameter,
                selection,
                null,
                out IExpressionValue exp))
            {
                return ;
            }
            ChangeParameterValueCommand.Execute(_parameter, exp);
        }


        /// <summary>
        /// While the handler is active, Cancel is enabled whatever is selected; while it is
        /// inactive, the command's state is left as it was.
        /// </summary>
        private void ToolGuideCancelUpdate(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;
            var c = (UICommand)sender;
            c.Enabled = true;
        }

        /// <summary>
        /// Complete is enabled only when there is an active design context holding at least one
        /// selection point, so an empty selection cannot be written back; while inactive the state
        /// is left as it was.
        /// </summary>
        private void ToolGuideCompleteUpdate(object sender, EventArgs e)
        {
            if (IsActive == false)
                return;

            var c = (UICommand)sender;
            var activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            c.Enabled = activeContext != null && activeContext.SelectionPoints.Count > 0;
        }
    }
}
