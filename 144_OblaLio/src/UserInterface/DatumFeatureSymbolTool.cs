/*
 * A datum-placement tool that passes most of its work and state to a
 * DatumFeatureSymbolInteractionHandler built for a given mode. Setting IsEnabled to true hooks the
 * window's selection and preselection events, pushes the tool as a selection post filter, attaches
 * the command handlers and starts extreme-point caching; setting it to false undoes each step.
 * Preselection changes are copied into the handler, and selection changes can pass a synthesized
 * mouse-up to it. The option flags shown in the panels and command checkboxes are read from and
 * written to the handler, and the tool itself holds none of them.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.Tools;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class DatumFeatureSymbolTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, IHasToolProperties, ITool, IHasToolHints, IToolGuide
    {
        /// <summary>
        /// Created only when InitializeToolOptions is called with enable set to true, and disposed
        /// and cleared when it is called with false.
        /// </summary>
        private DatumFeatureSymbolOptionsPanelGroup datumFeatureSymbolOptionsGroup;
        private DatumFeatureOfPatternOptionsPanelGroup datumFeatureOfPatternOptionsGroup;
        /// <summary>
        /// Holds the option flags, the current step and the preselection, so every flag property
        /// below reads and writes this object.
        /// </summary>
        private readonly DatumFeatureSymbolInteractionHandler handler;
        /// <summary>
        /// Makes the 3D window autoscale on the first enable of this instance only.
        /// </summary>
        private bool calledAutoScale;

        public string CommandName => "DatumFeatureSymbolTool";

        public string ToolState => string.Empty;

		#region Gesture Hints

		public IList<UICommand> GestureHints => Collections.EmptyList<UICommand>.Default;

        #endregion Gesture Hints

        #region Primary Arc Tool Options Added

        public bool IsExpanded { get; set; }

        // Initialize the expanded options.
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // Builds one horizontal row of two label and checkbox pairs; nothing is added when
                // enable is false.
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                IOptionGroup labelAndControls = group.CreateItemContainer(OptionGroupOrientation.Horizontal);

                labelAndControls.SubItems.Add(group.CreateLabel(() => OblaLio.Properties.Resources.DatumFeatureSymbol));
                // Each checkbox is bound by command name, so the string must match the temporary
                // command created in the static constructor and the name passed to
                // UICommandHelper.SetCommandHandlers.
                labelAndControls.SubItems.Add(group.CreateCheckBox("PlaceDatumFeatureSymbolOnLeader"));

                labelAndControls.SubItems.Add(group.CreateLabel(() => OblaLio.Properties.Resources.DatumFeatureOfPattern));
                labelAndControls.SubItems.Add(group.CreateCheckBox("MakeDatumFeatureFromOnePatternMember"));

				((IOptionGroup)group).SubItems.Add(labelAndControls);
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        #endregion Primary Arc Tool Options Added

        #region Static OptionsPanel Management

        public UserControl OptionsPanel => throw new NotImplementedException();
        public string OptionsPanelName => OblaLio.Properties.Resources.DatumFeatureOptionsPanelName;

        public event EventHandler PanelChanged;

        /// <summary>
        /// Raises PanelChanged only when a handler is attached.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
            {
                PanelChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Static DynamicOptionsPanel Management

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                datumFeatureSymbolOptionsGroup = new DatumFeatureSymbolOptionsPanelGroup(optionsPanel, true);
                datumFeatureOfPatternOptionsGroup = new DatumFeatureOfPatternOptionsPanelGroup(optionsPanel, true);

                optionsPanel.UpdateAlignment();
            }
            else
            {
                // The null checks let a disable call run safely when no groups exist, such as a
                // second disable in a row.
                if (datumFeatureSymbolOptionsGroup != null)
                {
                    datumFeatureSymbolOptionsGroup.Dispose();
                    datumFeatureSymbolOptionsGroup = null;
                }

                if (datumFeatureOfPatternOptionsGroup != null)
                {
                    datumFeatureOfPatternOptionsGroup.Dispose();
                    datumFeatureOfPatternOptionsGroup = null;
                }
            }
        }

        #endregion Static DynamicOptionsPanel Management

        /// <summary>
        /// Static, so every instance of the tool shares the same command objects and subscribes to
        /// them.
        /// </summary>
        static readonly List<UICommand> toolGuideCommands = new List<UICommand>();
        /// <summary>
        /// The command starts hidden and disabled, and only CompleteDatumTargetSet_Update makes it
        /// visible or enabled while a tool is active.
        /// </summary>
        static readonly UICommand[] completeDatumTargetSet = { new UICommand()
        {
            CommandName = "DatumTargetSetOK",
            Image = ImageResources.Complete32,
            Text = OblaLio.Properties.Resources.DatumTargetSetOKText,
            Hint = OblaLio.Properties.Resources.DatumTargetSetOKHint,
            Enabled = false,
            Visible = false,
        } };

        /// <summary>
        /// Runs once per type, registering the completion command with the global command manager
        /// before any instance subscribes to it.
        /// </summary>
        static DatumFeatureSymbolTool()
        {
            toolGuideCommands.AddRange(completeDatumTargetSet);

            foreach (var command in completeDatumTargetSet)
            {
                UICommandManager.Instance.UICommands.Add(command);
            }

			// Creates the commands that the checkboxes and SetCommandHandlers look up by these
			// names.
			_ = UICommandHelper.CreateTemporaryCommand("MakeDatumFeatureFromOnePatternMember", OblaLio.Properties.Resources.MakeDatumFeatureFromOnePatternMember, null, null, null);
			_ = UICommandHelper.CreateTemporaryCommand("PlaceDatumFeatureSymbolOnLeader", OblaLio.Properties.Resources.PlaceDatumFeatureSymbolOnLeader, null, null, null);
        }

        /// <summary>
        /// Starts as an empty array and is rebuilt by UpdatePropertyPage on each read of Properties
        /// and on each selection change.
        /// </summary>
        private DynamicPropertyList[] proxyProperties = new DynamicPropertyList[0];

        public DatumFeatureSymbolTool(IInteractionWindow window, DatumFeatureSymbolToolMode datumFeatureSymbolToolMode)
            : base(window)
        {
            // The mode is fixed here, and InitializeToolGuideDialog checks it to decide whether
            // the completion button is shown.
            handler = new DatumFeatureSymbolInteractionHandler(window, datumFeatureSymbolToolMode);
        }

        protected override bool DynamicDatumMode
        {
            get
            {
                // Without leader-line placement the mode always reads as false. Otherwise the
                // getter first reconciles the base flag with the handler: if the base flag is true
                // while the handler does not allow the mode, it is set to false; failing that, a
                // pending handler request turns the mode on and is cleared, so it acts only once.
                // For example, with the mode allowed and a request pending, the first read sets
                // the base flag to true and clears the request, and later reads return true from
                // the base flag alone.
                if (!PlaceOnLeaderLine)
                {
                    return false;
                }

                // If dynamic datum mode not allowed, but it's true make it false
                if (!handler.AllowDynamicDatumMode && base.DynamicDatumMode)
                {
                    base.DynamicDatumMode = false;
                }
                else if (handler.RequestDynamicDatumMode)
                {
                    base.DynamicDatumMode = true;
                    handler.RequestDynamicDatumMode = false;
                }

                return base.DynamicDatumMode;
            }

            set
            {
                // Writes are dropped while leader-line placement is off, so the base flag cannot
                // be set to true in that state.
                if (!PlaceOnLeaderLine)
                {
                    return;
                }

                base.DynamicDatumMode = value;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Returning on an unchanged value keeps the events, the post filter and the
                // command handlers from being attached or detached twice.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                base.EnableHandler(handler, value);
                SetCommandHandlers(value);

                if (value)
                {
                    // Subscribing and unsubscribing use the same condition, so a window that was
                    // hooked is unhooked as long as it stays non-null.
                    if (InteractionWindow.ActiveWindow != null && base.Window != null)
                    {
                        base.Window.SelectionChanged += SelectionChanged;
                        base.Window.PreselectionChanged += PreselectionChanged;
                        base.Window.PushSelectionPostFilter(this, true);
                    }

                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;

                    BoundedSpatialHelper.StartExtremePointsCaching();
                }
                else
                {
                    // The active-window handler and extreme-point caching are stopped even when no
                    // window was hooked.
                    if (InteractionWindow.ActiveWindow != null && base.Window != null)
                    {
                        base.Window.SelectionChanged -= SelectionChanged;
                        base.Window.PreselectionChanged -= PreselectionChanged;
                        base.Window.PopSelectionPostFilter(this, true);
                    }

                    InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;

                    BoundedSpatialHelper.StopExtremePointsCaching();
                }

                // Runs after the handlers are attached, so the journaled autoscale happens with
                // the tool already enabled.
                if (value && !calledAutoScale)
                {
                    Commands.Autoscale3DWindowCommand.JournalInvoke(base.Window);
                    calledAutoScale = true;
                }
            }
        }

        /// <summary>
        /// Each read rebuilds the array through UpdatePropertyPage before returning it.
        /// </summary>
        public DynamicPropertyList[] Properties
        {
            get
            {
                UpdatePropertyPage();
                return proxyProperties;
            }
        }

        public event EventHandler PropertiesChanged;

        /// <summary>
        /// Raises PropertiesChanged only when a subscriber exists; SelectionChanged calls it after
        /// each refresh.
        /// </summary>
        public virtual void OnPropertiesChanged(EventArgs e)
        {
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, e);
            }
        }

        public bool Ignore => false;

        /// <summary>
        /// Returns false without handling any of the listed changes.
        /// </summary>
        public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            return false;
        }

        /// <summary>
        /// Acts as the selection post filter pushed in IsEnabled, so the handler alone decides
        /// which targets can be preselected or selected.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target, preselection);
        }

        /// <summary>
        /// Reading the hint goes through the DynamicDatumMode getter, so it can also apply a
        /// pending handler request.
        /// </summary>
        string IHasToolHints.Hint => DynamicDatumMode ? HintResources.DynamicDatumHunting : handler.Hint;

        protected override string GenerateOptionalDatumName(IDatum datum)
        {
            return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
        }

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // In the create-only mode the completion button is never added to the guide dialog.
            if (handler.DatumFeatureSymbolToolMode == DatumFeatureSymbolToolMode.CreateNewDatumFeatureSymbolOnly)
            {
                return;
            }

            dialog.AddButtonGroup(completeDatumTargetSet, 1, 1);
        }

        public bool Locked => false;

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset only when a subscriber exists.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        private void SetCommandHandlers(bool add)
        {
            // IsEnabled calls this with the same value it applies, so each subscription made on
            // enable is removed on disable.
            foreach (UICommand command in toolGuideCommands)
            {
                if (add)
                {
                    command.Execute += CompleteDatumTargetSet_Execute;
                    command.Update += CompleteDatumTargetSet_Update;
                }
                else
                {
                    command.Execute -= CompleteDatumTargetSet_Execute;
                    command.Update -= CompleteDatumTargetSet_Update;
                }
            }

            UICommandHelper.SetCommandHandlers("MakeDatumFeatureFromOnePatternMember",
                MakeDatumFeatureFromOnePatternMember_Execute,
                MakeDatumFeatureFromOnePatternMember_Update, add);

            UICommandHelper.SetCommandHandlers("PlaceDatumFeatureSymbolOnLeader",
                PlaceDatumFeatureSymbolOnLeader_Execute,
                PlaceDatumFeatureSymbolOnLeader_Update, add);
        }

        private void PlaceDatumFeatureSymbolOnLeader_Execute(object sender, UICommandEventArgs e)
        {
			ITool tool = MainForm.ActiveTool;
			// Flips the flag stored in the handler; the Update handler then shows the new value as
			// the checkbox state.
			this.PlaceOnLeaderLine = !this.PlaceOnLeaderLine;
        }

        private void PlaceDatumFeatureSymbolOnLeader_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            command.Checked = PlaceOnLeaderLine;
        }

        private void MakeDatumFeatureFromOnePatternMember_Execute(object sender, UICommandEventArgs e)
        {
            // Flips the handler's pattern-member flag, and
            // MakeDatumFeatureFromOnePatternMember_Update shows it as the checkbox state.
            this.PatternMemberOnly = !this.PatternMemberOnly;
        }

        private void MakeDatumFeatureFromOnePatternMember_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            command.Checked = PatternMemberOnly;
        }

        private void CompleteDatumTargetSet_Execute(object sender, UICommandEventArgs e)
        {
            // The command object is shared, so an inactive tool leaves it untouched.
            if (!IsActive)
            {
                return;
            }

            CompleteDatumTargetSet();
        }

        private void CompleteDatumTargetSet_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand command = sender as UICommand;
            // Shows the button only while the handler is building a datum target set, and enables
            // it only when the handler reports the set can be completed.
            command.Visible = MakeDatumTargetSet;
            command.Enabled = this.CanCompleteDatumTargetSet;
        }

        private void UpdatePropertyPage()
        {
            // The list is never filled, so the property array is always empty.
            List<DynamicPropertyList> lists = new List<DynamicPropertyList>();

            proxyProperties = lists.ToArray();
        }

        /// <summary>
        /// The three flag properties below are pass-throughs, so the handler's values and the
        /// tool's values cannot drift apart.
        /// </summary>
        internal bool PatternMemberOnly
        {
            get { return handler.PatternMemberOnly; }
            set { handler.PatternMemberOnly = value; }
        }

        internal bool PlaceOnLeaderLine
        {
            get { return handler.PlaceOnLeaderLine; }
            set { handler.PlaceOnLeaderLine = value; }
        }

        internal bool MakeDatumTargetSet
        {
            get { return handler.MakeDatumTargetSet; }
            set { handler.MakeDatumTargetSet = value; }
        }

        private bool CanCompleteDatumTargetSet
        {
            get { return handler.CanCompleteDatumTargetSet; }
        }

        private void CompleteDatumTargetSet()
        {
            handler.CompleteDatumTargetSet();
        }

        private void PreselectionChanged(object sender, EventArgs e)
        {
            if (handler.Step == DatumFeatureSymbolInteractionHandler.ToolStep.PlaceDatumSymbol)
            {
                //Do not change the current context preselection while the user is placing a datum feature symbol.
                return;
            }

            // Stores the preselection that SelectionChanged later reads back from the handler.
            handler.CurrentContextPreselection = CurrentContext.Preselection;
        }

        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Properties are refreshed and announced before the handler is given the synthesized
            // click.
            UpdatePropertyPage();
            this.OnPropertiesChanged(EventArgs.Empty);

            // Reads the value stored by PreselectionChanged, which stops being updated during the
            // PlaceDatumSymbol step and so can be older than the live preselection.
            IEvaluation currentContextPreselection = handler.CurrentContextPreselection;
            if (NominalHelper.IsAlive(currentContextPreselection) && (currentContextPreselection is IFeature || currentContextPreselection is IDatumFeature || currentContextPreselection is IFeatureControlFrame))
            {
                //Turn the selection into a mouseup on a feature.
                //This allows the SelectionChanged event to trigger
                //the 'handler' to call GetCursorResult. The 'handler'
                //will then generate a preselect annotation information
                //point for the current context preselection. Finally,
                //if we have the correct preselect annotation information
                //point, the 'handler' calls CreateAssociativeDatumOnWindow.

                handler.OnMouseUp(new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), new CursorRay(base.Window.ActiveView, 0, 0));
            }
        }

        /// <summary>
        /// When the active window changes, caching follows whether that window's active tool is a
        /// DatumFeatureSymbolTool; a null window leaves caching as it was.
        /// </summary>
        private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (e.WindowChanged)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    if (window.ActiveTool is DatumFeatureSymbolTool)
                    {
                        BoundedSpatialHelper.StartExtremePointsCaching();
                    }
                    else
                    {
                        BoundedSpatialHelper.StopExtremePointsCaching();
                    }
                }
            }
        }
    }
}
