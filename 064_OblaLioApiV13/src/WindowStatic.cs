namespace OblaLio.Api.V13
{
    using System;
    using System.Collections.Generic;

    internal class WindowStatic : RemoteStatic
    {
        #region Events
        public void Add_ActiveWindowChanged(EventHandlerShim<EventArgs> handler)
        {
            ActiveWindowChanged.AddShim(handler);
        }

        public void Remove_ActiveWindowChanged(EventHandlerShim<EventArgs> handler)
        {
            ActiveWindowChanged.RemoveShim(handler);
        }

        /// <summary>
        /// The forwarder is static and made on first use, so every WindowStatic instance shares one
        /// subscriber list. The lazy create is not locked, so two threads that get here first at
        /// the same moment could each build a forwarder.
        /// </summary>
        private static ActiveWindowChangedForwarder ActiveWindowChanged
        {
            get { return activeWindowChangedForwarder ?? (activeWindowChangedForwarder = new ActiveWindowChangedForwarder()); }
        }
        private static ActiveWindowChangedForwarder activeWindowChangedForwarder;
        public void Add_WindowSelectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowSelectionChanged.AddShim(handler);
        }

        public void Remove_WindowSelectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowSelectionChanged.RemoveShim(handler);
        }

        private static WindowSelectionChangedForwarder WindowSelectionChanged
        {
            get { return windowSelectionChangedForwarder ?? (windowSelectionChangedForwarder = new WindowSelectionChangedForwarder()); }
        }
        private static WindowSelectionChangedForwarder windowSelectionChangedForwarder;
        public void Add_WindowPreselectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowPreselectionChanged.AddShim(handler);
        }

        public void Remove_WindowPreselectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowPreselectionChanged.RemoveShim(handler);
        }

        private static WindowPreselectionChangedForwarder WindowPreselectionChanged
        {
            get { return windowPreselectionChangedForwarder ?? (windowPreselectionChangedForwarder = new WindowPreselectionChangedForwarder()); }
        }
        private static WindowPreselectionChangedForwarder windowPreselectionChangedForwarder;
        /// <summary>
        /// The add and remove methods carry a "Changed" suffix but map to the WindowAdded and
        /// WindowRemoved forwarders.
        /// </summary>
        public void Add_WindowAddedChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowAdded.AddShim(handler);
        }

        public void Remove_WindowAddedChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowAdded.RemoveShim(handler);
        }

        private static WindowAddedForwarder WindowAdded
        {
            get { return windowAddedForwarder ?? (windowAddedForwarder = new WindowAddedForwarder()); }
        }
        private static WindowAddedForwarder windowAddedForwarder;
        public void Add_WindowRemovedChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowRemoved.AddShim(handler);
        }

        public void Remove_WindowRemovedChanged(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowRemoved.RemoveShim(handler);
        }

        private static WindowRemovedForwarder WindowRemoved
        {
            get { return windowRemovedForwarder ?? (windowRemovedForwarder = new WindowRemovedForwarder()); }
        }
        private static WindowRemovedForwarder windowRemovedForwarder;
        #endregion

        public ICollection<Window> AllWindows
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
                {
                    // Only graphics windows are listed, converted to the interaction-window
                    // interface that Window.Wrap accepts. Reads may run on any thread.
                    return Window.Wrap(OblaLio.Collections.CollectionHelper.ConvertAll<OblaLio.UserInterface.GraphicsWindow, OblaLio.UserInterface.IInteractionWindow>(OblaLio.UserInterface.GraphicsWindow.AllWindows));
                });
            }
        }

        public ICollection<Window> GetWindows(Document doc)
        {
            Argument.ObjectIsNotNull("doc", doc);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
            {
                // Returns the windows of the whole document, not those of one part or sheet.
                return Window.Wrap(OblaLio.UserInterface.InteractionWindow.GetDocumentWindows(Document.Unwrap("doc", doc)));
            });
        }

        public Window ActiveWindow
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
                {
                    return Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                });
            }
            // Null is rejected before the main-thread hop, so a caller cannot clear the active
            // window through this setter.
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate ()
                {
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow = Window.Unwrap("value", value);
                });
            }
        }

        public bool TryParseValue(string text, out double value)
        {
            Argument.ObjectIsNotNull("text", text);
            // The current culture governs the decimal and list separators, so a string such as
            // "1,5" is read differently across locales.
            try
            {
                // Parse only builds the expression. Reading Value evaluates it. A parse error or an
                // evaluation that throws is reported as a false return, not as an exception.
                OblaLio.Numeric.Expression expression = new OblaLio.Numeric.ExpressionParser().Parse(text, null, System.Globalization.CultureInfo.CurrentCulture);
                value = expression.Value;
                return true;
            }
            catch (Exception)
            {
            }
            // Sets value to the failure default and returns false.
            return TryGetHelper.Failed(out value);
        }

        #region Forwarders
        /// <summary>
        /// Each forwarder attaches to the platform event through AddHandler and detaches through
        /// RemoveHandler. The EventForwarder base decides when these run.
        /// </summary>
        class ActiveWindowChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventArgs>
        {
            protected override void AddHandler()
            {
                OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged -= HandleEvent;
            }

            void HandleEvent(object sender, OblaLio.UserInterface.ActiveWindowChangedEventArgs args)
            {
                // The platform event may also fire for changes that leave the active window the
                // same. Only a real change of window is forwarded, with empty args.
                if (args.WindowChanged)
                {
                    ForwardEvent(typeof(Window), EventArgs.Empty);
                }
            }
        }

        class WindowSelectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, SubjectEventArgs<Window>>
        {
            private OblaLio.UserInterface.WatchSelection watcher;
            
            protected override void AddHandler()
            {
                this.watcher = new OblaLio.UserInterface.WatchSelection(HandleEvent);
            }

            protected override void RemoveHandler()
            {
                // AddHandler builds a new watcher each time. This relies on the base class pairing
                // each AddHandler with one RemoveHandler. A second AddHandler without a
                // RemoveHandler would leave the earlier watcher undisposed.
                this.watcher.Dispose();
                this.watcher = null;
            }

            /// <summary>
            /// Raised by the selection watcher, which passes no window, so the subject is always
            /// the active window read at the moment of the event. It may be null if no window is
            /// active.
            /// </summary>
            void HandleEvent(object sender, EventArgs args)
            {
                // Assumes that the active window is the selected window as well
                Window window = Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                ForwardEvent(typeof(Window), new SubjectEventArgs<Window>(window));
            }
        }

        class WindowPreselectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, SubjectEventArgs<Window>>
        {
            private OblaLio.UserInterface.WatchPreselection watcher;
            
            protected override void AddHandler()
            {
                this.watcher = new OblaLio.UserInterface.WatchPreselection(HandleEvent);
            }

            protected override void RemoveHandler()
            {
                this.watcher.Dispose();
                this.watcher = null;
            }

            /// <summary>
            /// As with selection, the preselection watcher passes no window, so the subject is the
            /// active window at event time and may be null.
            /// </summary>
            void HandleEvent(object sender, EventArgs args)
            {
                // Assumes that the active window is the preselected window as well
                Window window = Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                ForwardEvent(typeof(Window), new SubjectEventArgs<Window>(window));
            }
        }

        class WindowAddedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, SubjectEventArgs<Window>>
        {
            protected override void AddHandler()
            {
                OblaLio.UserInterface.GraphicsWindow.WindowAdded += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                OblaLio.UserInterface.GraphicsWindow.WindowAdded -= HandleEvent;
            }

            /// <summary>
            /// Only graphics windows report being added or removed, so other interaction windows
            /// raise nothing here.
            /// </summary>
            void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> e)
            {
                Window window = Window.Wrap(e.Subject);
                ForwardEvent(typeof(Window), new SubjectEventArgs<Window>(window));
            }
        }

        class WindowRemovedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, SubjectEventArgs<Window>>
        {
            protected override void AddHandler()
            {
                OblaLio.UserInterface.GraphicsWindow.WindowRemoved += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                OblaLio.UserInterface.GraphicsWindow.WindowRemoved -= HandleEvent;
            }

            void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> e)
            {
                Window window = Window.Wrap(e.Subject);
                ForwardEvent(typeof(Window), new SubjectEventArgs<Window>(window));
            }
        }
        #endregion
    }
}
