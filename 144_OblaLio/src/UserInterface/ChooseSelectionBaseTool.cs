using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles geometry selection for creation methods.
    /// </summary>
    internal abstract class ChooseSelectionBaseTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, IHasToolOptions, IScriptTool
    {
        /// <param name="directionMethod">The encapsulated method for creating a vector.</param>
        /// <param name="parameterObject">The result is stored in the parameter object.</param>
        protected ChooseSelectionBaseTool(IInteractionWindow window, IScriptCreateMethod directionMethod,
            IScriptParameterObject parameterObject)
            : base(window)
        {
            // A method already stored on the parameter object is cloned so reopening the tool
            // resumes the earlier choice; otherwise the supplied method is cloned. Either way edits
            // never touch the stored value or the caller's template.
            var method = parameterObject.NewValue as IScriptCreateMethod;
            CreateMethod = (method ?? directionMethod).Clone();
            // Goes through the Mode setter, so an invalid method clears the matching selection set
            // right at construction.
            Mode = CreateMethod.Mode;
            this._parameterObject = parameterObject;
        }

        /// <summary>
        /// The encapsulated method for creating a vector.
        /// </summary>
        protected IScriptCreateMethod CreateMethod;

        private readonly IScriptParameterObject _parameterObject;

        private ReplaySelectionToolMode _mode;

        #region ChooseToolGuideBase

        #region Abstract Members

        /// <summary>
        /// The full name of the tool guide select command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected abstract string SelectToolGuideCommandName { get; }

        /// <summary>
        /// The full name of the tool guide accept command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected abstract string AcceptToolGuideCommandName { get; }

        /// <summary>
        /// The full name of the tool guide cancel command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected abstract string CancelToolGuideCommandName { get; }

        protected abstract string SelectToolGuideStatusHint { get; }

        #endregion

        /// <summary>
        /// Adding and removing must use the same command names, so these abstract names must stay
        /// constant while the tool is enabled.
        /// </summary>
        protected virtual void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(SelectToolGuideCommandName, ToolGuideSelect_Execute,
                ToolGuideSelect_Update, add);
            UICommandHelper.SetCommandHandlers(AcceptToolGuideCommandName, AcceptGuideSelect_Execute,
                ToolGuideComplete_Update, add);
            UICommandHelper.SetCommandHandlers(CancelToolGuideCommandName, CancelGuideSelect_Execute,
                ToolGuideAbort_Update, add);
        }

        private void ToolGuideSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Window.RemoveTransientGeometry();
        }

        private void ToolGuideSelect_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            // Picking is switched off while coordinates are typed by hand.
            command.Enabled = Mode != ReplaySelectionToolMode.Manual;
            command.Checked = true;
        }

        protected virtual void ToolGuideComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            // Accept is only offered once the create method reports a complete, valid result.
            command.Enabled = CreateMethod.IsValid;
            command.Checked = false;
        }

        private void ToolGuideAbort_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            command.Enabled = true;
            command.Checked = false;
        }

        /// <summary>
        /// The method's mode is kept in step with the tool's, and a selection that no longer fits
        /// the new mode is dropped from the set the method reads.
        /// </summary>
        protected ReplaySelectionToolMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                CreateMethod.Mode = value;
                // Only the set this method uses is cleared; the other bucket is left untouched.
                if (!CreateMethod.IsValid)
                {
                    //Set empty selection if our current selection is not valid.
                    if (CreateMethod.IsPrimary)
                        CurrentContext.Selection = new List<IEvaluation>();
                    else
                        CurrentContext.SecondarySelection = new List<IEvaluation>();
                }
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Guards against double registration: enabling twice would push the post filter
                // and attach the handler twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                SetCommandHandlers(value);

                // Transient preview geometry is removed only on disable, before the filter is
                // popped.
                if (!value)
                    Window.RemoveTransientGeometry();

                if (value)
                    Window.PushSelectionPostFilter(this, true);
                else
                    Window.PopSelectionPostFilter(this, true);

                if (value)
                    Window.SelectionChanged += SelectionChanged;
                else
                    Window.SelectionChanged -= SelectionChanged;
            }
        }

        /// <summary>
        /// Empty here; subclasses copy the current selection into their create method.
        /// </summary>
        public virtual void SelectionChanged(object sender, SelectionEventArgs selectionEventArgs)
        {
            //When the selection changes during the operation, we want to update our create method if we aren't using
            //manual selection.
        }

        #region IToolGuide Members

        /// <summary>
        /// Controls whether this tool guide or the active edit method takes prescidence when selecting in the pickbox.
        /// </summary>
        public bool Locked { get { return false; } }

        public event System.EventHandler Reset;

        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, System.EventArgs.Empty);
        }

        public abstract void InitializeToolGuideDialog(IToolGuideDialog dialog);

        /// <summary>
        /// The result is written to the parameter object before the previous tool is restored,
        /// since restoring ends this tool.
        /// </summary>
        protected void AcceptGuideSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Window.RemoveTransientGeometry();
            _parameterObject.NewValue = CreateMethod;
            // OnAccepted is not called here, so overriding it has no effect on accept.
            SetToolCommand.Execute(Window, null, null, SetToolOperation.RestorePrevious);
        }

        protected virtual void OnAccepted()
        {
        }

        /// <summary>
        /// Cancel leaves the parameter object unchanged, so the earlier value survives.
        /// </summary>
        private void CancelGuideSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            SetToolCommand.Execute(Window, null, null, SetToolOperation.RestorePrevious);
        }

        #endregion

        #endregion

        #region ChooseDirectionTool

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Focused; }
        }

        /// <summary>
        /// Allows you to override the behavior of the pickbox.
        /// </summary>
        /// <returns>true if the target is okay, false if not.</returns>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // By default nothing passes the pickbox filter; subclasses decide what may be picked.
            return false;
        }

        /// <summary>
        /// <see cref="WindowTool.Render"/>
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Draws nothing itself and reports success so derived previews can finish by calling
            // it.
            return true;
        }

        #region IHasToolHints Members

        public string Hint { get; protected set; }

        #endregion

        #region IHasToolOptions Members

        public abstract void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable);

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public System.Windows.Forms.UserControl OptionsPanel
        {
            get { return null; }
        }

        public abstract string OptionsPanelName { get; }

        public event System.EventHandler PanelChanged;

        /// <summary>
        /// Raised after panel edits so listeners can refresh the options panel.
        /// </summary>
        protected void OnPanelChange()
        {
            if (this.PanelChanged != null)
                this.PanelChanged(this, System.EventArgs.Empty);
        }

        #endregion

        #endregion
    }
}
