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
    }
}
