using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;
using OblaLio.ViewModels.Overlay;
using OblaLio.Views;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Overlay view that shows the special results welcome window over a WinForms window.
    /// </summary>
    public class SrWelcomeWindowOverlayView : OblaLio.Views.IView
    {
        private readonly FormOverlayWindow Window;
        private readonly ISpecialResultsWelcomeViewModel ViewModel;
        private readonly IMainForm MainForm;

        /// <summary>
        /// The window handle to WPF window that is overlay over the WinForms window.
        /// </summary>
        public System.IntPtr Handle { get { return Window.WindowHandle; } }

        /// <summary>
        /// The Winforms window, Control or Form.
        /// </summary>
        public Control Parent
        {
            get
            {
                return Window.Control; ;
            }

            set
            {
                // Assigning the same control again does nothing.
                if (Window.Control == value) { return; }
                Window.Control = value;
            }
        }

        void Instance_VisibleChanged(object sender, EventArgs e)
        {
            // Visibility follows the view model's Visible value, not the sender.
            Window.Visible = ViewModel.Visible;
        }
        void DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Error.DumpException(e.Exception, "Unhandled exception in WPF.");
            // Marking the exception handled keeps the WPF dispatcher running instead of letting it
            // end the application. The exception is only logged.
            e.Handled = true;
        }
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Implements the IView interface.
        /// Control is the WPF control.
        /// </summary>
        public System.Windows.Controls.Control Control
        {
            get;
            private set;
        }

        /// <summary>
        /// The overlay lives in the one window it covers, so no second instance is made.
        /// </summary>
        public System.Windows.Controls.Control NewInstance(out IBaseViewModel viewModel)
        {
            throw new NotSupportedException();
        }
    }
}
