/*
 * Static registry of interaction windows. It tracks the active window and the order in which
 * windows were activated, keyed by integer ids resolved through GraphicsWindow.FromId, with id 0
 * meaning none. Setting ActiveWindow shows the window and makes its view the active scene. It then
 * calls SetActiveWindow, which moves the id to the end of windowOrder and raises the Changing and
 * Changed events. IsSuspended holds these events back. On release it raises one Changed event
 * saying whether the active id differs from the one at suspension. Undo records swap old and new
 * ids to restore an earlier activation.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Connect;
using System.Linq;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace OblaLio.UserInterface
{
	public static partial class InteractionWindow
    {
        #region Declarations
        /// <summary>
        /// 0 when no window is active. ActiveWindow compares it with cachedActiveWindowId and looks
        /// the window up again only after a change; the cached id starts at -1, so the first read
        /// always looks it up.
        /// </summary>
        private static int activeWindowId;
        private static int cachedActiveWindowId = -1;
        private static IInteractionWindow cachedActiveWindow;
        /// <summary>
        /// The active id captured when a suspension starts, compared on release to decide
        /// WindowChanged; -1 outside a suspension.
        /// </summary>
        private static int suspendedWindowId = -1;
        private static bool suspended;

        /// <summary>
        /// window ids in order of activation (active ones last)
        /// </summary>
        private static readonly List<int> windowOrder = new List<int>();

        /// <summary>
        /// Window saving has no way to distinguish session vs document closing.
        /// This flag means to save all windows.
        /// </summary>
        public static Flag IsExiting = false;

        /// <summary>
        /// Undo record for an activation change. Apply reactivates the old id unless it is already
        /// active, and its redo record is the same change with the ids swapped.
        /// </summary>
        private class UndoActiveWindow : Base, IUndoAction, IWindowChangeUndoAction
        {
            public UndoActiveWindow(int oldWindowId, int newWindowId)
            {
                this.oldWindowId = oldWindowId;
                this.newWindowId = newWindowId;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoActiveWindow(newWindowId, oldWindowId);
            }

            public void Apply()
            {
                // Skipping the id that is already active avoids raising Changing and Changed
                // events for an activation that changes nothing.
                if (oldWindowId != activeWindowId)
                {
                    SetActiveWindow(oldWindowId);
                }
            }

            protected override StringFormat StringFormat
            {
                get
                {
                    StringFormat format = base.StringFormat;
                    format.AddProperty("oldWindowId", oldWindowId);
                    format.AddProperty("newWindowId", newWindowId);
                    return format;
                }
            }

            #region Fields

            private readonly int oldWindowId;
            private readonly int newWindowId;

            #endregion
        }
        #endregion

        #region InteractionWindow creation
        // Returns a window with the given ID.  Returns null 
        // if the ID is invalid or the referenced window has been
        // destroyed.
        public static IInteractionWindow FindWindow(int id)
        {
            if (id == 0)
                return null;
            return GraphicsWindow.FromId(id);
        }
        #endregion

        #region InteractionWindow ID

        public static int GetWindowId(IInteractionWindow window)
        {
            if (window == null)
                return 0;
            else
                return window.Id;
        }
        #endregion

        #region Active windows

        /// <summary>
        /// Drops the window's id from the activation order and picks a replacement. It first
        /// chooses the most recently activated visible window whose object exists and is not
        /// deleted; failing that, the most recent visible window of any kind. It returns null when
        /// no ids remain or no window is visible, and it does not change the active id.
        /// </summary>
        public static IInteractionWindow RemoveWindow(IInteractionWindow window)
        {
            windowOrder.Remove(GetWindowId(window));

            if (windowOrder.Count == 0)
            {
                return null;
            }

            //Keep looking, getting less picky each time
            foreach (bool reqDocument in Walk.Over(true, false))
            {
                foreach (IInteractionWindow win in AllWindows.Where(IsVisible).Reverse())
                {
                    if (reqDocument && (win.Object == null || win.Object.IsDeleted))
                        continue;

                    return win;
                }
            }

            return null;
        }

        public static bool IsVisible(IInteractionWindow window)
        {
            GraphicsWindow graphicsWindow = window as GraphicsWindow;
            return graphicsWindow == null || graphicsWindow.Visible;
        }

        /// <summary>
        /// Lists every resolvable window, most recent first, putting those whose object exists and
        /// is not deleted ahead of the rest. AddUnique stops the second pass from repeating windows
        /// the first pass already added.
        /// </summary>
        public static IList<IInteractionWindow> GetLastActiveWindows()
        {
            if (windowOrder.Count == 0)
            {
                return EmptyList<IInteractionWindow>.Default;
            }

            List<IInteractionWindow> windows = new List<IInteractionWindow>();

            //First look for good documents, getting less picky each time
            foreach (bool reqDocument in Walk.Over(true, false))
            {
                //Add windows the top down, but still in order
                foreach (IInteractionWindow window in AllWindows.Reverse())
                {
                    if (reqDocument && (window.Object == null || window.Object.IsDeleted))
                        continue;

                    windows.AddUnique(window);
                }
            }

            return windows;
        }

        public static IList<IInteractionWindow> GetDocumentWindows(IDocument doc)
        {
            return ListHelper.Create(WalkDocumentWindows(doc));
        }

        public static IEnumerable<IInteractionWindow> WalkDocumentWindows(IDocument doc)
        {
            return AllWindows.Where(window => !window.ObjectIsDeleted && window.Object != null && window.Object.Context.Document == doc);
        }

        public static IEnumerable<IInteractionWindow> WalkInteractionWindows(IEvaluation obj)
        {
            return AllWindows.Where(
                window => window.Object == obj);
        }

        public static IEnumerable<IInteractionWindow> AllWindows
        {
            // Follows activation order, oldest first, and silently drops ids whose window no
            // longer resolves.
            get { return windowOrder.Select(FindWindow).Where(window => window != null); }
        }

        public static IInteractionWindow ActiveWindow
        {
            get
            {
                // Refreshes the cache when the active id has changed or the cached lookup was
                // null, so a window that was missing is looked up again on the next read.
                if (activeWindowId != cachedActiveWindowId || cachedActiveWindow == null)
                {
                    cachedActiveWindow = FindWindow(activeWindowId);
                    cachedActiveWindowId = activeWindowId;
                }
                return cachedActiveWindow;
            }
            set
            {
                int windowId = GetWindowId(value);
                // Assigning the window that is already active does nothing: no events and no
                // redraw.
                if (windowId != activeWindowId)
                {
                    // A graphics window is made visible, and its active view becomes the active
                    // scene, before the id changes, so Changed handlers already see the new scene.
                    GraphicsWindow graphicsWindow = value as GraphicsWindow;
                    if (graphicsWindow != null)
                    {
                        graphicsWindow.Visible = true;
                        GraphicsSceneContext.ActiveScene = graphicsWindow.ActiveView;
                    }
                    SetActiveWindow(windowId);
                    // While a websocket client connection is open, its Cancel flag is set on every
                    // activation change.
                    if (OblaLioWebSocketClient.IsConnected())
                    {
                        OblaLioWebSocketClient.Cancel = true;
                    }
                    if (graphicsWindow != null)
                        graphicsWindow.Invalidate();
                }
            }
        }

        /// <summary>
        /// Makes the window with the id the active one and the most recent in the activation
        /// order (id 0: none). While IsSuspended the events wait for the end of the suspension.
        /// </summary>
        private static void SetActiveWindow(int windowId)
        {
            // Changing fires before the id moves, so handlers still see the outgoing window as
            // ActiveWindow.
            if (!suspended)
                OnActiveWindowChanging(EventArgs.Empty);

            activeWindowId = windowId;
            if (windowId != 0)
            {
                // Remove followed by Add moves an existing id to the end, so each id appears at
                // most once. Id 0 never enters the order.
                windowOrder.Remove(windowId);
                windowOrder.Add(windowId);
            }

            if (!suspended)
            {
                // A direct activation always reports WindowChanged as true. The general event and
                // the API event receive the same arguments.
                ActiveWindowChangedEventArgs e = ActiveWindowChangedEventArgs.Create(true);
                OnActiveWindowChanged(e);
                OnActiveWindowChangedForApi(e);
            }
        }

        public static int GetWindowActivationOrder(IInteractionWindow window)
        {
            if (window == null)
                return -1;
            // Index in activation order, where higher means more recent; -1 for null or for a
            // window not in the order.
            return windowOrder.IndexOf(GetWindowId(window));
        }
        #endregion

        #region Active windows changing

        public static event EventHandler ActiveWindowChanging;

        private static void OnActiveWindowChanging(EventArgs e)
        {
            // Also suppressed when no window is active, so the first activation raises no Changing
            // event.
            if (ActiveWindowChanging != null && ActiveWindow != null)
                ActiveWindowChanging(typeof(InteractionWindow), e);
        }

        public static void HandleActiveWindowChanging(INotifyDisposed subscriber, EventHandler handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);

            ActiveWindowChanging += handler;
            // The handler is unhooked when the subscriber is disposed, which ties the subscription
            // to the subscriber's lifetime.
            subscriber.Disposed += delegate { ActiveWindowChanging -= handler; };
        }

        #endregion

        #region Active windows changed

        public static event EventHandler<ActiveWindowChangedEventArgs> ActiveWindowChanged;
        public static event EventHandler<ActiveWindowChangedEventArgs> ActiveWindowChangedForApi;

        public static int DebugActiveWindowChangedEventCount()
        {
            // Counts the subscribers of ActiveWindowChanged, returning -1 both when there are none
            // and on any exception.
            try
            {
                if (ActiveWindowChanged == null)
                    return -1;
                var delegates = ActiveWindowChanged;
                if (delegates == null)
                    return -1;
                return delegates.GetInvocationList().Length;
            }
            catch (Exception)
            {
            }
            return -1;
        }

        private static void OnActiveWindowChanged(ActiveWindowChangedEventArgs e)
        {
            if (ActiveWindowChanged != null)
                ActiveWindowChanged(typeof(InteractionWindow), e);
            // Call onActiveWindowChanged only if the window actually changed;
            // it seems to be causing problems with selection during assisted clicks
            if (e.WindowChanged && GraphicsSceneContext.SpecialResultsProxy != null)
                GraphicsSceneContext.SpecialResultsProxy.OnActiveWindowChanged(ActiveWindow);
        }

        private static void OnActiveWindowChangedForApi(ActiveWindowChangedEventArgs e)
        {
            if (ActiveWindowChangedForApi != null)
                ActiveWindowChangedForApi(typeof(InteractionWindow), e);
        }

        public static void HandleActiveWindowChanged(INotifyDisposed subscriber, EventHandler<ActiveWindowChangedEventArgs> handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);

            ActiveWindowChanged += handler;
            subscriber.Disposed += delegate { ActiveWindowChanged -= handler; };
        }
        #endregion

        #region Active windows order  - main window middle click
        /// <summary>
        /// Moves each non-null window to the end of the order, in list sequence, then activates the
        /// last one. That activation moves it to the end again, and raises events only if it
        /// differs from the current active window. Null entries are skipped, and an all-null list
        /// sets ActiveWindow to null, which is id 0.
        /// </summary>
        public static void SetActiveWindowsInOrder(IList<IInteractionWindow> windows)
        {
            if (windows == null || windows.Count < 1) { return;}
            IInteractionWindow lastWindow = null;
            foreach (IInteractionWindow window in windows)
            {
                if (window != null)
                {
                    int windowId = GetWindowId(window);
                    windowOrder.Remove(windowId);
                    windowOrder.Add(windowId);
                    lastWindow = window;
                }
            }

            ActiveWindow = lastWindow;
        }
        #endregion

        /// <summary>
        /// Makes it so we don't evaluate the active window right now.
        /// Used to prevent race conditions where we receive a WM_CLOSE
        /// and a WM_ACTIVATE during deactivation stage; which can cause the
        /// window close processing to see the new active window. When
        /// the deferred updated finally comes, we clear the flag and
        /// see what changed.
        /// </summary>
        public static bool IsSuspended
        {
            get { return suspended; }
            set
            {
                bool starting = (!suspended && value);
                bool stopping = (suspended && !value);

                if (starting)
                {
                    // Starting records the active id and raises Changing once; SetActiveWindow
                    // then stays silent until release.
                    suspendedWindowId = activeWindowId;
                    OnActiveWindowChanging(EventArgs.Empty);
                }

                suspended = value;

                if (stopping)
                {
                    // Example: suspension starts while id 5 is active, then id 7 is activated.
                    // Release raises one Changed event with WindowChanged true, and the API event
                    // is not raised.
                    bool windowChanged = (suspendedWindowId != activeWindowId);
                    suspendedWindowId = -1;

                    OnActiveWindowChanged(ActiveWindowChangedEventArgs.Create(windowChanged));
                }
            }
        }
    }
}
