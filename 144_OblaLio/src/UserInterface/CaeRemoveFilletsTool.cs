using System;
using System.Collections.Generic;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The actual command tool object.
    /// </summary>
    class CaeRemoveFilletsTool : BaseRemoveTool, IHasHudViewModelInfo
    {
        /// <summary>
        /// Created only when extended options are enabled, so it stays null until
        /// InitializeExtendedOptions has run with enable set to true.
        /// </summary>
        INumericInputOption widthInputHud;

        #region Creation

        /// <summary>
        /// Constructs the command tool object for the given interaction context window.
        /// Initializes the remove fillets handler for that context window.
        /// </summary>
        public CaeRemoveFilletsTool(IInteractionWindow window)
            : base(window)
        {
            this.handler = new CaeRemoveFilletsHandler(window);
        }

        #endregion

        # region Control Options

        /// <summary>
        /// Checks and updates whether the Complete option can be enabled.
        /// </summary>
        public override bool CanComplete
        {
            // Enablement is taken from the command manager, so the toolbar and the HUD agree on
            // when Complete is available.
            get { return UICommandManager.Instance.IsUICommandEnabled(this.CompleteCommandName, true); }
        }

        /// <summary>
        /// Invokes the Complete command.
        /// </summary>
        public override void Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(this.CompleteCommandName, false);
        }

        /// <summary>
        /// Returns the Complete option's command name.
        /// </summary>
        public override string CompleteCommandName
        {
            get
            {
                return "ToolGuideCaeRemoveRoundsComplete";
            }
        }
        #endregion

        #region IHasHudViewModelInfo Members

        /// <summary>
        /// Returns the command name associated with this tool.
        /// </summary>
        string IHasHudViewModelInfo.CommandName {
            get {
                // The HUD command name differs by application mode, so both names must stay
                // registered with the HUD.
                if (!ApplicationHelper.Instance.IsDisco)
                    return "CaeRemoveFillets";
                return "CaeRemoveFilletsTool";
            }
        }

        /// <summary>
        /// The name of the tool's state that will appear in the HUD.
        /// </summary>
        string IHasHudViewModelInfo.ToolState {
            get;
        }

        /// <summary>
        /// Returns an empty list, because HUD only supports strings in HudQueuedCommandViewModel.GestureHints, not UICommands.
        /// </summary>
        public IList<UICommand> GestureHints {
            get {
                // A new empty list is returned on every read, and the private setter discards
                // whatever is assigned.
                return new List<UICommand>();
            }
            private set {
            }
        }

        #endregion

        # region IDynamicToolOptionsPanelGenerator Members
        /// <summary>
        /// Adds the primary options to the primary options panel.
        /// The tool has no primary options.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            //no primary options for this tool
        }

        /// <summary>
        /// Adds the extended options and the value edit box to the extended options panel,
        /// or detaches the value edit box handler when disabled.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if(enable)
            {
                CaeRemoveFilletsHandler fillHandler = this.handler as CaeRemoveFilletsHandler;
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);

                //add advanced options
                group.SubItems.Add(group.CreateCheckBox("FillToolAutoExtend", 
                    false));
              
                this.widthInputHud = group.CreateTextInput(
                    group.SubItems,
                    OptionValueType.PositiveDouble,
                    () => OblaLio.Properties.Resources.FindFixWidthProportionLabel,
                    (IHasIsActive)this.handler,
                    0,
                    0,
                    false,
                    false,
                    null,
                    null);
                // Width proportion is limited to the closed range 0 to 1 by the input itself.
                this.widthInputHud.MinimumValue = 0;
                this.widthInputHud.MaximumValue = 1;
                this.widthInputHud.OverlayHelpId = "CaeRemoveFilletsToolOptionCapWidth";
                // The handler cast can fail, in which case the input keeps its initial value of 0
                // instead of the handler's proportion.
                if (fillHandler != null)
                    this.widthInputHud.SetValue(fillHandler.WidthProportion);
                // Subscribed after SetValue, so seeding the initial value does not write back into
                // the handler.
                this.widthInputHud.ValueChanged += widthInputHud_ValueChanged;
            }
            else
            {
                // Unsubscribing assumes the enable call has already created the input; a disable
                // call before any enable would dereference null.
                this.widthInputHud.ValueChanged -= widthInputHud_ValueChanged;
            }
        }

        public void widthInputHud_ValueChanged(object sender, EventArgs e)
        {
            // The handler is held as the base type, so the cast guards against a handler of
            // another kind; in that case the change is ignored.
            if (!(this.handler is CaeRemoveFilletsHandler handler))
                return;
            // The input is bounded to 0 through 1, so the handler only receives proportions in
            // that range, for example 0.5 for half width.
            handler.WidthProportion = this.widthInputHud.Value;
            // Refreshes the handler's option group so the new proportion is reflected right after
            // the edit.
            handler.UpdateOptionsGroup();
        }
        #endregion
    }
}
