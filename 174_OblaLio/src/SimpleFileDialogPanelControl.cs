/*
 * A user control implementing IFilePanel for an OpenFileDialogEx, which it exposes to subclasses
 * through the protected Dialog property. It matches no filter, and all three AlwaysShow flags
 * return true, so it reports itself as always shown.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [SuppressMessage("Microsoft.Performance", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Dialog do not need to be dispose.")]
    public class SimpleFileDialogPanelControl : UserControl, IFilePanel
    {
        private OpenFileDialogEx dialog;

        /// <summary>
        /// Leaves Dialog null.
        /// </summary>
        public SimpleFileDialogPanelControl()
        {
        }

        public SimpleFileDialogPanelControl(OpenFileDialogEx dialog)
        {
            this.dialog = dialog;
        }

        protected OpenFileDialogEx Dialog
        {
            get { return dialog; }
        }

        #region IFilePanel Members

        public bool FilterMatches(string filter)
        {
            return false;
        }

        public bool AlwaysShow
        {
            get { return true; }
        }

        public bool AlwaysShowOnImport
        {
            get { return true; }
        }

        public bool AlwaysShowOnExport
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Sets the control's name and a default size of 736 by 150, with layout suspended while
        /// they change.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SimpleFileDialogPanelControl";
            this.Size = new System.Drawing.Size(736, 150);
            this.ResumeLayout(false);

        }
    }
}
