using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Serializable so codec descriptions can be passed as values; the setters are internal, so
    /// add-ins can only read them.
    /// </summary>
    [Serializable]
    public struct VideoCodec
    {
        public int Codec { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Codec values from this list are what StartVideo expects as its codec argument.
        /// </summary>
        public static ICollection<VideoCodec> VideoCodecs
        {
            get { return Static.VideoCodecs; }
        }

        public static void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
        {
            Static.StartVideo(path, capture, codec, pixelDepth, compressed);
        }

        public static void StopVideo()
        {
            Static.StopVideo();
        }

        public static event CancelHandler<EventArgs> ExitProposed
        {
            // Each add and remove wraps the handler in a new shim; removal therefore matches only
            // if the shim compares equal to the one created at add time.
            add { Static.Add_ExitProposed(new CancelHandlerShim<EventArgs>(value)); }
            remove { Static.Remove_ExitProposed(new CancelHandlerShim<EventArgs>(value)); }
        }

        public static event EventHandler<EventArgs> ExitAgreed
        {
            add { Static.Add_ExitAgreed(new EventHandlerShim<EventArgs>(value)); }
            remove { Static.Remove_ExitAgreed(new EventHandlerShim<EventArgs>(value)); }
        }

        public static event EventHandler<ContextMenuEventArgs> ContextMenuOpening
        {
            add { Static.Add_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
            remove { Static.Remove_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
        }

        public static event EventHandler<RadialMenuEventArgs> RadialMenuOpening
        {
            add { Static.Add_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
            remove { Static.Remove_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
        }

        public static event EventHandler<EventArgs> SessionRolled
        {
            add { Static.Add_SessionRolled(new EventHandlerShim<EventArgs>(value)); }
            remove { Static.Remove_SessionRolled(new EventHandlerShim<EventArgs>(value)); }
        }

        public static event EventHandler<SessionChangedEventArgs> SessionChanged
        {
            add { Static.Add_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
            remove { Static.Remove_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
        }

        static ApplicationStatic Static
        {
            get { return ApplicationStatic.Instance; }
        }

        /// <summary>
        /// Gets or sets whether the application is running a remote server.
        /// </summary>
        public static bool AllowRemoteAccess
        {
            get { return Static.AllowRemoteAccess; }
            set { Static.AllowRemoteAccess = value; }
        }

        /// <summary>
        /// Returns the TCP port of the remote server.
        /// </summary>
        internal static int TcpPort
        {
            // Internal: exposed to this assembly only, alongside AllowRemoteAccess.
            get { return Static.TcpPort; }
        }

        /// <summary>
        /// Gets a list of actions that can be undone.
        /// </summary>
        public static IList<string> UndoSteps
        {
            get { return Static.UndoSteps; }
        }

        /// <summary>
        /// Gets a list of actions that can be redone.
        /// </summary>
        public static IList<string> RedoSteps
        {
            get { return Static.RedoSteps; }
        }

        /// <summary>
        /// Undoes the specified number of actions.
        /// </summary>
        public static void Undo(int nSteps)
        {
            Static.Undo(nSteps);
        }

        /// <summary>
        /// Redoes the specified number of actions.
        /// </summary>
        public static void Redo(int nSteps)
        {
            Static.Redo(nSteps);
        }

        /// <summary>
        /// Throws away the specified number of undo steps.
        /// </summary>
        /// <param name="nStepsToKeep">The number of steps to be kept.</param>
        public static void PurgeUndo(int nStepsToKeep)
        {
            Static.PurgeUndo(nStepsToKeep);
        }

        /// <summary>
        /// Closes the API and any running applications.
        /// </summary>
        public static void Exit()
        {
            // With no session there is nothing to close, and the call does nothing.
            Session session = Api.Session;
            if (session != null)
            {
                // A visible application is ended by stopping the session; a hidden one is asked to
                // exit directly.
                if (IsVisible)
                    session.Stop();
                else
                    Static.Exit();
            }
        }

        /// <summary>
        /// Gets the main window handle of the application.
        /// </summary>
        public static IWin32Window MainWindow
        {
            get { return Static.MainWindow; }
        }

        /// <summary>
        /// Brings the main window of the application to the top.
        /// </summary>
        public static void BringToFront()
        {
            Static.BringToFront();
        }

        /// <summary>
        /// Gets or sets whether the main window of the application is visible.
        /// </summary>
        public static bool IsVisible
        {
            get { return Static.IsVisible; }
            set { Static.IsVisible = value; }
        }

        /// <summary>
        /// Displays a message in the status bar.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="messageType">The message type, which determines the icon.</param>
        public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
        {
            // A null handler is replaced by an empty task, so the status message always receives a
            // task.
            Static.ReportStatus(message, messageType, new TaskShim(messageHandler ?? new Task(OblaLio.SessionCore.EmptyTask.Default)));
        }

        public static bool CheckLicense(string name)
        {
            return Static.CheckLicense(name);
        }

        /// <summary>
        /// Gets version information for the product.
        /// </summary>
        public static ApplicationVersion Version
        {
            get { return Static.Version; }
        }

        /// <summary>
        /// Gets or sets the user options of the application.
        /// </summary>
        public static Options UserOptions
        {
            get { return Static.UserOptions; }
            set { Static.UserOptions = value; }
        }

        /// <summary>
        /// Gets or sets the string that comes before the name of the
        /// view in the application title bar.
        /// </summary>
        public static string TitleBarPrefix
        {
            get { return Static.TitleBarPrefix; }
            set { Static.TitleBarPrefix = value; }
        }

        /// <summary>
        /// Gets or sets the string that comes after the name of the
        /// view in the application title bar.
        /// </summary>
        public static string TitleBarSuffix
        {
            get { return Static.TitleBarSuffix; }
            set { Static.TitleBarSuffix = value; }
        }

        /// <summary>
        /// Adds a property display that will be shown in the property panel.
        /// </summary>
        public static void AddPropertyDisplay(PropertyDisplay display)
        {
            Static.AddPropertyDisplay(display);
        }

        /// <summary>
        /// Adds control in specified panel.
        /// </summary>
        /// <param name="command">This command's name will be set as the panel's title.</param>
        /// <param name="content"> Contains the contents for the panel. </param>
        /// <param name="panel"> Specifies the panel in which to display the panel content.</param>
        public static void AddPanelContent(Command command, Control content, Panel panel)
        {
            Argument.ObjectIsNotNull(nameof(command), command);
            Argument.ObjectIsNotNull(nameof(content), content);
            // The control is converted with ControlCaddy before being handed on, after command and
            // content are checked for null; panel is passed through unchecked.
            Static.AddPanelContent(command, OblaLio.Api.V13.Internal.ControlCaddy.FromControl(content), panel);
        }

        /// <summary>
        /// Show or hide a specified panel.
        /// <para>If the content of the panel is shown dynamically,
        /// this function can be only be used to hide the panel.</para>
        /// </summary>
        public static void ShowPanel(Panel panel, bool show)
        {
            Static.ShowPanel(panel, show);
        }

        /// <summary>
        /// Suppresses the given property.
        /// </summary>
        /// <param name="propertyName">The internal name of the property.</param>
        public static void SuppressProperty(string propertyName)
        {
            Static.SuppressProperty(propertyName);
        }

        /// <summary>
        /// Adds an options page to the Options dialog box.
        /// </summary>
        public static void AddOptionsPage(OptionsPage page)
        {
            Static.AddOptionsPage(page);
        }

        /// <summary>
        /// Adds a <see cref="FileOpenHandler"/> that lets you externally handle the opening of a file.
        /// </summary>
        public static void AddFileHandler(FileOpenHandler handler)
        {
            Static.AddFileHandler(handler);
        }

        /// <summary>
        /// Adds a <see cref="FileSaveHandler"/> that lets you externally handle saving of Designs.
        /// </summary>
        public static void AddFileHandler(FileSaveHandler handler)
        {
            Static.AddFileHandler(handler);
        }

        /// <summary>
        /// Adds a <see cref="SheetMetalFormHandler"/> that lets you externally insert a form to a sheet metal design.
        /// </summary>
        public static void AddSheetMetalFormHandler(Command command, SheetMetalFormHandler handler)
        {
            Static.AddSheetMetalFormHandler(command, handler);
        }

        /// <summary>
        /// Adds a <see cref="SelectionHandler"/> to modify the behavior of the mouse
        /// for the selection of objects in the 3D and Plan windows.
        /// </summary>
        public static void AddSelectionHandler<TDocObject>(SelectionHandler<TDocObject> handler)
            where TDocObject : class, IDocObject
        {
            // The generic constraint limits handlers to reference types implementing IDocObject.
            Static.AddSelectionHandler(handler);
        }

        /// <summary>
        /// Scheduling a command filter for addition can be used to NOT start the command.
        /// </summary>
        public static void AddCommandFilter(NativeCommand command, CommandFilter filter)
        {
            Static.AddCommandFilter(command, filter);
        }

        public static void AddRecentFile(string path)
        {
            Static.AddRecentFile(path);
        }

        /// <summary>
        /// Executes the payload of the task on the main thread of the add-in.
        /// </summary>
        /// <param name="task">The task whose payload you want to execute on the main thread.</param>
        public static void ExecuteOnMainThread(Task task)
        {
            // Despite the name, the task is queued asynchronously; this returns before the payload
            // has run.
            Static.ExecuteOnMainThreadAsynchronously(new TaskShim(task));
        }
    }
}

namespace OblaLio.Api.V13
{
    /// <summary>
    /// The remote side of the add-in Application class; its members run through RemoteObject
    /// under the stated access and thread rules.
    /// </summary>
    internal class ApplicationStatic : RemoteStatic
    {
        static ApplicationStatic instance;

        public static ApplicationStatic Instance
        {
            // Created through SingleCall on first use and cached for later calls.
            get { return instance ?? (instance = SingleCall.Create<ApplicationStatic>()); }
        }

        static IApplication Subject
        {
            get { return ApplicationManager.Application; }
        }

        public bool AllowRemoteAccess
        {
            // Remote access counts as enabled exactly when a server channel is registered.
            get { return TcpHelper.GetServerChannel() != null; }
            set
            {
                var channel = TcpHelper.GetServerChannel();
                if (value)
                {
                    // Enabling twice does nothing; the channel and session manager are started
                    // only once.
                    if (channel == null)
                    {
                        TcpHelper.RegisterServerChannel();
                        Internal.SessionManager.StartSessionManager();
                    }
                }
                else
                {
                    // Disabling unregisters the channel but leaves the session manager started.
                    if (channel != null)
                        System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
                }
            }
        }

        public int TcpPort
        {
            get
            {
                var channel = TcpHelper.GetServerChannel();
                // Returns 0 as the port when remote access is off.
                if (channel == null)
                    return 0;
                return TcpHelper.GetPortNumber(channel);
            }
        }

        public IList<string> UndoSteps
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return UndoManagerBase.Instance.UndoSteps; }); }
        }

        public IList<string> RedoSteps
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return UndoManagerBase.Instance.RedoSteps; }); }
        }

        public Options UserOptions
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new Options(UserSettings.Default); }); }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate { value.Apply(UserSettings.Default); });
            }
        }

        public string TitleBarPrefix
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.AppTitlePrefix; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.AppTitlePrefix = value; }); }
        }

        public string TitleBarSuffix
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.AppTitleSuffix; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.AppTitleSuffix = value; }); }
        }

        public void BringToFront()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.BringToFront(); });
        }

        public bool IsVisible
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.IsVisible; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.IsVisible = value; }); }
        }

        public bool CheckLicense(string name)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.CheckLicense(name); });
        }

        public Options CreateOptions()
        {
            return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate { return new Options(); });
        }

        public ImportOptions CreateImportOptions()
        {
            return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate { return new ImportOptions(); });
        }

        public void ReportStatus(string message, StatusMessageType messageType, TaskShim shim)
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                delegate
                {
                    // The shim is kept alive so the status task can still call back into it after
                    // this call returns.
                    Api.KeepAlive(shim, true);
                    Subject.ReportStatus(message, messageType.GetInternalType(), new OblaLio.Task(shim.Execute));
                });
        }

        public ICollection<VideoCodec> VideoCodecs
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Each installed codec's text holds its name and its description on two lines.
                    var codecs = new List<VideoCodec>();
                    foreach (KeyValuePair<int, string> entry in OblaLio.UserInterface.Session.Current.AviController.GetInstalledVideoCodecs())
                    {
                        string[] id = entry.Value.Split('\n');
                        codecs.Add(new VideoCodec { Codec = entry.Key, Name = id[0], Description = id.Length > 1 ? id[1] : string.Empty });
                    }
                    return (ICollection<VideoCodec>)codecs.ToArray();
                });
            }
        }

        public void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
        {
            Argument.PathIsValid("path", path);

            OblaLio.Avi.AviController avi = OblaLio.UserInterface.Session.Current.AviController;
            // Only one recording can run at a time.
            if (avi.IsOpen)
                throw new InvalidOperationException("A video recording is already in progress.");
            // The codec must be one of the installed codecs, identified by its key.
            if (!avi.GetInstalledVideoCodecs().ContainsKey(codec))
                throw new InvalidOperationException("The specified video codec was not found.");

            int pixelDepthNative;
            switch (pixelDepth)
            {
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

            OblaLio.Avi.Record record;
            Control window = null;
            switch (capture)
            {
                case VideoCapture.Window:
                    // With no active window, window capture records the whole application.
                    IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                    if (activeWindow == null)
                        goto default;
                    record = OblaLio.Avi.Record.Window;
                    window = activeWindow.SelectedView?.Host.Control;
                    break;
                case VideoCapture.Screen:
                    record = OblaLio.Avi.Record.Screen;
                    break;
                default:
                    record = OblaLio.Avi.Record.App;
                    break;
            }
            // The recording is always written as an AVI file.
            path = System.IO.Path.ChangeExtension(path, "avi");

            bool started;
            if (codec == OblaLio.Avi.AviController.FourCC.TSCC)
                started = avi.OpenAvi(path, true, record, window, 10, pixelDepthNative);
            else
            {
                IntPtr options = IntPtr.Zero;
                if (compressed)
                {
                    // The compression options name the chosen codec as the video stream handler;
                    // every other field is left at zero.
                    var optionsStruct = new AVICOMPRESSOPTIONS { fccType = (uint)OblaLio.Avi.AviController.FourCC.VIDS, fccHandler = (uint)codec };
                    options = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(AVICOMPRESSOPTIONS)));
                    System.Runtime.InteropServices.Marshal.StructureToPtr(optionsStruct, options, false);
                }
                started = avi.OpenAvi(path, true, record, window, 10, 1, pixelDepthNative, codec, options);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(options);
            }

            if (!started)
                throw new InvalidOperationException("Failed to start video recording.");
        }

        /// <summary>
        /// The native AVI compression options block; packed to 1 byte, in the native field order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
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

        public void StopVideo()
        {
            OblaLio.UserInterface.Session.Current.AviController.CloseAvi();
        }

        #region ExitProposed

        // EventForwarder takes plain event shims only; the cancelable exit keeps its own list of
        // cancel shims, bound to the application's event while any is registered.
        static readonly List<CancelHandlerShim<EventArgs>> exitProposedShims = new List<CancelHandlerShim<EventArgs>>();

        public void Add_ExitProposed(CancelHandlerShim<EventArgs> handler)
        {
            if (exitProposedShims.Count == 0)
                Subject.ApplicationExitProposed += HandleExitProposed;
            exitProposedShims.Add(handler);
        }

        public void Remove_ExitProposed(CancelHandlerShim<EventArgs> handler)
        {
            if (!exitProposedShims.Remove(handler))
                return;
            if (exitProposedShims.Count == 0)
                Subject.ApplicationExitProposed -= HandleExitProposed;
        }

        /// <summary>
        /// If an earlier handler has already cancelled the exit, add-ins are not asked. Add-ins get
        /// their own status; if one cancels, the exit is cancelled.
        /// </summary>
        static void HandleExitProposed(object sender, EventArgs args, OblaLio.CancelStatus status)
        {
            if (status.IsCanceled)
                return;

            var apiStatus = new CancelStatus();
            var shimArgs = new CancelHandlerArgs<EventArgs>(typeof(Application), EventArgs.Empty, apiStatus);
            foreach (CancelHandlerShim<EventArgs> shim in exitProposedShims.ToArray())
            {
                try
                {
                    CommandStatic.ExecuteClientCode(delegate { shim.ForwardEvent(shimArgs); });
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    // The listener is gone: it is dropped.
                    exitProposedShims.Remove(shim);
                }
            }
            if (apiStatus.IsCanceled)
                status.Cancel();
        }

        #endregion

        #region ExitAgreed

        public void Add_ExitAgreed(EventHandlerShim<EventArgs> handler)
        {
            ExitAgreed.AddShim(handler);
        }

        public void Remove_ExitAgreed(EventHandlerShim<EventArgs> handler)
        {
            ExitAgreed.RemoveShim(handler);
        }

        private class ExitAgreedForwarder : EventForwarder<object, EventArgs>
        {
            protected override void AddHandler()
            {
                ApplicationManager.Application.ApplicationExitAgreed += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                ApplicationManager.Application.ApplicationExitAgreed -= HandleEvent;
            }

            private void HandleEvent(object sender, EventArgs args)
            {
                ForwardEvent(typeof(Application), EventArgs.Empty);
            }
        }

        static ExitAgreedForwarder exitAgreedForwarder;
        static ExitAgreedForwarder ExitAgreed
        {
            get { return exitAgreedForwarder ?? (exitAgreedForwarder = new ExitAgreedForwarder()); }
        }

        #endregion

        #region ContextMenuOpening

        public void Add_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
        {
            ContextMenuOpening.AddShim(handler);
        }

        public void Remove_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
        {
            ContextMenuOpening.RemoveShim(handler);
        }

        private class ContextMenuOpeningForwarder : EventForwarder<object, ContextMenuEventArgs>
        {
            protected override void AddHandler()
            {
                MenuManager.Instance.ContextMenuSetup += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                MenuManager.Instance.ContextMenuSetup -= HandleEvent;
            }

            private void HandleEvent(object sender, MenuEventArgs args)
            {
                ForwardEvent(typeof(Application), new ContextMenuEventArgs(args));
            }
        }

        static ContextMenuOpeningForwarder contextMenuOpeningForwarder;
        static ContextMenuOpeningForwarder ContextMenuOpening
        {
            get { return contextMenuOpeningForwarder ?? (contextMenuOpeningForwarder = new ContextMenuOpeningForwarder()); }
        }

        #endregion

        #region RadialMenuOpening

        public void Add_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
        {
            RadialMenuOpening.AddShim(handler);
        }

        public void Remove_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
        {
            RadialMenuOpening.RemoveShim(handler);
        }

        private class RadialMenuOpeningForwarder : EventForwarder<object, RadialMenuEventArgs>
        {
            protected override void AddHandler()
            {
                OblaLio.RadialMenuManager.Instance.RadialMenuOpening += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                OblaLio.RadialMenuManager.Instance.RadialMenuOpening -= HandleEvent;
            }

            private void HandleEvent(object sender, MenuEventArgs args)
            {
                ForwardEvent(typeof(Application), new RadialMenuEventArgs(args));
            }
        }

        static RadialMenuOpeningForwarder radialMenuOpeningForwarder;
        static RadialMenuOpeningForwarder RadialMenuOpening
        {
            get { return radialMenuOpeningForwarder ?? (radialMenuOpeningForwarder = new RadialMenuOpeningForwarder()); }
        }

        #endregion

        #region SessionRolled

        public void Add_SessionRolled(EventHandlerShim<EventArgs> handler)
        {
            SessionRolled.AddShim(handler);
        }

        public void Remove_SessionRolled(EventHandlerShim<EventArgs> handler)
        {
            SessionRolled.RemoveShim(handler);
        }

        private class SessionRolledForwarder : EventForwarder<object, EventArgs>
        {
            protected override void AddHandler()
            {
                ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).Rolled += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).Rolled -= HandleEvent;
            }

            private void HandleEvent(object sender, OblaLio.SessionCore.SessionRollEventArgs args)
            {
                ForwardEvent(typeof(Application), EventArgs.Empty);
            }
        }

        static SessionRolledForwarder sessionRolledForwarder;
        static SessionRolledForwarder SessionRolled
        {
            get { return sessionRolledForwarder ?? (sessionRolledForwarder = new SessionRolledForwarder()); }
        }

        #endregion

        #region SessionChanged

        public void Add_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        {
            SessionChanged.AddShim(handler);
        }

        public void Remove_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        {
            SessionChanged.RemoveShim(handler);
        }

        private class SessionChangedForwarder : EventForwarder<object, SessionChangedEventArgs>
        {
            protected override void AddHandler()
            {
                ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).CommandCompleted += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).CommandCompleted -= HandleEvent;
            }

            private void HandleEvent(object sender, OblaLio.CommandCommittedEventArgs args)
            {
                // Only successful commands count as session changes.
                if (!args.Succeeded)
                    return;
                ForwardEvent(typeof(Application), new SessionChangedEventArgs { Name = args.Name, UndoStepAdded = args.UndoStepAdded });
            }
        }

        static SessionChangedForwarder sessionChangedForwarder;
        static SessionChangedForwarder SessionChanged
        {
            get { return sessionChangedForwarder ?? (sessionChangedForwarder = new SessionChangedForwarder()); }
        }

        #endregion

        public void Exit()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, System.Windows.Forms.Application.Exit);
        }

        /// <summary>
        /// Negative counts are passed to Redo; zero does nothing.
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
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.Undo(nSteps); });
        }

        /// <summary>
        /// Negative counts are passed to Undo; zero does nothing.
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
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.Redo(nSteps); });
        }

        public void PurgeUndo(int nStepsToKeep)
        {
            Argument.ValueIsNotNegative("nStepsToKeep", nStepsToKeep);
            CheckNotNested();
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate
            {
                // Zero keeps nothing; the undo manager purges all steps then.
                if (nStepsToKeep > 0)
                    UndoManagerBase.Instance.Purge(nStepsToKeep, null);
                else
                    UndoManagerBase.Instance.Purge(null);
            });
        }

        /// <summary>
        /// The nesting level is above zero while a command runs; undo state is not changed then.
        /// </summary>
        static void CheckNotNested()
        {
            if (((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).NestingLevel > 0)
                throw new InvalidOperationException("Cannot undo or redo when a command is being executed.");
        }

        public IWin32Window MainWindow
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return (IWin32Window)new Win32Window(Subject.MainWindow); }); }
        }

        public ApplicationVersion Version
        {
            // The release number is the program's (23, as the newest API reports it); the service
            // pack comes from the build.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new ApplicationVersion(23, BuildVersion.Instance.ServicePack); }); }
        }

        public void AddPropertyDisplay(PropertyDisplay display)
        {
            Argument.ObjectIsNotNull("display", display);
            Subject.CustomProperties.Add(new CustomPropertyForwarder(display));
        }

        public void SuppressProperty(string propertyName)
        {
            Argument.ObjectIsNotNull("propertyName", propertyName);
            Subject.SuppressedProperties.Add(propertyName);
        }

        public void AddOptionsPage(OptionsPage page)
        {
            Argument.ObjectIsNotNull("page", page);
            Subject.CustomOptionsPages.Add(new CustomOptionsPageForwarder(page));
        }

        public void AddFileHandler(FileOpenHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            Subject.CustomFileOpenHandlers.Add(new CustomFileOpenForwarder(handler));
        }

        public void AddFileHandler(FileSaveHandler handler)
        {
            Argument.ObjectIsNotNull("handler", handler);
            Subject.CustomFileSaveHandlers.Add(new CustomFileSaveForwarder(handler));
        }

        public void AddRecentFile(string path)
        {
            Argument.StringIsNotEmpty("path", path);
            Subject.AddRecentFile(path);
        }

        public void AddSheetMetalFormHandler(Command command, SheetMetalFormHandler handler)
        {
            Argument.ObjectIsNotNull("command", command);
            Argument.ObjectIsNotNull("handler", handler);
            // Sheet metal form commands are journaled; registering a command again replaces its handler.
            OblaLio.UICommands.UICommand uiCommand = Command.Unwrap("command", command);
            uiCommand.Journal = true;
            Subject.CustomSheetMetalForms[uiCommand] = new CustomSheetMetalFormForwarder(handler);
        }

        public void AddSelectionHandler<TDocObject>(SelectionHandler<TDocObject> handler)
            where TDocObject : class, IDocObject
        {
            Argument.ObjectIsNotNull("handler", handler);
            Subject.CustomSelectionHandlers.Add(new CustomSelectionForwarder<TDocObject>(handler));
        }

        public void AddCommandFilter(NativeCommand command, CommandFilter filter)
        {
            Argument.ObjectIsNotNull("filter", filter);
            Subject.CommandFilters.Add(NativeCommandHelper.ToInternal(command), new CommandFilterForwarder(filter));
        }

        public void AddPanelContent(Command command, Internal.ControlCaddy caddy, Panel panel)
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                delegate { Subject.AddPanelContent(Command.Unwrap("command", command), Internal.ControlCaddyHelper.ToControl(caddy), PanelHelper.ToInternal(panel)); });
        }

        public void ShowPanel(Panel panel, bool show)
        {
            // V13 has no activate flag: a panel that is shown is activated.
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                delegate { Subject.ShowPanel(PanelHelper.ToInternal(panel), show, show); });
        }

        /// <summary>
        /// Runs the task on the main thread: from another thread it is queued without waiting (the
        /// shim is kept alive until it runs); on the main thread it runs at once. A null task is ignored.
        /// </summary>
        public void ExecuteOnMainThreadAsynchronously(TaskShim shim)
        {
            if (shim == null)
                return;
            Form mainForm = ApplicationHelper.Instance.MainForm;
            if (mainForm.InvokeRequired)
            {
                Api.KeepAlive(shim, true);
                mainForm.BeginInvoke(new OblaLio.Task(shim.Execute));
            }
            else
                shim.Execute();
        }
    }
}
