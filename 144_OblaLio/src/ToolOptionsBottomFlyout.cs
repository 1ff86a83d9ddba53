/*
 * Shows the active tool's options in a bottom-notched flyout, choosing the shown control anew each
 * time the base class updates contents; nothing is built up front.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ToolOptionsBottomFlyout : Flyout
    {
        #region Methods

        public ToolOptionsBottomFlyout(MainForm mainForm)
            : base(Style.BottomNotched)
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
                    control.Dock = DockStyle.Fill;
                    return;
                }
            }
            // Falls back to the empty panel when there is no active window, the active tool has no
            // options, or no control comes back; the fallback gets padding of 2 on each side.
            Padding = new Padding(2,2,2,2);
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
