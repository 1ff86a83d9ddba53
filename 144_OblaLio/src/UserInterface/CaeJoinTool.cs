/*
 * Wraps a CaeJoinHandler as an interactive window tool and connects it to the window's selection
 * filtering, tool guide, hint, completion and options plumbing. Turning IsEnabled on enables the
 * handler, attaches the TrimCornerOneSide command callbacks, pushes this tool as a selection
 * post-filter and then seeds the handler from the current selection. Turning it off reverses the
 * first three of those steps. Selection checks go to the handler together with a flag that is
 * raised only while the filter is being pushed. Completion runs through a named UI command, and
 * the one-side trim setting is a toggle kept on the handler.
 */
using System;
using OblaLio.UICommands;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class CaeJoinTool : WindowTool,  IToolGuide, ISelectionPostFilter, IHasToolHints,
        ISupportToolComplete, IHasToolOptions
    {
        /// <summary>
        /// Created once in the constructor and kept for the tool's lifetime; enabling, cancelling,
        /// validity checks, hints and the trim toggle all go through it.
        /// </summary>
        readonly CaeJoinHandler handler;
        /// <summary>
        /// constructs a tool with no interaction handler
        /// </summary>
        public CaeJoinTool(IInteractionWindow window)
            : base(window)
        {
            handler = new CaeJoinHandler(window);
        }

        BaseSketchToolOptionsPanel optionsPanel;

        /// <summary>
        /// whether this tool is enabled
        /// </summary>
        /// <remarks>Implementers of this method should be sure that one and only one tool is enabled at a time.</remarks>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the current value again returns early, so the handler, the commands and
                // the filter stack are never enabled or pushed twice.
                if (value == this.IsEnabled)
                    return;

                // set the base enabled flag, enable and disable handlers
                base.IsEnabled = value;
                this.EnableHandler(handler, value);

                // Attaches or detaches the TrimCornerOneSide callbacks so they match the new
                // enabled state.
                InitializeCommands(value);

                if (value)
                {
                    // Raises creatingSelectionFilter only for the duration of the push, so any
                    // IsValid calls made while pushing reach the handler with true; leaving the
                    // using block restores it.
                    using (new SetFlag(this.creatingSelectionFilter, true))
                    {
                        this.Window.PushSelectionPostFilter(this, true);
                    }
                }
                else
                {
                    this.Window.PopSelectionPostFilter(this, true);
                }

                if (value)
                {
                    // Runs only after the filter has been pushed, so the handler starts from the
                    // existing selection while this tool's filter is in place.
                    handler.InitFromSelection();
                }
            }
        }


        /// <summary>
        /// determines how the tool interacts by clicking and dragging around with various buttons
        /// </summary>
        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.Plane;
            }
        }

        /// <summary>
        /// sectioning state requirements
        /// </summary>
        public override SectionMode SupportedModes
        {
            get { return SectionMode.All & ~SectionMode.Elevation; }
        }

        public override bool CancelInteraction()
        {
            bool result = base.CancelInteraction();

            // Both the base cancel and the handler's escape always run, and the result is true if
            // either reports handling it; for example, base false and ProcessEscape true gives
            // true.
            if (handler.ProcessEscape())
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Read by IsValid and raised only inside the IsEnabled push; it is converted from false,
        /// so it starts lowered.
        /// </summary>
        readonly Flag creatingSelectionFilter = false;
        #region ISelectionPostFilter Members
        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // Null or deleted objects are rejected here before the handler ever sees them.
            if (selection == null || selection.IsDeleted)
                return false;

            return handler.IsValid(selection, creatingSelectionFilter);
        }
        #endregion

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Forwards to the current interaction handler only if it implements IToolGuide;
            // otherwise the dialog is left untouched.
            IToolGuide g = this.InteractionHandler as IToolGuide;
            if (g != null)
            {
                g.InitializeToolGuideDialog(dialog);
            }
        }

        public bool Locked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// occurs when the tool is reset
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// raises the reset event
        /// </summary>
        public void OnReset()
        {
            if (this.Reset != null)
            {
                this.Reset(this, EventArgs.Empty);
            }
        }


        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get
            {
                // Falls back to an empty hint when there is no handler.
                if (handler != null)
                    return handler.Hint;
                else
                    return string.Empty;
            }
        }

        #endregion

        #region ISupportToolComplete Members

        bool ISupportToolComplete.CanComplete
        {
            get
            {
                // Whether the tool can complete, and what completing does, is decided by the UI
                // command manager for the command named in completeCommandName, not by this class.
                return UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName);
            }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
        }

        string completeCommandName = "ToolGuideSimplifyComplete";

        string ISupportToolComplete.CompleteCommandName
        {
            get { return this.completeCommandName; }
        }

        #endregion

        #region IHasToolOptions Members

        public System.Windows.Forms.UserControl OptionsPanel
        {
            get
            {
                return null;
            }
        }

        public string OptionsPanelName
        {
            get
            {
                return Properties.Resources.TrimBothCommandName;
            }
        }

        /// <summary>
        /// occurs when the tool's panel is replaced with a different one
        /// </summary>
        public event EventHandler PanelChanged;

        /// <summary>
        /// called by tools to let listeners know the tool panel has changed
        /// </summary>
        /// <param name="e">event arguments</param>
        protected virtual void OnPanelChanged(EventArgs e)
        {
            if (this.PanelChanged != null)
            {
                this.PanelChanged(this, e);
            }
        }

        #endregion

        #region commands
        void InitializeCommands(bool value)
        {
            // Passes the enabled state along with the execute and update callbacks for the
            // TrimCornerOneSide command; IsEnabled calls this on every change.
            UICommandHelper.SetCommandHandlers("TrimCornerOneSide",
                OnTrimCornerOneSide, UpdateTrimCornerOneSide, value);
        }

        private void OnTrimCornerOneSide(object sender, UICommandEventArgs e)
        {
            // Ignores the command unless this tool is the active one; otherwise each execution
            // flips TrimOne, so false becomes true and true becomes false.
            if (!IsActive)
                return;

            handler.TrimOne = !handler.TrimOne;
        }

        private void UpdateTrimCornerOneSide(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // The sender is cast to UICommand; while the tool is active the command stays enabled
            // and its check mark mirrors TrimOne.
            UICommand c = (UICommand)sender;
            c.Enabled = true;
            c.Checked = handler.TrimOne;
        }
        #endregion  //commands

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling builds a TrimOptionsPanel over the supplied dynamic panel, and disabling
            // drops the reference to it.
            if (enable)
            {
                // Sketch commands panel
                this.optionsPanel = new TrimOptionsPanel(optionsPanel, this);
            }
            else
            {
                this.optionsPanel = null;
            }
        }
    }
}
