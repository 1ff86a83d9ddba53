using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using Control = System.Windows.Controls.Control;
using Binding = System.Windows.Data.Binding;
using MenuItem = System.Windows.Controls.MenuItem;
using System.Windows.Input;
using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A simple WPF-based overlay view to replace the overlayWindow control.
    /// </summary>
    public class DesignWindowOverlayView : Views.IView
    {
        #region Protected data members

        /// <summary>
        /// The form containing the overlay control.
        /// </summary>
        protected readonly FormOverlayWindow Window;

        #endregion // Protected data members

        #region Private data members

        /// <summary>
        /// The overlay view model.
        /// </summary>
        private readonly IDesignWindowOverlayViewModel ViewModel;

        /// <summary>
        /// The main application form.
        /// </summary>
        private readonly IMainForm MainForm;

        private GraphicsScene _Scene;

        private WatchActiveView watch;

        #endregion // Private data members

        #region Public Data Members

        /// <summary>
        /// Window handle for the overlay window.
        /// </summary>
        public IntPtr Handle
        {
            get { return this.Window.WindowHandle; }
        }

        #endregion // Public Data Members

        #region Event Handlers

        /// <summary>
        /// Handle Dispatcher UnhandledException event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Error.DumpException(e.Exception, "Unhandled exception in WPF.");
            // Marking the exception handled keeps the WPF dispatcher running after it is logged.
            // Left unhandled, it would carry on and could end the application.
            e.Handled = true;
        }

        /// <summary>
        /// Enables hit testing and allows window to be interactive by focusing it via the MainForm.
        /// </summary>
        private void SetFocusable()
        {
            // Hit testing and focus both follow the main form's CanFocus, so the overlay takes
            // input only while the main form can take focus. This runs on both activation and
            // deactivation.
            this.Window.IsHitTestVisible =
            this.Window.Focusable = OblaLio.MainForm.Instance.CanFocus;
        }

        /// <summary>
        /// Updates the source of the currently focused text box, if any.
        /// </summary>
        private void TextBoxUpdateSource()
        {
            // Only a focused TextBox is handled. A dirty binding means the typed value has not yet
            // reached its source; pushing it here keeps the edit from being lost when focus moves
            // between windows.
            if (System.Windows.Input.FocusManager.GetFocusedElement(this.Window) is System.Windows.Controls.TextBox textbox)
            {
                System.Windows.Data.BindingExpression bindingExpr = System.Windows.Data.BindingOperations.GetBindingExpression(textbox, System.Windows.Controls.TextBox.TextProperty);
                if (bindingExpr != null && bindingExpr.IsDirty)
                {
                    bindingExpr.UpdateSource();
                }
            }
        }

        private void BoundaryConditionsPanel_GotFocusStatic(object sender, EventArgs e)
        {
            TextBoxUpdateSource();
        }

        /// <summary>
        /// Handle the MainForm's Activated event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Enable hit testing when MainForm is activated.
            this.SetFocusable();
            // Runs after the focus state is refreshed, so a pending text box edit is committed
            // once the main form is active again.
            this.TextBoxUpdateSource();
        }

        /// <summary>
        /// Handle the MainForm's Deactivated event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            // Disabled hit tesing when MainForm is deactivated.
            this.SetFocusable();
        }

        private void HandleTextBoxEnterEsc(object sender, RoutedEventArgs args)
        {
            if (this.Scene != null)
            {
                // Enter or Escape in a text box hands keyboard focus back to the scene. Nothing
                // happens when no scene is active.
                Scene.Focus();
            }
        }

        /// <summary>
        /// Handle the main form's FormClosing event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The overlay closes only when no other handler has cancelled the close, so a
            // cancelled exit leaves it open.
            if (!e.Cancel)
            {
                // Close the WPF window, too!
                this.Window.Close();
            }
        }

        /// <summary>
        /// Set the visibility of the window as the application requests it.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void Instance_VisibleChanged(object sender, EventArgs e)
        {
            // Visibility comes from the view model, not from the sender's own state.
            this.Window.Visible = this.ViewModel.Visible;
        }

        private void overlayWindow_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _ = Scene;
        }

        private void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
        {
            Scene = args.NewValue;
        }

        /// <summary>
        /// Hook into the scene host's VisibleChanged event.
        /// </summary>
        private void AttachSceneEvents()
        {
            // With no scene there is no host to hook.
            if (Scene is null)
            {
                return;
            }

            var host = Scene.Host;
            host.VisibleChanged += Scene_VisibleChanged;
        }

        /// <summary>
        /// Unhook events
        /// </summary>
        private void DetachSceneEvents()
        {
            if (Scene is null)
            {
                return;
            }

            // This must run while _Scene still holds the old scene, so the handler is removed from
            // the same host it was added to.
            var host = Scene.Host;
            host.VisibleChanged -= Scene_VisibleChanged;
        }

        private void Scene_VisibleChanged(object sender, EventArgs e)
        {
            SyncSceneVisibility();
        }

        private void SyncSceneVisibility()
        {
            // With no scene, or a hidden scene, the overlay is Hidden rather than Collapsed, so it
            // keeps its layout size.
            Control.Visibility =
                Scene is not null && Scene.Visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
        }

        #endregion // Event Handlers

        #region Private Members

        /// <summary>
        /// The graphics scene currently displayed behind/within the overlay.
        /// </summary>
        private GraphicsScene Scene
        {
            get { return _Scene; }
            set
            {
                // Assigning the same scene again does nothing, which keeps the handler from being
                // attached twice. Detaching before the field changes and attaching after it keeps
                // the old host from holding a handler to this view. Window.Control follows the new
                // host's control, or null when there is no scene.
                if (_Scene != value)
                {
                    DetachSceneEvents();
                    _Scene = value;
                    AttachSceneEvents();
                    Window.Control = value == null ? null : (System.Windows.Forms.Control)value.Host.Control;
                    SyncSceneVisibility();
                }
            }
        }

        #endregion // Private Members

        #region View Member (IView Interface)

        public Control Control { get; private set; }

        /// <summary>
        /// The overlay lives in the one window it covers, so no second instance is made.
        /// </summary>
        public Control NewInstance(out IBaseViewModel viewModel)
        {
            throw new NotSupportedException();
        }

        #endregion // View Member (IView Interface)
    }
}  // namespace OblaLio.UserInterface
