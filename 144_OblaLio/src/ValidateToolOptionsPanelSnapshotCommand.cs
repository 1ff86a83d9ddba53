/*
 * Screenshots the main form's tool options control for an image-validation command that leaves the
 * document unchanged. Before the capture it raises the WinForms idle event. While a journal runs,
 * it also forces layout and a repaint, including the hosted WPF content when the control is an
 * ElementHost.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UserInterface;
using ifc = OblaLio.UserInterface;

namespace OblaLio
{
    [Command(ModifiesDocument = false)]
    public sealed class ValidateToolOptionsPanelSnapshotCommand : AbstractValidateImageCommand
    {
        protected override Bitmap GetBitmap()
        {
            Control control = MainForm.Instance.ToolOptionsControl;
            // make sure everything is painted
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            // Extra layout and repaint are forced only during journal playback.
            if (ifc.Session.Current.IsJournalRunning)
            {
                control.PerformLayout();
                control.Refresh();
                System.Windows.Forms.Integration.ElementHost elementHost = control as System.Windows.Forms.Integration.ElementHost;
                if (elementHost != null)
                {
                    elementHost.Refresh();
                    // Child is the hosted WPF element: invalidating and then updating its layout
                    // makes it render again before GetScreenshot reads the control.
                    elementHost.Child?.InvalidateVisual();
                    elementHost.Child?.UpdateLayout();
                }
            }
            return ImageOperations.GetScreenshot(control);
        }

        /// <summary>
        /// No format arguments are given, so string.Format returns the literal text.
        /// </summary>
        public override string Name => string.Format("Validate ToolOptions Panel");

        protected override string StatusMessage => string.Format("Wrote ToolOptionsPanel Validation");
    }
}
