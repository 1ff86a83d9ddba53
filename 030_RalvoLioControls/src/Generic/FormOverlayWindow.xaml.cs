using RalvoLio.Controls.Command;

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

using WF = System.Windows.Forms;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// A notifier window that allows a WPF window to be hosted within a Windows Form Overlay.
    /// Though the classes that are being used to allow this overlay are part of the WindowsForms stack
    /// is it critical that this window be WPF window and NOT a WPF UserControl.
    /// </summary>
    public partial class FormOverlayWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormOverlayWindow"/> class.
        /// </summary>
        /// <param name="control">The control being overlayed by this Window.</param>
        public FormOverlayWindow(WF.Control control = null)
        {
            InitializeComponent();
            // Lets keyboard input reach this modeless WPF window while a Windows Forms message
            // loop is running; without it, typing and tab navigation in the overlay do not work.
            ElementHost.EnableModelessKeyboardInterop(this);
            // WindowInteropHelper can be created before the window is shown. Its Handle stays
            // IntPtr.Zero until the window's HWND exists.
            InteropHelper = new WindowInteropHelper(this);
            // Setting Control attaches its events and runs a first Sync, whose Handle setter sets
            // the helper's Owner, so the helper is created first.
            Control = control;
        }

        /// <summary>
        /// Gets the window handle.
        /// </summary>
        /// <returns>The window handle.</returns>
        public IntPtr WindowHandle => InteropHelper.Handle;

        #region Implementation

        /// <summary>
        /// These are the special insert-after values that SetWindowPos accepts for the topmost and
        /// not-topmost bands.
        /// </summary>
        static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, WindowAPIHelper.SetWindowPosFlags uFlags);

        /// <summary>
        /// Attaches events from the parent control
        /// </summary>
        void AttachControlEvents()
        {
            if (Control == null)
            {
                return;
            }

            // Location and visibility changes are applied at once. Layout and parent changes go
            // through SyncAsync, because the control's final screen bounds may not be settled
            // while those events are still running.
            Control.LocationChanged += HandleSyncEvent;
            Control.Layout += HandleSyncEventAsync;
            Control.VisibleChanged += HandleSyncEvent;
            Control.ParentChanged += HandleSyncEventAsync;
            // When the control is disposed, the overlay is released from its owner and hidden.
            Control.Disposed += DisposeEventHandler;
        }

        /// <summary>
        /// Detaches events from the parent control
        /// </summary>
        void DetachControlEvents()
        {
            if (Control == null)
            {
                return;
            }

            Control.LocationChanged -= HandleSyncEvent;
            Control.Layout -= HandleSyncEventAsync;
            Control.VisibleChanged -= HandleSyncEvent;
            Control.ParentChanged -= HandleSyncEventAsync;
            Control.Disposed -= DisposeEventHandler;
        }

        /// <summary>
        /// Attaches events from the parent window.
        /// </summary>
        void AttachNotifierEvents()
        {
            if (Notifier == null)
            {
                return;
            }

            Notifier.Moved += HandleSyncEvent;
        }

        /// <summary>
        /// Detaches events from the parent window.
        /// </summary>
        void DetachNotifierEvents()
        {
            if (Notifier == null)
            {
                return;
            }

            Notifier.Moved -= HandleSyncEvent;
        }

        #region Properties

        /// <summary>
        /// Gets the parent window wrapper.
        /// </summary>
        private IWindowWrapper _Notifier;

        /// <summary>
        /// Gets the wrapped parent window.
        /// </summary>
        IWindowWrapper Notifier
        {
            get => _Notifier;
            set
            {
                // Assigning the same wrapper again does nothing. Otherwise the old wrapper is
                // unsubscribed and disposed before the new one is subscribed, so Moved is never
                // handled twice.
                if (_Notifier != value)
                {
                    DetachNotifierEvents();

                    if (_Notifier != null)
                    {
                        _Notifier.Dispose();
                    }

                    _Notifier = value;

                    AttachNotifierEvents();
                }
            }
        }

        /// <summary>
        /// Gets the window handle.
        /// </summary>
        private IntPtr _Handle;

        /// <summary>
        /// Gets the window handle of the top level parent
        /// </summary>
        IntPtr Handle
        {
            get => _Handle;
            set
            {
                // Owner is set from the new top-level handle, and a new wrapper is created only
                // when the handle really changes. IntPtr.Zero clears the notifier, which disposes
                // the old one.
                if (_Handle != value)
                {
                    _Handle = value;
                    InteropHelper.Owner = Handle;
                    Notifier = value == IntPtr.Zero ? null : WindowAPIHelper.Wrap(value);
                }
            }
        }

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        WF.Control _Control;

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        public WF.Control Control
        {
            get => _Control;
            set
            {
                // Replacing the control moves every event subscription to the new control and then
                // resyncs straight away. A null control hides the window through Sync.
                if (_Control != value)
                {
                    DetachControlEvents();
                    _Control = value;
                    AttachControlEvents();
                    Sync();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this window is visible.
        /// </summary>
        bool _Visible;

        /// <summary>
        /// Gets or sets whether this window is visible.
        /// </summary>
        public bool Visible
        {
            get => _Visible;
            set
            {
                // Visibility is applied before the position. A window that was hidden has skipped
                // SyncOverlay, so it is positioned again once it shows.
                if (_Visible != value)
                {
                    _Visible = value;
                    SyncVisibility();
                    SyncOverlay();
                }
            }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Synchronizes the window position.
        /// </summary>
        void HandleSyncEvent(object sender, EventArgs e)
        {
            Sync();
        }

        /// <summary>
        /// Synchronizes the window position asynchronously.
        /// </summary>
        void HandleSyncEventAsync(object sender, EventArgs e)
        {
            SyncAsync();
        }

        /// <summary>
        /// Hides the overlay window when the parent control is being disposed.
        /// </summary>
        void DisposeEventHandler(object sender, EventArgs e)
        {
            // The owner is cleared before hiding, so the overlay no longer depends on a top-level
            // window that may be closing.
            InteropHelper.Owner = IntPtr.Zero;
            Control = null;
            Hide();
        }

        #endregion
        #region Visuals

        /// <summary>
        /// Synchronizes the overlay window.
        /// </summary>
        void Sync()
        {
            // Order matters: SyncParent sets Handle, and SyncVisibility checks that Handle is not
            // zero before it shows the window.
            SyncParent();
            SyncOverlay();
            SyncVisibility();
        }

        /// <summary>
        /// Synchronizes the overlay window asynchronously
        /// </summary>
        void SyncAsync()
        {
            SyncParent();
            SyncVisibility();
            // The overlay position is read on a later dispatcher pass, after the current layout or
            // reparenting has finished.
            Dispatcher.BeginInvoke(new Action(SyncOverlay));
        }

        /// <summary>
        /// Synchronizes the parent window.
        /// </summary>
        void SyncParent()
        {
            if (Control == null)
            {
                Handle = IntPtr.Zero;
                return;
            }

            // The overlay is owned by the control's top-level application window, not by the
            // control itself.
            Handle = WindowAPIHelper.FindMainApplicationWindow(Control);
        }

        /// <summary>
        /// Checks if parent WF form is minimized.
        /// </summary>
        bool IsParentFormMinimized()
        {
            // A control that is not on any form counts as not minimized.
            bool isMinimized = false;
            WF.Form parentForm = Control.FindForm();
            if (parentForm != null)
            {
                isMinimized = parentForm.WindowState == WF.FormWindowState.Minimized;
            }
            return isMinimized;
        }

        /// <summary>
        /// Synchronizes the visibility of the overlay window.
        /// </summary>
        void SyncVisibility()
        {
            // Make sure we are actually visible
            if (Control == null || !Control.Visible || !Visible || IsParentFormMinimized() || Handle == IntPtr.Zero)
            {
                // The window hides if any of these hold: no control, the control is hidden,
                // Visible is false, the parent form is minimized, or there is no owner handle.
                Hide();
                return;
            }

            Show();

            // Whenever the form is not the MainApplication (a dialog), push it to the top and focus it after showing the window
            if (Process.GetCurrentProcess().MainWindowHandle != Handle && Control.FindForm().CanFocus)
            {
                // When the owner is not the process main window, as with a dialog, the overlay is
                // activated. Toggling Topmost on and off brings it above other windows without
                // leaving it always on top.
                Activate();   
                Topmost = true;
                Topmost = false;   
                Focus();
            }
        }

        /// <summary>
        /// Synchronizes the positioning of the overlay window.
        /// </summary>
        void SyncOverlay()
        {
            // Sanity check state
            if (!Visible || Control == null || !Control.Visible || Control.Parent == null || IsParentFormMinimized() || Control.IsDisposed)
            {
                // Nothing is moved while the overlay or the control cannot be shown, or once the
                // control is disposed, because PointToScreen would be called on a dead control.
                return;
            }

            // Before the HWND exists there is no CompositionTarget from which to read the DPI
            // scale.
            if (PresentationSource.FromVisual(this) is null)
            {
                return;
            }

            // sync positions
            PresentationSource topHwndSrc = PresentationSource.FromVisual(this);
            // WinForms gives screen coordinates in device pixels, while WPF's Left, Top, Width and
            // Height are in DIPs. The scale is the inverse of the device transform. For example,
            // at 150% M11 is 1.5, so a control at x = 300 px with width 600 px becomes Left 200
            // and Width 400.
            System.Drawing.Point controlScreen = Control.PointToScreen(default);

            // Get exact screen position
            Point topLeftCornerInDevicePixel = new Point(controlScreen.X, controlScreen.Y);
            // Translate it to DIPs
            double xTransformScale = 1 / topHwndSrc.CompositionTarget.TransformToDevice.M11;
            double yTransformScale = 1 / topHwndSrc.CompositionTarget.TransformToDevice.M22;
            topLeftCornerInDevicePixel.X = Math.Round(topLeftCornerInDevicePixel.X * xTransformScale);
            topLeftCornerInDevicePixel.Y = Math.Round(topLeftCornerInDevicePixel.Y * yTransformScale);

            // Get the control's width and height translated from pixels to DIPs
            double controlInDIPWidth = Math.Round(Control.Width * xTransformScale);
            double controlInDIPHeight = Math.Round(Control.Height * yTransformScale);

            // Each property is assigned only when it differs, which avoids needless window moves
            // and re-layout on every sync.
            if (Top != topLeftCornerInDevicePixel.Y)
                Top = topLeftCornerInDevicePixel.Y;

            if (Left != topLeftCornerInDevicePixel.X)
                Left = topLeftCornerInDevicePixel.X;

            if (Height != controlInDIPHeight)
                Height = controlInDIPHeight;

            if (Width != controlInDIPWidth)
                Width = controlInDIPWidth;
        }

        /// <summary>
        /// Hides the command window from displaying the CommandWindow in the context of the
        /// form on the Alt+Tab panel
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Keeps this overlay from showing as its own entry in Alt+Tab.
            WindowAPIHelper.HideInAltTabMenu(this);
        }

        /// <summary>
        /// Places the window behind the parent and keeps the parent form active when this window is not focusable
        /// </summary>
        void AdjustWindowPosition()
        {
            if (!Focusable)
            {
                // Only the Z-order changes. The flags keep the position and size, skip activation
                // and redraw, and suppress WM_WINDOWPOSCHANGING.
                WindowAPIHelper.SetWindowPosFlags flags =
                        WindowAPIHelper.SetWindowPosFlags.SWP_NOACTIVATE |
                        WindowAPIHelper.SetWindowPosFlags.SWP_NOMOVE |
                        WindowAPIHelper.SetWindowPosFlags.SWP_NOREDRAW |
                        WindowAPIHelper.SetWindowPosFlags.SWP_NOSENDCHANGING |
                        WindowAPIHelper.SetWindowPosFlags.SWP_NOSIZE;
                // The overlay is placed just below the owner handle, and the owning form is
                // activated again so focus stays with the form.
                SetWindowPos(WindowHandle, Handle, 0, 0, 0, 0, flags);

                Control.FindForm().Activate();
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            AdjustWindowPosition();
            base.OnActivated(e);
        }

        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// Gets the window interop helper.
        /// </summary>
        private WindowInteropHelper InteropHelper;
        #endregion
    }
}
