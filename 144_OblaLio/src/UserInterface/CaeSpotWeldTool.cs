/*
 * Runs an interactive tool that builds a spot weld from three picked references (base faces,
 * guiding edges and mating faces) or edits a spot weld the user picks. The outer tool owns the
 * option panels, tool-guide and complete plumbing, and lazily creates one SpotWeldWorkflowManager,
 * a small state machine that forwards every mouse, render and escape call to its current
 * ISpotWeldUIStateHandle. Enabling the manager enters a fresh SpotWeldToolInitialState. That state
 * hooks the window's selection events, treats the primary selection as base faces and the
 * secondary selection as guiding edges plus mating faces, and recomputes preview geometry through
 * SpotWeldToolHelper after every change. It applies a ModifyAnnotationCommand on Complete. Option
 * values sit in static manager fields, so they carry over between tool sessions, and an edit that
 * would turn valid geometry invalid is rolled back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UICommands;

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a tool that creates a spot weld or modifies an existing one.
    /// </summary>
    public partial class CaeSpotWeldTool : WindowTool,
                                   IHasHudViewModelInfo,
                                   IToolGuide,
                                   IHasToolHints,
                                   ICustomSelection,
                                   ISupportToolComplete,
                                   IHasToolProperties,
                                   ITool,
                                   IHasToolOptions
    {
        /// <summary>
        /// Shows or hides both HUD option panels together, and only when both exist. The initial
        /// state calls it with the default true when a click on empty space resets the tool, and
        /// with false after applying options to a selected spot weld.
        /// </summary>
        public void ShowHudView(bool visible = true)
        {
            if (commonOptionsPanel != null && primaryOptionsPanel != null)
            {
                commonOptionsPanel.Visible = primaryOptionsPanel.Visible = visible;
            }
        }

        /// <summary>
        /// Gets the command name of this tool.
        /// </summary>
        public string CommandName
        {
            get
            {
                // Fixed identifier for this tool's command; it does not depend on any state.
                return "CaeSpotWeldTool";
            }
        }

        /// <summary>
        /// Gets the tool state.
        /// </summary>
        public string ToolState
        {
            get
            {
                // The tool publishes no state text, so callers always receive an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the tool command hint.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get
            {
                // No gesture hints are offered; the shared empty list is returned instead of a new
                // list on each call.
                return EmptyList<UICommand>.Default;
            }
        }

        /// <summary>
        /// Initializes the extended option groups for each tool option panel.
        /// </summary>
        /// <param name="extended">The extended panel container.</param>
        /// <param name="enable">True to enable, false to disable.</param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // With enable true, builds the common HUD panel around NormalWorkflowManager, which
            // creates the manager if it does not exist yet. With false, it disposes the panel and
            // clears the field so that the null checks in ShowHudView, SetRadioGroupStatus, Enter
            // and Exit treat it as gone. The false branch expects a preceding true call.
            if (enable)
            {
                commonOptionsPanel = new HudSpotWeldCommonOptionsPanelGroup(extended);
                commonOptionsPanel.AddInputControls(NormalWorkflowManager);
            }
            else
            {
                // Disposal comes before the field is cleared, so nothing else can reach a disposed
                // panel through this field.
                commonOptionsPanel.Dispose();
                commonOptionsPanel = null;
            }
        }


        /// <summary>
        /// Initializes the option groups for primary options panel.
        /// </summary>
        /// <param name="panel">The panel containing the option groups.</param>
        /// <param name="enable">True when initializing, false when terminating.</param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            // Same lifecycle as the common panel. Refresh only creates the in-view rubber-band
            // dimensions when this field is null, so while the primary panel exists, spacing is
            // edited through the panel and not through dimensions.
            if (enable)
            {
                primaryOptionsPanel = new HudSpotWeldPrimaryOptionsPanelGroup(panel);
                primaryOptionsPanel.AddInputControls(NormalWorkflowManager);
            }
            else
            {
                primaryOptionsPanel.Dispose();
                primaryOptionsPanel = null;
            }
        }

        #region FeatureProperties

        /// <summary>
        /// Gets the properties proxy for the current spot weld.
        /// </summary>
        public DynamicPropertyList[] Properties
        {
            get
            {
                // Reads the workflowManager field directly, so it expects the manager to have been
                // created already, which happens through NormalWorkflowManager when panels or the
                // tool are enabled.
                var spotWeldOption = workflowManager.SelectedSpotWeld;
                if (spotWeldOption != null)
                {
                    // Wraps only the spot weld being edited in a single proxy; during creation no
                    // weld is selected, so the empty array below is returned.
                    return new DynamicPropertyList[]
                    {
                        new SpotWeldPropertiesProxy(new[]
                        {
                            workflowManager.SelectedSpotWeld
                        }, true)
                    };
                }
                return EmptyArray<DynamicPropertyList>.Default;
            }
        }

        /// <summary>
        /// Gets true if this tool should be ignored when the Properties Window is determining what to
        /// display.  If the value is true, but this tool is the last tool added, then the tool still
        /// gets selected.  The HudViewModel can always override.
        /// </summary>
        public bool Ignore
        {
            get
            {
                // True while a new weld is being created (no weld selected), so the properties
                // window can skip the tool; it becomes false as soon as the user picks an existing
                // spot weld.
                return workflowManager.SelectedSpotWeld == null;
            }
        }

        /// <summary>
        /// Occurs when the properties change through interaction.
        /// </summary>
        public event EventHandler PropertiesChanged;

        /// <summary>
        /// Fires the PropertiesChangedEvent.
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected virtual void OnPropertiesChanged(EventArgs e)
        {
            // The handler is read and invoked in the usual null-checked pattern; the manager's
            // SelectedSpotWeld setter reaches this through FireOnPropertiesChanged so Properties
            // and Ignore are read again.
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, e);
            }
        }

        /// <summary>
        /// Fires the PropertiesChangedEvent.
        /// </summary>
        public void FireOnPropertiesChanged()
        {
            // Public entry point so the nested workflow manager can raise the protected event.
            OnPropertiesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Processes properties.
        /// </summary>
        /// <param name="delegateList">The delegate list.</param>
        public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            // Reports that nothing was handled, without looking at the list, so the property
            // changes are left to the caller's own handling.
            return false;
        }

        #endregion 

        /// <summary>
        /// Set and cleared only by InitializeExtendedOptions; null whenever the extended HUD panel
        /// is not shown.
        /// </summary>
        private HudSpotWeldCommonOptionsPanelGroup commonOptionsPanel;

        /// <summary>
        /// Set and cleared only by InitializePrimaryOptions; holds the Increment and NumberOfPoints
        /// inputs whose visibility follows the spacing mode.
        /// </summary>
        private HudSpotWeldPrimaryOptionsPanelGroup primaryOptionsPanel;

        /// <summary>
        /// Created on first use of NormalWorkflowManager and kept for the tool's lifetime, so every
        /// panel and state talks to one manager.
        /// </summary>
        private SpotWeldWorkflowManager workflowManager;

        /// <summary>
        /// Current selection step. It starts as SelectBaseFaces because that enum member is zero.
        /// It decides the hint text, which tool-guide button is checked, what IsValid accepts and
        /// how clicks are routed.
        /// </summary>
        private SpotWeldToolMode selectionMode;

        /// <summary>
        /// Private view of the tool-options group for the nested classes; it is null outside the
        /// enable/disable window of the public InitializeToolOptions.
        /// </summary>
        private SpotWeldOptionsPanelGroup OptionsGroup
        {
            get
            {
                return optionsGroup;
            }
        }

        /// <summary>
        /// Written by the initial state's button handlers, clicks, double-clicks and escape; every
        /// reset path sets it back to SelectBaseFaces.
        /// </summary>
        public SpotWeldToolMode SelectionMode { get => selectionMode; set => selectionMode = value; }

        private SpotWeldOptionsPanelGroup optionsGroup;

        /// <summary>
        /// Same command name the initial state registers its Complete handlers under, so
        /// CanComplete and Complete reach that state's Update and Execute handlers.
        /// </summary>
        private string completeCommandName = "ToolGuideWeldPointToolComplete";

        /// <summary>
        /// Only passes the window to the base; the workflow manager is created lazily on first
        /// access.
        /// </summary>
        public CaeSpotWeldTool(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Initializes the tool guide dialog buttons.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Forwards to the active interaction handler when it supports tool guides. The
            // workflow manager does, and it forwards again to its current state, which adds the
            // step buttons and the Complete button.
            if (this.InteractionHandler is IToolGuide)
            {
                ((IToolGuide)this.InteractionHandler).InitializeToolGuideDialog(dialog);
            }
        }

        /// <summary>
        /// Returns true if the tool is locked.
        /// When returning true, the tool guide will attempt to play an animation.
        /// </summary>
        public bool Locked
        {
            get
            {
                // Never locked, so the tool guide does not play its locked animation for this
                // tool.
                return false;
            }
        }


        /// <summary>
        /// Occurs when the animation is reset.
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Signals to the listeners that the movement has been reset.
        /// </summary>
        public void ResetToolGuide()
        {
            // Raises Reset with this tool as sender; nothing happens when no listener is attached.
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }




        /// <summary>
        /// Gets the section orientation requirement for this tool.
        /// </summary>
        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                // The tool needs no particular section orientation.
                return ToolSectionRequirement.None;
            }
        }

        public SpotWeldWorkflowManager NormalWorkflowManager
        {
            get
            {
                // Lazy creation gives panels created before the tool is enabled the same manager
                // instance the tool later enables.
                if (workflowManager == null)
                {
                    workflowManager = new SpotWeldWorkflowManager(Window, this);
                }
                return workflowManager;
            }
        }

        /// <summary>
        /// Gets or sets whether the tool is enabled; enabling also enables the workflow manager.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Setting the current value again returns early, so the workflow manager is not
                // enabled twice; its enable path enters a new state each time.
                if (value == this.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;

                // The base flag is updated first, then the workflow manager is handed to
                // EnableHandler with the same value.
                this.EnableHandler(this.NormalWorkflowManager, value);
            }
        }

        #region Internal Machine Command 

        private void SetPanelCommandHandlers(bool add)
        {
            // Adds or removes the handlers for the two radio commands that choose between
            // increment-driven and count-driven spacing; the private InitializeToolOptions calls
            // this with its enable flag.
            UICommandHelper.SetCommandHandlers("CaeSpotWeldIncrementOption", radioIncrementCommand_Execute, radioIncrementCommand_Update, add);
            UICommandHelper.SetCommandHandlers("CaeSpotWeldNumberOfPointsOption", radioNumberOfPointsCommand_Execute, radioNumberOfPointsCommand_Update, add);
        }

        /// <summary>
        /// Writes the spacing mode into the manager's static flag, then shows exactly one of the
        /// primary panel's spacing inputs. Example: true hides Increment and shows NumberOfPoints.
        /// It uses the workflowManager field, so the manager must already exist; visibility is
        /// skipped unless both HUD panels exist.
        /// </summary>
        public void SetRadioGroupStatus(bool isUsingNumberPoints)
        {
            workflowManager.UseNumberOfPoints = isUsingNumberPoints;
            if (commonOptionsPanel != null && primaryOptionsPanel != null)
            {
                primaryOptionsPanel.Increment.Visible = !isUsingNumberPoints;
                primaryOptionsPanel.NumberOfPoints.Visible = isUsingNumberPoints;
            }
        }

        /// <summary>
        /// Switches to increment spacing first, so the flag is already false when the options group
        /// is told that its Increment input changed and the value-changed handler runs in increment
        /// mode.
        /// </summary>
        void radioIncrementCommand_Execute(object sender, EventArgs e)
        {
            SetRadioGroupStatus(false);
            if (this.optionsGroup == null)
            {
                return;
            }
            optionsGroup.OnValueChanged(optionsGroup.Increment);
        }

        /// <summary>
        /// Keeps the radio's check mark equal to the manager's flag; while no options group exists
        /// the command state is left untouched.
        /// </summary>
        void radioIncrementCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            if (this.optionsGroup == null)
            {
                return;
            }
            command.Checked = !workflowManager.UseNumberOfPoints;
        }

        /// <summary>
        /// Mirror of the increment radio: switches to count spacing, then signals a change on the
        /// NumberOfPoints input.
        /// </summary>
        void radioNumberOfPointsCommand_Execute(object sender, EventArgs e)
        {
            SetRadioGroupStatus(true);
            if (this.optionsGroup == null)
            {
                return;
            }
            optionsGroup.OnValueChanged(optionsGroup.NumberOfPoints);
        }

        /// <summary>
        /// Checked exactly when count-driven spacing is active.
        /// </summary>
        void radioNumberOfPointsCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            if (this.optionsGroup == null)
            {
                return;
            }
            command.Checked = workflowManager.UseNumberOfPoints;
        }

        /// <summary>
        /// Update input option values for UI input option changed or state changed
        /// </summary>
        private void InitializeToolOptions(SpotWeldWorkflowManager manager, bool enable)
        {
            // Command handlers follow the enable flag. On enable, the six manager values are
            // pushed into the options group, so the group must exist at that point. On disable,
            // only the handlers are removed and the inputs keep their values. The SelectedSpotWeld
            // setter calls this with enable true only when no weld is selected, and Refresh calls
            // it with true after each recompute.
            SetPanelCommandHandlers(enable);
            if (enable)
            {
                optionsGroup.StartOffset.SetValue(manager.StartOffset);
                optionsGroup.EndOffset.SetValue(manager.EndOffset);
                optionsGroup.EdgeOffset.SetValue(manager.EdgeOffset);
                optionsGroup.Increment.SetValue(manager.Increment);
                optionsGroup.NumberOfPoints.SetValue(manager.NumberOfPoints);
                optionsGroup.SearchRange.SetValue(manager.SearchRange);
            }
        }
        #endregion

        #region Interaction Handler
        public override bool UndoCancelsInteraction
        {
            get
            {
                // Undo does not cancel the interaction here.
                return false;
            }
        }

        public override bool CancelInteraction()
        {
            // Escape is delegated to the manager, which passes it to its current state. The result
            // says whether the state consumed it: false once the state is already in base-face
            // mode with nothing being edited.
            return this.NormalWorkflowManager != null && this.NormalWorkflowManager.ProcessEscape();
        }

        /// <summary>
        /// Allows Body and Sketch selection, disallows BodyGeometry selection.
        /// </summary>
        /// <returns>Null: Unknown, False: Disallow, True: Allow</returns>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Returns true for Body and Sketch, false for BodyGeometry, and null (unknown) for
            // every other type, leaving that decision to the default selection rules.
            switch (customSelectionType)
            {
                case CustomSelectionType.Body:
                    return true;
                case CustomSelectionType.BodyGeometry:
                    return false;
                case CustomSelectionType.Sketch:
                    return true;
            }
            return null;
        }
        #endregion

        #region ISupportToolComplete
        bool ISupportToolComplete.CanComplete
        {
            get
            {
                // Uses the enabled state of the Complete command, which the initial state's Update
                // handler sets from AllowModification, so completion is offered only when the
                // current references allow a weld.
                return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true);
            }
        }

        void ISupportToolComplete.Complete()
        {
            // Runs the Complete command, so completion goes through the same handler as the
            // tool-guide button.
            UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get
            {
                // Exposes the same command name used by CanComplete and Complete.
                return completeCommandName;
            }
        }

        #endregion

        #region IHasToolHints
        string IHasToolHints.Hint
        {
            get
            {
                // Picks the prompt for the current step; any value outside the three known modes
                // falls back to the base-face prompt.
                switch (selectionMode)
                {
                    case SpotWeldToolMode.SelectBaseFaces:
                        {
                            return Resources.CaeSpotWeldSelectBaseFace;
                        }
                    case SpotWeldToolMode.SelectGuideEdges:
                        {
                            return Resources.CaeSpotWeldSelectGuidingEdge;
                        }
                    case SpotWeldToolMode.SelectMatingFaces:
                        {
                            return Resources.CaeSpotWeldSelectMateFace;
                        }
                    default:
                        {
                            return Resources.CaeSpotWeldSelectBaseFace;
                        }
                }
            }
        }
        #endregion

        #region IHasToolOptions

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            // Always null; callers get the options through the dynamic panel groups.
            get { return null; }
        }

        public string OptionsPanelName
        {
            get
            {
                // Display name of the options panel, read from resources.
                return Resources.SpotWeldToolOptions;
            }
        }

        /// <summary>
        /// Raised only through OnPanelChanged, which checks for listeners first.
        /// </summary>
        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (this.PanelChanged != null)
            {
                this.PanelChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Order matters in both directions. On enable, the group is created before the private
        /// overload writes manager values into it. On disable, the private overload first removes
        /// the radio command handlers, then the group is disposed and the field cleared, which
        /// turns the radio update handlers into no-ops.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new SpotWeldOptionsPanelGroup(optionsPanel, this.NormalWorkflowManager);
            }
            this.InitializeToolOptions(this.NormalWorkflowManager, enable);
            if (!enable) 
            {
                optionsGroup.Dispose();
                this.optionsGroup = null;
            }
        }

        #endregion

        #region Inner Class Helper

        /// <summary>
        /// State machine behind the tool: holds the spot-weld option values and the weld being
        /// edited, and forwards every mouse, render, escape and tool-guide call to its current
        /// state. States change only through MoveToState, which exits the old state before entering
        /// the new one.
        /// </summary>
        public class SpotWeldWorkflowManager : AbstractMouseInteractionHandler, IToolGuide, ICustomRender, ISpotWeldUIWorkflowManager
        {
            /// <summary>
            /// Static, so every manager instance in the process shares it and the value survives
            /// from one tool session to the next; starts at 8 points.
            /// </summary>
            private static int numberOfPoints = 8;

            /// <summary>
            /// Static spacing-mode flag shared by all managers; true means the weld points are
            /// driven by a point count, false by an increment.
            /// </summary>
            private static bool useNumberofPoints = true;

            /// <summary>
            /// Static search range starting at 0.01; it is passed to geometry creation and to the
            /// mating-face search.
            /// </summary>
            private static double searchRange = 0.01;

            /// <summary>
            /// Changed by MoveToState; every forwarding member below casts this, so they expect a
            /// state to have been entered.
            /// </summary>
            private ISpotWeldUIStateHandle currentState;

            /// <summary>
            /// MoveToState records here the state that was just left.
            /// </summary>
            private ISpotWeldUIStateHandle previousState;

            #region Option Values

            /// <summary>
            /// Back reference used to reach the option panels, the selection mode and the
            /// properties event.
            /// </summary>
            private CaeSpotWeldTool tool;

            /// <summary>
            /// Both the radio commands and the value-changed handler write this, so panel
            /// visibility and geometry computation stay in the same mode.
            /// </summary>
            public bool UseNumberOfPoints 
            { 
                get => useNumberofPoints;
                set => useNumberofPoints = value; 
            }

            // Offsets and increment are static so they carry over to the next spot weld creation
            private static double startOffset;

            /// <summary>
            /// Static like the other offsets; starts at 0.
            /// </summary>
            private static double endOffset;

            private static double edgeOffset;

            /// <summary>
            /// Starts at 0 as a static double. In increment mode the value-changed handler rejects
            /// a non-positive increment, and after a valid preview TryActivateRubberBandDimensions
            /// overwrites it with the geometry's own increment.
            /// </summary>
            private static double increment;

            /// <summary>
            /// Per instance, unlike the spacing values. The initial state clears it on every
            /// selection change and sets it to true after mating faces are picked explicitly; every
            /// geometry calculation receives it.
            /// </summary>
            private bool explicitMating;

            /// <summary>
            /// Spot weld being edited; null while a new weld is being created.
            /// </summary>
            private ISpotWeld selectedSpotWeld;

            public bool EdgeOffsetIsZero
            {
                get
                {
                    // Uses the length tolerance, so a value within tolerance of zero also counts
                    // as zero; the result is passed to the mating-face search.
                    return Accuracy.LengthIsZero(edgeOffset);
                }
            }

            #endregion

            public SpotWeldWorkflowManager(IInteractionWindow window, CaeSpotWeldTool tool)
                : base(window)
            {
                // Only stores the tool; no state is entered until IsEnabled is set.
                this.tool = tool;
            }

            /// <summary>
            /// Initializes the tool guide dialog buttons.
            /// </summary>
            /// <param name="dialog">The dialog.</param>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                // An `is` test is false for a null state, so this does nothing before the first
                // state is entered.
                if (this.CurrentState is IToolGuide)
                {
                    ((IToolGuide)this.CurrentState).InitializeToolGuideDialog(dialog);
                }
            }

            /// <summary>
            /// Setting a weld switches the tool into edit mode, and setting null returns it to
            /// creation mode.
            /// </summary>
            public ISpotWeld SelectedSpotWeld
            {
                get => selectedSpotWeld;
                set
                {
                    selectedSpotWeld = value;
                    // Properties are announced first, so the Properties and Ignore getters already
                    // see the new weld.
                    Tool.FireOnPropertiesChanged();

                    // Tool flow of options changed
                    bool enableNewSpotWeldOptions = selectedSpotWeld == null;
                    // The options group is filled and enabled only in creation mode. Selecting a
                    // weld removes the radio handlers and greys the group out. The setter expects
                    // the options group to exist.
                    this.Tool.InitializeToolOptions(this, enableNewSpotWeldOptions);
                    this.Tool.OptionsGroup.Enabled = enableNewSpotWeldOptions;
                }
            }

            #region Option Values Property

            /// <summary>
            /// These spacing and offset accessors write the static fields, so a change made here is
            /// seen by every manager instance.
            /// </summary>
            public double StartOffset { get => startOffset; set => startOffset = value; }

            public double EndOffset { get => endOffset; set => endOffset = value; }

            public double EdgeOffset { get => edgeOffset; set => edgeOffset = value; }

            public double Increment { get => increment; set => increment = value; }

            public double SearchRange { get => searchRange; set => searchRange = value; }

            /// <summary>
            /// The only option accessor backed by an instance field.
            /// </summary>
            public bool ExplicitMating { get => explicitMating; set => explicitMating = value; }

            public int NumberOfPoints { get => numberOfPoints; set => numberOfPoints = value; }
            #endregion


            public bool Locked 
            { 
                // The manager is never locked.
                get => false; 
            }

            public event EventHandler Reset;

            public void OnReset()
            {
                // Raises Reset with the manager as sender when a listener exists.
                if (Reset != null)
                {
                    Reset(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Read-only; fixed by the constructor.
            /// </summary>
            public CaeSpotWeldTool Tool { get => tool; }

            /// <summary>
            /// Gets or sets whether the manager is enabled; enabling enters the initial state, disabling exits the current state.
            /// </summary>
            public override bool IsEnabled
            {
                get
                {
                    return base.IsEnabled;
                }

                set
                {
                    // The base flag is updated before the state change. Disabling exits the
                    // current state, so a state must have been entered before. Enabling always
                    // builds a new SpotWeldToolInitialState, so its selection lists start empty,
                    // and MoveToState exits any state still current before entering the new one.
                    base.IsEnabled = value;
                    if (value == false)
                    {
                        CurrentState.Exit(this);
                    }
                    else
                    {
                        MoveToState(new SpotWeldToolInitialState(Window));
                    }
                }
            }

            #region IMouseHandler implementation
            /// <summary>
            /// ISpotWeldUIStateHandle inherits every interface these casts name, so each cast in
            /// this region succeeds for any non-null current state; the calls simply pass the input
            /// through.
            /// </summary>
            public override void Click(ILine cursorRay)
            {
                ((IClickInteractionHandler)CurrentState).Click(cursorRay);
            }

            public override void MouseDown(ILine cursorRay)
            {
                ((IInteractionHandler)CurrentState).MouseDown(cursorRay);
            }

            public override bool MouseMoved(ILine cursorRay)
            {
                // The state's answer is returned unchanged; the initial state always answers
                // false.
                return ((IInteractionHandler)CurrentState).MouseMoved(cursorRay);
            }

            public override bool AbortMouseOperation()
            {
                return ((IInteractionHandler)CurrentState).AbortMouseOperation();
            }

            public override bool DoubleClick(MouseEventArgs e)
            {
                // Double-clicks are routed through the multiple-click interface; the initial state
                // uses them to reset or to extend the guiding-edge selection.
                return ((IMultipleClickInteractionHandler)CurrentState).DoubleClick(e);
            }

            public override void EndDrag(ILine cursorRay)
            {
                ((IInteractionHandler)CurrentState).EndDrag(cursorRay);
            }

            public override void StartClick(ILine cursorRay)
            {
                ((IClickInteractionHandler)CurrentState).StartClick(cursorRay);
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
            }

            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
            {
                // Both rendering overloads come from the current state, so what is drawn depends
                // on that state alone.
                return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize);
            }

            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
            {
                return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize, out renderingType);
            }

            #endregion

            #region ISpotWeldToolWorkflowManager

            /// <summary>
            /// Read from the current state on each call; the initial state answers false for both
            /// body and sketch selection.
            /// </summary>
            public bool AllowBodySelection { get => CurrentState.AllowBodySelection; }

            public bool AllowSketchSelection { get => CurrentState.AllowSketchSelection; }

            /// <summary>
            /// A public setter exists, but only MoveToState also runs the Exit and Enter hooks.
            /// </summary>
            public ISpotWeldUIStateHandle CurrentState { get => currentState; set => currentState = value; }

            public ISpotWeldUIStateHandle PreviousState { get => previousState; set => previousState = value; }

            /// <summary>
            /// Makes a change to a new state. This may be instantaneous; i.e. with no user
            /// input at all, it is also executed by Escape to return to the previous state
            /// </summary>
            /// <param name="newState">the state to change to</param>
            public void MoveToState(ISpotWeldUIStateHandle newState)
            {
                if (CurrentState != null)
                {
                    // don't let a state call into the next state, it needs to return
                    // before we nest calling into the next one
                    CurrentState.Exit(this);
                }

                // The old state is recorded as previous, and the new one becomes current before
                // its Enter runs, so anything Enter triggers through the manager already reaches
                // the new state.
                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }

            public override bool ProcessEscape()
            {
                // Escape is answered by the current state alone.
                return CurrentState.ProcessEscape();
            }

            #endregion

            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                // Custom rendering is forwarded to the state, whose answer tells whether it drew
                // anything.
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }
        }

        /// <summary>
        /// The single state that drives the whole pick-and-preview workflow. Instead of separate
        /// states it uses the tool's selection mode and the window's NextSelectionAlt flag: primary
        /// selection holds base faces, and the secondary selection, filled through alternate
        /// selection, holds guiding edges and mating faces. After every selection or option change
        /// it recomputes the preview geometry.
        /// </summary>
        public class SpotWeldToolInitialState : AbstractMouseInteractionHandler, 
                                                IToolGuide, 
                                                ISpotWeldUIStateHandle,
                                                ICustomRender, 
                                                ISelectionPostFilter
        {
            /// <summary>
            /// Assigned in Enter; the button handlers check IsActive before using it.
            /// </summary>
            private ISpotWeldUIWorkflowManager manager;

            // Selections
            private IList<INominalFace> baseFaces;
            /// <summary>
            /// Rebuilt from the window selection by CollectSelectedEvaluations during each Refresh.
            /// After validation these lists hold model-space references, and drawingView holds
            /// their shared view or null.
            /// </summary>
            private IList<INominalEdge> guidingEdges;
            private IList<INominalFace> matingFaces;

            /// <summary>
            /// Set in Refresh through SpotWeldHelper.TryGetCommonEvaluation; its Context is the
            /// render context, and it is passed to the modify-permission check and to weld
            /// creation.
            /// </summary>
            private IEvaluation lowestCommonEvaluation;
            /// <summary>
            /// Drawing view shared by all current references, or null when they are in the model.
            /// It is used to map found mating faces back into that view.
            /// </summary>
            private IDrawingView drawingView;

            /// <summary>
            /// True only while Enter pushes the selection post filter; during that call IsValid
            /// accepts edges in any mode, as long as they lie on the base faces.
            /// </summary>
            private bool isPushingTheFilter;

            /// <summary>
            /// Set while a deferred callback replaces the selection, so WindowOnSelectionChanging
            /// ignores the change it caused itself.
            /// </summary>
            private bool skipOnSelecting;

            // UnitParameters provide intuitive dragging and typing for offsets and increments
            private SpotWeldRubberbandMultiDimension startOffsetDim;

            // Last time we tried to compute a valid geometry
            private ISpotWeldGeometry currentSpotWeldGeometry;


            /// <summary>
            /// Initializes the tool guide dialog buttons.
            /// </summary>
            /// <param name="dialog">The dialog.</param>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                // add the commands that we want the user to see
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWeldPointToolSelectBaseFaces"));
                // The buttons are added in step order; their behaviour comes from the handlers
                // registered by SetCommandHandlers.
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWeldPointToolSelectGuidingEdges"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWeldPointToolSelectMatingFaces"));
                // Complete button
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWeldPointToolComplete"));
            }

            /// <summary>
            /// Adds or removes the command handlers. These keep track of what the commands should do.
            /// </summary>
            private void SetCommandHandlers(bool add)
            {
                // Called with true in Enter and false in Exit, so the button handlers live only as
                // long as this state is entered.
                UICommandHelper.SetCommandHandlers("ToolGuideWeldPointToolSelectBaseFaces", ToolGuideWeldPointToolSelectBaseFaces_Execute, ToolGuideWeldPointToolSelectBaseFaces_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideWeldPointToolSelectGuidingEdges", ToolGuideWeldPointToolSelectGuidingEdges_Execute, ToolGuideWeldPointToolSelectGuidingEdges_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideWeldPointToolSelectMatingFaces", ToolGuideWeldPointToolSelectMatingFaces_Execute, ToolGuideWeldPointToolSelectMatingFaces_Update, add);

                UICommandHelper.SetCommandHandlers("ToolGuideWeldPointToolComplete", ToolGuideWeldPointToolComplete_Execute, ToolGuideWeldPointToolComplete_Update, add);
            }

            private void ToolGuideWeldPointToolComplete_Execute(object sender, UICommandEventArgs e)
            {
                // The IsActive guard makes every handler in this group ignore the command while
                // this handler is not active.
                if (!base.IsActive)
                {
                    return;
                }
                // Applies and completes the command, then returns to base-face picking in normal
                // selection mode, whatever CompleteCommand returned.
                this.CompleteCommand();
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
            }

            /// <summary>
            /// This is called for each toolbar button before they are displayed, to update their currernt
            /// enabled / checked / hidden appearance
            /// </summary>
            private void ToolGuideWeldPointToolComplete_Update(object sender, EventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                // Complete is enabled only when AllowModification approves the current geometry
                // and references, outside edit mode.
                UICommand command = (UICommand)sender;
                command.Enabled = this.AllowModification(false);
            }

            /// <summary>
            /// This is the function called by the dialog when the user clicks on the button.
            /// </summary>
            private void ToolGuideWeldPointToolSelectBaseFaces_Execute(object sender, UICommandEventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                // Switch back to regular selection mode
                Window.NextSelectionAlt = false;
                // Returns to the first step without clearing the current selections.
                manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
            }

            /// <summary>
            /// This is called for each toolbar button before they are displayed, to update their currernt
            /// enabled / checked / hidden appearance
            /// </summary>
            private void ToolGuideWeldPointToolSelectBaseFaces_Update(object sender, EventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                UICommand command = (UICommand)sender;
                // Checked only in normal selection mode and the base-face step, so alternate
                // selection always removes this check.
                command.Checked = !Window.NextSelectionAlt &&
                                   manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
            }

            /// <summary>
            /// This is the function called by the dialog when the user clicks on the button.
            /// </summary>
            private void ToolGuideWeldPointToolSelectGuidingEdges_Execute(object sender, UICommandEventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                // Switch to alternate selection mode
                Window.NextSelectionAlt = true;
                // Alternate selection is switched on here; from now on IsValid accepts edges and
                // rejects faces.
                manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges;
            }

            /// <summary>
            /// This is called for each toolbar button before they are displayed, to update their currernt
            /// enabled / checked / hidden appearance
            /// </summary>
            private void ToolGuideWeldPointToolSelectGuidingEdges_Update(object sender, EventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                UICommand command = (UICommand)sender;
                // Enabled once at least one base face has been collected. Checked whenever
                // alternate selection is on, so it also shows as checked if another path left
                // NextSelectionAlt true.
                command.Enabled = baseFaces != null && baseFaces.Count > 0;
                command.Checked = Window.NextSelectionAlt || 
                                  manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges;
            }

            /// <summary>
            /// This is the function called by the dialog when the user clicks on the button.
            /// </summary>
            private void ToolGuideWeldPointToolSelectMatingFaces_Execute(object sender, UICommandEventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                // Switch back to regular selection mode
                Window.NextSelectionAlt = false;
                // Mating faces are picked with normal selection mode set; ProcessClick routes
                // those clicks into the secondary selection itself.
                manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectMatingFaces;
            }

            /// <summary>
            /// This is called for each toolbar button before they are displayed, to update their currernt
            /// enabled / checked / hidden appearance
            /// </summary>
            private void ToolGuideWeldPointToolSelectMatingFaces_Update(object sender, EventArgs e)
            {
                if (!base.IsActive)
                {
                    return;
                }
                UICommand command = (UICommand)sender;
                // Enabled only after at least one base face and one guiding edge have been
                // collected, which keeps the steps in order.
                command.Enabled = baseFaces != null && baseFaces.Count > 0 && guidingEdges != null && guidingEdges.Count > 0;
                command.Checked = !Window.NextSelectionAlt &&
                                   manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectMatingFaces;
            }

            /// <summary>
            /// Selection post filter, checked in order. Null passes and deleted targets fail. A
            /// spot weld passes only while both selections are empty, so an edit can start only
            /// from a clean slate. Faces pass in normal mode during the base or mating step. Edges
            /// pass during alternate selection, the guide step or the filter push, and then only if
            /// they lie on the current base faces. Everything else fails. Example: a face in the
            /// guide step is rejected.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                // Validation of target selection
                if (target == null)
                {
                    return true;
                }

                // Reject deleted selection
                if (target.IsDeleted)
                {
                    return false;
                }

                // Allow parametric feature selection 
                if (target is ISpotWeld &&
                    (this.CurrentContext.Selection.Count == 0) &&
                    (this.CurrentContext.SecondarySelection.Count == 0))
                {
                    return true;
                }

                // Allow Base face, Mate face selection
                if (target is INominalFace && !Window.NextSelectionAlt)
                {
                    if (manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces ||
                       (manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectMatingFaces))
                    {
                        return true;
                    }
                }

                // allow edges (validate selection) ==> Guiding edge and auto include on Base Face
                if (target is INominalEdge)
                {
                    if (Window.NextSelectionAlt || 
                        manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges || 
                        this.isPushingTheFilter)
                    {
                        // The edge is converted to model space first, because after Refresh
                        // baseFaces holds model-space faces.
                        return SpotWeldToolHelper.IsEdgeBelongToBaseFaces(
                            DrawingViewHelper.ConvertToModelSpace<INominalEdge>(target as INominalEdge), 
                            baseFaces);
                    }
                }
                return false;
            }

            /// <summary>
            /// Before a selection change is committed, this rebuilds base faces, guiding edges and
            /// mating faces from it. A single picked spot weld is unpacked into its references and
            /// starts an edit. A pick in the mating step adds mating faces explicitly. Every other
            /// change regroups the selections and tries to add mating faces automatically.
            /// </summary>
            private void WindowOnSelectionChanging(object sender, SelectionChangingEventArgs e)
            {
                // Ignores the selection change raised by this handler's own deferred callback.
                if (skipOnSelecting)
                {
                    return;
                }
                // Cleared before any early return, so every selection change ends explicit mating
                // unless the mating branch below sets it again.
                manager.ExplicitMating = false;

                // Allow Select Nothing, we don't have too many info to do that 
                if (e.NewSelections.Count == 0)
                {
                    return;
                }
                SelectionPointSet newSelection = e.NewSelections;
                SelectionPointSet oldSelection = e.OldSelections;
                // Nothing to do when the set of evaluations is the same as before.
                if (CollectionHelper.Equals<IEvaluation>(oldSelection.Evaluations, newSelection.Evaluations))
                {
                    return;
                }

                // New temporary guiding edges selection:
                IList<INominalEdge> tmpguidingEdges = new List<INominalEdge>();
                IList<INominalFace> tmpbaseFaces, tmpMatingFaces;


                // Case when we select only one spotWeld
                if (newSelection.Count == 1)
                {
                    // With exactly one pick, the loop runs once, and the target or its parent spot
                    // weld, if any, is taken.
                    ISpotWeld nominalFaceSpotWeld = null;
                    foreach (SelectionPoint sel in newSelection)
                    {
                        nominalFaceSpotWeld = sel.Target.GetParentOrSelf<ISpotWeld>();
                    }
                    if (nominalFaceSpotWeld != null)
                    {
                        // References of the picked weld are split by role and cleaned of null and
                        // deleted items: base faces go to the primary selection, guiding edges and
                        // then mating faces to the secondary selection.
                        IList<INominalEdge> goingToSecondary = ListHelper.Filter<INominalEdge>(
                            nominalFaceSpotWeld.GuidingEdges,
                            edge => edge != null && !edge.IsDeleted);
                        IList<INominalFace> goingToPrimary = ListHelper.Filter<INominalFace>(
                            nominalFaceSpotWeld.BaseFaces,
                            face => face != null && !face.IsDeleted);
                        IList<INominalFace> matingFacesForSecondary = ListHelper.Filter<INominalFace>(
                            nominalFaceSpotWeld.MatingFaces,
                            face => face != null && !face.IsDeleted);

                        // The lists are typed as plain evaluations because they are assigned
                        // straight to the context selections.
                        var filteredNominalFaceObjects = new List<IEvaluation>();
                        if (goingToPrimary != null &&
                            goingToPrimary.Count > 0)
                        {
                            foreach (INominalFace nominalFace in goingToPrimary)
                            {
                                filteredNominalFaceObjects.Add(nominalFace);
                            }
                        }

                        var filteredNominalEdgesObjects = new List<IEvaluation>();
                        if (goingToSecondary != null &&
                            goingToSecondary.Count > 0)
                        {
                            foreach (INominalEdge nominalEdge in goingToSecondary)
                            {
                                filteredNominalEdgesObjects.Add(nominalEdge);
                            }
                        }

                        if (matingFacesForSecondary != null &&
                            matingFacesForSecondary.Count > 0)
                        {
                            foreach (INominalFace mateFace in matingFacesForSecondary)
                            {
                                filteredNominalEdgesObjects.Add(mateFace);
                            }
                        }

                        // SpotWeld Manager is for options changed registered
                        manager.SelectedSpotWeld = nominalFaceSpotWeld;

                        // filter requires targets to be immediately part of the active selection, but the current selection
                        // includes the SpotWeld as well - defer the selection change
                        // to replace the spot weld instance with its references
                        JournalManager.Instance.JournalBeginInvoke(
                            Window.ActiveView.Host.Control,
                            new MethodInvoker(() =>
                                {
                                    // don't cause readonly tool selection to re-iterate 
                                    skipOnSelecting = true;

                                    // update tool readonly selection
                                    CurrentContext.Selection = filteredNominalFaceObjects;
                                    // Secondary selection is written after the primary, both
                                    // inside the skip window, so neither write is processed as a
                                    // user pick.
                                    CurrentContext.SecondarySelection = filteredNominalEdgesObjects;

                                    skipOnSelecting = false;
                                }));
                        // Returns right after scheduling the replacement; the current change,
                        // which still contains the weld itself, is not processed further.
                        return;
                    }
                }

                // In alternate selection, the guiding edges already in the secondary selection are
                // collected first, so a later pick does not lose them.
                if (Window.NextSelectionAlt)
                {
                    if (CurrentContext.SecondarySelection != null &&
                        CurrentContext.SecondarySelection.Count > 0)
                    {
                        tmpguidingEdges = ListHelper.Filter<IEvaluation, INominalEdge>(CurrentContext.SecondarySelection);
                    }

                    // The mating step with alternate selection is finished here: only the newly
                    // picked faces, without duplicates, plus the earlier guiding edges become the
                    // new secondary selection, and edges among the new picks are dropped.
                    if (manager.Tool.selectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectMatingFaces)
                    {
                        var matesAndEdges = new List<IEvaluation>();
                        // add only valid objects from the selection
                        foreach (SelectionPoint point in newSelection)
                        {
                            if (point.Target is INominalFace &&
                                !matesAndEdges.Contains(point.Target))
                            {
                                matesAndEdges.Add(point.Target);
                            }
                        }
                        if (tmpguidingEdges.Count > 0)
                        {
                            matesAndEdges.AddRange(ListHelper.ConvertAll<INominalEdge, IEvaluation>(tmpguidingEdges));
                        }

                        if (matesAndEdges.Count > 0)
                        {
                            // The secondary selection is replaced on a deferred journal call
                            // rather than inside this handler.
                            JournalManager.Instance.JournalBeginInvoke(
                                Window.ActiveView.Host.Control,
                                new MethodInvoker(() => { CurrentContext.SecondarySelection = matesAndEdges; }));
                        }

                        // when next selecting mating faces, allow mating faces with not co-incidental guiding
                        // select when the spot weld is entering its GuidingEdges
                        manager.ExplicitMating = true;
                        // No automatic mating search runs after explicit picks, because
                        // ExplicitMating now marks the mating faces as chosen by the user.
                        return;
                    }
                }

                // if mode is not mate face

                tmpguidingEdges.Clear();
                // Regrouping for the other steps starts from empty lists; tmpguidingEdges was
                // cleared above.
                tmpbaseFaces = new List<INominalFace>();
                tmpMatingFaces = new List<INominalFace>();
                // In alternate selection (guide step), base faces come from the current primary
                // selection, and the new picks are split into mating faces and guiding edges by
                // type.
                if (Window.NextSelectionAlt)
                {
                    if (CurrentContext.Selection != null &&
                        CurrentContext.Selection.Count > 0)
                    {
                        tmpbaseFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.Selection);
                    }
                    foreach (SelectionPoint point in newSelection)
                    {
                        if (point.Target != null)
                        {
                            if (point.Target is INominalFace)
                            {
                                tmpMatingFaces.Add(point.Target as INominalFace);
                            }
                            else if (point.Target is INominalEdge)
                            {
                                tmpguidingEdges.Add(point.Target as INominalEdge);
                            }
                        }
                    }
                }
                else
                {
                    // In normal selection (base step), mating faces and edges stay as they are in
                    // the secondary selection, and only face picks become base faces; other
                    // targets are ignored.
                    if (CurrentContext.SecondarySelection != null &&
                        CurrentContext.SecondarySelection.Count > 0)
                    {
                        tmpMatingFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.SecondarySelection);
                        tmpguidingEdges = ListHelper.Filter<IEvaluation, INominalEdge>(CurrentContext.SecondarySelection);
                    }
                    foreach (SelectionPoint point in newSelection)
                    {
                        if (point.Target != null && point.Target is INominalFace)
                        {
                            tmpbaseFaces.Add(point.Target as INominalFace);
                        }
                    }
                }

                // NEED BASE FACES, MAKE SURE THEY ARE INCLUDED.
                if (tmpbaseFaces == null || tmpbaseFaces.Count == 0)
                {
                    // No base faces, no weld: the change goes through without any mating search.
                    return;
                }

                if (tmpguidingEdges != null)
                {
                    // Force selecting guiding edges are co-incidental to selected base faces
                    using (CollectionModifier<INominalEdge> modifier = CollectionHelper.GetModifier(tmpguidingEdges))
                    {
                        // Edges not lying on the base faces are removed through a modifier taken
                        // from the list rather than from the list during the loop. Example: of two
                        // picked edges, one on another part's face is dropped and only the other
                        // continues.
                        foreach (INominalEdge edge in tmpguidingEdges)
                        {
                            if (!SpotWeldToolHelper.IsEdgeBelongToBaseFaces(edge, tmpbaseFaces))
                            {
                                modifier.Remove(edge);
                            }
                        }
                    }
                }

                // Any found mating faces are written on a deferred call, because this runs inside
                // the selection-changing event.
                TryAutoAddMatingFaces(tmpbaseFaces, tmpguidingEdges, tmpMatingFaces, false);
            }

            /// <summary>
            /// Gets the basefaces, guidingEdges, and matingFaces center points as reference that has same DrawingView ancestor
            /// </summary>
            /// <param name="tmpbaseFaces">base faces containing <see cref="INominalFace"/></param>
            /// <param name="tmpguidingEdges">guiding edges containing <see cref="INominalEdge"/></param>
            /// <param name="tmpmatingFaces">mate faces containing <see cref="INominalFace"/></param>
            /// <param name="modeltmpbaseFaces">base faces in model space </param>
            /// <param name="modeltmpguidingEdges">guiding edges in model space</param>
            /// <param name="modeltmpmatingFaces">mate faces in model Space</param>
            /// <param name="view">the common <see cref="DrawingView"/></param>
            public static bool TryGetCommonSpotWeldReferenceSpace(IList<INominalFace> tmpbaseFaces,
                                                                  IList<INominalEdge> tmpguidingEdges,
                                                                  IList<INominalFace> tmpmatingFaces,
                                                                  out IList<INominalFace> modeltmpbaseFaces,
                                                                  out IList<INominalEdge> modeltmpguidingEdges,
                                                                  out IList<INominalFace> modeltmpmatingFaces,
                                                                  out IDrawingView view)
            {
                // view stays null unless all three lists agree on one view; every out list is
                // assigned by the three calls below.
                view = null;

                // The return view should be null if not selected in a view
                IDrawingView viewFromSelection;
                // All three checks run, so every model-space list is filled even when a later
                // check fails.
                bool baseFacesInSameView = TryGetCommonSpotWeldReferenceSpace(
                    tmpbaseFaces,
                    out modeltmpbaseFaces,
                    out viewFromSelection);
                IDrawingView viewFromGudingEdges;
                bool guidingEdgesInSameView = TryGetCommonSpotWeldReferenceSpace(
                    tmpguidingEdges,
                    out modeltmpguidingEdges,
                    out viewFromGudingEdges);

                bool matingFacesInSameView = TryGetCommonSpotWeldReferenceSpace(
                    tmpmatingFaces,
                    out modeltmpmatingFaces,
                    out IDrawingView viewFromMatingFaces);

                // Composite boolean flags for valid selection
                if (baseFacesInSameView && guidingEdgesInSameView && matingFacesInSameView)
                {
                    // Get feature driving drawingView Ancestor or null if all selection are in model
                    List<IDrawingView> identicalView = new List<IDrawingView>();
                    // The base faces set the reference view, but only when there are any; an empty
                    // base list leaves the reference empty.
                    if (tmpbaseFaces.Count > 0)
                    {
                        identicalView.Add(viewFromSelection);
                    }
                    // Non-empty edges or mating faces must lie in the same view as the base faces.
                    // Example: base faces in view V and edges in the model give false. Base faces
                    // and edges both in the model give a list holding null, the check passes, and
                    // view ends as null.
                    if (tmpguidingEdges.Count > 0 && !identicalView.Contains(viewFromGudingEdges))
                    {
                        return false;
                    }

                    if(tmpmatingFaces.Count > 0 && !identicalView.Contains(viewFromMatingFaces))
                    {
                        return false;
                    }
                    // The list has at most one entry, so view is the base faces' view, or null
                    // when there are no base faces.
                    if (identicalView.Count == 1)
                    {
                        view = identicalView[0];
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Gets model space evaluations
            /// </summary>
            /// <typeparam name="TEvaluation">types of <see cref="IEvaluation"/></typeparam>
            /// <param name="spotWeldReferences">any spot weld reference in any context</param>
            /// <param name="modelSpaceReferences">spot weld reference in model context</param>
            /// <param name="view">a single found of parent <see cref="DrawingView"/></param>
            /// <returns>true if all references are located in a single <see cref="DrawingView"/> or none located in any <see cref="DrawingView"/></returns>
            public static bool TryGetCommonSpotWeldReferenceSpace<TEvaluation>(IList<TEvaluation> spotWeldReferences,
                                                                               out IList<TEvaluation> modelSpaceReferences, 
                                                                               out IDrawingView view)
                where TEvaluation : class, IEvaluation
            {
                // Null input passes with an empty output and a null view. An empty list also
                // passes with a null view.
                view = null;
                modelSpaceReferences = new List<TEvaluation>();
                if (spotWeldReferences == null)
                {
                    return true;
                }
                IDrawingView identicalView = null;
                bool valid = false;
                bool allFacesInSameView = true;
                // Each reference is converted to model space and added before its view is
                // compared. Example: a and b in view V, then c in the model: c is added, the
                // comparison fails, the result is false, the output holds all three and view is V.
                // Items after a mismatch are neither converted nor returned.
                foreach (TEvaluation evaluation in spotWeldReferences)
                {
                    IDrawingView viewOfTheEvaluation = DrawingViewHelper.TryGetView(evaluation);
                    TEvaluation transformedEval = DrawingViewHelper.ConvertToModelSpace<TEvaluation>(evaluation);
                    modelSpaceReferences.Add(transformedEval);

                    // check if every spot weld reference shares a same parent DrawingView:
                    if (!valid)
                    {
                        // The first reference fixes the expected view, which may be null for a
                        // reference in the model.
                        identicalView = viewOfTheEvaluation;
                        valid = true;
                    }
                    else
                    {
                        // Views are compared by reference.
                        if (viewOfTheEvaluation != identicalView)
                        {
                            allFacesInSameView = false;
                            break;
                        }
                    }
                }
                view = identicalView;
                // The returned view is the first reference's view, even when the check failed.
                return allFacesInSameView;
            }

            /// <summary>
            /// Searches for mating faces from the weld geometry that the current base faces,
            /// guiding edges and option values produce, and replaces the secondary selection with
            /// the found faces plus the guiding edges. immediate true writes the selection at once
            /// (used from Enter); false defers it through the journal (used from inside the
            /// selection-changing handler).
            /// </summary>
            private void TryAutoAddMatingFaces(IList<INominalFace> tmpbaseFaces,
                                               IList<INominalEdge> tmpguidingEdges,
                                               IList<INominalFace> tmpMatingFaces,
                                               bool immediate)
            {
                // Base faces and guiding edges are both required; null and empty lists just
                // return.
                if (tmpbaseFaces == null || tmpbaseFaces.Count == 0)
                {
                    return;
                }
                if (tmpguidingEdges == null || tmpguidingEdges.Count == 0)
                {
                    return;
                }

                // Find mating faces from the spot weld geometry of the current references
                if (TryGetCommonSpotWeldReferenceSpace(
                        tmpbaseFaces,
                        tmpguidingEdges,
                        tmpMatingFaces,
                        out IList<INominalFace> modeltmpbaseFaces,
                        out IList<INominalEdge> modeltmpguidingEdges,
                        out IList<INominalFace> modeltmpmatingFaces,
                        out IDrawingView view))
                {
                    // The geometry is built from the model-space references with the manager's
                    // current option values.
                    ISpotWeldGeometry geometry = SpotWeldToolHelper.GetGeometry(
                        modeltmpbaseFaces,
                        modeltmpguidingEdges,
                        modeltmpmatingFaces,
                        manager.StartOffset,
                        manager.EndOffset,
                        manager.EdgeOffset,
                        manager.Increment,
                        manager.NumberOfPoints,
                        manager.SearchRange,
                        manager.UseNumberOfPoints,
                        manager.ExplicitMating);
                    IList<INominalFace> matingFaces;
                    if (geometry != null && geometry.IsValid)
                    {
                        // Only a valid geometry is searched for mating faces, within the search
                        // range; the zero-edge-offset flag is passed on.
                        if (SpotWeldToolHelper.TryGetMatingFacesFromGeometry(
                                Window,
                                view,
                                geometry,
                                manager.SearchRange,
                                manager.EdgeOffsetIsZero,
                                out matingFaces))
                        {
                            var matesAndEdges = new List<IEvaluation>();
                            matesAndEdges.AddRange(ListHelper.ConvertAll<INominalFace, IEvaluation>(matingFaces));
                            // The guiding edges are re-added in their model-space form, because
                            // the new secondary selection replaces edges as well as mating faces.
                            matesAndEdges.AddRange(ListHelper.ConvertAll<INominalEdge, IEvaluation>(modeltmpguidingEdges));
                            var matesAndEdgesInProperSpace = matesAndEdges;

                            // Adjust mating face in context
                            if (view != null)
                            {
                                // When the references come from a drawing view, each result is
                                // mapped to its occurrence in that view, so the selection stays in
                                // the view's context.
                                matesAndEdgesInProperSpace = new List<IEvaluation>();
                                foreach (IEvaluation evaluation in matesAndEdges)
                                {
                                    matesAndEdgesInProperSpace.Add(view.GetOccurrence(evaluation));
                                }
                            }

                            if (immediate)
                            {
                                CurrentContext.SecondarySelection = matesAndEdgesInProperSpace;
                            }
                            else
                            {
                                JournalManager.Instance.JournalBeginInvoke(
                                    Window.ActiveView.Host.Control,
                                    new MethodInvoker(() =>
                                    {
                                        CurrentContext.SecondarySelection = matesAndEdgesInProperSpace;
                                    }));
                            }
                        }
                    }
                }
            }

            public bool Locked
            {
                // This state is never locked.
                get { return false; }
            }

            public event EventHandler Reset;

            /// <summary>
            /// Signals to the listeners that the movement has been reset.
            /// </summary>
            public void ResetToolGuide()
            {
                if (Reset != null)
                {
                    // Raises Reset only when a listener is attached.
                    Reset(this, EventArgs.Empty);
                }
            }

            #region IMouseHandler
            #region ISpotWeldUIStateHandle
            /// <summary>
            /// The manager is supplied later by Enter.
            /// </summary>
            public SpotWeldToolInitialState(IInteractionWindow window) : base(window)
            {

            }

            public bool? PreselectionWhileDragging
            {
                // Preselection stays on while dragging.
                get { return true; }
            }

            /// <summary>
            /// Double-clicking empty space does a full reset: leave edit mode, clear the selection,
            /// use normal selection and go back to base faces. In the guide step it forces
            /// alternate selection and lets the window handle the double-click selection. Returns
            /// false in other cases, so the double-click is not consumed.
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e)
            {
                // Left double click, if not select anything, then allow user to reset
                if (this.CurrentContext.Preselection == null)
                {
                    manager.SelectedSpotWeld = null;
                    Window.ResetSelection();
                    Window.NextSelectionAlt = false;
                    this.manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
                    return true;
                }

                // Double clicking on guiding edges step to manage more edges
                if (Window.NextSelectionAlt || this.manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges)
                {
                    Window.NextSelectionAlt = true;
                    Window.HandleDoubleClickSelection(this.CurrentContext);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Both StartClick and Click come here. A click on empty space resets everything and
            /// shows the HUD again. In the mating step the pick goes to the secondary selection,
            /// with the previous flag restored afterwards. In the guide step alternate selection
            /// stays on. In the base step the pick is made as if Control were held, and the first
            /// face picked on an empty selection moves the tool to the guide step.
            /// </summary>
            private void ProcessClick(ILine cursorRay)
            {
                // Left click, if selected nothing then we reset selection and ask user to pick another face
                if (this.CurrentContext.Preselection == null)
                {
                    manager.SelectedSpotWeld = null;
                    Window.ResetSelection();
                    Window.NextSelectionAlt = false;
                    manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
                    manager.Tool.ShowHudView();
                }
                else
                {
                    if (this.manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectMatingFaces)
                    {
                        // Select mating faces as secondary selection, then restore the flag
                        bool boolResult = Window.NextSelectionAlt;
                        // Alternate selection is set only for this one HandleSelection call.
                        Window.NextSelectionAlt = true;
                        Window.HandleSelection(this.CurrentContext);
                        Window.NextSelectionAlt = boolResult;
                    }
                    else
                    {
                        if (Window.NextSelectionAlt || this.manager.Tool.SelectionMode == CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges)
                        {
                            Window.NextSelectionAlt = true;
                            // The overrider is disposed in the finally block, so the simulated
                            // Control key ends even if HandleSelection throws.
                            KeyOverrider overrider = new KeyOverrider(Keys.Control);
                            try
                            {
                                Window.HandleSelection(this.CurrentContext);
                            }
                            finally
                            {
                                if (overrider != null)
                                {
                                    overrider.Dispose();
                                }
                            }
                        }
                        else
                        {
                            // The selection is sampled before the pick, because HandleSelection
                            // changes it.
                            var oldSelection = CurrentContext.Selection;
                            var preselection = CurrentContext.Preselection;
                            bool hasNoSelection = (oldSelection == null || oldSelection.Count == 0);
                            bool isPreselectedFace = preselection != null && preselection is INominalFace;

                            Window.NextSelectionAlt = false;

                            KeyOverrider overrider = new KeyOverrider(Keys.Control);
                            try
                            {
                                Window.HandleSelection(this.CurrentContext);
                            }
                            finally
                            {
                                if (overrider != null)
                                {
                                    overrider.Dispose();
                                }
                            }

                            Window.NextSelectionAlt = false;

                            // Example: on an empty selection, clicking a face makes it the base
                            // face and the mode moves to SelectGuideEdges. A second base-face
                            // click with one face already selected keeps the base-face step.
                            if (hasNoSelection && isPreselectedFace)
                            {
                                // Move on to guiding edge selection
                                this.manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectGuideEdges;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Order of setup: register the button handlers, store the manager, clear old
            /// dimensions, sort the incoming selection, collect references, try the mating search,
            /// refresh, push the filter, then subscribe to selection and option events. Exit undoes
            /// the registrations.
            /// </summary>
            public void Enter(ISpotWeldUIWorkflowManager manager)
            {
                SetCommandHandlers(true);
                this.manager = manager;

                // Clean up all displayed UIDimension
                new UIObjectCollection<SpotWeldRubberbandMultiDimension>(Window.RootUIObject).Clear();

                if (CurrentContext.Selection != null && CurrentContext.Selection.Count > 0)
                {
                    
                    // Edges found in the primary selection are guiding edges, so they are moved to
                    // the secondary selection.
                    guidingEdges = ListHelper.Filter<IEvaluation, INominalEdge>(CurrentContext.Selection);
                   
                    // re-direct guiding edges selection while entering - keep the very first face selection as base face
                    if (guidingEdges.Count > 0)
                    {
                        List<IEvaluation> secondarySelection = new List<IEvaluation>();
                        if (CurrentContext.SecondarySelection != null && CurrentContext.SecondarySelection.Count > 0)
                        {
                            secondarySelection.AddRange(CurrentContext.SecondarySelection);
                        }
                        foreach (INominalEdge edge in guidingEdges)
                        {
                            secondarySelection.Add(edge);
                        }

                        // The primary selection keeps only items that are not in the new secondary
                        // list.
                        List<IEvaluation> selections = new List<IEvaluation>();
                        foreach (IEvaluation e in CurrentContext.Selection)
                        {
                            if (!secondarySelection.Contains(e))
                            {
                                selections.Add(e);
                            }
                        }
                        // validate the secondary and primary selections:
                        bool baseFacesHaveCommonViewAtModelContext =
                                SpotWeldToolInitialState.TryGetCommonSpotWeldReferenceSpace(
                                    secondarySelection,
                                    out IList<IEvaluation> normalizedSecondarySelections,
                                    out IDrawingView secondaryView);

                        bool matingFacesHaveCommonViewAtModelContext =
                            SpotWeldToolInitialState.TryGetCommonSpotWeldReferenceSpace(
                                selections,
                                out IList<IEvaluation> normalizedSelections,
                                out IDrawingView primaryView);

                        // The two views are compared by reference, so both lists must sit in the
                        // same drawing view or both in the model. Example: primary holds face F
                        // and edge E, secondary is empty: the secondary becomes E and the primary
                        // F when F and E share a view; otherwise both selections are cleared.
                        if (baseFacesHaveCommonViewAtModelContext &&
                            matingFacesHaveCommonViewAtModelContext &&
                                ReferenceEquals(secondaryView, primaryView))
                        {
                            CurrentContext.SecondarySelection = secondarySelection; // this is an action from secondary selection to base and guiding
                            CurrentContext.Selection = selections;
                        }
                        else
                        {
                            CurrentContext.ClearSecondarySelection();
                            CurrentContext.ClearSelection();
                        }
                    }
                }

                // if only one face tried to link to guilding edges then the base face are
                // lost, this is how we keep the secondary selection as guiding edges
                if (CurrentContext.Selection != null && CurrentContext.Selection.Count > 0)
                {
                    // If the primary selection is empty, baseFaces keeps its previous value, null
                    // on a new state, and the mating search below then returns early.
                    baseFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.Selection);
                }

                // this is added for keeping the case when we select only one spot weld
                if (CurrentContext.SecondarySelection != null && CurrentContext.SecondarySelection.Count > 0)
                {
                    // Only edges lying on the collected base faces are kept as guiding edges.
                    matingFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.SecondarySelection);

                    // keep only guiding edges that belong to the base faces
                    guidingEdges = ListHelper.Filter<INominalEdge>(
                        ListHelper.Filter<IEvaluation, INominalEdge>(CurrentContext.SecondarySelection),
                        edge => SpotWeldToolHelper.IsEdgeBelongToBaseFaces(edge, baseFaces));
                }

                // Try automatically adding mating faces
                // this is added for keeping the case when we select only one spot weld
                TryAutoAddMatingFaces(baseFaces, guidingEdges, matingFaces, true);

                // update display
                Refresh(false);

                // Establish filter:
                isPushingTheFilter = true;
                // The flag is held around the push, so the edges already selected pass IsValid
                // whatever the current mode.
                Window.PushSelectionPostFilter(this, true);
                isPushingTheFilter = false;

                // while the selection changes, collect base faces and guiding edges
                Window.SelectionChanging += WindowOnSelectionChanging;

                // SelectionChanging regroups references before the change and SelectionChanged
                // refreshes the preview after it.
                Window.SelectionChanged += Window_SelectionChanged;

                // Option changes from whichever panels exist now all go to the same handler; the
                // handler tells them apart by sender.
                if (manager.Tool != null)
                {
                    if (manager.Tool.OptionsGroup != null)
                    {
                        // Options value changed:
                        manager.Tool.OptionsGroup.ValueChanged += optionsGroup_ValueChanged;
                    }

                    if (manager.Tool.primaryOptionsPanel != null)
                    {
                        manager.Tool.primaryOptionsPanel.ValueChanged += optionsGroup_ValueChanged;
                    }
                    if (manager.Tool.commonOptionsPanel != null)
                    {
                        manager.Tool.commonOptionsPanel.ValueChanged += optionsGroup_ValueChanged;
                    }
                }
            }

            private void Window_SelectionChanged(object sender, SelectionEventArgs e)
            {
                // Only the active window's selection changes refresh the preview.
                if(Window != InteractionWindow.ActiveWindow)
                {
                    return;
                }
                Refresh(false);
            }

            public void Exit(ISpotWeldUIWorkflowManager manager)
            {
                // Undoes Enter: command handlers, the post filter, dimensions and event
                // subscriptions, so an exited state gets no further input.
                SetCommandHandlers(false);
                Window.PopSelectionPostFilter(this, true);

                // clean up all displayed UIDimension
                new UIObjectCollection<SpotWeldRubberbandMultiDimension>(Window.RootUIObject).Clear();

                Window.SelectionChanged -= Window_SelectionChanged;
                //unhook from the selection change events
                Window.SelectionChanging -= WindowOnSelectionChanging;

                // Unsubscribes only from the panels that still exist; panels already disposed have
                // had their fields cleared.
                if (manager.Tool != null)
                {

                    if (manager.Tool.OptionsGroup != null)
                    {
                        this.manager.Tool.OptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                    }

                    if (manager.Tool.primaryOptionsPanel != null)
                    {
                        manager.Tool.primaryOptionsPanel.ValueChanged -= optionsGroup_ValueChanged;

                    }
                    if (manager.Tool.commonOptionsPanel != null)
                    {
                        manager.Tool.commonOptionsPanel.ValueChanged -= optionsGroup_ValueChanged;

                    }
                }

            }

            /// <summary>
            /// Drags need no handling in this state.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
            }

            public override void MouseDown(ILine cursorRay)
            {
            }

            /// <summary> When values changed: update spot weld </summary>  
            private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
            {
                // Starts from the stored manager values and overlays the sender's inputs. The
                // tools options group supplies all six values, the common HUD panel offsets and
                // search range, the primary HUD panel increment and count. The values are
                // validated, geometry is computed with the old and the new values, and the new
                // values are kept, rolled back or reverted in the panel.
                double tmpStartOffset = manager.StartOffset;
                double tmpEndOffset = manager.EndOffset;
                double tmpEdgeOffset = manager.EdgeOffset;
                double tmpIncrement = manager.Increment;
                double tmpSearchRange = manager.SearchRange;
                int tmpNumberOfPoints = manager.NumberOfPoints;

                var flowNumoptions = sender as SpotWeldOptionsPanelGroup;
                var flowPrimaryoptions = sender as HudSpotWeldPrimaryOptionsPanelGroup;
                var flowCommonoptions = sender as HudSpotWeldCommonOptionsPanelGroup;
                INumericInputOption flowNumberOption = null;
                INumericInputOption flowIncrementOption = null;

                if (flowNumoptions != null)
                {
                    tmpStartOffset = flowNumoptions.StartOffset.Value;
                    tmpEndOffset = flowNumoptions.EndOffset.Value;
                    tmpEdgeOffset = flowNumoptions.EdgeOffset.Value;
                    tmpIncrement = flowNumoptions.Increment.Value;
                    tmpSearchRange = flowNumoptions.SearchRange.Value;
                    // The count is cast to int, which truncates. Example: 3.7 gives 3 points.
                    tmpNumberOfPoints = (int)flowNumoptions.NumberOfPoints.Value;

                    flowNumberOption = flowNumoptions.NumberOfPoints;
                    flowIncrementOption = flowNumoptions.Increment;
                }
                else 
                {
                    if (flowCommonoptions != null)
                    {
                        tmpStartOffset = flowCommonoptions.StartOffset.Value;
                        tmpEndOffset = flowCommonoptions.EndOffset.Value;
                        tmpEdgeOffset = flowCommonoptions.EdgeOffset.Value;
                        tmpSearchRange = flowCommonoptions.SearchRange.Value;
                        // The sender here is the common panel, so this falls back to the tool's
                        // primary panel to switch which spacing input is visible according to the
                        // common panel's radio choice.
                        var primaryPanel = flowPrimaryoptions ?? manager.Tool.primaryOptionsPanel;
                        if (primaryPanel != null)
                        {
                            if (flowCommonoptions.Increment.Checked)
                            {
                                primaryPanel.Increment.Visible = true;
                                primaryPanel.NumberOfPoints.Visible = false;
                            }
                            if (flowCommonoptions.NumberOfPoints.Checked)
                            {
                                primaryPanel.Increment.Visible = false;
                                primaryPanel.NumberOfPoints.Visible = true;
                            }
                        }
                    }
                    if (flowPrimaryoptions != null)
                    {
                        tmpIncrement = flowPrimaryoptions.Increment.Value;
                        tmpNumberOfPoints = (int)flowPrimaryoptions.NumberOfPoints.Value;

                        flowNumberOption = flowPrimaryoptions.NumberOfPoints;
                        flowIncrementOption = flowPrimaryoptions.Increment;
                    }
                }

                // check increment and number of points
                bool tmpUseNumberOfPoints = manager.UseNumberOfPoints;

                // A change to the count input switches to count spacing. When the mode and the
                // count are both unchanged, it returns before any geometry work.
                if (flowNumberOption != null && e.Source == flowNumberOption)
                {
                    tmpUseNumberOfPoints = true;
                    if (manager.UseNumberOfPoints && tmpNumberOfPoints == manager.NumberOfPoints)
                    {
                        return;
                    }
                }
                // increment option 
                else if (flowIncrementOption != null && e.Source == flowIncrementOption)
                {
                    tmpUseNumberOfPoints = false;
                    // The same early return for the increment input, with increments compared by
                    // length tolerance. A source that is neither input keeps the current mode.
                    if (!manager.UseNumberOfPoints && Accuracy.EqualLengths(tmpIncrement, manager.Increment))
                    {
                        return;
                    }
                }


                // validate values
                bool validInput = true;
                // Offsets and search range may be zero but not negative.
                if (Accuracy.LengthIsNegative(tmpStartOffset) || 
                    Accuracy.LengthIsNegative(tmpEndOffset) || 
                    Accuracy.LengthIsNegative(tmpEdgeOffset) ||
                    Accuracy.LengthIsNegative(tmpSearchRange))
                {
                    validInput = false;
                }
                // The active spacing value must be usable: a positive increment in increment mode,
                // at least one point in count mode. The inactive value is not checked.
                if (!tmpUseNumberOfPoints && !Accuracy.LengthIsPositive(tmpIncrement))
                {
                    validInput = false;
                }
                if (tmpUseNumberOfPoints && tmpNumberOfPoints < 1)
                {
                    validInput = false;
                }

                if (validInput)
                {
                    // The old geometry uses the stored values and the reference lists from the
                    // last Refresh, so the code can tell whether a failed change would break a
                    // weld that was working.
                    var oldGeometry = SpotWeldToolHelper.GetGeometry(
                        baseFaces,
                        guidingEdges,
                        matingFaces,
                        manager.StartOffset,
                        manager.EndOffset,
                        manager.EdgeOffset,
                        manager.Increment,
                        manager.NumberOfPoints,
                        manager.SearchRange,
                        manager.UseNumberOfPoints,
                        manager.ExplicitMating);
                    bool oldGeometryValid = oldGeometry != null && oldGeometry.IsValid;

                    var newGeometry = SpotWeldToolHelper.GetGeometry(
                        baseFaces,
                        guidingEdges,
                        matingFaces,
                        tmpStartOffset,
                        tmpEndOffset,
                        tmpEdgeOffset,
                        tmpIncrement,
                        tmpNumberOfPoints,
                        tmpSearchRange,
                        tmpUseNumberOfPoints,
                        manager.ExplicitMating);
                    bool newGeometryValid = newGeometry != null && newGeometry.IsValid;


                    double oldStartOffset = manager.StartOffset;
                    double oldEndOffset = manager.EndOffset;
                    double oldEdgeOffset = manager.EdgeOffset;
                    double oldIncrement = manager.Increment;
                    double oldSearchRange = manager.SearchRange;
                    int oldNumberOfPoints = manager.NumberOfPoints;
                    bool oldUseNumberOfPoints = manager.UseNumberOfPoints;

                    // distribute parameters
                    manager.StartOffset = tmpStartOffset;
                    // The new values are stored before the outcome is known; the rollback below
                    // restores them when needed.
                    manager.EndOffset = tmpEndOffset;
                    manager.EdgeOffset = tmpEdgeOffset;
                    manager.UseNumberOfPoints = tmpUseNumberOfPoints;
                    if (tmpUseNumberOfPoints)
                    {
                        if (newGeometryValid)
                        {
                            // With valid geometry, only the mode's own value is taken from the
                            // result and the other spacing value is left as it was. With invalid
                            // geometry, both raw values are stored.
                            manager.NumberOfPoints = newGeometry.NumberOfPointsPerLoop.Value;
                        }
                        else
                        {
                            manager.Increment = tmpIncrement;
                            manager.NumberOfPoints = tmpNumberOfPoints;
                        }
                    }
                    else
                    {
                        if (newGeometryValid)
                        {
                            manager.Increment = newGeometry.Increment.Value;
                        }
                        else
                        {
                            manager.Increment = tmpIncrement;
                            manager.NumberOfPoints = tmpNumberOfPoints;
                        }
                    }

                    manager.SearchRange = tmpSearchRange;

                    // New geometry is valid - do auto mates
                    if (newGeometryValid)
                    {
                        // The mating search uses the drawing view from the last Refresh, and the
                        // found faces are mapped back into that view.
                        if (SpotWeldToolHelper.TryGetMatingFacesFromGeometry(
                                Window,
                                drawingView,
                                newGeometry,
                                manager.SearchRange,
                                manager.EdgeOffsetIsZero,
                                out IList<INominalFace> matingFace))
                        {
                            var matesAndEdges = new List<IEvaluation>();
                            matesAndEdges.AddRange(ListHelper.ConvertAll<INominalFace, IEvaluation>(matingFace));
                            matesAndEdges.AddRange(ListHelper.ConvertAll<INominalEdge, IEvaluation>(guidingEdges));
                            var matesAndEdgesInProperSpace = matesAndEdges;
                            // Adjust mating face in context
                            if (drawingView != null)
                            {
                                matesAndEdgesInProperSpace = new List<IEvaluation>();
                                foreach (IEvaluation evaluation in matesAndEdges)
                                {
                                    matesAndEdgesInProperSpace.Add(drawingView.GetOccurrence(evaluation));
                                }
                            }

                            // The secondary selection is replaced and the preview refreshed on one
                            // deferred call, so the refresh sees the new mating faces.
                            JournalManager.Instance.JournalBeginInvoke(
                                Window.ActiveView.Host.Control,
                                new MethodInvoker(() =>
                                    {
                                        this.CurrentContext.SecondarySelection = matesAndEdgesInProperSpace;
                                        // Refresh display
                                        Refresh(false);
                                    }));
                        }
                        else
                        {
                            Refresh(false);
                        }

                        // Update graphics scene
                        this.Window.ActiveView.UpdateScene(UpdateSceneType.SelectionOnly, false, false);
                        // The valid path ends here, after only the selection part of the scene is
                        // updated.
                        return;
                    }

                    // parameters rollback
                    if (oldGeometryValid)
                    {
                        // A change that would break a working weld is undone and the sending panel
                        // shows the stored values again. Example: old geometry valid, new invalid:
                        // rollback plus a warning. Both invalid: the entered values stay and no
                        // warning is shown.
                        manager.StartOffset = oldStartOffset;
                        manager.EndOffset = oldEndOffset;
                        manager.EdgeOffset = oldEdgeOffset;
                        manager.Increment = oldIncrement;
                        manager.SearchRange = oldSearchRange;
                        manager.NumberOfPoints = oldNumberOfPoints;
                        manager.UseNumberOfPoints = oldUseNumberOfPoints;
                        UpdatePanelValues(flowNumoptions, flowPrimaryoptions, flowCommonoptions, manager);
                    }

                    Refresh(false);

                    // report warning message
                    if (oldGeometryValid)
                    {
                        Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                    }
                }
                else
                {
                    // Invalid input leaves the manager as it is and only resets the sending panel
                    // to the stored values.
                    UpdatePanelValues(flowNumoptions, flowPrimaryoptions, flowCommonoptions, manager);
                }
            }

            private void UpdatePanelValues(SpotWeldOptionsPanelGroup panel, 
                                           HudSpotWeldPrimaryOptionsPanelGroup primaryPanel,
                                           HudSpotWeldCommonOptionsPanelGroup commonPanel,
                                           ISpotWeldUIWorkflowManager manager)
            {
                // Each non-null panel gets back the values it shows: all six for the tool options
                // group, the four shared values for the common panel and the two spacing values
                // for the primary panel.
                if (panel != null)
                {
                    panel.StartOffset.SetValue(manager.StartOffset);
                    panel.EndOffset.SetValue(manager.EndOffset);
                    panel.EdgeOffset.SetValue(manager.EdgeOffset);
                    panel.Increment.SetValue(manager.Increment);
                    panel.SearchRange.SetValue(manager.SearchRange);
                    panel.NumberOfPoints.SetValue(manager.NumberOfPoints);
                }
                if (commonPanel != null)
                {
                    commonPanel.StartOffset.SetValue(manager.StartOffset);
                    commonPanel.EndOffset.SetValue(manager.EndOffset);
                    commonPanel.EdgeOffset.SetValue(manager.EdgeOffset);
                    commonPanel.SearchRange.SetValue(manager.SearchRange);
                }
                if(primaryPanel != null)
                {
                    primaryPanel.Increment.SetValue(manager.Increment);
                    primaryPanel.NumberOfPoints.SetValue(manager.NumberOfPoints);
                }
            }

            /// <summary>
            /// Collect all selected evaluations
            /// </summary>
            private void TryCollectFacesAndEdges()
            {
                // A list is overwritten only when its selection is non-empty, so
                // CollectSelectedEvaluations resets them first. The secondary selection supplies
                // both mating faces and guiding edges.
                if (CurrentContext.SecondarySelection != null && CurrentContext.SecondarySelection.Count > 0)
                {
                    matingFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.SecondarySelection);
                    guidingEdges = ListHelper.Filter<IEvaluation, INominalEdge>(CurrentContext.SecondarySelection);
                }

                if (CurrentContext.Selection != null && CurrentContext.Selection.Count > 0)
                {
                    baseFaces = ListHelper.Filter<IEvaluation, INominalFace>(CurrentContext.Selection);
                }

                // validate the selection:
                bool everyInternalFaceHasCommonReferenceView =
                    TryGetCommonSpotWeldReferenceSpace(
                        baseFaces,
                        guidingEdges,
                        matingFaces,
                        out IList<INominalFace> modelBaseFaces,
                        out IList<INominalEdge> modelguidingEdges,
                        out IList<INominalFace> modelMatingFaces,
                        out IDrawingView view);
                // Reset invalid selection
                if (!everyInternalFaceHasCommonReferenceView)
                {
                    // References spread over different views are thrown away completely, which
                    // leaves nothing to preview.
                    baseFaces = EmptyList<INominalFace>.Default;
                    guidingEdges = EmptyList<INominalEdge>.Default;
                    matingFaces = EmptyList<INominalFace>.Default;
                    drawingView = null;
                }
                // metadata from context selection:
                else
                {
                    // On success the lists hold the model-space copies, and drawingView remembers
                    // the shared view for previews and selection mapping.
                    matingFaces = modelMatingFaces;
                    baseFaces = modelBaseFaces;
                    guidingEdges = modelguidingEdges;
                    drawingView = view;
                }
            }

            /// <summary>
            /// Collect all selected evaluations
            /// </summary>
            private void CollectSelectedEvaluations()
            {
                // Resetting first keeps references from an earlier selection from surviving when a
                // selection is now empty.
                baseFaces = EmptyList<INominalFace>.Default;
                guidingEdges = EmptyList<INominalEdge>.Default;
                matingFaces = EmptyList<INominalFace>.Default;
                drawingView = null;
                TryCollectFacesAndEdges();
            }

            /// <summary>
            /// Gesture escape  <see cref="IInteractionHandler.ProcessEscape"/>
            /// Called by instances of IInteractionHandler when the user presses escape. To override tool's default escape-handling behaviour
            /// an IInteractionHandler should override this method. This can be called more than once, if the current handler doesn't handle the escape.
            /// </summary>
            public override bool ProcessEscape()
            {
                // has made a selection
                if (manager.SelectedSpotWeld != null)
                {
                    // Escape undoes one level. While editing, it leaves the weld and resets to
                    // base faces. Otherwise, in any later step it clears the selection and goes
                    // back to base faces. In the base step with nothing being edited it returns
                    // false, so the escape is not consumed here.
                    manager.SelectedSpotWeld = null;
                    Window.ResetSelection();
                    Window.NextSelectionAlt = false;
                    manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
                    // tool guide should reset to the base face selecting mode
                    return true;

                }
                else if (this.manager.Tool.SelectionMode != CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces)
                {
                    Window.ResetSelection();
                    Window.NextSelectionAlt = false;
                    manager.Tool.SelectionMode = CaeSpotWeldTool.SpotWeldToolMode.SelectBaseFaces;
                    return true;
                }
               return false;
            }

            /// <summary>
            /// Refreshes the currentSpotWeldGeometry.
            /// </summary>
            /// <param name="giveWarningIfGeometryIsInvalid">set to true to provide a warning when the currentSpotWeldGeometry geometry is not valid</param>
            /// <returns>true if a selected spot weld is being modified</returns>
            private bool Refresh(bool giveWarningIfGeometryIsInvalid)
            {
                // Reset current geometry to null
                currentSpotWeldGeometry = null;

                // Remove UIObject
                new UIObjectCollection<SpotWeldRubberbandMultiDimension>(Window.RootUIObject).Clear();

                // Refresh Base and Mate faces and guiding edges referenced
                CollectSelectedEvaluations();

                // updates faces from selected feature
                var selectedFeature = manager.SelectedSpotWeld;
                // Refresh has by now cleared the cached geometry and dimensions and collected the
                // references again. A selected weld that has been deleted since is dropped, which
                // also puts the tool back into creation mode.
                if(selectedFeature != null && selectedFeature.IsDeleted)
                {
                    manager.SelectedSpotWeld = null;
                    selectedFeature = null;
                }

                //set lowest common evaluation
                SpotWeldHelper.TryGetCommonEvaluation(baseFaces, matingFaces, selectedFeature, out lowestCommonEvaluation);

                // edit setting
                if (selectedFeature == null)
                {
                    // In creation mode the preview is recomputed from the current references and
                    // stored options.
                    currentSpotWeldGeometry = 
                        SpotWeldToolHelper.GetGeometry(
                        baseFaces,
                        guidingEdges,
                        matingFaces,
                        manager.StartOffset,
                        manager.EndOffset,
                        manager.EdgeOffset,
                        manager.Increment,
                        manager.NumberOfPoints,
                        manager.SearchRange,
                        manager.UseNumberOfPoints,
                        manager.ExplicitMating);

                    // remap preview for occurrences in the spot weld geometries
                    if (drawingView != null && currentSpotWeldGeometry != null)
                    {
                        // A model-space result is transformed by the drawing view's source
                        // occurrence, so the preview is drawn where the view shows it.
                        currentSpotWeldGeometry =
                            currentSpotWeldGeometry.CreateTransformedCopy(drawingView.SourceOccurrence);
                    }

                    // give up warning
                    if (giveWarningIfGeometryIsInvalid)
                    {
                        if (currentSpotWeldGeometry == null || !currentSpotWeldGeometry.IsValid)
                        {
                            Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldGenerationFailureWarning, StatusMessageType.Warning);
                        }
                    }
                    
                    // Rubber-band dimensions are only created while the primary HUD panel is
                    // absent.
                    if (manager.Tool.primaryOptionsPanel == null)
                    {
                        TryActivateRubberBandDimensions();
                    }
                }
                else
                {
                    // Apply the options to the selected spot weld and show its dimensions
                    JournalManager.Instance.JournalBeginInvoke(
                        Window.ActiveView.Host.Control,
                        new MethodInvoker(() =>
                            {
                                // In edit mode, on a deferred call, the options are applied to the
                                // selected weld through a command, the HUD is hidden, the weld's
                                // own dimensions are shown and the options group is filled again.
                                this.ExecuteModifySpotWeld();
                                manager.Tool.ShowHudView(false);
                                SpotWeldDimension.TryCreateAndActivate(Window, selectedFeature);
                                this.manager.Tool.InitializeToolOptions((SpotWeldWorkflowManager)manager, true);
                            }));
                    // Editing the selected spot weld
                    return true;
             }
                // In creation mode the options group is filled with the stored values after every
                // recompute; the result says no weld is being edited.
                manager.Tool.InitializeToolOptions((SpotWeldWorkflowManager)manager, true);
                return false;
            }

            /// <summary>
            /// Needs a valid preview. It shows a multi-field dimension for the offsets and spacing
            /// and copies the geometry's computed count and increment into the manager, so both
            /// spacing values match what is drawn. It returns true even if the dimension could not
            /// be created.
            /// </summary>
            private bool TryActivateRubberBandDimensions()
            {
                if (currentSpotWeldGeometry == null || !currentSpotWeldGeometry.IsValid)
                {
                    return false;
                }

                // create UI Dimensions:
                if (SpotWeldRubberbandMultiDimension.CreateAndActivate(Window,
                        currentSpotWeldGeometry,
                        manager.StartOffset,
                        manager.EndOffset,
                        manager.EdgeOffset,
                        currentSpotWeldGeometry.Increment,
                        currentSpotWeldGeometry.NumberOfPointsPerLoop,
                        out startOffsetDim))
                {
                    startOffsetDim.SetValue += OnSetValue;
                    // The handler is removed when the dimension is disposed, so a cleared
                    // dimension no longer sends value changes.
                    startOffsetDim.Disposed += (a, b) => startOffsetDim.SetValue -= OnSetValue;
                }

                // update the values of increment or NumberOfLoops based on what we have
                if (currentSpotWeldGeometry.NumberOfPointsPerLoop != null)
                {
                    manager.NumberOfPoints = currentSpotWeldGeometry.NumberOfPointsPerLoop.Value;
                }
                if (currentSpotWeldGeometry.Increment != null)
                {
                    manager.Increment = currentSpotWeldGeometry.Increment.Value;
                }
                return true;
            }

            /// <summary>
            /// Handles the EditForm set values.
            /// </summary>
            /// <param name="sender">The object.</param>
            /// <param name="e">The arg.</param>
            private void OnSetValue(object sender, UIDimension.DimensionChangedEventArgs e)
            {
                // User has cancelled this change
                if (e.Result == SnapEditFormResult.Cancel)
                {
                    return;
                }

                // Handles an edit typed into the rubber-band dimension. The field index picks the
                // value: 0 start offset, 1 edge offset, 2 end offset, 3 point count, 4 increment.
                // A value that is invalid by itself is ignored silently. Otherwise a trial
                // geometry with only that value changed decides whether it is kept; a rejection
                // warns only when the current geometry was valid.
                bool togglePropertyToSpotWeldOption = false;
                ISpotWeldGeometry tempGeometry = null;
                var geometry = SpotWeldToolHelper.GetGeometry(
                    baseFaces,
                    guidingEdges,
                    matingFaces,
                    manager.StartOffset,
                    manager.EndOffset,
                    manager.EdgeOffset,
                    manager.Increment,
                    manager.NumberOfPoints,
                    manager.SearchRange,
                    manager.UseNumberOfPoints,
                    manager.ExplicitMating);
                // Validity of the current geometry decides whether a rejected edit deserves a
                // warning.
                var geometryValid = geometry != null && geometry.IsValid;
                if (sender == startOffsetDim)
                {
                    if (e.FieldIndex == 0)
                    {
                        double startOffset = e.NewValue;
                        if (Accuracy.LengthIsNegative(startOffset))
                        {
                            return;
                        }

                        tempGeometry = SpotWeldToolHelper.GetGeometry(
                            baseFaces,
                            guidingEdges,
                            matingFaces,
                            startOffset,
                            manager.EndOffset,
                            manager.EdgeOffset,
                            manager.Increment,
                            manager.NumberOfPoints,
                            manager.SearchRange,
                            manager.UseNumberOfPoints,
                            manager.ExplicitMating);
                        if (tempGeometry != null && tempGeometry.IsValid)
                        {
                            // The value goes to both the manager and the dimension, so the next
                            // edit starts from it.
                            manager.StartOffset = startOffset;
                            startOffsetDim.StartOffset = startOffset;
                            togglePropertyToSpotWeldOption = true;
                        }
                        else
                        {
                            if (geometryValid)
                            {
                                Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                            }
                        }
                    }
                    else if (e.FieldIndex == 1)
                    {
                        double edgeOffset = e.NewValue;
                        if (Accuracy.LengthIsNegative(edgeOffset))
                        {
                            return;
                        }

                        tempGeometry = SpotWeldToolHelper.GetGeometry(
                            baseFaces,
                            guidingEdges,
                            matingFaces,
                            manager.StartOffset,
                            manager.EndOffset,
                            edgeOffset,
                            manager.Increment,
                            manager.NumberOfPoints,
                            manager.SearchRange,
                            manager.UseNumberOfPoints,
                            manager.ExplicitMating);
                        if (tempGeometry != null && tempGeometry.IsValid)
                        {
                            manager.EdgeOffset = edgeOffset;
                            startOffsetDim.EdgeOffset = edgeOffset;
                            togglePropertyToSpotWeldOption = true;
                        }
                        else
                        {
                            if (geometryValid)
                            {
                                Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                            }
                        }
                    }
                    else if (e.FieldIndex == 4)
                    {
                        double increment = e.NewValue;
                        if (!Accuracy.LengthIsPositive(increment))
                        {
                            return;
                        }

                        // The trial is computed in increment mode, and on success the radio group
                        // switches to increment spacing to match.
                        tempGeometry = SpotWeldToolHelper.GetGeometry(
                            baseFaces,
                            guidingEdges,
                            matingFaces,
                            manager.StartOffset,
                            manager.EndOffset,
                            manager.EdgeOffset,
                            increment,
                            manager.NumberOfPoints,
                            manager.SearchRange,
                            false,
                            manager.ExplicitMating);
                        if (tempGeometry != null && tempGeometry.IsValid)
                        {
                            manager.Increment = increment;
                            startOffsetDim.Increment = increment;
                            manager.Tool.SetRadioGroupStatus(false);
                            togglePropertyToSpotWeldOption = true;
                        }
                        else
                        {
                            if (geometryValid)
                            {
                                Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                            }
                        }
                    }
                    else if (e.FieldIndex == 2)
                    {
                        double endOffset = e.NewValue;
                        if (Accuracy.LengthIsNegative(endOffset))
                        {
                            return;
                        }

                        tempGeometry = SpotWeldToolHelper.GetGeometry(
                            baseFaces,
                            guidingEdges,
                            matingFaces,
                            manager.StartOffset,
                            endOffset,
                            manager.EdgeOffset,
                            manager.Increment,
                            manager.NumberOfPoints,
                            manager.SearchRange,
                            manager.UseNumberOfPoints,
                            manager.ExplicitMating);
                        if (tempGeometry != null && tempGeometry.IsValid)
                        {
                            manager.EndOffset = endOffset;
                            startOffsetDim.EndOffset = endOffset;
                            togglePropertyToSpotWeldOption = true;
                        }
                        else
                        {
                            if (geometryValid)
                            {
                                Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                            }
                        }
                    }
                    else if (e.FieldIndex == 3)
                    {
                        double numberOfPoints = e.NewValue;
                        // The check runs on the unrounded value and the cast then truncates.
                        // Example: 0.5 is ignored, 1.5 becomes 1 point and 5.9 becomes 5.
                        if (numberOfPoints < 1)
                        {
                            return;
                        }

                        tempGeometry = SpotWeldToolHelper.GetGeometry(
                            baseFaces,
                            guidingEdges,
                            matingFaces,
                            manager.StartOffset,
                            manager.EndOffset,
                            manager.EdgeOffset,
                            manager.Increment,
                            (int)numberOfPoints,
                            manager.SearchRange,
                            true,
                            manager.ExplicitMating);
                        if (tempGeometry != null && tempGeometry.IsValid)
                        {
                            manager.NumberOfPoints = (int)numberOfPoints;
                            startOffsetDim.Count = numberOfPoints;
                            // Switches the radio group to count spacing, which also writes the
                            // manager's mode flag.
                            manager.Tool.SetRadioGroupStatus(true);
                            togglePropertyToSpotWeldOption = true;
                        }
                        else
                        {
                            if (geometryValid)
                            {
                                Session.Current.StatusQueue.ReportStatus(SpotWeldPropertiesProxy.SpotWeldPreventGenerationFailureWarning, StatusMessageType.Warning);
                            }
                        }
                    }
                }
                // After an accepted edit, mating faces are searched again with the trial geometry
                // and the secondary selection is replaced on a deferred call before refreshing;
                // without new mating faces it refreshes at once.
                if (togglePropertyToSpotWeldOption && tempGeometry != null && tempGeometry.IsValid)
                {
                    if (SpotWeldToolHelper.TryGetMatingFacesFromGeometry(
                            Window,
                            drawingView,
                            tempGeometry,
                            manager.SearchRange,
                            manager.EdgeOffsetIsZero,
                            out IList<INominalFace> matingFace))
                    {
                        var matesAndEdges = new List<IEvaluation>();
                        matesAndEdges.AddRange(ListHelper.ConvertAll<INominalFace, IEvaluation>(matingFace));
                        matesAndEdges.AddRange(ListHelper.ConvertAll<INominalEdge, IEvaluation>(guidingEdges));
                        var matesAndEdgesInProperSpace = matesAndEdges;
                        // Adjust mating face in context if only one Drawing view selected.
                        if (drawingView != null)
                        {
                            matesAndEdgesInProperSpace = new List<IEvaluation>();
                            foreach (IEvaluation evaluation in matesAndEdges)
                            {
                                matesAndEdgesInProperSpace.Add(drawingView.GetOccurrence(evaluation));
                            }
                        }

                        JournalManager.Instance.JournalBeginInvoke(
                            Window.ActiveView.Host.Control,
                            new MethodInvoker(() =>
                            {
                                this.CurrentContext.SecondarySelection = matesAndEdgesInProperSpace;
                                Refresh(false);
                            }));
                    }
                    else
                    {
                        Refresh(false);
                    }
                }
            }

            // determines whether the current guiding edge selections allow Modify
            private bool AllowModification(bool isEdit)
            {
                // All current state goes to the helper; the Complete button calls this with isEdit
                // false.
                return SpotWeldToolHelper.AllowModification(isEdit, currentSpotWeldGeometry, guidingEdges, baseFaces, this.lowestCommonEvaluation);
            }

            /// <summary>
            /// Modify or create new spot weld in selection in view context or model context and base contexts
            /// </summary>
            /// <param name="cmd">spot weld Annotation Command</param>
            private void ModifyOrCreateNewSpotWeld(ModifyAnnotationCommand cmd)
            {
                // Runs inside the ModifyAnnotationCommand built by ApplyCommand and
                // ExecuteModifySpotWeld, passing every reference, option value, the cached
                // geometry and the common evaluation to the helper that creates a weld or changes
                // the selected one.
                bool hasMates = false;
                bool changedLocation = false;

                if (SpotWeldToolHelper.TryCreateOrModifyExistingSpotWeld(
                        manager.SelectedSpotWeld,
                        guidingEdges,
                        baseFaces,
                        matingFaces,
                        manager.Increment,
                        manager.NumberOfPoints,
                        manager.UseNumberOfPoints,
                        manager.StartOffset,
                        manager.EdgeOffset,
                        manager.EndOffset,
                        manager.SearchRange,
                        manager.ExplicitMating,
                        currentSpotWeldGeometry,
                        lowestCommonEvaluation,
                        out hasMates,
                        out changedLocation,
                        out IInstance lowestCommonInstance,
                        out ISpotWeld previousSpotWeld))
                {
                    if (changedLocation)
                    {
                        // A warning is shown when the helper reports that the weld changed
                        // location.
                        Session.Current.StatusQueue.ReportStatus(Resources.SpotWeldChangedLocation, StatusMessageType.Warning);
                    }

                    // context occurrence
                    if (previousSpotWeld != null && hasMates && lowestCommonInstance != null)
                    {
                        // creates occurrence context edited spotWeld
                        previousSpotWeld = lowestCommonInstance.GetOccurrence(previousSpotWeld);
                        // When the helper returns a weld together with a mating context, the weld
                        // is mapped to its occurrence in that context and selected again; going
                        // through the setter also updates the properties and options panels.
                        manager.SelectedSpotWeld = previousSpotWeld;
                    }
                }
            }

            private bool ApplyCommand()
            {
                // Both wrappers build the same command with the same delegate and resource label;
                // this one goes through ApplyCommand, used on completion, and the next through
                // ExecuteCommand, used by Refresh in edit mode.
                return Window.Session.ApplyCommand(new ModifyAnnotationCommand(
                    Window,
                    new ModifyAnnotationDelegate(ModifyOrCreateNewSpotWeld),
                    Resources.CreateSpotWeld));
            }

            private bool ExecuteModifySpotWeld()
            {
                return Window.Session.ExecuteCommand(new ModifyAnnotationCommand(
                    Window,
                    new ModifyAnnotationDelegate(ModifyOrCreateNewSpotWeld),
                    Resources.CreateSpotWeld));
            }

            /// <summary>
            /// CompleteCommand is called only if ApplyCommand succeeded. After both succeed in
            /// creation mode, the selections and cached results are cleared so the next weld starts
            /// empty; in edit mode the selection is kept.
            /// </summary>
            private bool CompleteCommand()
            {
                // Create / Modify selection features
                if (ApplyCommand() &&
                    Window.Session.CompleteCommand(false, false))
                {
                    if (this.manager.SelectedSpotWeld == null)
                    {
                        CurrentContext.ClearSecondarySelection();
                        CurrentContext.ClearSelection();

                        lowestCommonEvaluation = null;
                        currentSpotWeldGeometry = null;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Ignores mouse movement.
            /// </summary>
            /// <param name="cursorRay">The cursorRay of the mouse position, in workspace coordinates.</param>
            public override bool MouseMoved(ILine cursorRay)
            {
                // Do nothing
                return false;
            }

            /// <summary>
            /// This method is called when the user hits the left button.
            /// </summary>
            /// <param name="cursorRay">The cursorRay of the mouse position, in workspace coordinates.</param>
            public override void StartClick(ILine cursorRay)
            {
                // Pressing the button already runs the full click handling, the same as Click
                // below.
                ProcessClick(cursorRay);
            }

            /// <summary>
            /// This method is called when the user hits the left button.
            /// </summary>
            /// <param name="cursorRay">The cursorRay of the mouse position, in workspace coordinates.</param>
            public override void Click(ILine cursorRay)
            {
                // Routes to the same handler as StartClick.
                ProcessClick(cursorRay);
            }

            #region ISpotWeldUIStateHandle Members
            public bool CanAcceptHandleMessages
            {
                // This state does not accept handle messages.
                get { return false; }
            }

            /// <summary>
            /// Query for tool support Body selection
            /// </summary>
            public bool AllowBodySelection
            {
                // Body selection is not supported in this state, so the manager reports false.
                get { return false; }
            }

            /// <summary>
            /// Query for tool support sketch selection
            /// </summary>
            public bool AllowSketchSelection
            {
                // Sketch selection is not supported in this state either.
                get { return false; }
            }


            #endregion
            #endregion
            #endregion

            /// <summary>
            /// While a weld is edited nothing is drawn here. A preview needs a valid cached
            /// geometry and a common evaluation, whose Context is used for drawing with an identity
            /// matrix; the geometry is already transformed by Refresh. Returns whether anything was
            /// drawn.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                if (manager.SelectedSpotWeld != null)
                {
                    // nothing to render
                    return false;
                }
                else if (currentSpotWeldGeometry == null || !currentSpotWeldGeometry.IsValid || this.lowestCommonEvaluation == null)
                {
                    return false;
                }
                render.DrawSpotWeldGeometry(lowestCommonEvaluation.Context, currentSpotWeldGeometry, true, EmptyDictionary<IEvaluation, bool>.Default, SelectionStyle.None, 5.5, false, Matrix.Identity);
                return true;
            }
        }

        /// <summary>
        /// Contract for a workflow state. It combines every input interface the manager forwards
        /// to, so the manager's casts always succeed, and adds the Enter and Exit hooks that
        /// MoveToState calls around each change.
        /// </summary>
        public interface ISpotWeldUIStateHandle :
                                                  ICustomRender,
                                                  IClickInteractionHandler,
                                                  IMultipleClickInteractionHandler,
                                                  IInteractionHandler,
                                                  IDrag,
                                                  IMouseHandler
        {
            void Enter(ISpotWeldUIWorkflowManager manager);

            void Exit(ISpotWeldUIWorkflowManager manager);

            bool ProcessEscape();

            bool CanAcceptHandleMessages { get; }
            
            bool? PreselectionWhileDragging { get; }

            bool AllowBodySelection { get; }

            bool AllowSketchSelection { get; }
        }

        /// <summary>
        /// What a state can see of its manager: state switching, the owning tool, the weld being
        /// edited and the shared option values.
        /// </summary>
        public interface ISpotWeldUIWorkflowManager
        {
            ISpotWeldUIStateHandle CurrentState { get; set; }

            ISpotWeldUIStateHandle PreviousState { get; set; }

            /// <summary>
            /// Implementations exit the current state before entering the new one.
            /// </summary>
            void MoveToState(ISpotWeldUIStateHandle newState);

            CaeSpotWeldTool Tool { get; }

            ISpotWeld SelectedSpotWeld { get; set; } // Selected feature stays unchanged

            double StartOffset { get; set; }

            double EndOffset { get; set; }

            double EdgeOffset { get; set; }

            double Increment { get; set; }

            double SearchRange { get; set; }

            int NumberOfPoints { get; set; }

            /// <summary>
            /// Chooses which of NumberOfPoints and Increment is the driving spacing value.
            /// </summary>
            bool UseNumberOfPoints { get; set; }

            /// <summary>
            /// Tells the geometry calculation that the mating faces were picked explicitly.
            /// </summary>
            bool ExplicitMating { get; set; }

            /// <summary>
            /// Zero within length tolerance; passed to the mating-face search.
            /// </summary>
            bool EdgeOffsetIsZero { get; }

            bool ProcessEscape();

            bool AllowBodySelection { get; }

            bool AllowSketchSelection { get; }
        }

        /// <summary>
        /// Selection mode value.
        /// </summary>
        public enum SpotWeldToolMode
        {
            /// <summary>
            /// Select base Faces
            /// </summary>
            SelectBaseFaces = 0,

            /// <summary>
            /// Select Guiding edge
            /// </summary>
            SelectGuideEdges = 1,

            /// <summary>
            /// Select Mating faces
            /// </summary>
            SelectMatingFaces = 2
        }
        #endregion
    }
}
