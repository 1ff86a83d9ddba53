using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Watches for selection changes
    /// </summary>
    public class WatchSelection : WatchActiveWindowPropertyBase
    {
        readonly SelectionEventHandler handler;

        /// <summary>
        /// Selection event watcher
        /// </summary>
        /// <param name="handler">The hanlder to use.</param>
        public WatchSelection(SelectionEventHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Adds the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
                window.SelectionChanged += new SelectionEventHandler(window_SelectionChanged);
        }

        /// <summary>
        /// Removes the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
                window.SelectionChanged -= new SelectionEventHandler(window_SelectionChanged);
        }

        /// <summary>
        /// Ons the window changed or events resumed.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="windowChanged">if set to <c>true</c> [window changed].</param>
        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            // A changed window gets Replace, since its whole selection differs from the last one
            // reported; a resume on the same window gets Update.
            window_SelectionChanged(window, new SelectionEventArgs(windowChanged ? SelectionAction.Replace : SelectionAction.Update));
        }

        /// <summary>
        /// A null handler makes this watcher a no-op rather than throwing.
        /// </summary>
        void window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (handler == null) return;
            handler(sender, e);
        }
    }

    /// <summary>
    /// Watches for highlight changes
    /// </summary>
    public class WatchHighlight : WatchActiveWindowPropertyBase
    {
        readonly EventHandler handler;

        /// <summary>
        /// Highlight even watcher
        /// </summary>
        /// <param name="handler">The hanlder to use.</param>
        public WatchHighlight(EventHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Adds the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
                window.HighlightChanged += new EventHandler(window_HighlightChanged);
        }

        /// <summary>
        /// Removes the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
                window.HighlightChanged -= new EventHandler(window_HighlightChanged);
        }

        /// <summary>
        /// Ons the window changed or events resumed.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="windowChanged">if set to <c>true</c> [window changed].</param>
        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            // Highlight carries no detail, so the replay sends EventArgs.Empty for both window
            // change and resume.
            window_HighlightChanged(window, EventArgs.Empty);
        }

        void window_HighlightChanged(object sender, EventArgs e)
        {
            if (handler == null) return;
            handler(sender, e);
        }
    }

    /// <summary>
    /// Watches for changes to the active tool
    /// </summary>
    public class WatchActiveTool : WatchActiveWindowPropertyBase
    {
        System.EventHandler<ToolChangedEventArgs> handler;
        readonly bool useOnChangingEvent;
        private IInteractionTool activeTool;

        /// <summary>
        /// Active tool event watcher.  <paramref name="useOnChangingEvent">useOnChangingEvent</paramref> uses <see cref="IInteractionWindow.ActiveToolChanging"/> event.
        /// </summary>
        /// <param name="handler">The hanlder to use.</param>
        /// <param name="useOnChangingEvent">use the on changing event, defaults to false</param>
        public WatchActiveTool(System.EventHandler<ToolChangedEventArgs> handler, bool useOnChangingEvent = false)
        {
            Argument.IsNotNull("handler", handler);

            this.handler = handler;
            // Seeds the stored tool from the window active at construction, so the first real
            // change reports the correct old value.
            this.activeTool = GetActiveTool(InteractionWindow.ActiveWindow);
            this.useOnChangingEvent = useOnChangingEvent;
        }

        /// <summary>
        /// Adds the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                // The flag is readonly, so add and remove always pick the same event and the
                // unsubscribe matches the subscribe.
                if (useOnChangingEvent)
                    window.ActiveToolChanging += new System.EventHandler<ToolChangedEventArgs>(window_ActiveToolChanging);
                else
                    window.ActiveToolChanged += new System.EventHandler<ToolChangedEventArgs>(window_ActiveToolMayHaveChanged);
            }
        }

        /// <summary>
        /// Removes the window property handler.
        /// </summary>
        /// <param name="window">The window.</param>
        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                if (useOnChangingEvent)
                    window.ActiveToolChanging -= new System.EventHandler<ToolChangedEventArgs>(window_ActiveToolChanging);
                else
                    window.ActiveToolChanged -= new System.EventHandler<ToolChangedEventArgs>(window_ActiveToolMayHaveChanged);
            }
        }

        /// <summary>
        /// Ons the window changed or events resumed.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="windowChanged">if set to <c>true</c> [window changed].</param>
        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            // Replays through the same comparison as a live change, so a window switch or resume
            // reports a tool change only if the stored tool differs from the active window's tool.
            window_ActiveToolMayHaveChanged(window, EventArgs.Empty);
        }

        void window_ActiveToolChanging(object sender, System.EventArgs e)
        {
            // The changing event delivers ToolChangedEventArgs, so the cast succeeds here; the
            // handler receives fresh args with the watcher as sender.
            var toolArgs = e as ToolChangedEventArgs;
            activeTool = toolArgs.NewValue;
            handler(this, new ToolChangedEventArgs(toolArgs.OldValue, toolArgs.NewValue, SetToolOperation.SetByApi));
        }

        void window_ActiveToolMayHaveChanged(object sender, System.EventArgs e)
        {
            if (handler == null) return;

            // The tool is read from the currently active window rather than the sender, so a
            // replay for a window switch compares against whatever tool the new window holds.
            var window = InteractionWindow.ActiveWindow;
            var oldValue = activeTool;
            var newValue = GetActiveTool(window);
            activeTool = newValue;

            // When no tool was active before or now, the handler is not called, even though the
            // two nulls are equal anyway.
            if (oldValue == null && activeTool == null) return;
            // Tools are compared by reference, so the handler fires only when a different tool
            // instance becomes active, never for repeated notifications of the same tool.
            if (oldValue != activeTool)
                handler(this, new ToolChangedEventArgs(oldValue, newValue, SetToolOperation.SetByApi));
        }

        private static IInteractionTool GetActiveTool(IInteractionWindow window)
        {
            if(window == null) return null;

            // The cast requires the active window to also implement IHostWindow; any other window
            // throws InvalidCastException.
            return ((IHostWindow)window).ActiveTool;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Drops the reference to the last seen tool so the watcher does not keep it alive
                // after disposal.
                activeTool = null;
            }
            base.Dispose(disposing);
        }
    }
}
