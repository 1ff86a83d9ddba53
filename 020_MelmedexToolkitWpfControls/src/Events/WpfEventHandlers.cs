using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Extensions.Events
{
    /// <summary>
    /// Represents a container for toolkit events.
    /// </summary>
    public class ToolkitContainer
    {
        /// <summary>
        /// Lazy singleton with no locking, so it is meant to be first touched on one thread; two
        /// threads racing could each build a container.
        /// </summary>
        private static ToolkitContainer _instance;
        private readonly Dictionary<Type, object> _registeredInstances;

        /// <summary>
        /// Registers the defaults first, so IContainerEvents resolves even if nothing has been
        /// registered by callers.
        /// </summary>
        private ToolkitContainer()
        {
            _registeredInstances = new Dictionary<Type, object>();
            RegisterDefaults();
        }

        /// <summary>
        /// Gets the instance of the toolkit container.
        /// </summary>
        public static ToolkitContainer Instance => _instance ?? (_instance = new ToolkitContainer());

        private void RegisterDefaults()
        {
            Register<IContainerEvents>(new WpfWindowEvents());
        }

        /// <summary>
        /// Registers a type in the toolkit container.
        /// </summary>
        /// <typeparam name="T">Type representing the type for which events are going to be
        /// registered.</typeparam>
        /// <param name="instance">Instance of the type.</param>
        public void Register<T>(T instance)
        {
            // A later registration replaces the earlier one for the same T, which lets callers
            // swap out the default WpfWindowEvents.
            if (_registeredInstances.ContainsKey(typeof(T)))
            {
                _registeredInstances[typeof(T)] = instance;
                return;
            }

            _registeredInstances.Add(typeof(T), instance);
        }

        /// <summary>
        /// Resolves a type registered in the toolkit container.
        /// </summary>
        /// <typeparam name="T">Type representing the type for which events are going to be
        /// obtained.</typeparam>
        /// <returns>The type registered in the toolkit container.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when the given type is not
        /// registered in the container.</exception>
        public T Resolve<T>()
        {
            // The lookup uses the exact static type T, so an instance registered as
            // IContainerEvents is not found by resolving WpfWindowEvents.
            if (_registeredInstances.TryGetValue(typeof(T), out var value))
            {
                return (T)value;
            }

            throw new InvalidOperationException(
                $"Type {typeof(T)} does not have an implementation in the toolkit container.");
        }
    }

    /// <summary>
    /// Represents the events that are registered in the toolkit container.
    /// </summary>
    public interface IContainerEvents
    {
        /// <summary>
        /// Registers a click outside of visual event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the UI element.</param>
        void AddClickOutsideOfVisualEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes a click outside of visual event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be added to the UI element.</param>
        void RemoveClickOutsideOfVisualEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Registers a window activated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddWindowActivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes a window activated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be removed from the window.</param>
        void RemoveWindowActivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Registers a window deactivated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddWindowDeactivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes a window deactivated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be removed to the window.</param>
        void RemoveWindowDeactivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Registers a window moved event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddWindowMovedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes a window moved event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be removed from the window.</param>
        void RemoveWindowMovedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Registers a mouse move within window event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddMouseMoveWithinWindowEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes a mouse move within window event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be removed from the window.</param>
        void RemoveMouseMoveWithinWindowEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Sets the window owner, based on the window that contains the UI element.
        /// </summary>
        /// <param name="window">The window for which the owner will be set.</param>
        /// <param name="control">The UI element that will be searched to obtain its parent
        /// window.</param>
        void SetWindowOwner(Window window, UIElement control);

        /// <summary>
        /// Activates the window.
        /// </summary>
        /// <param name="control">The UI element that will be searched to obtain its parent
        /// window.</param>
        void ActivateWindow(UIElement control);

        /// <summary>
        /// Registers an application activated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddApplicationActivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes an application activated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be removed from the window.</param>
        void RemoveApplicationActivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Registers an application deactivated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <param name="handler">The event handler that will be added to the window.</param>
        void AddApplicationDeactivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Removes an application deactivated event handler.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// removed.</param>
        /// <param name="handler">The event handler that will be removed to the window.</param>
        void RemoveApplicationDeactivatedEventHandler(UIElement control, System.Action handler);

        /// <summary>
        /// Gets the handle pointer of the window.
        /// </summary>
        /// <param name="control">The UI element control for which the event handler is going to be
        /// added.</param>
        /// <returns>A pointer of the window handle.</returns>
        nint GetWindowHandle(UIElement control);
    }

    /// <summary>
    /// Represents a class that contains the window's events that can be registered.
    /// </summary>
    public class WpfWindowEvents : IContainerEvents
    {
        /// <summary>
        /// Each dictionary keeps the wrapper delegate per control so the same delegate instance can
        /// be passed to the Remove call. Only one handler per control is kept in each dictionary.
        /// </summary>
        private readonly Dictionary<UIElement, MouseButtonEventHandler>
            _mouseButtonEventHandlers;

        private readonly Dictionary<UIElement, EventHandler<EventArgs>>
            _windowActivatedEventHandlers;

        private readonly Dictionary<UIElement, EventHandler<EventArgs>>
            _windowDeactivatedEventHandlers;

        private readonly Dictionary<UIElement, EventHandler<EventArgs>>
            _applicationActivatedEventHandlers;

        private readonly Dictionary<UIElement, EventHandler<EventArgs>>
            _applicationDeactivatedEventHandlers;

        private readonly Dictionary<UIElement, EventHandler<EventArgs>>
            _windowMovedEventHandlers;

        private readonly Dictionary<UIElement, MouseEventHandler>
            _mouseMoveWithinWindowEventHandlers;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfWindowEvents"/> class.
        /// </summary>
        public WpfWindowEvents()
        {
            _mouseButtonEventHandlers = new Dictionary<UIElement, MouseButtonEventHandler>();
            _windowActivatedEventHandlers = new Dictionary<UIElement, EventHandler<EventArgs>>();
            _windowDeactivatedEventHandlers = new Dictionary<UIElement, EventHandler<EventArgs>>();
            _windowMovedEventHandlers = new Dictionary<UIElement, EventHandler<EventArgs>>();
            _mouseMoveWithinWindowEventHandlers = new Dictionary<UIElement, MouseEventHandler>();
            _applicationActivatedEventHandlers =
                new Dictionary<UIElement, EventHandler<EventArgs>>();
            _applicationDeactivatedEventHandlers =
                new Dictionary<UIElement, EventHandler<EventArgs>>();
        }

        /// <summary>
        /// The window-level preview sees every mouse down in the window. The callback fires only
        /// when the pointer is not over the control, that is, when the click lands outside it.
        /// </summary>
        private void OnMouseDown(UIElement control, System.Action handler)
        {
            if (!control.IsMouseOver)
            {
                handler.Invoke();
            }
        }

        /// <inheritdoc />
        public void AddClickOutsideOfVisualEventHandler(UIElement control, System.Action handler)
        {
            // Without a containing window there is nothing to hook, so the call does nothing.
            // Callers must add again after the control is placed in a window.
            var window = Window.GetWindow(control);
            if (window is null)
            {
                return;
            }

            // Uses a strong handler on the window, unlike the weak ones below. It stays until
            // Remove is called, and a second Add for the same control throws on the duplicate key.
            window.AddHandler(
                UIElement.PreviewMouseDownEvent,
                new MouseButtonEventHandler(Handler));
            _mouseButtonEventHandlers.Add(control, Handler);
            return;

            void Handler(object sender, MouseButtonEventArgs args)
            {
                OnMouseDown(control, handler);
            }
        }

        /// <inheritdoc />
        public void RemoveClickOutsideOfVisualEventHandler(UIElement control, System.Action handler)
        {
            var window = Window.GetWindow(control);
            // Removal finds the window again. If the control has left the window by then, the call
            // returns early and the handler stays attached.
            if (window is null || !_mouseButtonEventHandlers.ContainsKey(control))
            {
                return;
            }

            window.RemoveHandler(
                UIElement.PreviewMouseDownEvent,
                _mouseButtonEventHandlers[control]);
            _mouseButtonEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void AddWindowActivatedEventHandler(UIElement control, System.Action handler)
        {
            // Replaces any earlier registration for the control, so repeated Adds keep only the
            // newest handler.
            if (_windowActivatedEventHandlers.ContainsKey(control))
            {
                RemoveWindowActivatedEventHandler(control, handler);
            }

            var window = Window.GetWindow(control);
            if (window is null)
            {
                return;
            }

            // A weak subscription, so the window does not keep the wrapper alive; the dictionary
            // keeps the wrapper reachable for as long as the entry exists.
            WeakEventManager<Window, EventArgs>.AddHandler(window, nameof(Window.Activated), Handler);
            _windowActivatedEventHandlers.Add(control, Handler);
            return;

            void Handler(object? sender, EventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveWindowActivatedEventHandler(UIElement control, System.Action handler)
        {
            var window = Window.GetWindow(control);
            if (window is null || !_windowActivatedEventHandlers.ContainsKey(control))
            {
                return;
            }

            WeakEventManager<Window, EventArgs>.RemoveHandler(
                window,
                nameof(Window.Activated),
                _windowActivatedEventHandlers[control]);
            _windowActivatedEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void AddWindowDeactivatedEventHandler(UIElement control, System.Action handler)
        {
            if (_windowDeactivatedEventHandlers.ContainsKey(control))
            {
                RemoveWindowDeactivatedEventHandler(control, handler);
            }

            var window = Window.GetWindow(control);
            if (window is null)
            {
                return;
            }

            WeakEventManager<Window, EventArgs>.AddHandler(window, nameof(Window.Deactivated), Handler);
            _windowDeactivatedEventHandlers.Add(control, Handler);
            return;

            void Handler(object? sender, EventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveWindowDeactivatedEventHandler(UIElement control, System.Action handler)
        {
            var window = Window.GetWindow(control);
            if (window is null || !_windowDeactivatedEventHandlers.ContainsKey(control))
            {
                return;
            }

            WeakEventManager<Window, EventArgs>.RemoveHandler(
                window,
                nameof(Window.Deactivated),
                _windowDeactivatedEventHandlers[control]);
            _windowDeactivatedEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void AddWindowMovedEventHandler(UIElement control, System.Action handler)
        {
            // Unlike the activation methods, this does not clear an earlier entry, so a second Add
            // for the same control throws on the duplicate key.
            var window = Window.GetWindow(control);
            if (window is null)
            {
                return;
            }

            WeakEventManager<Window, EventArgs>.AddHandler(window, nameof(Window.LocationChanged), Handler);
            _windowMovedEventHandlers.Add(control, Handler);
            return;

            void Handler(object? sender, EventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveWindowMovedEventHandler(UIElement control, System.Action handler)
        {
            var window = Window.GetWindow(control);
            if (window is null || !_windowMovedEventHandlers.ContainsKey(control))
            {
                return;
            }

            WeakEventManager<Window, EventArgs>.RemoveHandler(
                window,
                nameof(Window.LocationChanged),
                _windowMovedEventHandlers[control]);
            _windowMovedEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void AddMouseMoveWithinWindowEventHandler(UIElement control, System.Action handler)
        {
            var window = Window.GetWindow(control);
            if (window is null || _mouseMoveWithinWindowEventHandlers.ContainsKey(control))
            {
                return;
            }

            window.PreviewMouseMove += Handler;
            _mouseMoveWithinWindowEventHandlers.Add(control, Handler);
            return;

            void Handler(object sender, MouseEventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveMouseMoveWithinWindowEventHandler(UIElement control, System.Action handler)
        {
            if (!_mouseMoveWithinWindowEventHandlers.TryGetValue(control, out var registered))
            {
                return;
            }

            var window = Window.GetWindow(control);
            if (window != null)
            {
                window.PreviewMouseMove -= registered;
            }

            _mouseMoveWithinWindowEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void SetWindowOwner(Window window, UIElement control)
        {
            // GetWindow can return null, which leaves the window with no owner.
            var parentWindow = Window.GetWindow(control);
            window.Owner = parentWindow;
        }

        /// <inheritdoc />
        public void ActivateWindow(UIElement control)
        {
            var window = Window.GetWindow(control);
            window?.Activate();
        }

        /// <inheritdoc />
        public void AddApplicationActivatedEventHandler(UIElement control, System.Action handler)
        {
            if (_applicationActivatedEventHandlers.ContainsKey(control))
            {
                RemoveApplicationActivatedEventHandler(control, handler);
            }

            // Application.Current is null when no WPF Application exists, such as in hosted or
            // test scenarios; registration is then skipped.
            var window = Application.Current;
            if (window is null)
            {
                return;
            }

            // The event name is given through Window.Activated, which resolves to the string
            // "Activated" that Application also exposes.
            WeakEventManager<Application, EventArgs>.AddHandler(window, nameof(Window.Activated), Handler);
            _applicationActivatedEventHandlers.Add(control, Handler);
            return;

            void Handler(object? sender, EventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveApplicationActivatedEventHandler(UIElement control, System.Action handler)
        {
            var window = Application.Current;
            if (window is null || !_applicationActivatedEventHandlers.ContainsKey(control))
            {
                return;
            }

            WeakEventManager<Application, EventArgs>.RemoveHandler(
                window,
                nameof(Window.Activated),
                _applicationActivatedEventHandlers[control]);
            _applicationActivatedEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public void AddApplicationDeactivatedEventHandler(UIElement control, System.Action handler)
        {
            if (_applicationDeactivatedEventHandlers.ContainsKey(control))
            {
                RemoveApplicationDeactivatedEventHandler(control, handler);
            }

            var window = Application.Current;
            if (window is null)
            {
                return;
            }

            // The event name comes from Window.Deactivated; the string "Deactivated" matches the
            // Application event.
            WeakEventManager<Application, EventArgs>.AddHandler(window, nameof(Window.Deactivated), Handler);
            _applicationDeactivatedEventHandlers.Add(control, Handler);
            return;

            void Handler(object? sender, EventArgs args) => handler();
        }

        /// <inheritdoc />
        public void RemoveApplicationDeactivatedEventHandler(UIElement control, System.Action handler)
        {
            var window = Application.Current;
            if (window is null || !_applicationDeactivatedEventHandlers.ContainsKey(control))
            {
                return;
            }

            WeakEventManager<Application, EventArgs>.RemoveHandler(
                window,
                nameof(Window.Deactivated),
                _applicationDeactivatedEventHandlers[control]);
            _applicationDeactivatedEventHandlers.Remove(control);
        }

        /// <inheritdoc />
        public nint GetWindowHandle(UIElement control)
        {
            var window = Window.GetWindow(control);
            if (window is not null)
            {
                // Handle is zero until the window's native handle has been created.
                var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(window);
                return windowInteropHelper.Handle;
            }

            // Returns zero when the control is not in any window.
            return IntPtr.Zero;
        }
    }
}
