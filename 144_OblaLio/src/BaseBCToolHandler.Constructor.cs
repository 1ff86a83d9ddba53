using OblaLio.UserInterface;

namespace OblaLio
{
    internal partial class BaseBCToolHandler
    {
        /// <summary>
        /// Takes the boundary condition type, the exit-when-done choice, the condition to edit and
        /// the first selection mode from the options (their Default when none are given). Editing
        /// a live condition starts in edit-only mode; vector conditions start with their
        /// components folded.
        /// </summary>
        public BaseBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(window)
        {
            options = options ?? SpecialResultsBCToolOptions.Default;
            this.tool = tool;
            this.mainForm = mainForm;
            this.bcType = options.BcType;
            this.exitWhenDone = options.ExitWhenDone;
            this.editBc = options.EditBc;
            this.editOnly = IsEdit;
            this.initialToolSelectionMode = options.InitialSelectionMode;
            this.selectionMode = options.InitialSelectionMode ?? SelectionMode.Normal;
            this.isSettingValueBySelection = new Flag();
            this.isMultiClick = new Flag();
            this.isPostCommandExecute = new Flag();
            this.showVectorCompByDefault = true;
            SetDefaultExpandVector();
        }

        /// <summary>
        /// Called when a new origin has been picked. Condition types with an origin override it to
        /// bring their dimensions to the origin; the others have nothing to update.
        /// </summary>
        protected virtual void UpdateOriginDirection()
        {
        }
    }
}
