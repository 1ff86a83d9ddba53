/*
 * Abstract base for removal tools that pairs click interaction with the tool-guide contract.
 * Subclasses supply validation, dialog setup, hints and the complete-step handler, and
 * SetCommandHandlers attaches or detaches their commands. Switching IsEnabled calls
 * SetCommandHandlers only on a real change of state. A click hands selection to the window. The
 * select-step command is always shown enabled and checked, while the complete step is enabled only
 * once something is selected.
 */
using System;

using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal abstract class BaseRemoveHandler : AbstractClickInteractionHandler, IToolGuide
    {
        #region IToolGuide implementation

        public abstract bool IsValid(IEvaluation selection, bool initializing);

        public abstract void InitializeToolGuideDialog(IToolGuideDialog dialog);

        #endregion

        protected abstract void SetCommandHandlers(bool add);

        protected abstract void ToolGuideRemoveComplete_Execute(object sender, UICommandEventArgs e);

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps command handlers from being attached or
                // detached twice in a row.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                SetCommandHandlers(value);
            }
        }

        public BaseRemoveHandler(IInteractionWindow window)
            : base(window)
        { }

        public override void StartClick(ILine cursorRay)
        {
            // The cursor ray is not used; picking is left entirely to the window's own selection
            // handling.
            this.Window.HandleSelection();
        }

        public bool ProcessEscape()
        {
            // Always returns false, so pressing Escape is never consumed by this handler.
            return false;
        }

        public bool Locked
        {
            get { return false; }
        }

        public virtual void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {  }

        public abstract string Hint();

        public event EventHandler Reset;

        public void OnReset()
        {
            // The null check covers the case where no listener has subscribed yet.
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        protected void ToolGuideRemoveSelect_Execute(object sender, UICommandEventArgs e)
        { }
        
        protected void ToolGuideRemoveSelect_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;

            command.Enabled = true;
            command.Checked = true;
        }


        protected void ToolGuideRemoveComplete_Update(
            object sender,
            EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // For example, an empty selection (Count 0) leaves the complete step disabled, and one
            // selected item enables it.
            command.Enabled = CurrentContext.Selection.Count > 0;
        }

    }
}
