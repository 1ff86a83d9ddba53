/*
 * Exposes application-level operations to API clients: recording video of the application, a
 * window or the screen, stepping and purging undo history, turning remote TCP access on and off,
 * registering custom handlers, panels and options, and running script files. Most members pass
 * their work to the inherited Result and Execute helpers with an access level and a thread choice,
 * so some reads may run on any thread while UI changes are sent to the main thread. Internal
 * application, menu and session events are exposed as Add_/Remove_ method pairs. Each pair is
 * backed by a lazily created static forwarder that subscribes to the internal event and raises it
 * again with typeof(Application) as the sender and arguments converted to API types. Callers reach
 * the class through the lazily created Instance property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Api.V19.Internal;
using OblaLio.Scripting;
using OblaLio.SessionCore;
using OblaLio.Journal;
using OblaLio.Avi;
using System.Linq;

namespace OblaLio.Api.V19
{
#pragma warning disable 3008
    /// <summary>
    /// Result and Execute are not declared here and come from RemoteStatic; every wrapped member
    /// names an Access level and a UseThread choice through them.
    /// </summary>
    internal class ApplicationStatic : RemoteStatic
    {
        public ICollection<VideoCodec> VideoCodecs
        {
            get
            {
                // Each installed codec entry carries its display text in the value, with the name
                // and description separated by a newline. Splitting on '\n' puts the name at index
                // 0 and the description at index 1, and the key becomes the codec id. For example,
                // the value "Name\nDesc" gives Name "Name" and Description "Desc". ToArray runs
                // the query once, so callers get a fixed array rather than a deferred query.
                return Result(Access.Read, UseThread.Any,
                    () =>
                    {
                        var list = UserInterface.Session.Current.AviController.GetInstalledVideoCodecs();
                        return
                            (from entry in list
                             let id = entry.Value.Split('\n')
                             select new VideoCodec
                                 {
                                     Codec = entry.Key,
                                     Name = id[0],
                                     Description = id[1]
                                 }).ToArray();
                    });
            }
        }

        /// <summary>
        /// Validates the path, refuses to start while a recording is already open, and checks that
        /// the codec is installed. It then maps the API pixel depth and capture mode to native
        /// values, forces an .avi extension and opens the recording through one of two OpenAvi
        /// overloads. Each refusal or failure throws InvalidOperationException.
        /// </summary>
        public void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
        {
            Argument.PathIsValid("path", path);

            AviController apiAvi = UserInterface.Session.Current.AviController;
            if (apiAvi.IsOpen)
            {
                throw new InvalidOperationException("A video recording is already in progress.");
            }

            // The codec id must match one of the keys returned by GetInstalledVideoCodecs, the
            // same list that the VideoCodecs property reports.
            if (!(from c in apiAvi.GetInstalledVideoCodecs().Keys where c == codec select c).Any())
            {
                throw new InvalidOperationException("The specified video codec was not found.");
            }

            int pixelDepthNative;
            // Any PixelDepth value other than the three listed falls back to 16 bits, the same as
            // Depth16.
            switch (pixelDepth)
            {
                case PixelDepth.Depth16:
                    pixelDepthNative = 16;
                    break;
                case PixelDepth.Depth24:
                    pixelDepthNative = 24;
                    break;
                case PixelDepth.Depth32:
                    pixelDepthNative = 32;
                    break;
                default:
                    pixelDepthNative = 16;
                    break;
            }

            bool started;

            Record recordNative;
            UserInterface.GraphicsScene window;
            // window stays null for application and screen capture; only window capture passes a
            // view's host control to OpenAvi.
            switch (capture)
            {
                case VideoCapture.Application:
                    recordNative = Record.App;
                    window = null;
                    break;
                case VideoCapture.Window:
                    IInteractionWindow w = InteractionWindow.ActiveWindow;
                    // When no interaction window is active, window capture jumps to default, which
                    // jumps again to the Application case, so the call records the whole
                    // application instead of failing.
                    if (w == null)
                        goto default;
                    recordNative = Record.Window;
                    window = w.SelectedView;
                    break;
                case VideoCapture.Screen:
                    recordNative = Record.Screen;
                    window = null;
                    break;
                default:
                    // Any unrecognized VideoCapture value records the application.
                    goto case VideoCapture.Application;
            }
            // The recording is always written as an AVI file.
            path = Path.ChangeExtension(path, "avi");

            // The TSCC codec uses the shorter OpenAvi overload, which takes neither a codec id nor
            // compression options. Every other codec goes through the longer overload below, which
            // also takes the extra argument 1. Both overloads receive 10 and the native pixel
            // depth.
            if (codec == AviController.FourCC.TSCC)
            {
                started = apiAvi.OpenAvi(path, true, recordNative, window?.Host.Control, 10, pixelDepthNative);
            }
            else
            {
                IntPtr options;
                uint cbSize;
                // When compressed is true, an AVICOMPRESSOPTIONS is built in unmanaged memory with
                // the video stream type and the chosen codec as handler, and every other field is
                // left at zero. When compressed is false, IntPtr.Zero is passed, so OpenAvi
                // receives no options.
                if (compressed)
                {
                    // Taking the buffer size from Marshal.SizeOf of the Pack=1 sequential struct
                    // makes the allocation match the layout that StructureToPtr writes.
                    cbSize = (uint)Marshal.SizeOf(typeof(AVICOMPRESSOPTIONS));
                    options = Marshal.AllocHGlobal((int)cbSize);
                    AVICOMPRESSOPTIONS optionsStruct = new AVICOMPRESSOPTIONS
                    {
                        fccType = (uint)AviController.FourCC.VIDS,
                        fccHandler = (uint)codec,
                        dwKeyFrameEvery = 0,
                        dwQuality = 0,
                        dwFlags = 0,
                        dwBytesPerSecond = 0,
                        lpFormat = IntPtr.Zero,
                        cbFormat = 0,
                        lpParms = IntPtr.Zero,
                        cbParms = 0,
                        dwInterleaveEvery = 0
                    };

                    // fDeleteOld is false because the buffer was just allocated and holds no
                    // earlier structure to release.
                    Marshal.StructureToPtr(optionsStruct, options, false);
                }
                else
                    options = IntPtr.Zero;

                started = apiAvi.OpenAvi(path, true, recordNative, window?.Host.Control, 10, 1, pixelDepthNative, codec, options);

                // The unmanaged buffer is released as soon as OpenAvi returns. In the uncompressed
                // case options is IntPtr.Zero, and FreeHGlobal does nothing for a zero pointer.
                Marshal.FreeHGlobal(options);
            }

            // Throw an exception if it failed.
            if (!started)
                throw new InvalidOperationException("Failed to start video recording.");
        }

        public void StopVideo()
        {
            // Calls CloseAvi directly, without the Execute thread dispatch and without checking
            // IsOpen first.
            UserInterface.Session.Current.AviController.CloseAvi();
        }

        /// <summary>
        /// Each Add_/Remove_ pair hands the API handler to the one shared forwarder for that event
        /// through AddShim and RemoveShim.
        /// </summary>
        public void Add_ExitProposed(CancelHandlerShim<EventArgs> handler)
        { ExitProposed.AddShim(handler); }

        public void Remove_ExitProposed(CancelHandlerShim<EventArgs> handler)
        { ExitProposed.RemoveShim(handler); }

        /// <summary>
        /// When the internal exit proposal arrives already canceled, nothing is forwarded.
        /// Otherwise API handlers receive a new API-side CancelStatus, and if any of them cancels
        /// it, the internal status is canceled as well, so a single API handler can veto the exit.
        /// </summary>
        private class ExitProposedForwarder : EventForwarder<object, CancelHandlerArgs<EventArgs>>
        {
            /// <summary>
            /// These overrides of the EventForwarder hooks attach and detach HandleEvent on the
            /// application's internal ApplicationExitProposed event.
            /// </summary>
            protected override void AddHandler()
            { ApplicationManager.Application.ApplicationExitProposed += HandleEvent; }
            protected override void RemoveHandler()
            { ApplicationManager.Application.ApplicationExitProposed -= HandleEvent; }
            private void HandleEvent(object sender, EventArgs args, OblaLio.CancelStatus status)
            {
                if (status.IsCanceled)
                    return;

                // Two CancelStatus types are involved: the internal OblaLio.CancelStatus passed in
                // and the API V19.CancelStatus created here, which collects the answer from API
                // handlers.
                var status2 = new OblaLio.Api.V19.CancelStatus();
                ForwardEvent(new CancelHandlerArgs<EventArgs>(typeof(Application), EventArgs.Empty, status2));
                if (status2.IsCanceled)
                    status.Cancel();
            }
        }
        /// <summary>
        /// Created on the first read of the ExitProposed property and kept in a static field, so
        /// every Add_ and Remove_ call in the process works with the same forwarder.
        /// </summary>
        private static ExitProposedForwarder exitProposedForwarder;
        private static ExitProposedForwarder ExitProposed
        {
            get
            {
                return exitProposedForwarder ??
                    (exitProposedForwarder = new ExitProposedForwarder());
            }
        }
        public void Add_ExitAgreed(EventHandlerShim<EventArgs> handler)
        { ExitAgreed.AddShim(handler); }

        public void Remove_ExitAgreed(EventHandlerShim<EventArgs> handler)
        { ExitAgreed.RemoveShim(handler); }

        private class ExitAgreedForwarder : EventForwarder<object, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            { ApplicationManager.Application.ApplicationExitAgreed += HandleEvent; }
            protected override void RemoveHandler()
            { ApplicationManager.Application.ApplicationExitAgreed -= HandleEvent; }
            /// <summary>
            /// The original internal args are not passed on; API handlers always receive
            /// EventArgs.Empty.
            /// </summary>
            private void HandleEvent(object sender, EventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<EventArgs>(typeof(Application), EventArgs.Empty));
            }
        }
        /// <summary>
        /// Created lazily on the first read of ExitAgreed and shared by all later Add_ and Remove_
        /// calls.
        /// </summary>
        private static ExitAgreedForwarder exitingForwarder;
        private static ExitAgreedForwarder ExitAgreed
        {
            get
            {
                return exitingForwarder ??
                    (exitingForwarder = new ExitAgreedForwarder());
            }
        }
        public void Add_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
        { ContextMenuOpening.AddShim(handler); }

        public void Remove_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
        { ContextMenuOpening.RemoveShim(handler); }

        private class ContextMenuOpeningForwarder : EventForwarder<object, EventHandlerArgs<ContextMenuEventArgs>>
        {
            protected override void AddHandler()
            { MenuManager.Instance.ContextMenuSetup += HandleEvent; }
            protected override void RemoveHandler()
            { MenuManager.Instance.ContextMenuSetup -= HandleEvent; }
            /// <summary>
            /// Wraps the internal MenuEventArgs from ContextMenuSetup in a ContextMenuEventArgs, so
            /// API handlers reach the menu only through the API type.
            /// </summary>
            private void HandleEvent(object sender, MenuEventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<ContextMenuEventArgs>(typeof(Application), new ContextMenuEventArgs(args)));
            }
        }
        private static ContextMenuOpeningForwarder contextMenuOpeningForwarder;
        private static ContextMenuOpeningForwarder ContextMenuOpening
        {
            get
            {
                return contextMenuOpeningForwarder ??
                    (contextMenuOpeningForwarder = new ContextMenuOpeningForwarder());
            }
        }
        public void Add_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
        { RadialMenuOpening.AddShim(handler); }

        public void Remove_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
        { RadialMenuOpening.RemoveShim(handler); }

        private class RadialMenuOpeningForwarder : EventForwarder<object, EventHandlerArgs<RadialMenuEventArgs>>
        {
            protected override void AddHandler()
            { OblaLio.RadialMenuManager.Instance.RadialMenuOpening += HandleEvent; }
            protected override void RemoveHandler()
            { OblaLio.RadialMenuManager.Instance.RadialMenuOpening -= HandleEvent; }
            /// <summary>
            /// Forwards the RadialMenuManager opening event in the same way, wrapping the internal
            /// MenuEventArgs in a RadialMenuEventArgs.
            /// </summary>
            private void HandleEvent(object sender, MenuEventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<RadialMenuEventArgs>(typeof(Application), new RadialMenuEventArgs(args)));
            }
        }
        private static RadialMenuOpeningForwarder radialMenuOpeningForwarder;
        private static RadialMenuOpeningForwarder RadialMenuOpening
        {
            get
            {
                return radialMenuOpeningForwarder ??
                    (radialMenuOpeningForwarder = new RadialMenuOpeningForwarder());
            }
        }
        public void Add_SessionRolled(EventHandlerShim<SessionRolledEventArgs> handler)
        { SessionRolled.AddShim(handler); }

        public void Remove_SessionRolled(EventHandlerShim<SessionRolledEventArgs> handler)
        { SessionRolled.RemoveShim(handler); }

        private class SessionRolledForwarder : EventForwarder<object, EventHandlerArgs<SessionRolledEventArgs>>
        {
            /// <summary>
            /// Subscribes to Rolled on whatever Session.Current is when AddHandler runs, cast to
            /// ISessionCore to reach the event. RemoveHandler detaches from Session.Current as it
            /// is when RemoveHandler runs.
            /// </summary>
            protected override void AddHandler()
            { ((ISessionCore)UserInterface.Session.Current).Rolled += HandleEvent; }
            protected override void RemoveHandler()
            { ((ISessionCore)UserInterface.Session.Current).Rolled -= HandleEvent; }
            private void HandleEvent(object sender, OblaLio.SessionCore.SessionRollEventArgs args)
            {
                // Both the event type and the roll direction are converted from internal enums to
                // API enums by their helper classes before forwarding.
                var argsExt = new SessionRolledEventArgs(
                    RollEventTypeHelper.ToExternal(args.EventType),
                    RollDirectionHelper.ToExternal(args.Direction));
                ForwardEvent(new EventHandlerArgs<SessionRolledEventArgs>(typeof(Application), argsExt));
            }
        }
        private static SessionRolledForwarder sessionRolledForwarder;
        private static SessionRolledForwarder SessionRolled
        {
            get
            {
                return sessionRolledForwarder ??
                       (sessionRolledForwarder = new SessionRolledForwarder());
            }
        }
        public void Add_SessionRolledIncremental(EventHandlerShim<SessionRolledEventArgs> handler)
        { SessionRolledIncremental.AddShim(handler); }

        public void Remove_SessionRolledIncremental(EventHandlerShim<SessionRolledEventArgs> handler)
        { SessionRolledIncremental.RemoveShim(handler); }

        private class SessionRolledIncrementalForwarder : EventForwarder<object, EventHandlerArgs<SessionRolledEventArgs>>
        {
            /// <summary>
            /// Listens to the replay undo manager's IncrementalPositionChanged event rather than to
            /// the session, yet raises the same SessionRolledEventArgs type as SessionRolled.
            /// </summary>
            protected override void AddHandler()
            { UndoManagerBase.ReplayInstance.IncrementalPositionChanged += HandleEvent; }
            protected override void RemoveHandler()
            { UndoManagerBase.ReplayInstance.IncrementalPositionChanged -= HandleEvent; }
            private void HandleEvent(object sender, PositionChangedEventArgs e)
            {
                // Every incremental position change is reported as RollEventType.Committed; only
                // the direction is taken from the internal args.
                var argsExt = new SessionRolledEventArgs(
                    RollEventType.Committed,
                    RollDirectionHelper.ToExternal(e.Direction));
                ForwardEvent(new EventHandlerArgs<SessionRolledEventArgs>(typeof(Application), argsExt));
            }
        }
        private static SessionRolledIncrementalForwarder sessionRolledIncrementForwarder;
        private static SessionRolledIncrementalForwarder SessionRolledIncremental
        {
            get
            {
                return sessionRolledIncrementForwarder ?? (sessionRolledIncrementForwarder = new SessionRolledIncrementalForwarder());
            }
        }
        public void Add_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        { SessionChanged.AddShim(handler); }

        public void Remove_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        { SessionChanged.RemoveShim(handler); }

        private class SessionChangedForwarder : EventForwarder<object, EventHandlerArgs<SessionChangedEventArgs>>
        {
            protected override void AddHandler()
            { ((ISessionCore)UserInterface.Session.Current).CommandCompleted += HandleEvent; }
            protected override void RemoveHandler()
            { ((ISessionCore)UserInterface.Session.Current).CommandCompleted -= HandleEvent; }
            private void HandleEvent(object sender, CommandCommittedEventArgs args)
            {
                // Commands that did not succeed raise nothing. Only successful commands reach API
                // handlers, carrying the command name and whether an undo step was added.
                if (!args.Succeeded)
                {
                    return;
                }

                SessionChangedEventArgs ne = new SessionChangedEventArgs() { Name = args.Name, UndoStepAdded = args.UndoStepAdded };
                ForwardEvent(new EventHandlerArgs<SessionChangedEventArgs>(typeof(Application), ne));
            }
        }
        private static SessionChangedForwarder sessionChangedForwarder;
        private static SessionChangedForwarder SessionChanged
        {
            get
            {
                return sessionChangedForwarder ??
                    (sessionChangedForwarder = new SessionChangedForwarder());
            }
        }
        public static ApplicationStatic Instance
        {
            // Created on first access through SingleCall.Create and cached in the static instance
            // field.
            get { return instance ?? (instance = SingleCall.Create<ApplicationStatic>()); }
        }
        private static ApplicationStatic instance;
        /// <summary>
        /// Shorthand for ApplicationManager.Application; several members below use that object
        /// directly instead of Subject.
        /// </summary>
        private static IApplication Subject { get { return ApplicationManager.Application; } }
        /// <summary>
        /// Command.Unwrap receives the parameter name "command", which it can use when rejecting
        /// the argument.
        /// </summary>
        public void ShowOptionsPage(Command command)
        { ApplicationManager.Application.ShowOptionsPage(Command.Unwrap("command", command)); }

        /// <summary>
        /// Returns without doing anything when Api.Session is null. When the application is
        /// visible, it stops the session, polls for up to about two seconds for
        /// ScriptHelper.FormClosing, and calls Exit only if the form has not begun closing by then;
        /// any exception during that wait is swallowed. When the application is hidden, it calls
        /// Exit at once.
        /// </summary>
        public void Exit2()
        {
            var api = Api.Session;

            if (null == api)
                return;

            if (IsVisible)
            {
                api.Stop();
                try
                {
                    // In this case the session stops an active command asynchronously. As there is no chance
                    // to wait for that we have to wait for the command finish before killing the whole thing.
                    // (If we don't we might cause a crash in the main thread.)
                    var t0 = DateTime.Now;
                    // DoEvents keeps messages moving on this thread while the loop polls. The 2.0
                    // second check against t0 limits the wait, so a form that never begins closing
                    // cannot block the call indefinitely.
                    while (!ScriptHelper.FormClosing)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if ((DateTime.Now - t0).TotalSeconds > 2.0)
                            break;
                    }
                    // If the form began closing during the wait, Exit is not requested a second
                    // time.
                    if (!ScriptHelper.FormClosing)
                        Exit();
                }
                catch (Exception)
                {
                }   
            }
            else
            {
                Exit();
            }
        }
        public void Exit()
        {
            // Runs the Windows Forms Application.Exit on the main thread under PermittedWrite
            // access.
            Execute(Access.PermittedWrite, UseThread.Main, System.Windows.Forms.Application.Exit);
        }
        public bool AllowRemoteAccess
        {
            // Remote access counts as allowed exactly when TcpHelper finds a registered server
            // channel.
            get { return null != TcpHelper.GetServerChannel(); }
            // Setting true registers the channel and starts the session manager only when no
            // channel exists, so repeated true assignments change nothing. Setting false
            // unregisters an existing channel; this setter does not stop the session manager.
            set
            {
                var channel = TcpHelper.GetServerChannel();
                if (value)
                {
                    if (null == channel)
                    {
                        TcpHelper.RegisterServerChannel();
                        OblaLio.Api.V19.Internal.SessionManager.StartSessionManager();
                    }
                }
                else
                {
                    if (null != channel)
                        System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
                }
            }
        }
        public int TcpPort
        {
            get
            {
                var channel = TcpHelper.GetServerChannel();
                // Reports 0 when no server channel is registered; otherwise the port comes from
                // the registered channel.
                return null != channel ? TcpHelper.GetPortNumber(channel) : 0;
            }
        }
        public IList<string> UndoSteps
        {
            // Both step lists come from UndoManagerBase.Instance and may be read from any thread.
            get { return Result(Access.Read, UseThread.Any, () => UndoManagerBase.Instance.UndoSteps); }
        }
        public IList<string> RedoSteps
        {
            get { return Result(Access.Read, UseThread.Any, () => UndoManagerBase.Instance.RedoSteps); }
        }
        /// <summary>
        /// A zero count does nothing, and a negative count redoes the absolute value, so Undo(-2)
        /// calls Redo(2). A positive count must lie between 0 and the number of undo steps; for
        /// example, with 3 steps Undo(4) fails the range check. The range check and the nesting
        /// check run on the calling thread before the undo is sent to the main thread.
        /// </summary>
        public void Undo(int nSteps)
        {
            if (nSteps == 0)
                return;
            if (nSteps < 0)
            {
                Redo(-nSteps);
                return;
            }
            Argument.ValueIsInRange("nSteps", nSteps, 0, UndoManagerBase.Instance.UndoSteps.Count);
            CheckNotNested();
            Execute(Access.PermittedWrite, UseThread.Main, () => Subject.Undo(nSteps));
        }
        /// <summary>
        /// Mirrors Undo: Redo(-3) calls Undo(3), and a positive count is checked against
        /// RedoSteps.Count before the nesting check.
        /// </summary>
        public void Redo(int nSteps)
        {
            if (nSteps == 0)
                return;
            if (nSteps < 0)
            {
                Undo(-nSteps);
                return;
            }
            Argument.ValueIsInRange("nSteps", nSteps, 0, UndoManagerBase.Instance.RedoSteps.Count);
            CheckNotNested();
            Execute(Access.PermittedWrite, UseThread.Main, () => Subject.Redo(nSteps));
        }
        /// <summary>
        /// A negative count is rejected. A positive count keeps that many steps through Purge(n,
        /// null). Zero removes every step and also clears the caches listed below.
        /// </summary>
        public void PurgeUndo(int nStepsToKeep)
        {
            Argument.ValueIsNotNegative("nStepsToKeep", nStepsToKeep);
            CheckNotNested();
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                if (nStepsToKeep > 0)
                {
                    UndoManagerBase.Instance.Purge(nStepsToKeep, null);
                    return;
                }
                // When we purge everything, we need to clear our global caches for data which is keeping references to
                // datums that will be disposed.
                // Order matters: for instance when purging all steps, we want any pending updates of displays to be cleared
                // first, so that any entities holding references to undo step parts, and thereby keeping them alive,
                // are released.
                GraphicsSceneContext.UpdateDisplays(true, true);
                GraphicsSceneContext.UpdateHiddenLines();
                RenderSketchItem.CleanupSketchDisplays(false);
                GraphicsSceneContext.CleanupDatumDisplays();
                // Every step is purged only after the display and section caches above have
                // dropped their references.
                UndoManagerBase.Instance.Purge(null);
                // The journal validation fields, the recovery point, the design section and
                // section plane caches and the graphics window id counter are all reset in the
                // same pass as the full purge.
                JournalManager.Instance.JournalValidateClass = null;
                JournalManager.Instance.JournalMassPropertiesValidateClass = null;
                UserInterface.Session.ClearRecoveryPoint();
                DesignSectionFactory.CleanupCache();
                SectionPlane.CleanupCache();
                UserInterface.GraphicsWindow.ResetNextId();
                bool cleanup;
                // Each pass purges weak references, forces a full collection and waits for
                // finalizers. The loop repeats while PurgeAllWeakReferences returns true, because
                // finalizers that run during one pass can release further objects for the next.
                do
                {
                    // When we delete references from objects that were holding references, other destructors can be
                    // initiated. This also includes undo step parts, because for instance a ModelDocObjectData might be
                    // holding references to several undo step parts through FaceDatas.
                    // In addition to that, some objects, such as FaceDatas, keep references back to their 'parents',
                    // for performance reasons - so that the layout sequence can be optimized.
                    cleanup = UndoManagerBase.Instance.PurgeAllWeakReferences();
                    // Collects every generation in forced mode; WaitForPendingFinalizers then lets
                    // finalizers finish before the next PurgeAllWeakReferences check.
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                    // Loop again while some entity still holds reference to undo step parts, as those might cause a
                    // cascaded deletion of other entities.
                    GC.WaitForPendingFinalizers();
                }
                while (cleanup);

            });
        }
        /// <summary>
        /// Throws while the current session's NestingLevel is above zero. Undo, Redo and PurgeUndo
        /// all call this before sending any work to the main thread.
        /// </summary>
        internal static void CheckNotNested()
        {
            if (((ISessionCore)UserInterface.Session.Current).NestingLevel > 0) throw new InvalidOperationException("Cannot undo or redo when a command is being executed.");
        }
        /// <summary>
        /// Each call adds a new forwarder wrapping the display; the shown code does not check for
        /// duplicates.
        /// </summary>
        public void AddPropertyDisplay(PropertyDisplay display)
        {
            Argument.ObjectIsNotNull("display", display);
            ApplicationManager.Application.CustomProperties.Add(
              new CustomPropertyForwarder(display));
        }
        /// <summary>
        /// Only null is rejected here; the name is added to SuppressedProperties as given.
        /// </summary>
        public void SuppressProperty(string propertyName)
        {
            Argument.ObjectIsNotNull("propertyName", propertyName);
            ApplicationManager.Application.SuppressedProperties.Add(propertyName);
        }
        public void AddOptionsPage(OptionsPage page)
        {
            Argument.ObjectIsNotNull("page", page);
            ApplicationManager.Application.CustomOptionsPages.Add(
                new CustomOptionsPageForwarder(page));
        }
        /// <summary>
        /// The two AddFileHandler overloads differ only by handler type, and open handlers and save
        /// handlers go to separate lists.
        /// </summary>
        public void AddFileHandler(FileOpenHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            ApplicationManager.Application.CustomFileOpenHandlers.Add(
                new CustomFileOpenForwarder(handler));
        }
        public void AddFileHandler(FileSaveHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            ApplicationManager.Application.CustomFileSaveHandlers.Add(
                new CustomFileSaveForwarder(handler));
        }
        public void AddRecentFile(string path)
        {
            // Uses StringIsNotEmpty rather than a null check, so an empty path is rejected as well
            // as a null one.
            Argument.StringIsNotEmpty("path", path);
            ApplicationManager.Application.AddRecentFile(path);
        }
        /// <summary>
        /// Sets Journal to true on the unwrapped UI command, then stores the handler by assigning
        /// through the command key rather than adding, so registering again for the same command
        /// assigns to that same key.
        /// </summary>
        public void AddSheetMetalFormHandler(Command command, SheetMetalFormHandler handler)
        {
            Argument.ObjectIsNotNull("command", command);
            Argument.ObjectIsNotNull("handler", handler);
            UICommands.UICommand uiCommand = Command.Unwrap("command", command);
            uiCommand.Journal = true;
            ApplicationManager.Application.CustomSheetMetalForms[uiCommand] =
                new CustomSheetMetalFormForwarder(handler);
        }
        public void AddSheetMetalBendHandler(SheetMetalBendHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            ApplicationManager.Application.CustomSheetMetalBendHandlers.Add(
                new CustomSheetMetalBendForwarder(handler));
        }
        /// <summary>
        /// Registers a barcode add-in handler.
        /// </summary>
        /// <param name="handler">The add-in handler.</param>
        public void AddBarcodeToolHandler(BarcodeToolHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            ApplicationManager.Application.CustomBarcodeToolHandlers.Add(
                  new CustomBarcodeToolHandlerForwarder(handler));
        }
        /// <summary>
        /// The handler is wrapped in a forwarder typed on TDocObject, which must be a reference
        /// type implementing IDocObject.
        /// </summary>
        public void AddSelectionHandler<TDocObject>(SelectionHandler<TDocObject> handler)
            where TDocObject : class, IDocObject
        {
            Argument.ObjectIsNotNull("handler", handler);
            ApplicationManager.Application.CustomSelectionHandlers.Add(
                new CustomSelectionForwarder<TDocObject>(handler));
        }
        public void AddFileLoadResolver(FileLoadResolver resolver)
        {
            Argument.ObjectIsNotNull("resolver", resolver);
            // Resolvers are registered with DocManager.Instance, not with the application object
            // used by the other Add methods.
            DocManager.Instance.FileLoadResolvers.Add(new FileLoadResolverForwarder(resolver));
        }
        /// <summary>
        /// The filter is keyed by the internal form of the native command, converted through
        /// NativeCommandHelper.
        /// </summary>
        public void AddCommandFilter(NativeCommand command, CommandFilter filter)
        {
            Argument.ObjectIsNotNull("filter", filter);
            ApplicationManager.Application.CommandFilters.Add(
                NativeCommandHelper.ToInternal(command),
                new CommandFilterForwarder(filter));
        }
        /// <summary>
        /// Registers a panel and the content of the panel.
        /// </summary>
        /// <param name="command">The command associated with the panel.</param>
        /// <param name="caddy">The control that is the content of the panel.</param>
        /// <param name="panel">The panel.</param>
        public void AddPanelContent(Command command, ControlCaddy caddy, V19.Panel panel)
        {
            // No argument checks happen here apart from what Command.Unwrap does for the command.
            // The caddy and the panel are converted by their helpers before being passed on.
            ApplicationManager.Application.AddPanelContent(
                Command.Unwrap("command", command),
                ControlCaddyHelper.ToControl(caddy),
                PanelHelper.ToInternal(panel));

        }
        /// <summary>
        /// The panel methods call the application directly on the calling thread, without the
        /// Execute or Result dispatch used elsewhere.
        /// </summary>
        public void ShowPanel(V19.Panel panel, bool show, bool activate)
        {
            ApplicationManager.Application.ShowPanel(PanelHelper.ToInternal(panel), show, activate);
        }
        public void SetAllowPanelActivation(V19.Panel panel, bool allowActivation)
        {
            ApplicationManager.Application.SetAllowPanelActivation(PanelHelper.ToInternal(panel), allowActivation);
        }
        public bool GetAllowPanelActivation(V19.Panel panel)
        {
            return ApplicationManager.Application.GetAllowPanelActivation(PanelHelper.ToInternal(panel));
        }
        public System.Windows.Forms.IWin32Window MainWindow
        {
            // A new Win32Window is built around Subject.MainWindow on the main thread for each
            // read.
            get { return Result(Access.Read, UseThread.Main, () => new Win32Window(Subject.MainWindow)); }
        }
        public void BringToFront()
        { Execute(Access.PermittedWrite, UseThread.Main, () => Subject.BringToFront()); }

        public bool IsVisible
        {
            get { return Result(Access.Read, UseThread.Main, () => Subject.IsVisible); }
            set { Execute(Access.PermittedWrite, UseThread.Main, () => Subject.IsVisible = value); }
        }

        public bool IsRibbonMinimized
        {
            // The API reports minimized while the internal state reports expanded, so each
            // direction negates the value; setting true calls SetRibbonExpanded(false).
            get { return Result(Access.Read, UseThread.Main, () => (!Subject.GetRibbonExpanded())); }
            set { Execute(Access.PermittedWrite, UseThread.Main, () => Subject.SetRibbonExpanded(!value)); }
        }

        /// <summary>
        /// Api.KeepAlive is applied to the shim on the main thread before its Execute method is
        /// handed to ReportStatus as the callback.
        /// </summary>
        public void ReportStatus(string message, StatusMessageType messageType, TaskShim shim)
        {
            Execute(
                Access.PermittedWrite,
                UseThread.Main,
                () =>
                {
                    Api.KeepAlive(shim, true);
                    Subject.ReportStatus(message, StatusMessageTypeHelper.GetInternalType(messageType), shim.Execute);
                });
        }

        public bool CheckLicense(string name)
        {
            return Result(Access.Read, UseThread.Any, () => Subject.CheckLicense(name));
        }
        public ApplicationVersion Version
        {
            get
            {
                // The major and minor numbers are fixed at 23 and 1; only the service pack is read
                // from BuildVersion.
                return Result(Access.Read, UseThread.Any,
                    () => new ApplicationVersion(23, 1, BuildVersion.Instance.ServicePack));
            }
        }
        /// <summary>
        /// Each read builds a new Options from UserSettings.Default. Assigning an Options object
        /// applies its values back to UserSettings.Default on the main thread; null is rejected.
        /// </summary>
        public Options UserOptions
        {
            get
            {
                return Result(Access.Read, UseThread.Any,
                    () => new Options(UserSettings.Default));
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                Execute(Access.PermittedWrite, UseThread.Main,
                    () => value.Apply(UserSettings.Default));
            }
        }
        public string TitleBarPrefix
        {
            get { return Result(Access.Read, UseThread.Main, () => ApplicationManager.Application.AppTitlePrefix); }
            set { Execute(Access.PermittedWrite, UseThread.Main, () => ApplicationManager.Application.AppTitlePrefix = value); }
        }
        public string TitleBarSuffix
        {
            get { return Result(Access.Read, UseThread.Main, () => ApplicationManager.Application.AppTitleSuffix); }
            set { Execute(Access.PermittedWrite, UseThread.Main, () => ApplicationManager.Application.AppTitleSuffix = value); }
        }
        /// <summary>
        /// Each of the three factory methods returns a newly constructed options object with its
        /// default values.
        /// </summary>
        public Options CreateOptions()
        {
            return Result(Access.PermittedWrite, UseThread.Any, () => new Options());
        }
        public ImportOptions CreateImportOptions()
        {
            return Result(Access.PermittedWrite, UseThread.Any, () => new ImportOptions());
        }
        public ExportOptions CreateExportOptions()
        {
            return Result(Access.PermittedWrite, UseThread.Any, () => new ExportOptions());
        }
        /// <summary>
        /// Executes the specified action on the main thread. The method is called asynchronously. 
        /// </summary>
        /// <param name="shim"> The task to execute. </param>
        public void ExecuteOnMainThreadAsynchronously(TaskShim shim)
        {
            // A null shim is ignored. When called off the main thread, the shim is kept alive and
            // queued with BeginInvoke, so the call returns before it runs. When already on the
            // main thread, shim.Execute runs synchronously at once.
            if (shim == null)
                return;
            Form mainForm = ApplicationHelper.Instance.MainForm;
            if (mainForm.InvokeRequired)
            {
                Api.KeepAlive(shim, true);
                mainForm.BeginInvoke(new Task(shim.Execute));
            }
            else
                shim.Execute();
        }
        /// <summary>
        /// Opens the specified file in KeyShot.
        /// </summary>
        /// <param name="bipFilename">The name of the file.</param>
        public bool OpenInKeyShot(string bipFilename)
        {
            // Passes true as the last argument and returns the started flag from the out
            // parameter.
            OblaLio.UserInterface.KeyShotLiveLink.Open(bipFilename, out bool started, true);
            return started;
        }
        /// <summary>
        /// Returns false when the normalized file does not exist or when anything throws. Otherwise
        /// the script runs on the main thread through RemoteObject.ExecuteOnMainThread, and the
        /// method returns true only when a result came back without errors.
        /// </summary>
        public bool RunScript(string filename)
        {
            // Existence is checked on the normalized path, but RunScriptFromFile receives the
            // filename exactly as the caller passed it.
            if (File.Exists(ScriptUtils.GetNormalizedInputFile(filename)))
            {
                try
                {
                    InterpreterContracts.Results.IScriptResult result = null;
                    RemoteObject.ExecuteOnMainThread(new Task(() =>
                    {
                        // The API level is set to the major version of the assembly that contains
                        // this type before the script runs.
                        UserInterface.Session.Current.ScriptingContext?.StandAloneEnvironment?.SetApi(GetType().Assembly.GetName().Version.Major);
                        result = UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(filename);
                    }));

                    if (IncubatorOptions.ScriptValidation)
                    {
                        // With script validation enabled, testing data goes to the journal scratch
                        // area under a "ScriptValidation_" name followed by a yyyyMMddHHmmssfff
                        // timestamp, so runs a millisecond apart get different files.
                        UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToFile(
                          Path.Combine(JournalManager.Instance.JournalScratchArea,
                            "ScriptValidation_" + DateTime.Now.ToString("yyyyMMddHHmmssfff")));
                    }

                    return result != null && !result.HasError;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same flow as the single-argument overload, but argDictionary is passed to
        /// RunScriptFromFile as argMap.
        /// </summary>
        public bool RunScript(string filename, Dictionary<string, object> argDictionary)
        {
            if (File.Exists(ScriptUtils.GetNormalizedInputFile(filename)))
            {
                try
                {
                    InterpreterContracts.Results.IScriptResult result = null;
                    RemoteObject.ExecuteOnMainThread(new Task( () =>
                    {
                        UserInterface.Session.Current.ScriptingContext?.StandAloneEnvironment?.SetApi(GetType().Assembly.GetName().Version.Major);
                        result = UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(filename, argMap: argDictionary);
                    }));

                    if (IncubatorOptions.ScriptValidation)
                    {
                        UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToFile(
                          Path.Combine(JournalManager.Instance.JournalScratchArea,
                            "ScriptValidation_" + DateTime.Now.ToString("yyyyMMddHHmmssfff")));
                    }

                    return result != null && !result.HasError;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// result starts as null and stays null when the file is missing or an exception is caught.
        /// It is filled in even when the script reports an error, so the return value is the only
        /// indication of success.
        /// </summary>
        public bool RunScript(string filename, Dictionary<string,object> argDictionary, out object result)
        {
            result = null;
            if (File.Exists(ScriptUtils.GetNormalizedInputFile(filename)))
            {
                try
                {
                    InterpreterContracts.Results.IScriptResult runResult = null;
                    RemoteObject.ExecuteOnMainThread(new Task(() =>
                    {
                        UserInterface.Session.Current.ScriptingContext?.StandAloneEnvironment?.SetApi(GetType().Assembly.GetName().Version.Major);
                        runResult = UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(filename, argMap: argDictionary);
                    }));

                    if (IncubatorOptions.ScriptValidation)
                    {
                        UserInterface.Session.Current.ScriptingContext.ScriptTestingManager.WriteToFile(
                        Path.Combine(JournalManager.Instance.JournalScratchArea,
                            "ScriptValidation_" + DateTime.Now.ToString("yyyyMMddHHmmssfff")));
                    }

                    // Uses the run result's Value first and falls back to reading the interpreter
                    // variable named "result" when Value is null or no run result exists.
                    result = runResult?.Value ?? UserInterface.Session.Current.ScriptingContext?.StandAloneEnvironment?.Interpreter?.GetValue("result", false);

                    return runResult != null && !runResult.HasError;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Throws when no interaction window is active. The test runs on the main thread through
        /// RemoteObject.ExecuteOnMainThread; false is passed as the first argument, numRotations
        /// and showReport follow, and the closure writes the returned value back to result.
        /// </summary>
        public double RunPerformanceTest(bool showReport, int numRotations)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                throw new InvalidOperationException("No active window");
            }

            double result = 0;
            RemoteObject.ExecuteOnMainThread(new Task(() =>
            {
                result = window.ActiveView.TestPerformance(false, numRotations, showReport);
            }));

            return result;
        }

        /// <summary>
        /// The sequential layout with Pack=1 fixes the field order and packing that
        /// Marshal.StructureToPtr writes; StartVideo is the only member here that fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AVICOMPRESSOPTIONS
        {
            public uint fccType;
            public uint fccHandler;
            public uint dwKeyFrameEvery;
            public uint dwQuality;
            public uint dwBytesPerSecond;
            public uint dwFlags;
            public IntPtr lpFormat;
            public uint cbFormat;
            public IntPtr lpParms;
            public uint cbParms;
            public uint dwInterleaveEvery;
        }
    }
#pragma warning restore 3008
}
