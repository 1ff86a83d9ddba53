/*
 * WindowStatic backs the static side of Window. It turns application window notifications into
 * script events and runs window creation and lookup calls. Each script event has a nested
 * forwarder class derived from EventForwarder, kept in a static field that its property creates on
 * first use. The forwarder's AddHandler subscribes to an application source and its RemoveHandler
 * undoes that, while HandleEvent wraps the application window as a Window and passes it to
 * ForwardEvent. The creation and query members check their arguments, then run a lambda through
 * Result or Execute with an access level and a thread choice, unwrapping Window arguments on the
 * way in and wrapping application windows on the way out.
 */
#pragma warning disable 1591
#pragma warning disable 618
using System;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Result and Execute, used by every creation and query member below, come from RemoteStatic;
    /// each call states an Access level and a UseThread choice for its lambda.
    /// </summary>
    internal class WindowStatic : RemoteStatic
    {
        /// <summary>
        /// Forwards InteractionWindow.ActiveWindowChanged as a payload-free script event; the
        /// sender is typeof(Window) because the script event is static and has no window instance.
        /// </summary>
        private class ActiveWindowChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<System.EventArgs>>
        {
            protected override void AddHandler() 
            { 
                OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged += new System.EventHandler<OblaLio.UserInterface.ActiveWindowChangedEventArgs>(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                // Unsubscribing with a new delegate works because delegates compare equal when
                // their target and method match, here this forwarder and HandleEvent.
                OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged -= new System.EventHandler<OblaLio.UserInterface.ActiveWindowChangedEventArgs>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.UserInterface.ActiveWindowChangedEventArgs args)
            {
                // Only notifications whose WindowChanged flag is set reach scripts; any other
                // active-window notification is dropped, and handlers receive EventArgs.Empty.
                if (args.WindowChanged)
                    ForwardEvent(new EventHandlerArgs<EventArgs>(typeof(Window), EventArgs.Empty));
            }
        }
        /// <summary>
        /// Static, so every WindowStatic instance shares one forwarder and one application
        /// subscription for this event; the ActiveWindowChanged property creates it on first
        /// access.
        /// </summary>
        private static ActiveWindowChangedForwarder activeWindowChangedForwarder;
        public void Add_ActiveWindowChanged(EventHandlerShim<System.EventArgs> handler) 
        {
            // The script handler arrives already wrapped in a shim by Window's event accessor, and
            // RemoveShim below must receive a shim for the same handler to detach it.
            ActiveWindowChanged.AddShim(handler);
        }

        public void Remove_ActiveWindowChanged(EventHandlerShim<System.EventArgs> handler) 
        { 
            ActiveWindowChanged.RemoveShim(handler);
        }

        private static ActiveWindowChangedForwarder ActiveWindowChanged { get { return activeWindowChangedForwarder ?? (activeWindowChangedForwarder = new ActiveWindowChangedForwarder()); } }

        /// <summary>
        /// Listens through a WatchSelection object rather than an event; the watcher receives
        /// HandleEvent when it is built, and disposing it ends the subscription.
        /// </summary>
        private class WindowSelectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            private OblaLio.UserInterface.WatchSelection watcher;

            protected override void AddHandler()
            {
                watcher = new OblaLio.UserInterface.WatchSelection(HandleEvent);
            }

            protected override void RemoveHandler()
            {
                // Relies on AddHandler having run first; if watcher is still null, this line
                // throws a NullReferenceException.
                watcher.Dispose();
                // Clearing the field lets a later AddHandler build a fresh watcher instead of
                // reusing a disposed one.
                watcher = null;
            }

            private void HandleEvent(object sender, OblaLio.UserInterface.SelectionEventArgs args)
            {
                // Selection notifications whose originator is Preselect are dropped, so this event
                // reports only the other selection actions.
                if (args.Originator == OblaLio.UserInterface.SelectionAction.Preselect)
                    return;
                // The reported window is whatever is active now, not something carried in args;
                // Window.Wrap returns null when the inner wrap yields null, so subscribers can
                // receive a null subject.
                Window window = Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window)));
            }
        }
        private static WindowSelectionChangedForwarder windowSelectionChangedForwarder;
        public void Add_WindowSelectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowSelectionChanged.AddShim(handler);
        }

        public void Remove_WindowSelectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowSelectionChanged.RemoveShim(handler);
        }

        private static WindowSelectionChangedForwarder WindowSelectionChanged { get { return windowSelectionChangedForwarder ?? (windowSelectionChangedForwarder = new WindowSelectionChangedForwarder()); } }

        /// <summary>
        /// Same watcher lifecycle as the selection forwarder, but with WatchPreselection and no
        /// filtering: every callback is forwarded.
        /// </summary>
        private class WindowPreselectionChangedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            private OblaLio.UserInterface.WatchPreselection watcher;

            protected override void AddHandler() 
            {
                watcher = new OblaLio.UserInterface.WatchPreselection(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                watcher.Dispose();
                watcher = null;
            }

            /// <summary>
            /// args is ignored; as with selection, the subject is the active window at the moment
            /// of the callback.
            /// </summary>
            private void HandleEvent(object sender, EventArgs args)
            {
                Window window = Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window)));
            }
        }
        private static WindowPreselectionChangedForwarder windowPreselectionChangedForwarder;
        public void Add_WindowPreselectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowPreselectionChanged.AddShim(handler);
        }

        public void Remove_WindowPreselectionChanged(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowPreselectionChanged.RemoveShim(handler);
        }

        private static WindowPreselectionChangedForwarder WindowPreselectionChanged { get { return windowPreselectionChangedForwarder ?? (windowPreselectionChangedForwarder = new WindowPreselectionChangedForwarder()); } }

        /// <summary>
        /// Forwards GraphicsWindow.WindowAdded as the script WindowOpened event, with the new
        /// window as subject.
        /// </summary>
        private class WindowOpenedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            protected override void AddHandler() 
            { 
                OblaLio.UserInterface.GraphicsWindow.WindowAdded += new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow>>(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                OblaLio.UserInterface.GraphicsWindow.WindowAdded -= new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow>>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> e)
            {
                // Forwarding is deferred with WhenCommandCompleted, so script handlers run after
                // the current command finishes rather than inside WindowAdded; e is captured by
                // the closure for that later call.
                OblaLio.UserInterface.Session.Current.WhenCommandCompleted(() =>
                    {
                        Window window = Window.Wrap(e.Subject);
                        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window)));
                    }
                );
            }
        }
        private static WindowOpenedForwarder windowOpenedForwarder;
        public void Add_WindowOpened(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowOpened.AddShim(handler);
        }

        public void Remove_WindowOpened(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowOpened.RemoveShim(handler);
        }

        private static WindowOpenedForwarder WindowOpened { get { return windowOpenedForwarder ?? (windowOpenedForwarder = new WindowOpenedForwarder()); } }

        /// <summary>
        /// Bridges the application's cancellable WindowCloseProposed to scripts, carrying a
        /// script-side cancellation back to the application.
        /// </summary>
        private class WindowCloseProposedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, CancelHandlerArgs<SubjectEventArgs<Window>>>
        {
            protected override void AddHandler() 
            { 
                OblaLio.ApplicationManager.Application.WindowCloseProposed += new OblaLio.CancelHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow>>(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                OblaLio.ApplicationManager.Application.WindowCloseProposed -= new OblaLio.CancelHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow>>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow> args, OblaLio.CancelStatus status)
            {
                // If an earlier application subscriber already cancelled the close, script
                // handlers are not called at all.
                if (status.IsCanceled)
                    return;
                // Script handlers get their own CancelStatus; for example, if any of them cancels,
                // select.IsCanceled becomes true and status.Cancel() marks the application's close
                // request as cancelled.
                CancelStatus select = new CancelStatus();
                Window window = Window.Wrap(args.Subject);
                ForwardEvent(new CancelHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window), select));
                if (select.IsCanceled)
                    status.Cancel();
            }
        }
        private static WindowCloseProposedForwarder windowCloseProposedForwarder;
        public void Add_WindowCloseProposed(CancelHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowCloseProposed.AddShim(handler);
        }

        public void Remove_WindowCloseProposed(CancelHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowCloseProposed.RemoveShim(handler);
        }

        private static WindowCloseProposedForwarder WindowCloseProposed { get { return windowCloseProposedForwarder ?? (windowCloseProposedForwarder = new WindowCloseProposedForwarder()); } }

        /// <summary>
        /// Forwards WindowCloseAgreed at once, with no WhenCommandCompleted deferral, so script
        /// handlers run while the application event is still being raised.
        /// </summary>
        private class WindowCloseAgreedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            protected override void AddHandler() 
            { 
                OblaLio.ApplicationManager.Application.WindowCloseAgreed += new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow>>(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                OblaLio.ApplicationManager.Application.WindowCloseAgreed -= new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow>>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.IInteractionWindow> e)
            {
                Window window = Window.Wrap(e.Subject);
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window)));
            }
        }
        /// <summary>
        /// Holds the WindowCloseAgreed forwarder, despite the field name.
        /// </summary>
        private static WindowCloseAgreedForwarder windowClosingForwarder;
        public void Add_WindowCloseAgreed(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowCloseAgreed.AddShim(handler);
        }

        public void Remove_WindowCloseAgreed(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowCloseAgreed.RemoveShim(handler);
        }

        private static WindowCloseAgreedForwarder WindowCloseAgreed { get { return windowClosingForwarder ?? (windowClosingForwarder = new WindowCloseAgreedForwarder()); } }

        /// <summary>
        /// Forwards GraphicsWindow.WindowRemoved as WindowClosed, deferred until the current
        /// command completes, in the same way as WindowOpened.
        /// </summary>
        private class WindowClosedForwarder : EventForwarder<OblaLio.UserInterface.IInteractionWindow, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            protected override void AddHandler() 
            { 
                OblaLio.UserInterface.GraphicsWindow.WindowRemoved += new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow>>(HandleEvent);
            }

            protected override void RemoveHandler() 
            {
                OblaLio.UserInterface.GraphicsWindow.WindowRemoved -= new System.EventHandler<OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow>>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> e)
            {
                OblaLio.UserInterface.Session.Current.WhenCommandCompleted(() =>
                    {
                        // The wrapped subject is a window that has just been removed; callers of
                        // its members should allow for that.
                        Window window = Window.Wrap(e.Subject);
                        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window), new SubjectEventArgs<Window>(window)));
                    }
                );
            }
        }
        private static WindowClosedForwarder windowClosedForwarder;
        public void Add_WindowClosed(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        {
            WindowClosed.AddShim(handler);
        }

        public void Remove_WindowClosed(EventHandlerShim<SubjectEventArgs<Window>> handler) 
        { 
            WindowClosed.RemoveShim(handler);
        }

        private static WindowClosedForwarder WindowClosed { get { return windowClosedForwarder ?? (windowClosedForwarder = new WindowClosedForwarder()); } }

        public Window Create(Part scene, bool visible)
        {
            // A null scene is rejected here, before any work is dispatched to the main thread.
            Argument.ObjectIsNotNull("scene", scene);
            // Creation needs Write access and runs on the main thread; Part.Unwrap gets the
            // argument name so its error can name "scene".
            return Result<Window>(Access.Write, UseThread.Main, () =>
                Window.Wrap(OblaLio.ApplicationManager.Application.CreateWindow(Part.Unwrap("scene", scene), visible))
                );
        }

        public Window Create(DrawingSheet scene)
        {
            Argument.ObjectIsNotNull("scene", scene);
            // Same pattern as the Part overload, but the application's CreateWindow takes no
            // visibility flag here.
            return Result<Window>(Access.Write, UseThread.Main, () =>
                Window.Wrap(OblaLio.ApplicationManager.Application.CreateWindow(DrawingSheet.Unwrap("scene", scene)))
                );
        }

        public Window CreateEmbedded(Part scene, EmbeddedWindowHandler handler)
        {
            Argument.ObjectIsNotNull("scene", scene);
            Argument.ObjectIsNotNull("handler", handler);
            // Uses PermittedWrite rather than Write, and the script's handler is wrapped in a
            // CustomEmbeddedWindowHandler before it is passed to the application.
            return Result<Window>(Access.PermittedWrite, UseThread.Main, () =>
                Window.Wrap(OblaLio.ApplicationManager.Application.CreateEmbeddedWindow(Part.Unwrap("scene", scene), new CustomEmbeddedWindowHandler(handler)))
                );
        }

        public ICollection<Window> AllWindows
        {
            get
            {
                // GraphicsWindow.AllWindows is first converted to IInteractionWindow elements so
                // that the collection overload of Window.Wrap can build the array of wrappers;
                // Read access, any thread.
                return Result<ICollection<Window>>(Access.Read, UseThread.Any, () =>
                    Window.Wrap(OblaLio.Collections.CollectionHelper.ConvertAll<OblaLio.UserInterface.GraphicsWindow, OblaLio.UserInterface.IInteractionWindow>(OblaLio.UserInterface.GraphicsWindow.AllWindows))
                    );
            }
        }

        public ICollection<Window> GetWindows(Document doc)
        {
            // doc is checked for null before dispatch; the lookup itself is done by
            // InteractionWindow.GetDocumentWindows.
            Argument.ObjectIsNotNull("doc", doc);
            return Result<ICollection<Window>>(Access.Read, UseThread.Any, () =>
                Window.Wrap(OblaLio.UserInterface.InteractionWindow.GetDocumentWindows(Document.Unwrap("doc", doc)))
                );
        }

        public ICollection<Window> GetWindows(Part scene)
        {
            Argument.ObjectIsNotNull("scene", scene);
            return Result<ICollection<Window>>(Access.Read, UseThread.Any, () =>
            {
                // WalkInteractionWindows yields the windows showing the part; the LazyList
                // collects them, and its List is what gets wrapped and returned.
                OblaLio.Collections.LazyList<OblaLio.UserInterface.IInteractionWindow> found = new OblaLio.Collections.LazyList<OblaLio.UserInterface.IInteractionWindow>(OblaLio.UserInterface.InteractionWindow.WalkInteractionWindows(Part.Unwrap("scene", scene)));
                return Window.Wrap(found.List);
            });
        }

        public ICollection<Window> GetWindows(DrawingSheet scene)
        {
            Argument.ObjectIsNotNull("scene", scene);
            return Result<ICollection<Window>>(Access.Read, UseThread.Any, () =>
            {
                // Same collection as the Part overload, walking from the unwrapped drawing sheet
                // instead.
                OblaLio.Collections.LazyList<OblaLio.UserInterface.IInteractionWindow> found = new OblaLio.Collections.LazyList<OblaLio.UserInterface.IInteractionWindow>(OblaLio.UserInterface.InteractionWindow.WalkInteractionWindows(DrawingSheet.Unwrap("scene", scene)));
                return Window.Wrap(found.List);
            });
        }

        public Window ActiveWindow
        {
            get
            {
                // Reading is allowed on any thread with Read access; the result is null when
                // Window.Wrap yields null.
                return Result<Window>(Access.Read, UseThread.Any, () => Window.Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow)
                    );
            }
            set
            {
                // Setting needs PermittedWrite on the main thread; Window.Unwrap gets the name
                // "value" for any argument error it reports.
                Execute(Access.PermittedWrite, UseThread.Main, () => OblaLio.UserInterface.InteractionWindow.ActiveWindow = Window.Unwrap("value", value));
            }
        }

        public bool TryParseValue(string text, out double value)
        {
            // A null text fails this check outside the try, so it is not turned into a false
            // result like other bad input.
            Argument.ObjectIsNotNull("text", text);
            // Parsing uses the current culture, so "1,5" and "1.5" can give different results
            // depending on the user's locale.
            // Parsing and reading Value are both guarded, so text that is not an expression gives
            // false rather than an exception.
            try
            {
                OblaLio.Numeric.Expression expression = new OblaLio.Numeric.ExpressionParser().Parse(text, null, System.Globalization.CultureInfo.CurrentCulture, false);
                // Evaluation happens when Value is read, so a failure here also lands in the catch
                // below rather than reaching the caller.
                value = expression.Value;
                return true;
            }
            catch (Exception) 
            {
            }
            // This is reached only when parsing or evaluation throws, so value gets its failure
            // default and the method returns false.
            return TryGetHelper.Failed(out value);
        }
    }
}
#pragma warning restore 618
#pragma warning restore 1591
