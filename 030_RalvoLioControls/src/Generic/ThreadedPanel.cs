/*
 * Shows WPF content in a borderless, transparent Window that runs on a separate dispatcher's
 * thread and is kept over the panel's on-screen area. Panel events copy size, position, enabled
 * and visible state into plain fields on the panel's thread. The Update methods then queue lambdas
 * through InvokeOnThread to the overlay dispatcher, and each lambda checks again that
 * OverlayWindow still exists. Handle and Notifier follow the main application window: its Moved
 * event repositions the overlay and its Activated event raises it in the z-order. Content is shown
 * only when the panel is visible, the main window is visible and the view model has raised Show.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using RalvoLio.ViewModels.Generic;



namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// An implementation of a <see cref="Panel"/> control that's content is located in a separate <see cref="Window"/> that is created on a provided <see cref="Thread"/>.
    /// The content will share the same position and size of the <see cref="ThreadedPanel"/>.
    /// The content will share the same data context as the <see cref="ThreadedPanel"/>, and will have data bindings to any provided <see cref="IBaseThreadedViewModel"/>.
    /// </summary>
    public class ThreadedPanel : Panel
    {
        #region Private Attributes

        /// <summary>
        /// Created and set to null on the overlay thread but null-checked from the panel's thread,
        /// hence volatile.
        /// </summary>
        private volatile Window OverlayWindow;
        /// <summary>
        /// Wraps the main window handle. It is replaced only through the Notifier setter, which
        /// disposes the previous wrapper.
        /// </summary>
        private IWindowWrapper _Notifier;
        private IntPtr _Handle;

        /// <summary>
        /// Layout values are cached on the panel's thread because the overlay-thread lambdas cannot
        /// read this DependencyObject's properties without a cross-thread exception.
        /// </summary>
        private double width;
        private double height;

        private double top;
        private double left;

        /// <summary>
        /// Cached copies of IsEnabled and IsVisible, read by the overlay-thread lambdas for the
        /// same reason.
        /// </summary>
        private volatile bool enabled;
        private volatile bool visible;

        /// <summary>
        /// Backing fields mirror the dependency properties so their getters can be read from the
        /// overlay thread; showing is set only by the view model's Show and Hide events.
        /// </summary>
        private volatile IBaseThreadedViewModel _ThreadedDataContext;
        private volatile bool showing;
        private volatile bool _IsOwned;
        private volatile Dispatcher _Thread;
        private volatile Type _ContentType;

        /// <summary>
        /// initUILock keeps content replacement from running while the window is being built;
        /// createDestroyLock serializes whole create and destroy cycles; showHideLock pairs each
        /// change to showing with its visibility update.
        /// </summary>
        private object initUILock = new object();
        private object createDestroyLock = new object();
        private object showHideLock = new object();

        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new threaded panel instance.
        /// </summary>
        public ThreadedPanel()
        {
            // Pushes ThreadedDataContext, not this panel's DataContext, to the overlay window.
            DataContextChanged += (sender, args) => UpdateDataContext();

            // Each handler caches the value first, so the queued lambda reads the new value rather
            // than the old one.
            IsVisibleChanged += (sender, args) => { CacheVisible(); UpdateWindowVisibility(); };
            IsEnabledChanged += (sender, args) => { CacheEnabled(); UpdateWindowEnabled(); };

            SizeChanged += (sender, args) => { CacheSize(); UpdateWindowSize(); };
            Loaded += ThreadedPanel_Loaded;
            Unloaded += ThreadedPanel_Unloaded;
        }

        private void AttachNotifierEvents()
        {
            if (Notifier == null) { return; }

            Notifier.Moved += Notifier_PositionChanged;
            Notifier.Activated += Notifier_Activated;
        }

        private void DetachNotifierEvents()
        {
            if (Notifier == null) { return; }

            Notifier.Moved -= Notifier_PositionChanged;
            Notifier.Activated -= Notifier_Activated;
        }

        /// <summary>
        /// Listening to the parent's LayoutUpdated catches moves within the host window that never
        /// raise SizeChanged or the notifier's Moved event.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            if (oldParent is UIElement ui1) { ui1.LayoutUpdated -= parent_LayoutUpdated; }
            if (Parent is UIElement ui2) { ui2.LayoutUpdated += parent_LayoutUpdated; }
        }

        /// <summary>
        /// Setting null is allowed. Handlers are detached before the old wrapper is disposed, and
        /// attached to the new wrapper only after it is stored.
        /// </summary>
        private IWindowWrapper Notifier
        {
            get => _Notifier;
            set
            {
                if (_Notifier != value)
                {
                    DetachNotifierEvents();

                    if (_Notifier != null) { _Notifier.Dispose(); }
                    _Notifier = value;

                    AttachNotifierEvents();
                }
            }
        }

        /// <summary>
        /// A zero handle clears and disposes the notifier; any other handle gets a fresh wrapper.
        /// </summary>
        private IntPtr Handle
        {
            get => _Handle;
            set
            {
                if (_Handle != value)
                {
                    _Handle = value;
                    Notifier = value == IntPtr.Zero ? null : WindowAPIHelper.Wrap(value);
                }
            }
        }

        /// <summary>
        /// Queues the call asynchronously when the caller is on another thread, and runs it
        /// immediately when already on the dispatcher's thread. It does nothing when Thread is
        /// null. Arguments are evaluated by the caller, so they are snapshots taken at call time.
        /// </summary>
        private void InvokeOnThread(Delegate method, params object[] args)
        {
            if (Thread != null)
            {
                if (!Thread.CheckAccess()) { Thread.BeginInvoke(method, args); }
                else { method.DynamicInvoke(args); }
            }
        }

        private void CacheVisible() { visible = IsVisible; }
        private void CacheEnabled() { enabled = IsEnabled; }

        /// <summary>
        /// PointToScreen throws when the panel is not connected to a presentation source, so it
        /// returns early. It divides device pixels by the DPI scale: at 150% M11 is 1.5, so a
        /// screen X of 300 gives a left of 200 device-independent units, which is the unit
        /// Window.Left uses.
        /// </summary>
        private void CachePosition()
        {
            if (PresentationSource.FromVisual(this) == null) { return; }

            var point = PointToScreen(new System.Windows.Point(0.0, 0.0));
            var source = PresentationSource.FromVisual(this);

            top = (point.Y) / (source.CompositionTarget.TransformToDevice.M22);
            left = (point.X) / (source.CompositionTarget.TransformToDevice.M11);
        }

        private void CacheSize()
        {
            width = ActualWidth;
            height = ActualHeight;
        }

        private void Notifier_PositionChanged(object sender, EventArgs e)
        {
            CachePosition();

            UpdateWindowLocation();
        }

        /// <summary>
        /// Raising the overlay when the main window activates keeps it from being hidden behind
        /// that window.
        /// </summary>
        private void Notifier_Activated(object sender, EventArgs e)
        {
            UpdateWindowOnTop();
        }

        private void parent_LayoutUpdated(object sender, EventArgs e)
        {
            CachePosition();

            UpdateWindowLocation();
        }

        /// <summary>
        /// State is cached before the window is created, so CreateOverlayWindow starts with the
        /// current layout.
        /// </summary>
        private void ThreadedPanel_Loaded(object sender, RoutedEventArgs e)
        {
            CachePosition();
            CacheSize();

            CacheEnabled();
            CacheVisible();

            if (OverlayWindow == null) { CreateOverlayWindow(); }

            UpdateAll();
        }

        private void ThreadedPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the handle afterwards disposes the notifier and stops the move and activate
            // callbacks.
            DestroyOverlayWindow();

            Handle = IntPtr.Zero;
        }
        #endregion

        #region Updates

        /// <summary>
        /// The parent handle is resolved first because every later step depends on Notifier or
        /// Handle. When no main window is found, only the parent lookup runs.
        /// </summary>
        private void UpdateAll()
        {
            UpdateWindowParent();

            if (Notifier != null)
            {
                UpdateWindowOwnwed();
                UpdateDataContext();
                UpdateWindowContent();

                UpdateWindowLocation();
                UpdateWindowSize();

                UpdateWindowEnabled();
                UpdateWindowVisibility();

                UpdateWindowOnTop();
            }
        }

        private void UpdateDataContext()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action<object>((data) =>
                {
                    if (OverlayWindow != null && OverlayWindow.DataContext != data) { OverlayWindow.DataContext = data; }

                }), ThreadedDataContext);
            }
        }

        private void UpdateWindowParent()
        {
            Handle = WindowAPIHelper.FindMainApplicationWindow();
        }

        /// <summary>
        /// Builds a new content instance only when ContentType changes. Activator needs a
        /// parameterless constructor, and a type that is not a FrameworkElement leaves Content
        /// null. New content starts at opacity 0 so it stays invisible until UpdateWindowVisibility
        /// decides otherwise.
        /// </summary>
        private void UpdateWindowContent()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action(() =>
                {
                    lock (initUILock)
                    {
                        var contentType = ContentType;
                        if (OverlayWindow != null && contentType != null &&
                            (OverlayWindow.Content == null || OverlayWindow.Content.GetType() != contentType))
                        {
                            var fwContent = Activator.CreateInstance(contentType) as FrameworkElement;
                            if (fwContent != null)
                            {
                                fwContent.Opacity = 0;
                            }

                            OverlayWindow.Content = fwContent;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Each property is compared before it is set, which avoids triggering a layout pass when
        /// nothing changed.
        /// </summary>
        private void UpdateWindowSize()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action(() =>
                {
                    if (OverlayWindow != null)
                    {
                        if (OverlayWindow.Width != width) { OverlayWindow.Width = width; }
                        if (OverlayWindow.Height != height) { OverlayWindow.Height = height; }
                    }
                }));
            }
        }

        private void UpdateWindowLocation()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action(() =>
                {
                    if (OverlayWindow != null)
                    {
                        if (OverlayWindow.Left != left) { OverlayWindow.Left = left; }
                        if (OverlayWindow.Top != top) { OverlayWindow.Top = top; }
                    }
                }));
            }
        }

        /// <summary>
        /// When IsOwned is true, the main window becomes the Win32 owner, so the overlay stays
        /// above it and minimizes with it. When false, the owner is cleared.
        /// </summary>
        private void UpdateWindowOwnwed()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action(() =>
                {
                    if (OverlayWindow != null)
                    {
                        var helper = new WindowInteropHelper(OverlayWindow);
                        var newOwner = IsOwned ? Handle : IntPtr.Zero;
                        if (helper.Owner != newOwner)
                        {
                            helper.Owner = newOwner;
                        }
                    }
                }));
            }
        }

        private void UpdateWindowEnabled()
        {
            if (OverlayWindow != null)
            {
                InvokeOnThread(new Action(() =>
                {
                    if (OverlayWindow != null)
                    {
                        OverlayWindow.IsEnabled = enabled;
                    }
                }));
            }
        }

        /// <summary>
        /// Skipped for owned windows, which already stay above their owner. Toggling Topmost on and
        /// off brings the window to the front without leaving it topmost over other applications.
        /// </summary>
        private void UpdateWindowOnTop()
        {
            if (OverlayWindow != null && showing && !IsOwned)
            {
                InvokeOnThread(new Action<IntPtr>((handle) =>
                {
                    if (OverlayWindow != null && showing)
                    {
                        OverlayWindow.Topmost = true;
                        OverlayWindow.Topmost = false;
                    }

                }), Handle);
            }
        }

        /// <summary>
        /// The window itself stays shown; only its content is collapsed and faded. For example,
        /// with the panel and main window both visible, a Hide from the view model sets showing to
        /// false, so the content becomes Collapsed with opacity 0.
        /// </summary>
        private void UpdateWindowVisibility()
        {
            if (OverlayWindow != null)
            {
                var v = visible && (Notifier != null && Notifier.IsVisible);

                InvokeOnThread(new Action<bool, bool>((vis, show) =>
                {
                    if (OverlayWindow != null)
                    {
                        var showState = show && vis;
                        var visibility = show && vis ? Visibility.Visible : Visibility.Collapsed;
                        var opacity = showState ? 1.0 : 0.0;

                        if (OverlayWindow.Content is FrameworkElement view)
                        {
                            if (view.Visibility != visibility) { view.Visibility = visibility; }
                            if (view.Opacity != opacity) { view.Opacity = opacity; }
                        }
                    }

                }), v, showing);
            }
        }
        #endregion

        #region Create/Destroy Overlays

        /// <summary>
        /// Any existing window is destroyed first; the lock is reentrant on the same thread. The
        /// caller blocks until the overlay thread has shown the window, so the overlay dispatcher
        /// must be processing messages. UpdateAll runs only after the window exists.
        /// </summary>
        private void CreateOverlayWindow()
        {
            lock (createDestroyLock)
            {
                if (OverlayWindow != null) { DestroyOverlayWindow(); }
                if (Thread != null)
                {
                    var mre = new AutoResetEvent(false);

                    InvokeOnThread(new Action<AutoResetEvent>((m) =>
                    {
                        lock (initUILock)
                        {
                            // AllowsTransparency requires WindowStyle.None. ShowActivated false
                            // keeps the overlay from taking focus away from the main window.
                            OverlayWindow = new Window();

                            OverlayWindow.AllowsTransparency = true;
                            OverlayWindow.WindowStyle = WindowStyle.None;
                            OverlayWindow.ShowActivated = false;
                            OverlayWindow.Background = new SolidColorBrush(Colors.Transparent);
                            OverlayWindow.WindowState = WindowState.Normal;

                            OverlayWindow.Left = left;
                            OverlayWindow.Top = top;
                            OverlayWindow.Width = width;
                            OverlayWindow.Height = height;

                            OverlayWindow.ShowInTaskbar = false;

                            // The Loaded hook runs the alt-tab hiding once the native window
                            // exists.
                            OverlayWindow.Loaded += OverlayWindow_Loaded;
                            OverlayWindow.Show();

                            m.Set();
                        }

                    }), mre);

                    mre.WaitOne();

                    UpdateAll();
                }
            }
        }

        private void OverlayWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WindowAPIHelper.HideInAltTabMenu((Window)sender);
        }

        /// <summary>
        /// Also blocks until the overlay thread has closed the window, so callers can rely on
        /// OverlayWindow being null afterwards.
        /// </summary>
        private void DestroyOverlayWindow()
        {
            lock (createDestroyLock)
            {
                if (OverlayWindow != null)
                {
                    var mre = new AutoResetEvent(false);

                    InvokeOnThread(new Action<AutoResetEvent>((m) =>
                    {
                        if (OverlayWindow != null)
                        {
                            OverlayWindow.Hide();

                            OverlayWindow.Loaded -= OverlayWindow_Loaded;
                            OverlayWindow.Close();
                            OverlayWindow = null;
                        }

                        // The event is signalled even when the window was already gone, so the
                        // waiting thread is always released.
                        m.Set();

                    }), mre);

                    mre.WaitOne();
                }
            }
        }
        #endregion

        #region Dependency Porperties

        public IBaseThreadedViewModel ThreadedDataContext
        {
            get { return _ThreadedDataContext; }
            set { SetValue(ThreadedDataContextProperty, value); }
        }

        public static readonly DependencyProperty ThreadedDataContextProperty =
            DependencyProperty.Register("ThreadedDataContext", typeof(IBaseThreadedViewModel), typeof(ThreadedPanel), new PropertyMetadata(null, ThreadedDataContextPropertyChanged));

        /// <summary>
        /// Stores the new view model in the backing field, pushes it to the overlay, then moves the
        /// Show and Hide subscriptions from the old view model to the new one so events from a
        /// replaced view model are ignored.
        /// </summary>
        private static void ThreadedDataContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as ThreadedPanel;

            panel._ThreadedDataContext = e.NewValue as IBaseThreadedViewModel;
            panel.UpdateDataContext();

            var oldValue = e.OldValue as IBaseThreadedViewModel;
            if (oldValue != null)
            {
                oldValue.Show -= panel.overlay_Show;
                oldValue.Hide -= panel.overlay_Hide;
            }

            var newValue = e.NewValue as IBaseThreadedViewModel;
            if (newValue != null)
            {
                newValue.Show += panel.overlay_Show;
                newValue.Hide += panel.overlay_Hide;
            }
        }

        /// <summary>
        /// The lock keeps a concurrent Hide from interleaving between setting the flag and updating
        /// visibility.
        /// </summary>
        private void overlay_Show(object sender, EventArgs e)
        {
            lock (showHideLock)
            {
                showing = true;

                UpdateWindowOnTop();
                UpdateWindowVisibility();
            }
        }

        private void overlay_Hide(object sender, EventArgs e)
        {
            lock (showHideLock)
            {
                showing = false;

                UpdateWindowVisibility();
            }
        }


        public bool IsOwned
        {
            get { return _IsOwned; }
            set { SetValue(IsOwnedProperty, value); }
        }

        public static readonly DependencyProperty IsOwnedProperty =
            DependencyProperty.Register("IsOwned", typeof(bool), typeof(ThreadedPanel), new PropertyMetadata(false, IsOwnedPropertyChanged));

        private static void IsOwnedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ThreadedPanel)._IsOwned = (bool)(e.NewValue);

            (d as ThreadedPanel).UpdateWindowOwnwed();
        }


        public Dispatcher Thread
        {
            get { return _Thread; }
            set { SetValue(ThreadProperty, value); }
        }

        public static readonly DependencyProperty ThreadProperty =
            DependencyProperty.Register("Thread", typeof(Dispatcher), typeof(ThreadedPanel), new PropertyMetadata(null, ThreadPropertyChanged));

        /// <summary>
        /// The old window is destroyed before _Thread changes, because DestroyOverlayWindow
        /// dispatches through Thread and must reach the thread that owns the window.
        /// </summary>
        private static void ThreadPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as ThreadedPanel;

            var oldDispatcher = e.OldValue as Dispatcher;
            if (oldDispatcher != null)
            {
                panel.DestroyOverlayWindow();

                oldDispatcher.ShutdownStarted -= panel.dispatcher_ShutdownStarted;
            }

            var newDispatcher = e.NewValue as Dispatcher;
            panel._Thread = newDispatcher;

            if (newDispatcher != null)
            {
                panel.CreateOverlayWindow();

                newDispatcher.ShutdownStarted += panel.dispatcher_ShutdownStarted;
            }
        }

        /// <summary>
        /// Clearing _Thread makes later Update calls do nothing, although the Thread dependency
        /// property still holds the dispatcher.
        /// </summary>
        private void dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            DestroyOverlayWindow();

            _Thread = null;
        }


        public Type ContentType
        {
            get { return _ContentType; }
            set { SetValue(ContentTypeProperty, value); }
        }

        public static readonly DependencyProperty ContentTypeProperty =
            DependencyProperty.Register("ContentType", typeof(Type), typeof(ThreadedPanel), new PropertyMetadata(null, ContentTypePropertyChanged));

        /// <summary>
        /// Visibility is refreshed after the content update so that new content, which starts at
        /// opacity 0, is shown when it should be.
        /// </summary>
        private static void ContentTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ThreadedPanel)._ContentType = e.NewValue as Type;

            (d as ThreadedPanel).UpdateWindowContent();
            (d as ThreadedPanel).UpdateWindowVisibility();
        }

        #endregion
    }
}
