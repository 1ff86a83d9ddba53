/*
 * Abstract base for window tools that create reference geometry in one of three modes, chosen from
 * tool guide commands: select, select aligned to the screen, or progressive. Enabling the tool
 * turns on a click handler that calls back into Click, registers the mode command handlers and
 * pushes the tool as a selection post filter. Disabling undoes each of these steps and removes
 * transient geometry. Subclasses supply the command names, status hints, guide dialog setup, tree
 * clicks and Click, and read Mode to decide what to build.
 */
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Core.Design;

namespace OblaLio.UserInterface
{
    internal abstract class CreateReferenceGeometryTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, ITreeHandler
    {
        protected enum ToolMode
        {
            Select,
            SelectAlignedToScreen,
            Progressive
        }

        /// <summary>
        /// Starts as Select, the first enum value, and changes only through the tool guide Execute
        /// handlers.
        /// </summary>
        private ToolMode mode;

        protected ToolMode Mode
        {
            get
            {
                return this.mode;
            }
        }
        protected abstract string SelectToolGuideCommandName { get; }
        protected abstract string SelectAlignedToolGuideCommandName { get; }
        protected abstract string ProgressiveToolGuideCommandName { get; }

        protected abstract string SelectToolGuideStatusHint { get; }

        protected abstract string ProgressiveToolGuideStatusHint { get; }

        private readonly CreateReferenceGeometryToolHandler handler;
        protected CreateReferenceGeometryTool(IInteractionWindow window)
            : base(window)
        {
            this.handler = new CreateReferenceGeometryToolHandler(window, this);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Ignoring a repeated value keeps the post filter push and pop paired and stops
                // command handlers from being registered twice.
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;
                this.EnableHandler(this.handler, value);
                this.SetCommandHandlers(value);

                if (!value)
                    this.Window.RemoveTransientGeometry();

                if (value)
                    ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
                else
                    ((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);

            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(this.SelectToolGuideCommandName, ToolGuideSelect_Execute, ToolGuideSelect_Update, add);

            // The aligned mode is optional: a null or empty name registers no handler. The same
            // test runs on removal, so adding and removing stay matched.
            if (!string.IsNullOrEmpty(this.SelectAlignedToolGuideCommandName))
            {
                UICommandHelper.SetCommandHandlers(this.SelectAlignedToolGuideCommandName, ToolGuideSelectAligned_Execute, ToolGuideSelectAligned_Update, add);
            }
            UICommandHelper.SetCommandHandlers(this.ProgressiveToolGuideCommandName, ToolGuideProgressive_Execute, ToolGuideProgressive_Update, add);
        }

        private void ToolGuideSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.mode = ToolMode.Select;
            // Switching to either select mode drops transient geometry. Switching to progressive
            // keeps it.
            this.Window.RemoveTransientGeometry();
        }

        private void ToolGuideSelect_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Enabled = true;
            // Each Update handler enables its command and checks it only for its own mode, so the
            // three commands behave like a radio group. While the tool is inactive, the handlers
            // leave the command untouched.
            command.Checked  = this.mode == ToolMode.Select;
        }

        private void ToolGuideSelectAligned_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.mode = ToolMode.SelectAlignedToScreen;
            this.Window.RemoveTransientGeometry();
        }

        private void ToolGuideSelectAligned_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = this.mode == ToolMode.SelectAlignedToScreen;
        }

        private void ToolGuideProgressive_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.mode = ToolMode.Progressive;
        }
        private void ToolGuideProgressive_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = this.mode == ToolMode.Progressive;
        }

        /// <summary>
        /// As a selection post filter, this accepts every target in Progressive mode and rejects
        /// every target in both select modes, whatever the preselection flag is.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (this.Mode == ToolMode.Progressive)
                return true;

            return false;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        public virtual void Click() { }

        #region IToolGuide
        public bool Locked
        {
            get { return false; }
        }

        public event System.EventHandler Reset;

        public void ResetToolGuide()
        {
            // Reset is raised only when it has subscribers.
            if (this.Reset != null)
                this.Reset(this, System.EventArgs.Empty);
        }
        #endregion IToolGuide

        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get
            {
                // SelectAlignedToScreen has no hint of its own and shows the select hint.
                if (this.mode == ToolMode.Progressive)
                    return this.ProgressiveToolGuideStatusHint;
                return this.SelectToolGuideStatusHint;
            }
        }

        #endregion

        public abstract void InitializeToolGuideDialog(IToolGuideDialog dialog);
        public abstract bool TreeClicked(IEvaluation obj);
    }
}
