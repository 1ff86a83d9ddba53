/*
 * Shows the active tool's options in a right-tab flyout, picking the control anew on each content
 * update.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ToolOptionsFlyout : Flyout
    {
        #region Methods

        public ToolOptionsFlyout(MainForm mainForm)
            : base(Style.RightTab)
        {
        }

        protected override void UpdateContents()
        {
            UpdateControl();
        }

        void UpdateControl()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null && window.ActiveTool is IHasToolOptions)
            {
                var control = window.GetToolOptionsUI();
                if (control != null)
                {
                    CurrentControl = control;
                    return;
                }
            }
            // Used when there is no active window, the active tool lacks IHasToolOptions, or
            // GetToolOptionsUI returns null; unlike the bottom flyout, docking and padding are
            // left unchanged.
            CurrentControl = emptyControl;
        }

        protected override void PopulateContents()
        {
        }

        #endregion

        #region Variables

        readonly EmptyToolOptionsPanel emptyControl = new OblaLio.UserInterface.EmptyToolOptionsPanel();

        #endregion
    }
}
