/*
 * Measures the current selection of a window and shows the results as a text box in the graphics,
 * in HUD panels and in an options panel. Selection, session and option changes all end in
 * ProcessSelection, which clears the old display, calls the static ComputeDerivedValues to refill
 * the shared static lists derivedValues and displayTuples, then builds one field per entry. The
 * selection count decides which helpers run, and the first secondary selection supplies reference
 * geometry that splits distances into components. GetOverrideUnits merges the precision settings
 * and unit override with document units. Mini toolbar commands act on the highlighted field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using OblaLio.Tools;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.SessionCore;
using UpdatedEventHandler = OblaLio.SessionCore.UpdatedEventHandler;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Connect;
using OblaLio.Core.Design;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The tool is its own selection post filter, cursor provider, tool guide, unit source and
    /// options provider. The IsEnabled setter is where it attaches to and detaches from the window,
    /// so every hook it adds is removed there when the tool is disabled.
    /// </summary>
    public class MeasureTool : WindowTool, OblaLio.IMiniToolbar, ICustomCursor, ICustomSelection,
                               IToolGuide, ISelectionPostFilter, OblaLio.Numeric.IHasUnits, IHasToolHints, IMeasurementTool,
                               IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions
    {
        /// <summary>
        /// Set by InitializeExtendedOptions(enable: true) and cleared when that method is called
        /// with false. HudMeasureToolInput_Changed reads it without a null check, so it must exist
        /// whenever that handler can fire.
        /// </summary>
        HudMeasureToolCommonOptionsGroup hudCommonMeasureToolOption;
        /// <summary>
        /// Exists only between the enable and disable calls of InitializeExpandedOptions.
        /// UpdateHudControls, SetHudExpandedControls and the HUD branch of ProcessSelection all
        /// test it for null and do nothing without it.
        /// </summary>
        HudMeasureToolExpendedOptionsGroup hudMeasureToolExpendedOptionsGroup;

        /// <summary>
        /// Tolerance passed to Accuracy.WithinTolerance when deciding whether a minimum and a
        /// maximum dihedral angle, or a minimum and a maximum curvature, are close enough to be
        /// reported as one single value.
        /// </summary>
        const double EPS = 0.0001;

        #region IToolGuide members

        public string CommandName
        {
            get { return "MeasureTool"; }
        }
        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// A new empty list is built on every get, so callers may change the result without
        /// affecting the tool.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get
            {
                return EmptyCollection<UICommand>.Default.ToList();
            }
        }
        #endregion

        /// <summary>
        /// Both cursors are loaded once per process from resources embedded in the executing
        /// assembly. The Cursor property later chooses between them according to
        /// Window.NextSelectionAlt.
        /// </summary>
        static MeasureTool()
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            selectTargetCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.MeasureSelectEntities.cur");
            selectOriginCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.SelectOrigin.cur");
        }

        public MeasureTool(IInteractionWindow window)
            : base(window)
        {
        }

        #region IHasExpandedHudViewModelInfo

        bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Returning early on an unchanged value keeps repeated sets cheap. No panel is
                // built here; the expanded controls come from InitializeExpandedOptions.
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                // don't do anything at this point, just suppress initializing the ExpandedToolOptions until after the commit
            }
        }

        /// <summary>
        /// Builds or tears down the common HUD group that holds the length precision control. The
        /// disable branch dereferences hudCommonMeasureToolOption without checking it, so a call
        /// with enable false must follow a call with enable true.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                hudCommonMeasureToolOption = new HudMeasureToolCommonOptionsGroup(extended);
                hudCommonMeasureToolOption.AddInputControls(extended, this);
                // The control is seeded from the persisted user setting before the handler is
                // attached, so seeding cannot run HudMeasureToolInput_Changed.
                hudCommonMeasureToolOption.hudLengthPrecisionOverride.SetValue(LengthOverride);
                hudCommonMeasureToolOption.hudLengthPrecisionOverride.ValueChanged += HudMeasureToolInput_Changed;
            }
            else
            {
                // unhook event handlers
                hudCommonMeasureToolOption.hudLengthPrecisionOverride.ValueChanged -= HudMeasureToolInput_Changed;
                hudCommonMeasureToolOption.Dispose();
                hudCommonMeasureToolOption = null;
            }
        }

        #endregion

        #region IHasHudViewModelInfo

        /// <summary>
        /// The tool supplies no primary HUD options, so both the enable and the disable call do
        /// nothing.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Enabling creates the expanded group and lets SetHudExpandedControls fill it and attach
        /// the change handlers. Disabling detaches those same two handlers before disposing, and it
        /// assumes an earlier enable call, because the group is used without a null check.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                hudMeasureToolExpendedOptionsGroup = new HudMeasureToolExpendedOptionsGroup(expandedOptionsPanel);

                SetHudExpandedControls(expandedOptionsPanel);

            }
            else
            {
                // unhook event handlers
                hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged -= HudMeasureToolInput_Changed;
                hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged -= HudMeasureToolInput_Changed;
                hudMeasureToolExpendedOptionsGroup.Dispose();
                hudMeasureToolExpendedOptionsGroup = null;
            }
        }

        /// <summary>
        /// Rebuilds the expanded HUD panel from the current values. ProcessSelection calls it after
        /// refilling MeasurementsValues. It does nothing when the expanded group has not been
        /// created.
        /// </summary>
        public void UpdateHudControls()
        {
            if (hudMeasureToolExpendedOptionsGroup is null)
            {
                return;
            }

            // unhook event handlers
            hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged -= HudMeasureToolInput_Changed;
            hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged -= HudMeasureToolInput_Changed;

            hudMeasureToolExpendedOptionsGroup.ClearPanel();
            SetHudExpandedControls(hudMeasureToolExpendedOptionsGroup.GetPanel());

            // this is reqired so that CaeMeasureTool updates its text fields

            Window.OnUIMeasurementsChanged(EventArgs.Empty);

        }
        /// <summary>
        /// Fills the expanded panel in a fixed order: the group's input controls, the angular
        /// precision value, the unit choices, a ShowXYZ checkbox, the change handlers, and last the
        /// measurement rows. The handlers are attached only after every control has been given its
        /// value.
        /// </summary>
        void SetHudExpandedControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            if (hudMeasureToolExpendedOptionsGroup is null)
            {
                return;
            }

            hudMeasureToolExpendedOptionsGroup.AddInputControls(expandedOptionsPanel, this);
            hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.SetValue(AngularOverride);

            // initialize combo box choices and pick current value
            foreach (string symbol in this.optionsGroup.UnitsSymbols)
            {
                hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.SetItems(this.optionsGroup.UnitsSymbols, symbol);
            }
            // The selected unit is the per-tool override when one is set, and otherwise the
            // document's length type, paired with the document's length scale. The step is skipped
            // when the window has no root context.
            if (this.Window.RootContext != null)
            {
                hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.Value =
                    MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(
                        (this.UnitsOverride ?? ((IHasUnits)Window.RootContext).Units.LengthProperties.Type),
                        ((IHasUnits)Window.RootContext).Units.LengthProperties.LengthScale);
            }
            IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);
            IOptionGroup container = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // The checkbox is created under the same name, "MeasureToolShowXYZ", that
            // SetCommandHandlers uses to register MeasureToolShowXYZ_Execute and
            // MeasureToolShowXYZ_Update.
            hudShowXYZ = group.CreateCheckBox("MeasureToolShowXYZ");
            container.SubItems.Add(hudShowXYZ);
            group.SubItems.Add(container);


            hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged += HudMeasureToolInput_Changed;
            hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged += HudMeasureToolInput_Changed;
            hudMeasureToolExpendedOptionsGroup.AddMeasurements(expandedOptionsPanel, this);

        }
        /// <summary>
        /// Whichever HUD control changed, all three HUD values are copied into the options panel
        /// group, so that group stays the place optionsGroup_ValueChanged reads from. This needs
        /// hudCommonMeasureToolOption, hudMeasureToolExpendedOptionsGroup and optionsGroup to be
        /// non-null, because each one is dereferenced.
        /// </summary>
        void HudMeasureToolInput_Changed(object sender, EventArgs e)
        {
            this.optionsGroup.LengthPrecisionOverride.Value = this.hudCommonMeasureToolOption.hudLengthPrecisionOverride.Value;
            this.optionsGroup.AngularPrecisionOverride.Value = this.hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.Value;
            this.optionsGroup.UnitsOverride.SelectedIndex = this.hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.SelectedIndex;
        }
        ICheckBoxOption hudShowXYZ;

        #endregion

        #region IToolGuideDialog2 Members
        /// <summary>
        /// The setter writes both the instance flag and the static setting, then recomputes at
        /// once. The static copy is what IsEnabled restores the next time the tool is activated, so
        /// the choice carries over between activations.
        /// </summary>
        public bool ShowXYZMeasurements
        {
            get
            {
                return showXYZmeasurements;
            }
            set
            {
                showXYZmeasurements = value;
                showXYZmeasurementsSetting = value;
                ProcessSelection();
            }
        }
        /// <summary>
        /// Shared by all instances; it holds the last ShowXYZ choice made in any window.
        /// </summary>
        static bool showXYZmeasurementsSetting = false;
        bool showXYZmeasurements = false;

        #region IToolOptions Members

        public UserControl OptionsPanel
        {
            get { throw new NotImplementedException(); }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.MeasureToolOptions; }
        }

        /// <summary>
        /// Created by InitializeToolOptions(enable: true) and cleared when it is disabled.
        /// Session_Updated and HudMeasureToolInput_Changed dereference it without a check.
        /// </summary>
        MeasureToolOptionsPanelGroup optionsGroup;

        public event EventHandler PanelChanged;

        /// <summary>
        /// Raises PanelChanged with empty arguments. Nothing happens when no handler is subscribed.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
            {
                PanelChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// On enable, builds the options panel group with flags for small or large document length
        /// scale and seeds its values from the user settings and the unit override. On disable,
        /// saves the current precision values back to the user settings before detaching the
        /// handler and disposing the group.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if(enable)
            {
                optionsGroup = new MeasureToolOptionsPanelGroup(optionsPanel, this, true,
                    (this.Window.RootContext as IHasUnits).Units.IsLengthScaleSmall,
                    (this.Window.RootContext as IHasUnits).Units.IsLengthScaleLarge);
                optionsGroup.AngularPrecisionOverride.SetValue(AngularOverride);
                optionsGroup.LengthPrecisionOverride.SetValue(LengthOverride);
                optionsGroup.UnitsOverride.Value = MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(
                    UnitsOverride ?? (this.Window.RootContext as IHasUnits).Units.LengthProperties.Type, (this.Window.RootContext as IHasUnits).Units.LengthProperties.LengthScale);
            }
            if (enable)
            {
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                // This block runs only when LegacyBehavior.IsCurrent returns true. It records the
                // selection points of every bucket so that CancelInteraction can put them back
                // later.
                if(LegacyBehavior.IsCurrent(1.26))
                {
                    savedSelection = new Dictionary<SelectionBucket, ICollection<SelectionPoint>>();
                    foreach(var bucket in CurrentContext.SelectionBuckets)
                    {
                        savedSelection[bucket] = CurrentContext.BucketSelectionPoints[bucket];
                    }
                    
                    // True only when the second entry of the tool stack is a PullTool or
                    // TransformTool and something is already selected. The static flag is then
                    // passed to every MeasureToolTextBox the tool creates.
                    inPullMoveMeasure = this.Window.ToolStack.Count > 1 && 
                        (this.Window.ToolStack[1] is PullTool || this.Window.ToolStack[1] is TransformTool) 
                        && CurrentContext.Selection.Count > 0;

                    // Outside a pull or move session, the existing selection stays in place and is
                    // measured as it is.
                    if (!inPullMoveMeasure)
                    {
                        return;
                    }
                    // The selection is cleared inside a SetFlag scope on
                    // SetSelectionCommand.SuspendValidation, with the value true only when no
                    // journal is running. The next pick then starts a new measurement on an empty
                    // selection.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, !JournalManager.Instance.IsJournalRunning))
                    {
                        CurrentContext.ClearSelection();
                    }
                }
            }
            else if (optionsGroup != null)
            {
                // The precision values are written to the persisted user settings. They therefore
                // survive the disposal of the panel that follows.
                AngularOverride = optionsGroup.AngularPrecisionOverride.GetIntegerValue();
                LengthOverride = optionsGroup.LengthPrecisionOverride.GetIntegerValue();
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }
        #endregion

        /// <summary>
        /// Static, so a pull or move measurement started in one window also affects text boxes
        /// created by other MeasureTool instances until InitializeToolOptions sets it again.
        /// </summary>
        static bool inPullMoveMeasure = false;

        /// <summary>
        /// Get name of the command based on the state of the selection.
        /// </summary>
        /// <param name="selectedObjects">evaluations</param>
        /// <param name="defaultName">default name</param>
        /// <returns>Name of command</returns>
        static string GetLengthName(IEvaluation[] selectedObjects, string defaultName)
        {
            // If any face is in the selection, the perimeter label wins, whatever else is selected
            // with it.
            if (selectedObjects.OfType<INominalFace>().Any())
            {
                return Properties.Resources.Perimeter;
            }
            IEvaluation selectedEval;
            // Any selection that is not exactly one object, including an empty one, gets the
            // overall-length label.
            if (!selectedObjects.TryGetSingleMember(out selectedEval))
            {
                return Properties.Resources.OverallLength;
            }
            MeasureObjectType type = MeasureHelper.GetCurveType(selectedEval);
            if (type == MeasureObjectType.Edge)
            {
                return Properties.Resources.MeasureEdgeLength;
            }

            // The label is the curve type name, a space, and the given default name. For example,
            // if MeasureObjectTypeToString returned "Arc" and the default name were "length", the
            // result would be "Arc length".
            string typeString = MeasureHelper.MeasureObjectTypeToString(type);
            string nameString = " " + defaultName;

            // Circles do not have a perimeter, they have a circumference
            if (type == MeasureObjectType.Circle)
            {
                typeString = String.Empty;
                nameString = Properties.Resources.MeasureCircularPerimeter;
            }

            if (type == MeasureObjectType.Construction_Circle)
            {
                typeString = String.Empty;
                nameString = Properties.Resources.MeasureConstructionCirclePerimeter;
            }
            return (typeString + nameString);
        }

        /// <summary>
        /// Follows the same order as GetLengthName without the face and circle cases: a selection
        /// that is not exactly one object gets the overall label, an edge gets the edge label, and
        /// anything else gets the type name followed by the default name.
        /// </summary>
        static string GetAngleName(IEnumerable<IEvaluation> selectedObjects, string defaultName)
        {
            IEvaluation selectedEval;
            if (!selectedObjects.TryGetSingleMember(out selectedEval))
            {
                return Properties.Resources.OverallLength;
            }
            MeasureObjectType type = MeasureHelper.GetCurveType(selectedEval);
            if (type == MeasureObjectType.Edge)
            {
                return Properties.Resources.MeasureEdgeLength;
            }

            string nameString = " " + defaultName;
            string typeString = MeasureHelper.MeasureObjectTypeToString(type);
            return (typeString + nameString);
        }

        /// <summary>
        /// Gets a name based upon the objects quanity and alt datum.
        /// </summary> 
        string GetAlternateName(IDerivedValue measurement, IEvalContext context, IEvaluation[] selection)
        {
            // The value's long name is lowercased so it can be appended after a type name by
            // GetLengthName or GetAngleName.
            string lowerName = measurement.GetValueInfo(context).LongName.ToLower();

            // Covers a single curve length and also an aggregate whose inner type is
            // CurveLengthDerivedValue, so a summed length over several curves is named the same
            // way as a single curve length.
            if (measurement is CurveLengthDerivedValue ||
                measurement is AggregateDerivedValue<double> agg && agg.InnerType == typeof(CurveLengthDerivedValue))
            {
                return GetLengthName(selection, lowerName);
            }

            if (measurement is ArcAngleDerivedValue)
            {
                return GetAngleName(selection, lowerName);
            }

            // A null result tells callers to fall back to the value's own LongName.
            // AddDerivedValueToMeasurementsValues and AddToJournalOutput both apply that fallback.
            return null;
        }

        #endregion
        #region ICustomMouseHandler Members

        /// <summary>
        /// With nothing selected, every mouse move recomputes, so TryMeasureToSelectionPoint keeps
        /// following the preselection point under the cursor. Once something is selected, moves no
        /// longer recompute.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (CurrentContext != null && CurrentContext.Selection.Count == 0)
            {
                ProcessSelection();
            }
            base.OnMouseMove(eventArgs, cursorRay);
        }

        #endregion

        /// <summary>
        /// Created by SetupTextRenderer and disabled and dropped by RemoveTextRenderer. Each
        /// ProcessSelection replaces it.
        /// </summary>
        MeasureHighlightHandle highlightHandle;

        #region IMiniToolbarHandler Members

        /// <summary>
        /// No toolbar is offered while a context menu is open. Otherwise each get builds a new
        /// MeasureToolMiniToolbar instance.
        /// </summary>
        public OblaLio.MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                if (MenuManager.Instance.IsContextMenuOpen)
                    return null;
                return new MeasureToolMiniToolbar();
            }
        }

        /// <summary>
        /// Registers or removes the three mini toolbar commands on this tool's own handlers.
        /// IsEnabled calls it only while a journal is running or when the tool is being disabled.
        /// </summary>
        public void SetMiniToolBarCommandHandlers(bool add)
        {
            // Command Hooks
            UICommandHelper.SetCommandHandlers("MeasureToolCopyText", MeasureToolCopyText_Execute, MeasureToolCopyText_Update, add);
            UICommandHelper.SetCommandHandlers("MeasureToolCreateFlagGroup", MeasureToolCreateFlagGroup_Execute, MeasureToolCreateFlagGroup_Update, add);
            UICommandHelper.SetCommandHandlers("MeasureToolRecordScript", MeasureToolRecordScript_Execute, MeasureToolRecordScript_Update, add);
        }

        /// <summary>
        /// Copies the text of the highlighted measurement field to the clipboard. It acts only in
        /// this tool's window, only for an enabled command, and only when a MeasureToolTextBox
        /// exists. highlightedIndex must be a valid index into VisibleFields.
        /// </summary>
        public void MeasureToolCopyText_Execute(object sender, UICommandEventArgs e)
        {
            // Precondition checks
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != Window)
                return;

            UICommand command = sender as UICommand;
            if (command == null || !command.Enabled)
                return;

            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            if (textBox == null)
                return;

            // Command Body
            var measurements = textBox.VisibleFields;
            int measurementInt = textBox.highlightedIndex;
            string data = measurements[measurementInt].ValueText;

            try
            {
                // A clipboard ExternalException is caught and written to the debug or trace
                // output, so a failed copy does not end the command.
                JournalClipboard.SetDataObject(data, true, 30, 100);
            }
            catch (ExternalException exception)
            {
                DebugOrTrace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// The command is enabled only while this tool's window is active. In any other window
        /// Enabled keeps whatever value it had.
        /// </summary>
        public void MeasureToolCopyText_Update(object sender, EventArgs e)
        {
            // Precondition checks
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != Window)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
        }

        /// <summary>
        /// Creates a flag group from the highlighted measurement, but only when there is a primary
        /// or a secondary selection. The field's DerivedValue is cast with as, so a value that is
        /// not double-valued reaches CreateFlagGroupCommand.Execute as null.
        /// </summary>
        public void MeasureToolCreateFlagGroup_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != Window)
                return;

            UICommand command = sender as UICommand;
            if (command == null || !command.Enabled)
                return;

            IRootContext rootContext = window.RootContext;

            ICollection<IEvaluation> selection = rootContext.Selection;
            ICollection<IEvaluation> secondarySelection = rootContext.SecondarySelection;
            if (!selection.Any() && !secondarySelection.Any())
                return;

            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            if (textBox != null)
            {
                var measurements = textBox.VisibleFields;
                int measurementInt = textBox.highlightedIndex;
                IDerivedValue<double> derivedObj = (measurements[measurementInt] as MeasureTextField).DerivedValue as IDerivedValue<double>;
                CreateFlagGroupCommand.Execute(window, derivedObj);
            }
        }

        public void MeasureToolCreateFlagGroup_Update(object sender, EventArgs e)
        {
            // Precondition checks
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != Window)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
        }

        /// <summary>
        /// Applies the same active-window check as the other handlers, then passes the work to the
        /// shared static ExecuteRecordScriptCommand.
        /// </summary>
        public void MeasureToolRecordScript_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != Window)
                return;

            ExecuteRecordScriptCommand(sender, window);
        }

        /// <summary>
        /// Unlike the other update handlers, this one checks only that some window is active, not
        /// that it is this tool's window.
        /// </summary>
        public static void MeasureToolRecordScript_Update(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
        }

        /// <summary>
        /// Toolbar that carries its own copies of the three command handlers, compared against its
        /// own window field instead of the tool's. Both Dispose and OnClosing unregister them, so
        /// closing the toolbar removes its command bindings.
        /// </summary>
        internal class MeasureToolMiniToolbar : DynamicMiniToolbar
        {
            static int nextid;
            internal int id;
            IInteractionWindow window;
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                SetMiniToolBarCommandHandlers(false);
            }

            protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
            {
                base.OnClosing(e);
                SetMiniToolBarCommandHandlers(false);
            }

            /// <summary>
            /// On the first call with a positive id, the text box's toolBarLocation is set to
            /// int.MaxValue in both coordinates and id is negated. Every later call therefore skips
            /// that branch and only writes the trace line.
            /// </summary>
            void OnToolbarClosed(object sender, EventArgs e)
            {
                if (id > 0)
                {
                    MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
                    if (textBox != null)
                    {
                        textBox.toolBarLocation = new System.Drawing.Point(int.MaxValue, int.MaxValue);
                    }
                    id = -id;
                    return;
                }

                System.Diagnostics.Trace.WriteLine(string.Format("dev: ~MeasureToolMiniToolbar: {0}", id));
            }

            #region Journaling Support

            /// <summary>
            /// Same three command names as the outer SetMiniToolBarCommandHandlers, but bound to
            /// this toolbar's handlers.
            /// </summary>
            public void SetMiniToolBarCommandHandlers(bool add)
            {
                // Command Hooks
                UICommandHelper.SetCommandHandlers("MeasureToolCopyText", MeasureToolCopyText_Execute, MeasureToolCopyText_Update, add);
                UICommandHelper.SetCommandHandlers("MeasureToolCreateFlagGroup", MeasureToolCreateFlagGroup_Execute, MeasureToolCreateFlagGroup_Update, add);
                UICommandHelper.SetCommandHandlers("MeasureToolRecordScript", MeasureToolRecordScript_Execute, MeasureToolRecordScript_Update, add);
            }



            /// <summary>
            /// Mirrors the outer copy handler, but accepts only the toolbar's own window as the
            /// active window.
            /// </summary>
            public void MeasureToolCopyText_Execute(object sender, UICommandEventArgs e)
            {
                // Precondition checks
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window != this.window)
                    return;

                UICommand command = sender as UICommand;
                if (command == null || !command.Enabled)
                    return;

                MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
                if (textBox == null)
                    return;

                // Command Body
                var measurements = textBox.VisibleFields;
                int measurementInt = textBox.highlightedIndex;
                string data = measurements[measurementInt].ValueText;

                try
                {
                    JournalClipboard.SetDataObject(data, true, 30, 100);
                }
                catch (ExternalException exception)
                {
                    DebugOrTrace.WriteLine(exception.Message);
                }
            }
            public void MeasureToolCopyText_Update(object sender, EventArgs e)
            {
                // Precondition checks
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window != this.window)
                    return;
                UICommand command = (UICommand)sender;
                command.Enabled = true;
            }

            /// <summary>
            /// Mirrors the outer flag group handler, and it too needs a primary or a secondary
            /// selection before it reads the highlighted field.
            /// </summary>
            public void MeasureToolCreateFlagGroup_Execute(object sender, UICommandEventArgs e)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window != this.window)
                    return;

                UICommand command = sender as UICommand;
                if (command == null || !command.Enabled)
                    return;

                IRootContext rootContext = window.RootContext;

                ICollection<IEvaluation> selection = rootContext.Selection;
                ICollection<IEvaluation> secondarySelection = rootContext.SecondarySelection;
                if (!selection.Any() && !secondarySelection.Any())
                    return;


                MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
                if (textBox != null)
                {
                    var measurements = textBox.VisibleFields;
                    int measurementInt = textBox.highlightedIndex;
                    IDerivedValue<double> derivedObj = (measurements[measurementInt] as MeasureTextField).DerivedValue as IDerivedValue<double>;
                    CreateFlagGroupCommand.Execute(window, derivedObj);
                }
            }
            public void MeasureToolCreateFlagGroup_Update(object sender, EventArgs e)
            {
                // Precondition checks
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window != this.window)
                    return;
                UICommand command = (UICommand)sender;
                command.Enabled = true;
            }
            /// <summary>
            /// Shares ExecuteRecordScriptCommand with the outer class once the window check passes.
            /// </summary>
            public void MeasureToolRecordScript_Execute(object sender, UICommandEventArgs e)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window != this.window)
                    return;

                ExecuteRecordScriptCommand(sender, window);
            }

            public static void MeasureToolRecordScript_Update(object sender, EventArgs e)
            {
                if (InteractionWindow.ActiveWindow == null)
                    return;
                UICommand command = (UICommand)sender;
                command.Enabled = true;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Under legacy behavior this defers to the base class. Otherwise it restores the selection
        /// saved by InitializeToolOptions, cancels the tool through ToolManager, and reports the
        /// cancel as handled.
        /// </summary>
        public override bool CancelInteraction()
        {
            if (LegacyBehavior.IsLegacy(1.26))
            {
                return base.CancelInteraction();
            }

            // set selection to what it was before push or move was started
            // if started from idle then nothing changes
            if (Window.ToolStack.Count > 1 && savedSelection != null)
            {
                // SelectionChanged is detached first so that writing the buckets back does not run
                // ProcessSelection on a tool that is about to be cancelled.
                Window.SelectionChanged -= window_SelectionChanged;

                foreach (var kv in savedSelection)
                {
                    // Points whose targets were deleted in the meantime are dropped, so only live
                    // points are restored to each bucket.
                    var sel = kv.Value.Where(sp => !sp.IsDeleted).ToArray();
                    CurrentContext.BucketSelectionPoints[kv.Key] = sel;
                }
            }

            ToolManager.Instance.CancelTool(this, Window);
            return true;
        }

        /// <summary>
        /// Events from any sender other than the options panel group are ignored. The precision
        /// values go to the persisted user settings, the unit choice goes to the per-instance
        /// override, and then everything is recomputed.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
            if (!(sender is MeasureToolOptionsPanelGroup))
                return;
            AngularOverride = optionsGroup.AngularPrecisionOverride.GetIntegerValue();
            LengthOverride = optionsGroup.LengthPrecisionOverride.GetIntegerValue();
            UnitsOverride = MeasureToolOptionsPanelGroup.GetCurrentOverrideIndex(optionsGroup.UnitsOverride.Value);

            ProcessSelection();
        }

        /// <summary>
        /// Stored in UserSettings.Default, so every window and every later activation shares the
        /// same angular precision.
        /// </summary>
        static int AngularOverride
        {
            get
            {
                return UserSettings.Default.MeasureAngularPrecision;
            }
            set
            {
                UserSettings.Default.MeasureAngularPrecision = value;
            }
        }

        /// <summary>
        /// Also stored in UserSettings.Default. GetOverrideUnits uses it as the DecimalPlaces of
        /// the returned units.
        /// </summary>
        static int LengthOverride
        {
            get
            {
                return UserSettings.Default.MeasureLengthPrecision;
            }

            set
            {
                UserSettings.Default.MeasureLengthPrecision = value;
            }
        }

        /// <summary>
        /// Null means no override, so the document's length type is used. Only
        /// optionsGroup_ValueChanged sets it.
        /// </summary>
        LengthType? unitsOverride;
        /// <summary>
        /// Length type seen at the last Session_Updated call, or at enable time. It lets
        /// Session_Updated notice that the document units have changed.
        /// </summary>
        LengthType? lastDocumentLengthType;
        LengthType? UnitsOverride
        {
            get
            {
                return unitsOverride;
            }
            set
            {
                unitsOverride = value;
            }
        }

        Dictionary<SelectionBucket, ICollection<SelectionPoint>> savedSelection;

        /// <summary>
        /// Static handler attached while the tool is enabled. It returns without changes for an
        /// empty new selection, for one with the same evaluations as before, and when no window is
        /// active.
        /// </summary>
        private static void WindowOnSelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            if (e.NewSelections.Count == 0)
                return;

            SelectionPointSet newSel = e.NewSelections;
            if (CollectionHelper.Equals(e.OldSelections.Evaluations, newSel.Evaluations))
                return;


            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            // Allow only one item in Measure tool when the objects are removed through measure tool.
            if (window.NextSelectionAlt && e.NewSelections.Count > 0)

            {
                // Keep track of the last selection 
                SelectionPoint last = e.NewSelections.Last();

                // Clear Secondary Selection
                e.NewSelections.Clear();

                // Set the "Secondary Selection" to the last Primary Selection 
                e.NewSelections.Add(last);
            }
        }

        #region Tool Event Handling
        /// <summary>
        /// Registers the journaling command handlers while the tool is enabled and removes them
        /// when it is disabled. The add flag comes from the IsEnabled setter.
        /// </summary>
        protected virtual void SetCommandHandlers(bool add)
        {
            // Journalling command handlers
            UICommandHelper.SetCommandHandlers("ToolGuideMeasureToolSelectReferences", ToolGuideMeasureToolSelectReferences_Execute, ToolGuideMeasureToolSelectReferences_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeasureToolSelectOrigin", ToolGuideMeasureToolSelectOrigin_Execute, ToolGuideMeasureToolSelectOrigin_Update, add);
            UICommandHelper.SetCommandHandlers("MeasureToolShowXYZ", MeasureToolShowXYZ_Execute, MeasureToolShowXYZ_Update, add);
            UICommandHelper.SetCommandHandlers("AdvParamComplete", AdvParamCompleteCommand_Execute, AdvParamCompleteCommand_Update, add);
        }


        /// <summary>
        /// Toggling goes through the ShowXYZMeasurements setter, which also saves the choice and
        /// recomputes.
        /// </summary>
        private void MeasureToolShowXYZ_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ShowXYZMeasurements = !ShowXYZMeasurements;

        }

        private void MeasureToolShowXYZ_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = ShowXYZMeasurements;
        }


        /// <summary>
        /// Switches the next picks to the reference. IsValid then admits only objects that
        /// TryGetReferenceGeometry accepts, WindowOnSelectionChanging keeps one of them, and the
        /// hint and cursor change with it.
        /// </summary>
        void ToolGuideMeasureToolSelectOrigin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Window.NextSelectionAlt = true;
        }

        void ToolGuideMeasureToolSelectOrigin_Update(object sender, EventArgs e)
        {
            // Precondition checks
            if (!IsActive)
                return;

            // Command Body
            ((UICommand)sender).Checked = Window.NextSelectionAlt;
        }

        /// <summary>
        /// Switches back to picking the objects to be measured.
        /// </summary>
        void ToolGuideMeasureToolSelectReferences_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Window.NextSelectionAlt = false;
        }

        void ToolGuideMeasureToolSelectReferences_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = !Window.NextSelectionAlt;
        }

        /// <summary>
        /// Looks at the active window's tool stack rather than this tool's window, so an active
        /// window must exist. The command is enabled only when an advanced parameter tool holds a
        /// non-empty measure script that is valid for the current part's document.
        /// </summary>
        void AdvParamCompleteCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IAdvancedParameterTool tool = (IAdvancedParameterTool)InteractionWindow.ActiveWindow.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool);
            if (tool != null)
            {
                var part = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
                command.Enabled = !String.IsNullOrEmpty(tool.MeasureScript) && ParameterScriptHelper.IsMeasureScriptValid(part.Context.Document, tool.MeasureScript);
            }
            else
            {
                command.Enabled = false;
            }
        }

        void AdvParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Completes the current tool through SetToolCommand. The script itself was stored
            // earlier by RecordScriptDerivedValue.
            SetToolCommand.Execute(Window, null, null, SetToolOperation.Complete);
        }
        #endregion

        #region IToolGuide Members

        public bool DisplayedOnSelection(object selectedObject)
        {
            return false;
        }

        /// <summary>
        /// The two selection mode buttons are always added. The complete button group is added only
        /// when an advanced parameter tool is on the tool stack.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeasureToolSelectReferences"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeasureToolSelectOrigin"));

            if (Window.ToolStack.Any(p => p is IAdvancedParameterTool))
            {
                UICommand advParamComplete = UICommandManager.Instance.GetUICommand("AdvParamComplete");
                dialog.AddButtonGroup(new UICommand[] { advParamComplete });
            }
        }
        public bool Locked
        {
            get { return false; }
        }


        public event System.EventHandler Reset;
        /// <summary>
        /// Raises Reset with empty arguments. Nothing happens when no handler is subscribed.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #endregion

        #region Dialog Messages

        /// <summary>
        /// Recomputes after every session update. Before that, it moves the options panel to the
        /// new document unit when the document's length type has changed since the last call.
        /// </summary>
        private void Session_Updated(object sender, EventArgs e)
        {
            if (this.Window == null)
                return;

            //Check for Unit Change
            LengthType curLengthType = (this.Window.RootContext as IHasUnits).Units.LengthProperties.Type;
            // Comparing with the stored type means a unit change is handled once.
            // lastDocumentLengthType is brought up to date whatever the result of the comparison.
            bool documentUnitsChanged = lastDocumentLengthType != curLengthType;
            lastDocumentLengthType = curLengthType;
            // optionsGroup is read only when the units have changed, because the && stops earlier
            // otherwise. For example, if the document switches to a new length type while the
            // panel still shows the old one, the panel takes the new type with the document's
            // length scale.
            if (documentUnitsChanged && MeasureToolOptionsPanelGroup.GetCurrentOverrideIndex(this.optionsGroup.UnitsOverride.Value) != curLengthType)
            {
                this.optionsGroup.UnitsOverride.Value = MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(
                    curLengthType, (this.Window.RootContext as IHasUnits).Units.LengthProperties.LengthScale);
            }
            ProcessSelection();
        }

        /// <summary>
        /// Every selection change recomputes and redraws the measurements.
        /// </summary>
        private void window_SelectionChanged(object sender, SelectionEventArgs args)
        {
            ProcessSelection();
        }

        /// <summary>
        /// Static, and it writes only to the shared lists derivedValues and displayTuples, which
        /// are cleared first. The order of the calls below is the display order. Zero or one object
        /// adds the point-to-reference distance, one object adds single measures, two objects add
        /// pairwise measures, and every count adds aggregates, face perimeter and body extents.
        /// </summary>
        public static void ComputeDerivedValues(IInteractionWindow window, IInteractionContext context, bool showXYZMeasurements)
        {
            displayTuples.Clear();
            derivedValues.Clear();
            // Determine altSelection
            // There are three possibilities for selection:
            //   - No Secondary Selection
            //   - Secondary Selection does not contain coordinate system or plane or point
            //   - Secondary Selection is a planar object

            var altSelection = context.SecondarySelection.FirstOrDefault().ConvertToModelSpace();

            // Determine model space evaluations
            int selectedObjectCount = context.Selection.Count;

            IEvaluation[] selectedObjects = context.Selection.Select(DrawingViewHelper.ConvertToModelSpace).ToArray();
            selectedObjects = ExtractCurvesFromCustomObjects(selectedObjects);
            MeasureToolTextBox textBox = new MeasureToolTextBox(window.RootUIObject, ((IHasSelection)context).Selection.ToArray(), inPullMoveMeasure);

            StringBuilder journalOutput = new StringBuilder();

            // Prepares derived values to be displayed in Measure Tool. The order of display is dependent upon order of calculation.
            if (selectedObjectCount == 0 || selectedObjectCount == 1)
            {
                TryMeasureToSelectionPoint(altSelection, context, showXYZMeasurements);
            }

            // Selection with one item means "Length" of the selected object.
            if (selectedObjectCount == 1)
            {
                TrySingleMeasurements(selectedObjects.First(), altSelection, showXYZMeasurements);
            }
            // Selection with two items means we need to measure the distance between the two objects
            else if (selectedObjectCount == 2)
            {
                var firstSelection = selectedObjects.First();
                var secondSelection = selectedObjects.Last();
                // Two objects from different model spaces get no pairwise measurements; only the
                // aggregate measures below apply to them.
                if (firstSelection.GetModelSpace() == secondSelection.GetModelSpace())
                {
                    TryDoubleMeasurements(firstSelection, secondSelection, altSelection, showXYZMeasurements);
                }
            }

            // Calculate "Aggregate" values over the whole selection.
            foreach (Func<IEvaluation, IDerivedValue<double>> converter in DerivedValueHelper.AggregateObjectValues)
            {
                TryDerivedAggregateValue(selectedObjects, converter);
            }

            TryOverallFacePerimeter(selectedObjects);

            TryOverallBodyExtrema(selectedObjects);
        }

        /// <summary>
        /// Rebuilds everything the tool shows. It removes the previous text box and highlight,
        /// recomputes the shared lists, fills the HUD list when required, builds the field tree,
        /// and finally adds the text box and highlight unless nothing was measured or the graphics
        /// table is turned off.
        /// </summary>
        void ProcessSelection()
        {
            RemoveTextRenderer();

            MeasureToolTextBox textBox = new MeasureToolTextBox(Window.RootUIObject, (this.CurrentContext as IHasSelection).Selection.ToArray(), inPullMoveMeasure);
            StringBuilder journalOutput = new StringBuilder();

            ComputeDerivedValues(Window, this.CurrentContext, ShowXYZMeasurements);

            var context = this.CurrentContext as IHasSelection;
            IEvaluation[] selectedObjects = context.Selection.ToArray();
            // These objects are not converted to model space, unlike the ones in
            // ComputeDerivedValues. They are used only for naming labels and for the highlight.
            selectedObjects = ExtractCurvesFromCustomObjects(selectedObjects);

            // The HUD list is refilled before the empty check below, so an empty result still
            // clears the HUD rows. Only one level of children is added, each marked for indenting.
            if (ApplicationHelper.Instance.IsDisco && hudMeasureToolExpendedOptionsGroup is not null)
            {
                measurementsValues.Clear();
                foreach (var item in derivedValues)
                {
                    AddDerivedValueToMeasurementsValues(item, selectedObjects);
                    if (item.Children != null)
                    {
                        foreach (var child in item.Children)
                        {
                            this.AddDerivedValueToMeasurementsValues(child, selectedObjects, true);
                        }
                    }
                }
                this.UpdateHudControls();
            }

            // With no measurements, the tool returns before the new text box is added, so the
            // window shows nothing after RemoveTextRenderer.
            if (displayTuples.Count == 0 && derivedValues.Count == 0)
            {
                return;
            }

            // MakeField also appends a line per value to journalOutput.
            foreach (var item in derivedValues)
            {
                MakeField(item, selectedObjects, journalOutput, textBox);
            }
            // When the web socket client is connected, the text box's full CopyString is broadcast
            // after every recompute.
            if (OblaLioWebSocketClient.IsConnected())
            {
                OblaLioWebSocketClient.GetInstance().BroadcastFullMeasurement(textBox.CopyString);
            }
            // Only the first top-level field that has children is expanded.
            UITextField fieldToExpand = textBox.ChildFields.FirstOrDefault(f => f.ChildFields.Count > 0);
            if (fieldToExpand != null)
            {
                fieldToExpand.Expanded = true;
            }

            // When IsDisco is set and the incubator option for the graphics table is off, the
            // measurements stay in the HUD only, and no text box or highlight is added.
            if (ApplicationHelper.Instance.IsDisco && !IncubatorOptions.DiscoShowMeasurementsTableInGraphics)
                return;

            Window.RootUIObject.Add(textBox);
            SetupTextRenderer(displayTuples, selectedObjects);
        }

        /// <summary>
        /// One row per HUD entry: display name, formatted value, the derived value itself, and
        /// whether it can be selected. It is refilled on each ProcessSelection that has the
        /// expanded HUD open.
        /// </summary>
        readonly List<Tuple<string, string, IDerivedValue, bool>> measurementsValues = new List<Tuple<string, string, IDerivedValue, bool>>();
        public List<Tuple<string, string, IDerivedValue, bool>> MeasurementsValues { get => measurementsValues; }

        // recursive to add nested derived values
        void AddDerivedValueToMeasurementsValues(MeasureValue derivedValue, IEvaluation[] selection, bool indent = false)
        {
            // Builds one HUD row. The value must implement IDerivedObject and IHasDeterminants
            // because it is cast to both. It is marked selectable when it reports at least one
            // determinant.
            var context = derivedValue.Context;
            var value = derivedValue.Value;
            string alternateName = GetAlternateName(value, context, selection) ?? value.GetValueInfo(context).LongName;

            // Child rows get three leading spaces so they appear nested under their parent.
            var name = indent ? ("   " + alternateName) : ("" + alternateName);
            var valInfo = ((IDerivedObject)value).DerivedObject(context);
            string formatted = value.GetValueInfo(context).Format(valInfo, this.Units);
            bool isValueSelectable = ((IHasDeterminants)value).Determinants(context).Count > 0;
            measurementsValues.Add(Tuple.Create<string, string, IDerivedValue, bool>(name, formatted, value, isValueSelectable));

        }

        // recursive to add nested fields below their parent field
        void MakeField(MeasureValue value, IEvaluation[] selection, StringBuilder journalOutput, UIObject parent)
        {
            // Appends the journal line, creates the field, then creates its children with the new
            // field as their parent before the field is attached to its own parent. A parent that
            // is neither a UITextField nor a UITextBoxObject receives neither Add nor AddField.
            IDerivedValue measurement = value.Value;
            IEvalContext context = value.Context;
            string alternateName = GetAlternateName(measurement, context, selection);
            AddToJournalOutput(journalOutput, measurement, context, alternateName, Units);

            MeasureTextField field = new MeasureTextField(parent, measurement, context, alternateName, value.LineSegment, value.Color,
                                                          value.MaxCurvatureLocation, value.MinCurvatureLocation);
            if (value.Children != null)
            {
                foreach (var child in value.Children)
                {
                    MakeField(child, selection, journalOutput, field);
                }
            }

            UITextField parentField = parent as UITextField;
            if (parentField != null)
            {
                parentField.Add(field);
                return;
            }

            UITextBoxObject parentTextBox = parent as UITextBoxObject;
            if (parentTextBox != null)
            {
                parentTextBox.AddField(field);
            }
        }

        #endregion

        #region Virtual Method Support

        /// <summary>
        /// Appends one "name: value" line, using the alternate name when given and the long name
        /// otherwise. For example, a name "Length" with a formatted value "10 mm" gives "Length: 10
        /// mm". Values with a null derived object add nothing.
        /// </summary>
        public static void AddToJournalOutput(StringBuilder strBuild, IDerivedValue measurement, IEvalContext context, string alternateName, OblaLio.Numeric.IUnits units)
        {
            // Precondition checks
            var val = measurement.GetValueInfo(context);
            var valInfo = ((IDerivedObject)measurement).DerivedObject(context);
            if (valInfo == null) return;

            // Command Body
            strBuild.Append(alternateName ?? val.LongName);
            strBuild.Append(": ");
            strBuild.Append(val.Format(valInfo, units));
            strBuild.AppendLine();
        }

        /// <summary>
        /// Adds a plain entry with no line segment, colour or children, so DrawMeasurement draws
        /// nothing for it.
        /// </summary>
        static void ProcessText(IDerivedValue derivedValue, IEvalContext evalContext)
        {
            derivedValues.Add(new MeasureValue()
                {
                Context = evalContext,
                Value = derivedValue,
                });
        }

        /// <summary>
        /// Intersection points go to displayTuples, which SetupTextRenderer passes to the highlight
        /// handle, rather than to the field list.
        /// </summary>
        static void ProcessText(ISurfaceCurveIntPoint intersection)
        {
            displayTuples.Add(new Measurement( intersection ));
        }
        #endregion

        #region OblaLio Measurements

        /// <summary>
        /// Builds a linear dimension between two selections and returns whether it is valid. A
        /// datum or line uses its own geometry with no derived geometry, and any other object uses
        /// its natural derived geometry. Both sides need a geometry and determinants, otherwise the
        /// result is false with data left null.
        /// </summary>
        private static bool GetDistanceLinearDimensionData(IEvaluation prevSelection, IEvaluation currSelection, out ILinearDimensionDisplay data, out List<Direction> limits)
        {
            limits = null;
            data = null;
            IDerivedGeometry prevDerivedGeom = null;
            IDerivedGeometry currDerivedGeom = null;
            IGeometric currGeometric = currSelection as IGeometric;
            IGeometric prevGeometric = prevSelection as IGeometric;
            IGeometry currGeom = null;
            IGeometry prevGeom = null;
            ICollection<IEvaluation> determinantsCurrSelection = EmptyCollection<IEvaluation>.Default;
            ICollection<IEvaluation> determinantsPrevSelection = EmptyCollection<IEvaluation>.Default;
            ILine currLine = null, prevLine = null;

            if (currSelection != null)
            {
                currLine = LineFactory.GetLineFromObject(currSelection);
            }

            if (prevSelection != null)
            {
                prevLine = LineFactory.GetLineFromObject(prevSelection);
            }

            if (currSelection is IDatum || (currLine != null))
            {
                currGeometric.TryGetGeometry(out currGeom);
                determinantsCurrSelection = CollectionHelper.Create<IEvaluation>(new IEvaluation[] { currSelection });
            }
            else
            {
                currDerivedGeom = DerivedGeometryFactory.GetNaturalGeometry(currSelection as IGeometric);
                if (currDerivedGeom != null)
                {
                    currGeom = currDerivedGeom.GetDerivedGeometry(currSelection.Context, true);
                    determinantsCurrSelection = new IEvaluation[] { currSelection };
                }
            }

            if (prevSelection is IDatum || prevLine != null)
            {
                prevGeometric.TryGetGeometry(out prevGeom);
                determinantsPrevSelection = CollectionHelper.Create<IEvaluation>(new IEvaluation[] { prevSelection });
            }
            else
            {
                prevDerivedGeom = DerivedGeometryFactory.GetNaturalGeometry(prevSelection as IGeometric);
                if (prevDerivedGeom != null)
                {
                    prevGeom = prevDerivedGeom.GetDerivedGeometry(prevSelection.Context, true);
                    determinantsPrevSelection = new IEvaluation[] { prevSelection };
                }
            }
            if (currGeom == null || prevGeom == null)
            {
                return false;
            }

            if (determinantsCurrSelection.Count == 0 || determinantsPrevSelection.Count == 0)
            {
                return false;
            }
            // When the current selection is a datum, the previous one is passed as side A. Side A
            // is where Get3DLinearDimensionData first looks for an extreme point, and a datum has
            // no derived geometry for that search.
            if (currSelection is IDatum)
            {
                data = MeasureTool.Get3DLinearDimensionData(currSelection.Context, prevDerivedGeom, currDerivedGeom,
                                                            prevGeom, currGeom, determinantsPrevSelection, determinantsCurrSelection, out limits);
            }
            else
            {
                data = MeasureTool.Get3DLinearDimensionData(currSelection.Context, currDerivedGeom, prevDerivedGeom, currGeom, prevGeom,
                                                            determinantsCurrSelection, determinantsPrevSelection, out limits);
            }

            return data.IsValid;
        }

        /// <summary>
        /// Computes the dimension points. p1 and p2 fix a preferred direction, and extentD is their
        /// signed separation along it. For example, p1 (0,0,0), p2 (5,3,0) and direction X give
        /// extentD 5. The result is Invalid when no direction is found.
        /// </summary>
        public static LinearDimension3DData Get3DLinearDimensionData(IEvalContext context,
                    IDerivedGeometry geomA, IDerivedGeometry geomB, IGeometry gA, IGeometry gB,
                    ICollection<IEvaluation> determinantsA, ICollection<IEvaluation> determinantsB, out List<Direction> limits)
        {
            limits = new List<Direction>();
            ICollection<Direction> limitsA = DimensionHelper.GetLimits(gA);
            ICollection<Direction> limitsB = DimensionHelper.GetLimits(gB);
            limits.AddRange(limitsA);
            limits.AddRange(limitsB);

            Point3D p1 = DimensionHelper.GetPointOnGeometry(gA);
            Point3D p2 = DimensionHelper.GetPointOnGeometry(gB);

            Direction pref;
            if (!DimensionHelper.GetDirection(p1, p2, limits, out pref))
            {
                return LinearDimension3DData.Invalid;
            }

            double extentD = p2.GetProjection(pref) - p1.GetProjection(pref);

            Direction extensionDir;
            // The extension direction is taken from the geometry whose limits have the higher
            // priority; on a tie, side A is used.
            if (DimensionHelper.PriorityForUseInExtensionDirection(limitsB) > DimensionHelper.PriorityForUseInExtensionDirection(limitsA))
            {
                extensionDir = DimensionHelper.TryGetExtensionDirection(pref, gB, limitsB, gA, limitsA);
            }
            else
            {
                extensionDir = DimensionHelper.TryGetExtensionDirection(pref, gA, limitsA, gB, limitsB);
            }

            Point3D? pointA = null;
            if (geomA != null)
            {
                pointA = DimensionHelper.TryGetExtremeReferencePoint(context, true, geomA, pref, p1, extensionDir);
            }
            // Without derived geometry, or when no extreme point is found, side A falls back to a
            // reference point of its determinants. If there is none, the whole dimension is
            // invalid.
            if (!pointA.HasValue)
            {
                Point3D point;
                if (!TryGetReferencePoint(determinantsA, out point))
                {
                    return LinearDimension3DData.Invalid;
                }

                pointA = point;
            }

            Point3D? pointB = null;
            if (geomB != null)
            {
                pointB = DimensionHelper.TryGetExtremeReferencePoint(context, true, geomB, -pref, p2, extensionDir);
            }
            // Side B either lies extentD along the direction from side A, or its extreme point is
            // projected onto the line through side A along the direction. For example, side A at
            // (0,1,0), a candidate (5,4,2) and direction X give (5,1,0).
            if (!pointB.HasValue)
            {
                pointB = pointA.Value + extentD * pref;
            }
            else
            {
                // make sure points are along some extent direction
                pointB = new Line(pointA.Value, pref).ProjectPoint(pointB.Value).Point;
            }

            return new LinearDimension3DData(pointA.Value, pointB.Value, pref, extensionDir,
                DimensionHelper.GetDefaultExtensionLength);
        }
        /// <summary>
        /// Returns a point for the first determinant of a supported kind, in this order: line
        /// origin, datum plane origin, face or edge bounding box centre, sketch line midpoint, or
        /// sketch circle or ellipse origin. Otherwise it returns false with the world origin. Every
        /// member must be an IGeometric because of the typed foreach.
        /// </summary>
        public static bool TryGetReferencePoint(ICollection<IEvaluation> geometrics, out Point3D point)
        {
            point = Point3D.Origin;

            foreach (IGeometric geometric in geometrics)
            {
                ILine line = LineFactory.GetLineFromObject((IEvaluation)geometric);
                if (line != null)
                {
                    point = line.Origin;
                    return true;
                }

                IDatum datum = geometric as IDatum;
                if (datum != null)
                {
                    point = datum.Plane.Origin;
                    return true;
                }

                INominalFace nomFace = geometric as INominalFace;
                if (nomFace != null)
                {
                    Box box = nomFace.ModelerFace.GetBoundingBox(Matrix.Identity);
                    point = box.Center;
                    return true;
                }

                INominalEdge nomEdge = geometric as INominalEdge;
                if (nomEdge != null)
                {
                    Box box = nomEdge.ModelerEdge.GetBoundingBox(Matrix.Identity);
                    point = box.Center;
                    return true;
                }

                ISketchCurve sketchCurve = geometric as ISketchCurve;
                if (sketchCurve != null)
                {
                    if (sketchCurve.TrimmedCurve.IsGeometry<ILine>())
                    {
                        point = sketchCurve.TrimmedCurve.MidPoint;
                        return true;
                    }

                    if (sketchCurve.TrimmedCurve.IsGeometry<ICircle>() || sketchCurve.TrimmedCurve.IsGeometry<IEllipse>())
                    {
                        point = ((IHasOrigin)sketchCurve.TrimmedCurve.Curve).Origin;
                        return true;
                    }
                }
            }

            return false;
        }
        #region Derived Value Helpers
        /// <summary>
        /// Reports the minimum and maximum endpoint distances between a line segment and a plane,
        /// with either selection as the plane; a plane in the previous selection is checked first.
        /// Pairs without one plane and one segment produce nothing.
        /// </summary>
        private static void TryLinePlaneDistance(IEvaluation prevSelection, IEvaluation currSelection)
        {
            IPlane location;
            LineSegment locLine;

            IPlane prevPlane = PlaneFactory.GetPlaneFromObject(prevSelection);
            LineSegment prevLine = LineFactory.GetLineSegmentFromObject(prevSelection);
            IPlane currPlane = PlaneFactory.GetPlaneFromObject(currSelection);
            LineSegment currLine = LineFactory.GetLineSegmentFromObject(currSelection);

            if (prevPlane != null && currLine != null)
            {
                location = prevPlane;
                locLine = currLine;
            }
            else if (currPlane != null && prevLine != null)
            {
                location = currPlane;
                locLine = prevLine;
            }
            else
            {
                return;
            }

            Direction dirLoc = locLine.Direction;

            // Test to see if the line and plane are not perpendicular
            if (dirLoc.IsPerpendicularTo(location.DirZ))
            {
                return;
            }

            // Calculate minimum and maximum distances
            Point3D startPoint = locLine.StartPoint;
            Point3D endPoint = locLine.EndPoint;

            // Each endpoint's distance is measured to its own projection on the plane. For
            // example, plane z = 0 and a segment from (0,0,1) to (0,0,4) give a minimum of 1 and a
            // maximum of 4.
            Vector distance = location.ProjectPoint(startPoint).Point - startPoint;
            double distance1 = distance.Magnitude;
            distance = location.ProjectPoint(endPoint).Point - endPoint;
            double distance2 = distance.Magnitude;

            MeasureValue min = new MeasureValue() { Value = new DummyDerivedValue<double>(Properties.Resources.MeasureMinLineDistance,
                                        Math.Min(distance1, distance2), LengthValueInfo.Instance, DerivedValueType.MIN_LINE_DISTANCE_MIN) };

            MeasureValue max = new MeasureValue() { Value = new DummyDerivedValue<double>(Properties.Resources.MeasureMaxLineDistance,
                                        Math.Max(distance1, distance2), LengthValueInfo.Instance, DerivedValueType.MIN_LINE_DISTANCE_MAX) };

            // Write results 
            ProcessText(min.Value, currSelection.Context);
            ProcessText(max.Value, currSelection.Context);
        }

        /// <summary>
        /// A converter returns null when its measurement does not apply to the object, and then
        /// nothing is added.
        /// </summary>
        private static void TryDerivedSingleValue(IEvaluation evaluation, Func<IEvaluation, IDerivedValue<double>> converter)
        {
            IDerivedValue<double> derivedValue = converter(evaluation);
            if (derivedValue == null)
            {
                return;
            }

            ProcessText(derivedValue, evaluation.Context);
        }

        /// <summary>
        /// Create returns null when the converter applies to none of the inputs. The context it
        /// returns is used for the entry.
        /// </summary>
        private static void TryDerivedAggregateValue(IEnumerable<IEvaluation> evaluations, Func<IEvaluation, IDerivedValue<double>> converter)
        {
            IEvalContext outerContext;
            IDerivedValue<double> derivedValue = AggregateDerivedValue<double>.Create(evaluations, converter, out outerContext);
            if (derivedValue == null)
            {
                return;
            }

            ProcessText(derivedValue, outerContext);
        }

        /// <summary>
        /// Only a design edge with exactly two faces has a dihedral angle, and only when its
        /// trimmed curve can be found. When the minimum and maximum angles agree within EPS, one
        /// value is reported; otherwise a min and max pair is reported.
        /// </summary>
        private static void TryDihedralAngle(IEvaluation selection)
        {
            if (!(selection is IDesignEdge) || (selection as IDesignEdge).Faces.Count != 2)
            {
                return;
            }
            IEdge edge = (selection as IDesignEdge).ModelerEdge;

            MeasureValue min = new MeasureValue();
            MeasureValue max = new MeasureValue();
            MeasureValue measurement = new MeasureValue();

            double minimum, maximum;
            if (EdgeHelper.TryGetAngleBetweenAdjacentFaces(edge, true, out minimum, out maximum))
            {
                if (MeasureHelper.GetTrimmedCurve(selection) == null)
                {
                    return;
                }

                if (Accuracy.WithinTolerance(minimum, maximum, EPS))
                {
                    measurement.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureDihedral, minimum,
                                       OblaLio.Numeric.AngleValueInfo.Instance, DerivedValueType.DIHEDRAL);
                    ProcessText(measurement.Value, selection.Context);
                }
                else
                {
                    min.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureDihedralMin, minimum,
                                        OblaLio.Numeric.AngleValueInfo.Instance, DerivedValueType.DIHEDRAL_MIN);

                    max.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureDihedralMax, maximum,
                                        OblaLio.Numeric.AngleValueInfo.Instance, DerivedValueType.DIHEDRAL_MAX);

                    ProcessText(min.Value, selection.Context);
                    ProcessText(max.Value, selection.Context);
                }
            }
        }

        /// <summary>
        /// Adds the line/plane angle, with X, Y and Z components when the reference supplies a
        /// frame. Then, for a curve crossing a surface, it adds the angle to the normal and the
        /// angle to the surface for each crossing, plus the crossing points.
        /// </summary>
        private static void TryObjectsAngle(IEvaluation prevSelection, IEvaluation currSelection, IEvaluation altSelection, bool showXYZMeasurements)
        {
            IGeometric geomOne = currSelection as IGeometric;
            IGeometric geomTwo = prevSelection as IGeometric;
            LinePlaneAngleDerivedValue derived = LinePlaneAngleDerivedValue.Create(geomOne, geomTwo, null, null, AxisId.X2);
            if (derived != null)
            {
                MeasureValue axisName = new MeasureValue() { Children = new List<MeasureValue>(), Context = currSelection.Context, Value = derived };

                // The entry is added before its children are filled in. The children still show
                // because Children holds a reference to one list that every copy of the struct
                // shares.
                derivedValues.Add(axisName);

                ICoordinateSystem coordinateSystem;
                IFrame frame;
                IPlane plane;
                ILine line;
                if (TryGetReferenceGeometry(altSelection, showXYZMeasurements, out coordinateSystem, out frame, out plane, out line))
                {
                    // TryGetReferenceGeometry sets a frame only for a coordinate system, or for
                    // the world frame when ShowXYZ is on. A plane or line reference therefore
                    // gives no axis components.
                    if (frame != null)
                    {
                        double? angleX = LinePlaneAngleDerivedValue.Create(geomOne, geomTwo, coordinateSystem, frame, AxisId.X2).GetValue(currSelection.Context);
                        double? angleY = LinePlaneAngleDerivedValue.Create(geomOne, geomTwo, coordinateSystem, frame, AxisId.Y2).GetValue(currSelection.Context);
                        double? angleZ = LinePlaneAngleDerivedValue.Create(geomOne, geomTwo, coordinateSystem, frame, AxisId.Z2).GetValue(currSelection.Context);
                        if (angleX.HasValue)
                        {
                            axisName.Children.Add(new MeasureValue() { Context = currSelection.Context, Value = new DummyDerivedValue<double>(Properties.Resources.MeasureAngleX, angleX.Value, Numeric.AngleValueInfo.Instance, DerivedValueType.ANGLE_X) });
                        }
                        if (angleY.HasValue)
                        {
                            axisName.Children.Add(new MeasureValue() { Context = currSelection.Context, Value = new DummyDerivedValue<double>(Properties.Resources.MeasureAngleY, angleY.Value, Numeric.AngleValueInfo.Instance, DerivedValueType.ANGLE_Y) });
                        }
                        if (angleZ.HasValue)
                        {
                            axisName.Children.Add(new MeasureValue() { Context = currSelection.Context, Value = new DummyDerivedValue<double>(Properties.Resources.MeasureAngleZ, angleZ.Value, Numeric.AngleValueInfo.Instance, DerivedValueType.ANGLE_Z) });
                        }
                    }
                }
            }
            IGeometric firstSelection = currSelection as IGeometric;
            IGeometric secondSelection = prevSelection as IGeometric;
            if (firstSelection == null || secondSelection == null)
            {
                return;
            }

            IGeometry first, second;
            if (!firstSelection.TryGetGeometry(out first) || !secondSelection.TryGetGeometry(out second))
            {
                return;
            }

            MeasureValue angle = new MeasureValue();
            MeasureValue projectedAngle = new MeasureValue();

            bool planar;
            IList<OblaLio.Collections.Pair<double, double>> angles;
            ICollection<ISurfaceCurveIntPoint> intersections;
            // Each element of angles pairs the angle to the surface normal (First) with the angle
            // to the surface (Second).
            if (DimensionHelper.TryGetAngleBetweenCurveAndSurface(currSelection as IGeometric, prevSelection as IGeometric, out planar, out angles, out intersections))
            {
                foreach (var a in angles)
                {
                    angle.Value = new DummyDerivedValue<double>(Properties.Resources.AngleToSurfaceNormal,
                                                a.First, AngleValueInfoWithSuffix.Instance);

                    projectedAngle.Value = new DummyDerivedValue<double>(Properties.Resources.AngleToSurface,
                                                a.Second, AngleValueInfoWithSuffix.Instance);

                    ProcessText(angle.Value, currSelection.Context);
                    ProcessText(projectedAngle.Value, currSelection.Context);

                    (angle.Value as DummyDerivedValue<double>).type = DerivedValueType.ANGLE_TO_SURFACENORMAL;
                    (projectedAngle.Value as DummyDerivedValue<double>).type = DerivedValueType.ANGLE;
                }

                foreach (var i in intersections)
                {
                    ProcessText(i);
                }
            }
        }

        #endregion

        #region Watch Accuracy

        /// <summary>
        /// Lines and circles are skipped, and so are subdivision edges, including transformed edges
        /// whose master is one. Other curves report a single curvature when the minimum and maximum
        /// agree within EPS; otherwise they report the minimum with its location and, when found,
        /// the maximum.
        /// </summary>
        private static void TryEdgeCurvature(IEvaluation selectedObject)
        {
            ITrimmedCurve curve = MeasureHelper.GetTrimmedCurve(selectedObject);
            if (curve == null || curve.IsGeometry<ILine>() || curve.IsGeometry<ICircle>())
            {
                return;
            }

            // Curvature is not reported for subdivision edges
            INominalEdge nomEdge = selectedObject as INominalEdge;
            if (nomEdge != null)
            {
                TransformedEdge transformedEdge = nomEdge.ModelerEdge as TransformedEdge;
                if (nomEdge.ModelerEdge is ISubDivEdge || (transformedEdge != null && transformedEdge.Master is ISubDivEdge))
                {
                    return;
                }
            }

            double minCurvature;
            Point3D? minCurvatureLocation;

            MeasureValue maxCurvature = new MeasureValue();
            MeasureValue minCurve = new MeasureValue();

            double? maxValue = null;

            // Find maximum of curvatures
            double maxLoc;
            if (curve.TryFindMaximumCurvature(out maxLoc))
            {
                ICurveEvaluation maxPoint = curve.Evaluate(maxLoc);
                if (maxPoint != null)
                {
                    maxValue = maxPoint.Curvature;
                    maxCurvature.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureMaxCurvature,
                                                            maxPoint.Curvature, InverseLengthValueInfo.Instance, DerivedValueType.MAXCURVATURE);
                    maxCurvature.MaxCurvatureLocation = new Point3D(maxPoint.Point.X, maxPoint.Point.Y, maxPoint.Point.Z);
                }
            }
            MeasureHelper.FindMinCurvature(selectedObject, out minCurvature, out minCurvatureLocation);

            // The single-value entry is named after the curve type, or uses the edge label for
            // plain edges. It gets no location, so no sphere is drawn for it.
            if (maxValue.HasValue && Accuracy.WithinTolerance(minCurvature, maxValue.Value, EPS))
            {
                MeasureObjectType type = MeasureHelper.GetCurveType(selectedObject);
                string measurmentName = type != MeasureObjectType.Edge
                  ? MeasureHelper.MeasureObjectTypeToString(type) + " " + Properties.Resources.MeasureCurvature
                  : Properties.Resources.MeasureEdgeCurvature;

                minCurve.Value = new DummyDerivedValue<double>(measurmentName, minCurvature, InverseLengthValueInfo.Instance,
                                     DerivedValueType.MINCURVATURE);
                minCurve.MinCurvatureLocation = null;
                derivedValues.Add(minCurve);
            }
            else
            {
                minCurve.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureMinCurvature,
                                                minCurvature, InverseLengthValueInfo.Instance, DerivedValueType.MINCURVATURE);
                minCurve.MinCurvatureLocation = minCurvatureLocation;
                derivedValues.Add(minCurve);

                if (maxValue.HasValue)
                {
                    derivedValues.Add(maxCurvature);
                }
            }
        }
        #endregion

        #region Extents and Perimeters

        /// <summary>
        /// The extent is the absolute projection onto the direction of the gap between the extreme
        /// points in that direction and in its opposite. For example, along X, max (10,2,0) and min
        /// (-3,5,1) give 13.
        /// </summary>
        private static bool TryGetBodyExtent(Direction dir, IEnumerable<INominalBody> items, out double extent)
        {
            extent = 0;
            Point3D max;
            if (!items.TryGetExtremePoint(dir, Direction.Zero, Direction.Zero, ModelerBehavior.General, out max))
            {
                return false;
            }

            Point3D min;
            if (!items.TryGetExtremePoint(-dir, Direction.Zero, Direction.Zero, ModelerBehavior.General, out min))
            {
                return false;
            }

            extent = Math.Abs((max - min).GetProjection(dir));
            return true;
        }

        /// <summary>
        /// Reports overall X, Y and Z extents of the selected bodies. Bodies in different contexts
        /// produce nothing. A selected coordinate system replaces the world axes, and a failing
        /// axis stops the rest, so X may be reported while Y and Z are not.
        /// </summary>
        private static void TryOverallBodyExtrema(IEnumerable<IEvaluation> selectedObjects)
        {
            var bodies = new HashSet<INominalBody>(selectedObjects.OfType<INominalBody>());
            if (bodies.Count == 0)
            {
                return;
            }
            IEvalContext context = null;
            foreach (var body in bodies)
            {
                if (context == null)
                {
                    context = body.Context;
                }
                else
                {
                    if (context != body.Context)
                    {
                        return;
                    }
                }
            }

            Direction xTmp = Direction.DirX;
            Direction yTmp = Direction.DirY;
            Direction zTmp = Direction.DirZ;

            var coordinateSystemSelection =
                new HashSet<ICoordinateSystem>(selectedObjects.OfType<ICoordinateSystem>());
            if (coordinateSystemSelection.Count > 0)
            {
                xTmp = coordinateSystemSelection.First().DirX;
                yTmp = coordinateSystemSelection.First().DirY;
                zTmp = coordinateSystemSelection.First().DirZ;
            }

            MeasureValue overallX = new MeasureValue();
            MeasureValue overallY = new MeasureValue();
            MeasureValue overallZ = new MeasureValue();

            double extent;
            if (!TryGetBodyExtent(xTmp, bodies, out extent))
            {
                return;
            }
            overallX.Value = new DummyDerivedValue<double>(Properties.Resources.XOverall, extent, LengthValueInfo.Instance, DerivedValueType.OVERALLX);
            ProcessText(overallX.Value, context);

            if (!TryGetBodyExtent(yTmp, bodies, out extent))
            {
                return;
            }
            overallY.Value = new DummyDerivedValue<double>(Properties.Resources.YOverall, extent, LengthValueInfo.Instance, DerivedValueType.OVERALLY);
            ProcessText(overallY.Value, context);

            if (!TryGetBodyExtent(zTmp, bodies, out extent))
            {
                return;
            }
            overallZ.Value = new DummyDerivedValue<double>(Properties.Resources.ZOverall, extent, LengthValueInfo.Instance, DerivedValueType.OVERALLZ);
            ProcessText(overallZ.Value, context);
        }

        /// <summary>
        /// Sums the lengths of the boundary edges of the selected faces. Seams and edges whose
        /// faces are all selected are left out, so for two selected faces that share an edge, only
        /// the outer edges are counted.
        /// </summary>
        private static void TryOverallFacePerimeter(IEnumerable<IEvaluation> selectedObjects)
        {
            HashSet<IDesignFace> faces = new HashSet<IDesignFace>(selectedObjects.OfType<IDesignFace>());
            if (faces.Count == 0)
            {
                return;
            }

            List<IEvaluation> perimeterEdges = new List<IEvaluation>();
            var allLoopsOfFaces = faces.SelectMany(f => f.Edges);
            HashSet<IDesignEdge> allEdges = new HashSet<IDesignEdge>(allLoopsOfFaces);
            foreach (IDesignEdge edge in allEdges)
            {
                if (edge is null || edge.ModelerEdge.IsSeam)
                {
                    continue;
                }
                if (edge.Faces.Count <= 1 || !edge.Faces.All(faces.Contains))
                {
                    perimeterEdges.Add(edge);
                }
            }

            TryDerivedAggregateValue(perimeterEdges, CurveLengthDerivedValue.Create);
        }

        /// <summary>
        /// Shared by every instance and cleared at the start of each ComputeDerivedValues, so it
        /// always holds the points from the most recent computation.
        /// </summary>
        private static readonly List<Measurement> displayTuples = new List<Measurement>();

        /// <summary>
        /// Shared by every instance and refilled by each ComputeDerivedValues. DerivedValuesList
        /// exposes this same list to callers.
        /// </summary>
        private static readonly List<MeasureValue> derivedValues = new List<MeasureValue>();

        /// <summary>
        /// One measurement row. Children holds nested rows, LineSegment and Color are drawn by
        /// DrawMeasurement, and the curvature locations are drawn as spheres by DrawPoint.
        /// </summary>
        public struct MeasureValue
        {
            public IDerivedValue Value;
            public IEvalContext Context;
            public List<MeasureValue> Children;
            public LineSegment LineSegment;
            public Color Color;
            public Point3D? MaxCurvatureLocation;
            public Point3D? MinCurvatureLocation;
        }

        public static IList<MeasureValue> DerivedValuesList { get { return derivedValues; } }
        #endregion

        #region ISelectionPostFilter Members

        /// <summary>
        /// Null targets are accepted and pattern members are rejected. While measuring targets,
        /// everything else passes. While picking the reference, only what TryGetReferenceGeometry
        /// accepts passes, which is any object once ShowXYZ is on, because the world frame is then
        /// the fallback.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return true;
            }

            if (target is IPatternMember)
            {
                return false;
            }

            if (!Window.NextSelectionAlt)
            {
                return true;
            }

            Geometry.IFrame origin;
            Geometry.IPlane plane;
            Geometry.ILine line;
            ICoordinateSystem coordinateSystem;
            return TryGetReferenceGeometry(target, ShowXYZMeasurements, out coordinateSystem, out origin, out plane, out line);
        }
        #endregion

        #region ICustomSelection Members
        /// <summary>
        /// Area selection is explicitly allowed; every other selection type gets null.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.AreaSelect:
                    return true;
                default:
                    return null;
            }
        }
        #endregion

        #endregion
        #region Tool Helper Methods

        /// <summary>
        /// Runs the single-object converters, skipping those that do not fit the curve's closure,
        /// then measures a straight segment between its end points, then adds dihedral angle and
        /// curvature. The closure is known only for segments with a trimmed curve; otherwise no
        /// converter is skipped.
        /// </summary>
        private static void TrySingleMeasurements(IEvaluation modelSpaceSelection, IEvaluation altSelection, bool showXYZMeasurements)
        {
            ISegment segment = modelSpaceSelection as ISegment;
            ITrimmedCurve curve = null;
            bool? isPeriodic = null;
            if (segment != null && segment.TryGetTrimmedCurve(out curve))
            {
                isPeriodic = TrimmedCurve.IsPeriodic(curve);
            }

            foreach (Func<IEvaluation, IDerivedValue<double>> converter in DerivedValueHelper.SingleObjectValues)
            {
                // Diameters only apply to closed curves, radii and arc angles only to open ones
                if (converter == new Func<IEvaluation, IDerivedValue<double>>(CircleDiameterDerivedValue.Create) && isPeriodic == false)
                {
                    continue;
                }
                if (converter == new Func<IEvaluation, IDerivedValue<double>>(ArcRadiusDerivedValue.Create) && isPeriodic == true)
                {
                    continue;
                }
                if (converter == new Func<IEvaluation, IDerivedValue<double>>(ArcAngleDerivedValue.Create) && isPeriodic == true)
                {
                    continue;
                }

                TryDerivedSingleValue(modelSpaceSelection, converter);
            }

            // A straight segment is also measured between its end points
            if (curve != null && curve.IsGeometry<ILine>())
            {
                ICollection<ISegmentPoint> endPoints = segment.GetEndPoints();
                // End points are measured against each other only when a reference is selected or
                // ShowXYZ is on, so that their component distances can be shown.
                if (endPoints.Count == 2 && (altSelection != null || showXYZMeasurements))
                {
                    TryDoubleMeasurements(endPoints.First(), endPoints.Last(), altSelection, showXYZMeasurements);
                }
            }

            // The dihedral check runs on the master of an occurrence, because TryDihedralAngle
            // needs an IDesignEdge.
            TryDihedralAngle(Occurrence.GetMaster(modelSpaceSelection));
            TryEdgeCurvature(modelSpaceSelection);
        }

        /// <summary>
        /// The order of the calls sets the display order: distance, then line/plane distances, then
        /// angles, then offsets.
        /// </summary>
        private static void TryDoubleMeasurements(IEvaluation firstSelection, IEvaluation secondSelection, IEvaluation altSelection, bool showXYZMeasurements)
        {
            TryMeasureDistanceWithReferenceGeometry(firstSelection, secondSelection, altSelection, showXYZMeasurements);
            TryLinePlaneDistance(firstSelection, secondSelection);
            TryObjectsAngle(firstSelection, secondSelection, altSelection, showXYZMeasurements);
            TryOffsetDistance(firstSelection, secondSelection);
        }

        /// <summary>
        /// The array is returned as it is when it holds no custom objects. Otherwise each custom
        /// object is replaced by its extracted curve when it has one.
        /// </summary>
        private static IEvaluation[] ExtractCurvesFromCustomObjects(IEvaluation[] evals)
        {
            if (!evals.OfType<ICustomObject>().Any() && !evals.OfType<IImplicitCustomObject>().Any())
            {
                return evals;
            }

            return evals.Select(eval =>
            {
                IEvaluation curve = ExtractCurveFromCustomObject(eval);
                return curve ?? eval;
            }).ToArray();
        }

        /// <summary>
        /// An implicit custom object first offers its own measurement reference and falls back to
        /// its rendered curves. The curve found is wrapped in a sketch curve under the object's
        /// part, and null means nothing could be extracted.
        /// </summary>
        private static ISketchCurve ExtractCurveFromCustomObject(IEvaluation eval)
        {
            ITrimmedCurve curve = null;
            ICustomObject customObject = eval as ICustomObject;
            if (customObject != null)
            {
                curve = CollectionHelper.SingleMemberOrDefault(MeasureCustomObjectHelper.GetCurvesFromRendering(customObject));
            }

            IImplicitCustomObject implicitObject = eval as IImplicitCustomObject;
            if (implicitObject != null && !implicitObject.TryGetMeasurementReference(out curve))
            {
                curve = CollectionHelper.SingleMemberOrDefault(MeasureCustomObjectHelper.GetCurvesFromRendering(implicitObject));
            }

            if (curve == null)
            {
                return null;
            }

            return new CustomObjectSketchCurve(eval.GetParent<IPart>(), curve);
        }

        /// <summary>
        /// Resolves, in order: face, body with a form, segment with a trimmed curve, then
        /// NominalBoundedSpatialHelper. Null and deleted evaluations give null.
        /// </summary>
        private static OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan GetBoundedSpatialWithExtremePointsAndSpan(IEvaluation evaluation)
        {
            if (evaluation == null || evaluation.IsDeleted)
            {
                return null;
            }

            INominalFace nomFace = evaluation as INominalFace;
            if (nomFace != null)
            {
                return nomFace.ModelerFace;
            }

            INominalBody nomBody = evaluation as INominalBody;
            if (nomBody != null && nomBody.Form != null)
            {
                return nomBody.Form.Body;
            }

            ISegment segment = evaluation as ISegment;
            ITrimmedCurve curve;
            if (segment != null && segment.TryGetTrimmedCurve(out curve))
            {
                return curve;
            }

            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            NominalBoundedSpatialHelper.TryGetBoundedSpatial(evaluation, out boundedSpatial);
            return boundedSpatial;
        }

        /// <summary>
        /// Two faces give a face offset when one can be computed, and the method returns in either
        /// case. Two circles with the same origin and parallel axes give the absolute difference of
        /// their radii, for example 5 and 3 give 2.
        /// </summary>
        private static void TryOffsetDistance(IEvaluation firstSelection, IEvaluation secondSelection)
        {
            INominalFace firstFace = firstSelection as INominalFace;
            INominalFace secondFace = secondSelection as INominalFace;
            MeasureValue measurement = new MeasureValue();
            if (firstFace != null && secondFace != null)
            {
                double offset;
                if (!FaceOffsets.TryGetOffsetValue(firstFace.ModelerFace, secondFace.ModelerFace, Accuracy.LengthAccuracy, out offset))
                {
                    return;
                }
                measurement.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureFaceOffset, Math.Abs(offset),
                    LengthValueInfoWithSuffix.Instance, DerivedValueType.FACEOFFSET);
                ProcessText(measurement.Value, firstFace.Context);
                return;
            }


            IGeometric g1 = firstSelection as IGeometric;
            IGeometric g2 = secondSelection as IGeometric;
            if (g1 != null && g2 != null)
            {
                ICircle circle1 = g1.GetGeometry<ICircle>();
                ICircle circle2 = g2.GetGeometry<ICircle>();
                if (circle1 != null && circle2 != null && circle1.Origin == circle2.Origin)
                {
                    if (circle1.Direction.IsParallelTo(circle2.Direction))
                    {
                        measurement.Value = new DummyDerivedValue<double>(Properties.Resources.MeasureCurveCurveOffset, Math.Abs(circle1.Radius - circle2.Radius),
                                            LengthValueInfoWithSuffix.Instance, DerivedValueType.CURVECURVEOFFSET);
                        ProcessText(measurement.Value, firstSelection.Context);
                    }
                }
            }
        }


        /// <summary>
        /// Chooses distance measurements by the types of the two objects. Axis and mesh pairs use a
        /// minimum distance between derived objects, other pairs fall back to a linear dimension,
        /// and an arc-cylinder maximum is added when it applies. Last, a minimum distance between
        /// the raw objects is added unless it matches one already reported.
        /// </summary>
        private static void TryMeasureDistanceWithReferenceGeometry(IEvaluation first, IEvaluation second, IEvaluation altSelection, bool showXYZMeasurements)
        {
            ICoordinateSystem coordinateSystem;
            IFrame frame;
            IPlane plane;
            ILine line;
            TryGetReferenceGeometry(altSelection, showXYZMeasurements, out coordinateSystem, out frame, out plane, out line);
            Point3D? startPoint = null;
            Point3D? endPoint = null;
            IDerivedValue<double> newValue = null;
            Point3D? point1 = null;
            Point3D? point2 = null;
            IDerivedValue<double> newValue2 = null;

            IGeometric first1 = first as IGeometric;
            IGeometric second1 = second as IGeometric;
            if (first1 != null && second1 != null)
            {
                IBoundedGeometric firstBoundedGeometric = first1 as IBoundedGeometric;
                IBoundedGeometric secondBoundedGeometric = second1 as IBoundedGeometric;
                AxisOfGeometric firstAxisOfGeomtric = AxisOfGeometric.TryCreate(first1);
                AxisOfGeometric secondAxisofGeomtric = AxisOfGeometric.TryCreate(second1);
                PlaneOfGeometric firstPlaneOfGeometry = PlaneOfGeometric.TryCreate(first1);
                PlaneOfGeometric secondPlaneOfGeomtry = PlaneOfGeometric.TryCreate(second1);

                FreeLineSegment firstMeshAxis = null;
                FreePoint firstMeshVertex = null;
                IMeshPoint firstMeshPoint = first1 as IMeshPoint;
                if (firstMeshPoint != null)
                {
                    TryMakeDerivedObjectForMeshPoint(firstMeshPoint, out firstMeshAxis, out firstMeshVertex);
                }

                FreeLineSegment secondMeshAxis = null;
                FreePoint secondMeshVertex = null;
                IMeshPoint secondMeshPoint = second1 as IMeshPoint;
                if (secondMeshPoint != null)
                {
                    TryMakeDerivedObjectForMeshPoint(secondMeshPoint, out secondMeshAxis, out secondMeshVertex);
                }

                IDerivedObject derivedObject1 = null;
                IDerivedObject derivedObject2 = null;
                // The first matching branch wins. Two axes count only when neither object also has
                // a plane, otherwise an axis is paired with the other object's bounds or mesh
                // element, and mesh axes and vertices are paired with whatever the other side
                // offers.
                if (firstAxisOfGeomtric != null && secondAxisofGeomtric != null && firstPlaneOfGeometry == null && secondPlaneOfGeomtry == null)
                {
                    derivedObject1 = firstAxisOfGeomtric;
                    derivedObject2 = secondAxisofGeomtric;
                }
                else if (firstAxisOfGeomtric != null && secondBoundedGeometric != null)
                {
                    derivedObject1 = firstAxisOfGeomtric;
                    derivedObject2 = new BoundedSpatialOfGeometric(secondBoundedGeometric);
                }
                else if (secondAxisofGeomtric != null && firstBoundedGeometric != null)
                {
                    derivedObject1 = new BoundedSpatialOfGeometric(firstBoundedGeometric);
                    derivedObject2 = secondAxisofGeomtric;
                }
                else if (firstMeshAxis != null && secondMeshAxis != null)
                {
                    derivedObject1 = firstMeshAxis;
                    derivedObject2 = secondMeshAxis;
                }
                else if (firstAxisOfGeomtric != null && secondMeshAxis != null)
                {
                    derivedObject1 = firstAxisOfGeomtric;
                    derivedObject2 = secondMeshAxis;
                }
                else if (secondAxisofGeomtric != null && firstMeshAxis != null)
                {
                    derivedObject1 = firstMeshAxis;
                    derivedObject2 = secondAxisofGeomtric;
                }
                else if (firstMeshAxis != null && secondBoundedGeometric != null)
                {
                    derivedObject1 = firstMeshAxis;
                    derivedObject2 = new BoundedSpatialOfGeometric(secondBoundedGeometric);
                }
                else if (secondMeshAxis != null && firstBoundedGeometric != null)
                {
                    derivedObject1 = new BoundedSpatialOfGeometric(firstBoundedGeometric);
                    derivedObject2 = secondMeshAxis;
                }
                else if (firstAxisOfGeomtric != null && secondMeshVertex != null)
                {
                    derivedObject1 = firstAxisOfGeomtric;
                    derivedObject2 = secondMeshVertex;
                }
                else if (secondAxisofGeomtric != null && firstMeshVertex != null)
                {
                    derivedObject1 = firstMeshVertex;
                    derivedObject2 = secondAxisofGeomtric;
                }
                else if (firstMeshAxis != null && secondMeshVertex != null)
                {
                    derivedObject1 = firstMeshAxis;
                    derivedObject2 = secondMeshVertex;
                }
                else if (firstMeshVertex != null && secondMeshAxis != null)
                {
                    derivedObject1 = firstMeshVertex;
                    derivedObject2 = secondMeshAxis;
                }

                MaxArcCylinderPlanarDistanceDerivedValue derivedValueArcCylinder;

                // When a mesh axis is involved, the linear dimension end points are measured with
                // newValue2, which is still null here, so MeasurePointsWithReferenceGeometry
                // builds its default distance entry.
                if (firstMeshAxis != null || secondMeshAxis != null )
                {
                    ILinearDimensionDisplay dimensions2 = LinearDimension3DData.Invalid;
                    List<Direction> limits2;
                    if(GetDistanceLinearDimensionData(first, second, out dimensions2, out limits2))
                    {
                        point1 = dimensions2.MeasurementStartPoint;
                        point2 = dimensions2.MeasurementEndPoint;
                    }
                }
                if (point1.HasValue)
                {
                    MeasurePointsWithReferenceGeometry(first.Context, newValue2, point1.Value, point2.Value, frame, plane, line);
                }

                // try min instead;
                if (derivedObject1 != null && derivedObject2 != null)
                {
                    MinDistanceBetweenObjectsDerivedValue derived = MinDistanceBetweenObjectsDerivedValue.Create(derivedObject1, derivedObject2);
                    if (derived != null)
                    {
                        Tuple<double, Point3D, Point3D> result = derived.GetValueWithPoints(first.Context);
                        if(result != null)
                        {
                            newValue = derived;
                            startPoint = result.Item2;
                            endPoint = result.Item3;
                        }
                    }
                }

                // Use the stock default measure algorithms when special cases don't apply
                if(newValue == null && firstMeshAxis == null && secondMeshAxis == null)
                {
                    ILinearDimensionDisplay dimensions = LinearDimension3DData.Invalid;
                    List<Direction> limits;
                    if(GetDistanceLinearDimensionData(first, second, out dimensions, out limits))
                    {
                        double distance = dimensions.Geometry.Value;
                        var measureFirstObjectType = MeasureHelper.GetCurveType(first);
                        var measureSecondObjectType = MeasureHelper.GetCurveType(second);
                        if (measureFirstObjectType == MeasureObjectType.Arc && measureSecondObjectType == MeasureObjectType.Arc)
                        {
                            newValue = new DummyDerivedValue<double>(Properties.Resources.MeasureArcToArcDistance, distance, LengthValueInfoWithSuffix.Instance);
                        }
                        startPoint = dimensions.MeasurementStartPoint;
                        endPoint = dimensions.MeasurementEndPoint;
                    }
                }
                if(startPoint.HasValue)
                {
                    MeasurePointsWithReferenceGeometry(first.Context, newValue, startPoint.Value, endPoint.Value, frame, plane, line);
                }

                derivedValueArcCylinder = MaxArcCylinderPlanarDistanceDerivedValue.Create(first, second);
                if(derivedValueArcCylinder != null)
                {
                    Tuple<double, Point3D, Point3D> result = derivedValueArcCylinder.GetValueWithPoints(first.Context);
                    if(result != null)
                    {
                        MeasurePointsWithReferenceGeometry(first.Context, derivedValueArcCylinder, result.Item2, result.Item3, frame, plane, line);
                    }
                }

            }

            // This step runs in the model partition. The derived objects are disposed right after
            // the points are read, whether or not a result was found.
            using (new SetPartition(Partition.Model))
            {
                // minimum distance patch measurement
                MinDistanceBetweenObjectsDerivedValue derivedValue = MinDistanceBetweenObjectsDerivedValue.Create(first, second);
                if (derivedValue != null && !derivedValue.Equivalent(newValue))
                {
                    Tuple<double, Point3D, Point3D> result = derivedValue.GetValueWithPoints(first.Context);
                    (derivedValue.First as IDisposable)?.Dispose();
                    (derivedValue.Second as IDisposable)?.Dispose();
                    if (result != null)
                    {
                        MeasurePointsWithReferenceGeometry(first.Context, derivedValue, result.Item2, result.Item3,
                            frame, plane, line);
                    }
                }
            }
        }


        /// <summary>
        /// Measures from the single selection point, or else from the preselection point, to the
        /// reference. The point is moved into model space through its view, and the reference gives
        /// the coordinate system origin or the projection onto a plane or line. Without a reference
        /// nothing is measured, even with ShowXYZ on.
        /// </summary>
        static void TryMeasureToSelectionPoint(IEvaluation altSelection, IInteractionContext context, bool showXYZMeasurements)
        {
            SelectionPoint? storedPoint = null;
            if (context.SelectionPoints.Count == 1)
            {
                storedPoint = context.SelectionPoints.GetFirstMember();
            }
            if (storedPoint == null)
            {
                if (context.PreselectionPoint.Target is object)
                {
                    storedPoint = context.PreselectionPoint;
                }
            }
            if (storedPoint == null)
            {
                return;
            }

            var view = DrawingViewHelper.TryGetView(storedPoint.Value.Target);
            var firstPoint = storedPoint.Value.RefinedPoint;
            if (firstPoint != null && view != null)
            {
                firstPoint = view.TransformToModel * firstPoint.Value;
            }

            if (altSelection is null || !firstPoint.HasValue)
            {
                return;
            }

            ICoordinateSystem coordinateSystem;
            IPlane plane;
            ILine line;
            IFrame frame;
            TryGetReferenceGeometry(altSelection, showXYZMeasurements, out coordinateSystem, out frame, out plane, out line);
            Point3D? secondPoint = null;
            if (coordinateSystem != null)
            {
                secondPoint = coordinateSystem.Origin;
            }
            else if (plane != null)
            {
                secondPoint = plane.ProjectPoint(firstPoint.Value).Point;
            }

            else if (line != null)
            {
                secondPoint = line.ProjectPoint(firstPoint.Value).Point;
            }

            if (!secondPoint.HasValue)
            {
                return;
            }

            MeasurePointsWithReferenceGeometry(altSelection.Context, null, firstPoint.Value, secondPoint.Value, frame, plane, line);
        }

        #region Dependant Measurements
        /// <summary>
        /// Adds a distance entry from startPoint to endPoint, either primaryValue or a default
        /// distance, with component children. A plane or line gives an in-plane and a normal
        /// component, and a frame gives signed deltas along its axes. A plane or line is used in
        /// preference to the frame.
        /// </summary>
        private static void MeasurePointsWithReferenceGeometry(IEvalContext context, IDerivedValue<double> primaryValue, Point3D startPoint, Point3D endPoint, IFrame origin, IPlane plane, ILine line)
        {
            Vector measured = (startPoint - endPoint);
            double value = measured.Magnitude;

            MeasureValue axisName = new MeasureValue()
            {
                Children = new List<MeasureValue>(),
                Context = context,
                Value = primaryValue ?? new DummyDerivedValue<double>(Properties.Resources.MeasureObjectToObjectDistance, value,
                    LengthValueInfoWithSuffix.Instance, DerivedValueType.OBJECTOBJECTDISTANCE),
                LineSegment = LineSegment.Create(startPoint, endPoint),
                Color = Color.DarkTurquoise
            };
            DummyDerivedValue<double> dummyValue = axisName.Value as DummyDerivedValue<double>;
            if (dummyValue != null)
            {
                dummyValue.type = DerivedValueType.OBJECTOBJECTDISTANCE;
            }

            DerivedValueType dvtParallelRefDistance = DerivedValueType.PARALLEL_REF_DISTANCE;
            DerivedValueType dvtPerpendicularRefDistance = DerivedValueType.PERPENDICULAR_REF_DISTANCE;
            List<DerivedValueType> dvtRefOriginCoordinateValues = new List<DerivedValueType>()
            {
                DerivedValueType.X_REF_DISTANCE,
                DerivedValueType.Y_REF_DISTANCE,
                DerivedValueType.Z_REF_DISTANCE,
            };
            // The value types of the child entries depend on the kind of distance, so sphere,
            // plane and arc-cylinder measurements record their own types.
            MinDistanceBetweenObjectsDerivedValue derivedValue = axisName.Value as MinDistanceBetweenObjectsDerivedValue;
            if (derivedValue != null)
            {
                switch (MinDistanceBetweenObjectsDerivedValue.GetMinDistanceMeasurementType(derivedValue))
                {
                    case MinDistanceBetweenObjectsDerivedValue.MinDistanceMeasurement.BEWTEEN_REF_SPHERE_CENTERS:
                        dvtParallelRefDistance = DerivedValueType.REF_CENTER_SPHERE_DISTANCE_X;
                        dvtPerpendicularRefDistance = DerivedValueType.REF_CENTER_SPHERE_DISTANCE_Y;
                        dvtRefOriginCoordinateValues[0] = DerivedValueType.REF_CENTER_SPHERE_DISTANCE_DELTAX;
                        dvtRefOriginCoordinateValues[1] = DerivedValueType.REF_CENTER_SPHERE_DISTANCE_DELTAY;
                        dvtRefOriginCoordinateValues[2] = DerivedValueType.REF_CENTER_SPHERE_DISTANCE_DELTAZ;
                        break;
                    case MinDistanceBetweenObjectsDerivedValue.MinDistanceMeasurement.BEWTEEN_REF_PLANE_AND_SPHERE:
                        dvtParallelRefDistance = DerivedValueType.REF_PLANE_SPHERE_DISTANCE_X;
                        dvtPerpendicularRefDistance = DerivedValueType.REF_PLANE_SPHERE_DISTANCE_Y;
                        dvtRefOriginCoordinateValues[0] = DerivedValueType.REF_PLANE_SPHERE_DISTANCE_DELTAX;
                        dvtRefOriginCoordinateValues[1] = DerivedValueType.REF_PLANE_SPHERE_DISTANCE_DELTAY;
                        dvtRefOriginCoordinateValues[2] = DerivedValueType.REF_PLANE_SPHERE_DISTANCE_DELTAZ;
                        break;
                    case MinDistanceBetweenObjectsDerivedValue.MinDistanceMeasurement.BEWTEEN_REF_PLANE_AND_CENTER:
                        dvtParallelRefDistance = DerivedValueType.REF_PLANE_CENTER_DISTANCE_X;
                        dvtPerpendicularRefDistance = DerivedValueType.REF_PLANE_CENTER_DISTANCE_Y;
                        dvtRefOriginCoordinateValues[0] = DerivedValueType.REF_PLANE_CENTER_DISTANCE_DELTAX;
                        dvtRefOriginCoordinateValues[1] = DerivedValueType.REF_PLANE_CENTER_DISTANCE_DELTAY;
                        dvtRefOriginCoordinateValues[2] = DerivedValueType.REF_PLANE_CENTER_DISTANCE_DELTAZ;
                        break;
                }
            }
            if (axisName.Value is MaxArcCylinderPlanarDistanceDerivedValue)
            {
                dvtParallelRefDistance = DerivedValueType.ARCCYLINDER_REF_PARALLEL_DISTANCE;
                dvtPerpendicularRefDistance = DerivedValueType.ARCCYLINDER_REF_NORMAL_DISTANCE;
                dvtRefOriginCoordinateValues[0] = DerivedValueType.ARCCYLINDER_REF_PARALLEL_DELTA_X;
                dvtRefOriginCoordinateValues[1] = DerivedValueType.ARCCYLINDER_REF_PARALLEL_DELTA_Y;
                dvtRefOriginCoordinateValues[2] = DerivedValueType.ARCCYLINDER_REF_PERPENDICULAR_DELTA_X;
            }
            if (plane != null || line != null)
            {
                if (plane == null)
                {
                    // A line becomes the plane through its origin normal to its direction, so the
                    // normal component runs along the line.
                    plane = new Plane(line.Origin, line.Direction);
                }

                // Get start and end point in the reference plane
                Point3D first = plane.ProjectPoint(startPoint).Point;
                Point3D second = plane.ProjectPoint(endPoint).Point;
                measured = first - second;

                double deltaNormal = measured.Magnitude;

                // Project vector between extremes onto normal to obtain projection measure
                double refDistance = Vector.Dot(plane.DirZ, (startPoint - endPoint));

                Point3D pt1 = startPoint;
                Point3D pt2 = pt1 + (second - first);
                Point3D pt3 = pt2 - refDistance * plane.DirZ;

                if (line == null)
                {
                    // Measuring "Normal" to Plane
                    axisName.Children.Add(new MeasureValue
                    {
                        Context = context,
                        Value = new DummyDerivedValue<double>(Properties.Resources.MeasureParallelDistance, deltaNormal,
                            LengthValueInfoWithSuffix.Instance, dvtParallelRefDistance),
                        LineSegment = LineSegment.Create(pt1, pt2),
                        Color = Color.Purple
                    });
                    axisName.Children.Add(new MeasureValue
                    {
                        Context = context,
                        Value = new DummyDerivedValue<double>(Properties.Resources.MeasurePerpendicularDistance, Math.Abs(refDistance),
                            LengthValueInfoWithSuffix.Instance, dvtPerpendicularRefDistance),
                        LineSegment = LineSegment.Create(pt2, pt3),
                        Color = Color.Orange
                    });
                }
                // Measuring "Along" Axis
                else
                {
                    axisName.Children.Add(new MeasureValue
                    {
                        Context = context,
                        Value = new DummyDerivedValue<double>(Properties.Resources.MeasurePerpendicularDistance, deltaNormal,
                            LengthValueInfoWithSuffix.Instance, dvtPerpendicularRefDistance),
                        LineSegment = LineSegment.Create(pt1, pt2),
                        Color = Color.Purple
                    });
                    axisName.Children.Add(new MeasureValue
                    {
                        Context = context,
                        Value = new DummyDerivedValue<double>(Properties.Resources.MeasureParallelDistance, Math.Abs(refDistance),
                            LengthValueInfoWithSuffix.Instance, dvtParallelRefDistance),
                        LineSegment = LineSegment.Create(pt2, pt3),
                        Color = Color.Orange
                    });
                }
            }
            else if (origin != null)
            {
                // In the case of coordinate system, expect 3 values: deltax, deltay, deltaz
                Vector deltaValue = startPoint - endPoint;
                double deltaX = Vector.Dot(deltaValue, origin.DirX);
                double deltaY = Vector.Dot(deltaValue, origin.DirY);
                double deltaZ = Vector.Dot(deltaValue, origin.DirZ);

                Vector componentX = deltaX * origin.DirX;
                Vector componentY = deltaY * origin.DirY;
                Vector componentZ = deltaZ * origin.DirZ;

                Point3D s0 = startPoint;
                Point3D s1 = startPoint - componentX;
                Point3D s2 = startPoint - componentX - componentY;
                Point3D s3 = startPoint - componentX - componentY - componentZ;

                axisName.Children.Add(new MeasureValue
                {
                    Context = context,
                    Value = new DummyDerivedValue<double>(Properties.Resources.MeasureOriginDeltaX, deltaX,
                        LengthValueInfo.Instance, dvtRefOriginCoordinateValues[0]),
                    LineSegment = LineSegment.Create(s0, s1),
                    Color = Color.Red
                });
                axisName.Children.Add(new MeasureValue
                {
                    Context = context,
                    Value = new DummyDerivedValue<double>(Properties.Resources.MeasureOriginDeltaY, deltaY,
                        LengthValueInfo.Instance, dvtRefOriginCoordinateValues[1]),
                    LineSegment = LineSegment.Create(s1, s2),
                    Color = Color.Green
                });
                axisName.Children.Add(new MeasureValue
                {
                    Context = context,
                    Value = new DummyDerivedValue<double>(Properties.Resources.MeasureOriginDeltaZ, deltaZ,
                        LengthValueInfo.Instance, dvtRefOriginCoordinateValues[2]),
                    LineSegment = LineSegment.Create(s2, s3),
                    Color = Color.Blue
                });
            }
            derivedValues.Add(axisName);
        }

        /// <summary>
        /// A mesh edge code gives the segment between the matching vertex pair, and a vertex code
        /// gives that vertex as a point. Any other code leaves both outputs null and returns false.
        /// </summary>
        static bool TryMakeDerivedObjectForMeshPoint(IMeshPoint meshPoint, out FreeLineSegment meshAxis, out FreePoint meshVertex)
        {
            meshAxis = null;
            meshVertex = null;
            if (meshPoint.Code == MeshPointCode.MeshAxis01)
            {
                meshAxis = new FreeLineSegment(meshPoint.P0, meshPoint.P1);
                return true;
            }
            if (meshPoint.Code == MeshPointCode.MeshAxis12)
            {
                meshAxis = new FreeLineSegment(meshPoint.P1, meshPoint.P2);
                return true;
            }
            if (meshPoint.Code == MeshPointCode.MeshAxis20)
            {
                meshAxis = new FreeLineSegment(meshPoint.P2, meshPoint.P0);
                return true;
            }
            if (meshPoint.Code == MeshPointCode.Vertex0)
            {
                meshVertex = new FreePoint(meshPoint.P0);
                return true;
            }
            if (meshPoint.Code == MeshPointCode.Vertex1)
            {
                meshVertex = new FreePoint(meshPoint.P1);
                return true;
            }
            if (meshPoint.Code == MeshPointCode.Vertex2)
            {
                meshVertex = new FreePoint(meshPoint.P2);
                return true;
            }
            return false;
        }

        #endregion Dependent Measurements

        /// <summary>
        /// Reference priority: coordinate system (its frame), then plane, then line, then the world
        /// frame when ShowXYZ is on. Only one output is set besides the coordinate system, and
        /// false means there is no usable reference.
        /// </summary>
        private static bool TryGetReferenceGeometry(IEvaluation altSelection, bool showXYZMeasurements, out ICoordinateSystem coordinateSystem, out Geometry.IFrame origin,
                out Geometry.IPlane plane, out Geometry.ILine line)
        {
            origin = null;
            plane = null;
            line = null;
            coordinateSystem = altSelection as ICoordinateSystem;
            if (coordinateSystem != null)
            {
                origin = coordinateSystem.Frame;
                return true;
            }

            plane = PlaneFactory.GetPlaneFromObject(altSelection);
            if (plane != null)
            {
                return true;
            }

            line = LineFactory.GetLineFromObject(altSelection);
            if (line != null)
            {
                return true;
            }

            if (showXYZMeasurements)
            {
                origin = Geometry.Frame.World;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The highlight handle receives the selection, the intersection points and the current
        /// override units.
        /// </summary>
        void SetupTextRenderer(List<Measurement> measurements, IEvaluation[] selection)
        {
            this.highlightHandle = new MeasureHighlightHandle(this.Window, null, selection, measurements, Units);
            highlightHandle.IsEnabled = true;
        }

        /// <summary>
        /// Clears every MeasureToolTextBox from the window root and disables the highlight, so a
        /// later ProcessSelection starts from an empty display.
        /// </summary>
        void RemoveTextRenderer()
        {
            new UIObjectCollection<MeasureToolTextBox>(Window.RootUIObject).Clear();
            if (highlightHandle != null)
            {
                highlightHandle.IsEnabled = false;
                highlightHandle = null;
            }
        }

        /// <summary>
        /// The length is taken before the segment is moved into window space, so the label shows
        /// the model length in override units. Child segments that coincide with their parent are
        /// not drawn again.
        /// </summary>
        internal void DrawMeasurement(IGraphics render, MeasureTextField textField)
        {
            Matrix transform = (NativeContextHelper.GetNativeContext((IInteractionContext)Window.RootContext, CurrentContext.Selection) ?? CurrentContext).TransformToWindow;

            LineSegment segment = textField.LineSegment;
            if (segment != null)
            {
                double length = segment.Length;
                segment = segment.CreateTransformedCopy(transform);
                render.DrawLine(segment.GetPolyline(default(PolylineAccuracy)), -1.5f, textField.Color, false);
                render.DrawText(textField.LabelText + ": " + Numeric.Length.Format(length, Units, false),
                                segment.StartPoint + 0.5 * (segment.EndPoint - segment.StartPoint), Vector.Zero, Color.Empty);
            }

            DrawPoint(render, textField, textField.MaxCurvatureLocation, Color.IndianRed, transform);
            DrawPoint(render, textField, textField.MinCurvatureLocation, Color.DeepSkyBlue, transform);

            // draw child measurements that do not coincide with this one
            foreach (MeasureTextField child in textField.ChildFields)
            {
                if (child.LineSegment != null && (textField.LineSegment == null || !GeometryComparisonHelper.CoincidentForms(child.LineSegment, textField.LineSegment)))
                {
                    DrawMeasurement(render, child);
                }
            }
        }

        internal void DrawPoint(IGraphics render, MeasureTextField textField, Point3D? location, Color color, Matrix transform)
        {
            if (!location.HasValue)
            {
                return;
            }

            Point3D point = transform * location.Value;
            // The sphere radius is five pixels whatever the zoom, and the label is placed at the
            // point scaled by 1 plus a twentieth of the zoom.
            render.DrawSphere(point, render.PixelSize * 5, color, DepthBuffer.Enabled, false, false, false);
            render.DrawText(textField.LabelText + ": " + InverseLengthValueInfo.Instance.Format(textField.Value, Units),
                            point * (1 + render.Zoom / 20), Vector.Zero, Color.Empty);
        }

        #endregion

        #region Util for Measurmenets

        /// <summary>
        /// Records the highlighted field as a script. The field must be a MeasureTextField, because
        /// its DerivedValue and ValueInfo are read after an as cast.
        /// </summary>
        public static void ExecuteRecordScriptCommand(object sender, IInteractionWindow window)
        {
            UICommand command = sender as UICommand;
            if (command == null || !command.Enabled)
                return;

            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            if (textBox == null)
                return;

            var measurements = textBox.VisibleFields;
            int measurementInt = textBox.highlightedIndex;

            // Command Body
            MeasureTextField textField = measurements[measurementInt] as MeasureTextField;
            RecordScriptDerivedValue(window, textField.DerivedValue, textField.ValueInfo, textField.LabelText, command);
        }

        /// <summary>
        /// Builds a script command for one measured value. Recording is switched on for the call if
        /// it was off and switched off again at the end. The script goes to an advanced parameter
        /// tool when one is on the stack, and to the script recorder otherwise.
        /// </summary>
        public static void RecordScriptDerivedValue(IInteractionWindow window, IDerivedValue derivedObj, ValueInfo valueInfo,
                                                    string label, UICommand command)
        {
            // Precondition checks
            if (window == null) return;
            if (command == null || !command.Enabled)
                return;

            IRootContext rootContext = window.RootContext;

            ICollection<IEvaluation> selection = rootContext.Selection;
            ICollection<IEvaluation> secondarySelection = rootContext.SecondarySelection;

            ICollection<SelectionPoint> selectionPoints = rootContext.SelectionPoints;
            ICollection<SelectionPoint> secondarySelectionPoints = rootContext.SecondarySelectionPoints;
            if (!selection.Any() && !secondarySelection.Any())
                return;

            bool recordingDisabled = false;
            if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = true;
                recordingDisabled = true;
            }

            // Determine the derived type the hard way
            DerivedValueType? type = null;
            bool isMinMax = false;
            bool isVolume = ((InteractionWindow.ActiveWindow).ActiveTool as VolumeInterferenceTool) != null;
            object value = null;

            // Values of the three DummyDerivedValue kinds are recorded with their stored type and
            // with a value evaluated in the first selected object's context. For a string value,
            // its stored text is used instead.
            DummyDerivedValue<double> dd = derivedObj as DummyDerivedValue<double>;
            if (dd != null)
            {
                isMinMax = true;
                type = dd.type;
                value = dd.GetValue(selection.FirstOrDefault()?.Context);
            }
            DummyDerivedValue<Point3D> dp = derivedObj as DummyDerivedValue<Point3D>;
            if (dp != null)
            {
                isMinMax = true;
                type = dp.type;
                value = dp.GetValue(selection.FirstOrDefault()?.Context);
            }
            DummyDerivedValue<Pair<double, Direction>> da = derivedObj as DummyDerivedValue<Pair<double, Direction>>;
            if (da != null)
            {
                isMinMax = true;
                type = da.type;
                value = da.GetValue(selection.FirstOrDefault()?.Context);
            }

            StringDerivedValue ds = derivedObj as StringDerivedValue;
            bool isString = false;
            if (ds != null)
            {
                isString = true;
                type = ds.type;
                value = ds.value;
            }

            // Generate Command for Script Recording
            MeasureCommandInitializer initializer = new MeasureCommandInitializer(
                   selection,
                   secondarySelection,
                   selectionPoints,
                   secondarySelectionPoints,
                   command,
                   derivedObj,
                   valueInfo,
                   type,
                   isMinMax,
                   isVolume,
                   isString,
                   value
                   );

            // For example, a label "Length:" gives the resource text followed by " length", with
            // the label lowercased and every colon removed.
            initializer.Name = String.Format(Properties.Resources.Measure + " " + label.ToLower().Replace(":", ""), Array.Empty<object>());

            var advancedParameterTool = window.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool);
            if (advancedParameterTool != null)
            {
                using (new ParameterScriptLock(CurrentPartHelper.GetCurrentPart(window).Context.Document))
                {
                    string script;
                    new BackgroundScript("Parameter", ParameterScriptHelper.ParameterEnvironment).TryGenerateScript(initializer, false, out script);
                    (advancedParameterTool as IAdvancedParameterTool).MeasureScript = script;
                }
            }
            else
            {
                Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(initializer);
            }

            // In a feature-track environment, an empty command is also run under the initializer's
            // name.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                Session.Current.ExecuteCommand(initializer.Name ?? Properties.Resources.Measure, delegate { });
            }

            if (recordingDisabled)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;
            }
        }
        #endregion

        public IUnits Units
        {
            get
            {
                // The units are rebuilt on every get from the current precision settings and unit
                // override.
                return GetOverrideUnits(Window, LengthOverride, AngularOverride, this.UnitsOverride);
            }
        }

        // This is most useful for getting units while tool is inactive.

        public static IUnits GetOverrideUnits(IInteractionWindow window, int lengthOverride, int angularOverride, LengthType? lengthType)
        {
            // Null without a window or root context. The result starts as a local copy of the
            // document units; selected objects with an extreme length scale can replace it with
            // their own units, and a differing length type override swaps it for defaults of that
            // type.
            if (window == null || window.RootContext == null)
            {
                return null;
            }

            Units units = ((IHasUnits)window.RootContext).Units.CreateLocalCopy();
            bool found = false;
            foreach (var context in window.Contexts.Values)
            {
                foreach (var evaluation in context.Selection)
                {
                    // The first selected evaluation, in any context, whose units have an extreme
                    // scale and a parent with Units supplies the units, and the search stops
                    // there.
                    if (DocumentUnitHelper.GetUnits(evaluation).IsLengthScaleExtreme)
                    {
                        IHasEvaluationWithUnits<IObjectUnits> parent = null;
                        parent = DocumentUnitHelper.GetEffectiveUnitsParent(evaluation);

                        if (parent is null)
                        {
                            continue;
                        }

                        if (parent.DemandUnitsEval.Units is Units unitsObj)
                        {
                            found = true;
                            units = unitsObj;
                            break;
                        }
                    }
                }
                if (found)
                {
                    break;
                }
            }

            if (lengthType != null)
            {
                if (units.LengthProperties.Type != lengthType)
                {

                    // For a small-scale document, only the three small types are handled, and any
                    // other override leaves the units unchanged. The same holds for the four large
                    // types in a large-scale document.
                    if (((IHasUnits)window.RootContext).Units.IsLengthScaleSmall)
                    {
                        if (lengthType == LengthType.ImperialExtraSmallLength)
                        {
                            Units imperial = OblaLio.Numeric.Units.CreateDefaultImperialUnits();
                            imperial.LengthProperties.Type = (LengthType)lengthType;
                            imperial.LengthProperties.Symbol = LengthProperties.ImperialSymbols[3];
                            units = imperial;
                        }

                        if (lengthType == LengthType.MetricSmallLength)
                        {
                            Units Metric = OblaLio.Numeric.Units.CreateDefaultMetricUnits();
                            Metric.LengthProperties.Type = (LengthType)lengthType;
                            Metric.LengthProperties.Symbol = LengthProperties.MetricSymbols[3];
                            units = Metric;
                        }

                        if (lengthType == LengthType.MetricExtraSmallLength)
                        {
                            Units Metric = OblaLio.Numeric.Units.CreateDefaultMetricUnits();
                            Metric.LengthProperties.Type = (LengthType)lengthType;
                            Metric.LengthProperties.Symbol = LengthProperties.MetricSymbols[4];
                            units = Metric;
                        }
                    }
                    else if (((IHasUnits)window.RootContext).Units.IsLengthScaleLarge)
                    {
                        if (lengthType == LengthType.ImperialLargeFoot)
                        {
                            Units imperial = OblaLio.Numeric.Units.CreateDefaultImperialUnits();
                            imperial.LengthProperties.LengthScale = LengthScale.Large;
                            imperial.LengthProperties.Type = (LengthType)lengthType;
                            imperial.LengthProperties.Symbol = LengthProperties.ImperialSymbols[1];
                            units = imperial;
                        }

                        if (lengthType == LengthType.ImperialLargeMiles)
                        {
                            Units imperial = OblaLio.Numeric.Units.CreateDefaultImperialUnits();
                            imperial.LengthProperties.Type = (LengthType)lengthType;
                            imperial.LengthProperties.Symbol = LengthProperties.ImperialSymbols[4];
                            units = imperial;
                        }

                        if (lengthType == LengthType.MetricLargeCentimeters)
                        {
                            Units metric = OblaLio.Numeric.Units.CreateDefaultMetricUnits();
                            metric.LengthProperties.LengthScale = LengthScale.Large;
                            metric.LengthProperties.Type = (LengthType)lengthType;
                            metric.LengthProperties.Symbol = LengthProperties.MetricSymbols[2];
                            units = metric;
                        }

                        if (lengthType == LengthType.MetricLargeKilometers)
                        {
                            Units metric = OblaLio.Numeric.Units.CreateDefaultMetricUnits();
                            metric.LengthProperties.Type = (LengthType)lengthType;
                            metric.LengthProperties.Symbol = LengthProperties.MetricSymbols[5];
                            units = metric;
                        }
                    }
                    else if (lengthType == LengthType.ImperialSmallLength
                            || lengthType == LengthType.ImperialLargeFoot
                            || lengthType == LengthType.ImperialFeetAndInches)
                    {
                        Units imperialUnits = OblaLio.Numeric.Units.CreateDefaultImperialUnits();
                        imperialUnits.LengthProperties.Type = (LengthType)lengthType;

                        if (lengthType == LengthType.ImperialSmallLength)
                            imperialUnits.LengthProperties.Symbol = LengthProperties.ImperialSymbols[0];
                        else if (lengthType == LengthType.ImperialLargeFoot)
                            imperialUnits.LengthProperties.Symbol = LengthProperties.ImperialSymbols[1];
                        else
                        {
                            imperialUnits.LengthProperties.Symbol = LengthProperties.ImperialSymbols[1];
                            imperialUnits.LengthProperties.SecondSymbol = LengthProperties.ImperialSymbols[0];
                        }

                        units = imperialUnits;
                    }
                    else
                    {
                        Units metricUnits = OblaLio.Numeric.Units.CreateDefaultMetricUnits();
                        metricUnits.LengthProperties.Type = (LengthType)lengthType;
                        switch (lengthType)
                        {
                            case LengthType.MetricSmallMillimeters:
                                metricUnits.LengthProperties.Symbol = LengthProperties.MetricSymbols[0];
                                break;
                            case LengthType.MetricSmallMicrons:
                                metricUnits.LengthProperties.Symbol = LengthProperties.MetricSymbols[1];
                                break;
                            case LengthType.MetricLargeCentimeters:
                                metricUnits.LengthProperties.Symbol = LengthProperties.MetricSymbols[2];
                                break;
                            default:
                                metricUnits.LengthProperties.Symbol = LengthProperties.MetricSymbols[2];
                                break;
                        }
                        units = metricUnits;
                    }

                }
            }

            // The precision overrides are applied last, so they hold whichever units were chosen.
            units.LengthProperties.DecimalPlaces = lengthOverride;
            units.LengthProperties.AngularPrecision = angularOverride;
            return units;
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.NoneRequired;
            }
        }

        public override bool SupportsLightweightFaces
        {
            get
            {
                // Lightweight faces are supported exactly while the tool is enabled.
                return IsEnabled;
            }
        }

        #region IHasUnits Members


        public IUnits UnitsSecondary
        {
            get { throw new NotImplementedException(); }
        }


        #endregion

        #region IHasToolHints

        string IHasToolHints.Hint
        {
            get
            {
                // The hint follows the selection mode set by the tool guide buttons.
                return Window.NextSelectionAlt ? Properties.HintResources.MeasureToolSelectDirection :
                                     Properties.HintResources.MeasureToolSelectPrimary;
            }
        }

        #endregion

        #region ICustomCursor
        private static ColorCursor selectTargetCursor;
        private static ColorCursor selectOriginCursor;
        public Cursor Cursor
        {
            get
            {
                // The origin cursor is shown while the reference is being picked, and the target
                // cursor otherwise.
                return this.Window.NextSelectionAlt ? (Cursor)selectOriginCursor.Cursor : (Cursor)selectTargetCursor.Cursor;
            }
        }
        #endregion

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning on an unchanged value keeps events from being subscribed twice, or
                // unsubscribed when they were never added.
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                var window = this.Window;
                if (value)
                {
                    window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    window.PopSelectionPostFilter(this, true);
                }

                if (value)
                {
                    window.SelectionChanged += new SelectionEventHandler(window_SelectionChanged);
                }
                else
                {
                    window.SelectionChanged -= new SelectionEventHandler(window_SelectionChanged);
                }

                if (value)
                {
                    window.SelectionChanging += new SelectionChangingEventHandler(MeasureTool.WindowOnSelectionChanging);
                }
                else
                {
                    window.SelectionChanging -= new SelectionChangingEventHandler(MeasureTool.WindowOnSelectionChanging);
                }

                if (value)
                {
                    window.Session.Updated += new global::OblaLio.SessionCore.UpdatedEventHandler(Session_Updated);
                }
                else
                {
                    window.Session.Updated -= new global::OblaLio.SessionCore.UpdatedEventHandler(Session_Updated);
                }

                // The origin stays visible while the tool is active, and afterwards only when the
                // user setting asks for it.
                Window.ShowOrigin = value || UserSettings.Default.ShowOrigin;
                if (value)
                {
                    // The saved ShowXYZ choice and the document length type are restored before
                    // the first ProcessSelection. The first Session_Updated then compares against
                    // the units that were current at activation.
                    this.showXYZmeasurements = showXYZmeasurementsSetting;
                    this.lastDocumentLengthType = (window.RootContext as IHasUnits)?.Units.LengthProperties.Type;
                }
                if (value)
                {
                    ProcessSelection();
                }
                else
                {
                    RemoveTextRenderer();
                }
                this.SetCommandHandlers(value);

                //Adding MiniToolbar Prevents Command Recording from any other mini-toolbar Command.
                if (JournalManager.Instance.IsJournalRunning || !value)
                {
                    this.SetMiniToolBarCommandHandlers(value);
                }
            }
        }
    }
}
