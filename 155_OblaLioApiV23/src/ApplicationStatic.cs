using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    internal class ApplicationStatic : RemoteStatic
    {
        public static ApplicationStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<ApplicationStatic>()); }
        }
        private static ApplicationStatic instance;
        private static IApplication Subject { get { return ApplicationManager.Application; } }

        public void ReportStatus(string message, StatusMessageType messageType, TaskShim shim)
        {
            Execute(
                Access.PermittedWrite,
                UseThread.Main,
                () =>
                {
                    // The shim is kept alive because the status message calls shim.Execute later,
                    // after this call has returned.
                    Api.KeepAlive(shim, true);
                    Subject.ReportStatus(message, StatusMessageTypeHelper.GetInternalType(messageType), shim.Execute);
                });
        }

        public bool CheckLicense(string name)
        {
            return Result(Access.Read, UseThread.Any, () => Subject.CheckLicense(name));
        }

        public bool AllowRemoteAccess
        {
            get { return null != TcpHelper.GetServerChannel(); }
            set
            {
                var channel = TcpHelper.GetServerChannel();
                if (value)
                {
                    if (null == channel)
                    {
                        TcpHelper.RegisterServerChannel();
                        OblaLio.Api.V23.Internal.SessionManager.StartSessionManager();
                    }
                }
                else
                {
                    if (null != channel)
                        System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
                }
            }
        }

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

        public int TcpPort
        {
            get
            {
                var channel = TcpHelper.GetServerChannel();
                // This returns 0 when no server channel is registered.
                return null != channel ? TcpHelper.GetPortNumber(channel) : 0;
            }
        }

        public System.Windows.Forms.IWin32Window MainWindow
        {
            get { return Result(Access.Read, UseThread.Main, () => new Win32Window(Subject.MainWindow)); }
        }

        public bool IsVisible
        {
            get { return Result(Access.Read, UseThread.Main, () => Subject.IsVisible); }
        }

        /// <summary>
        /// As V19's: a visible application stops the session's active command and waits up to 2
        /// seconds, pumping messages, for the script form to begin closing before it exits.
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
                    var t0 = System.DateTime.Now;
                    while (!ScriptHelper.FormClosing)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if ((System.DateTime.Now - t0).TotalSeconds > 2.0)
                            break;
                    }
                    if (!ScriptHelper.FormClosing)
                        Exit();
                }
                catch (System.Exception)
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
            Execute(Access.PermittedWrite, UseThread.Main, System.Windows.Forms.Application.Exit);
        }

        /// <summary>
        /// Runs a script file, as V19's: a file that does not exist (after its environment variables are
        /// expanded) returns false; the script runs on the main thread with the scripting API set to this
        /// assembly's major version; success is a result with no error, and an exception is false.
        /// </summary>
        public bool RunScript(string filename)
        {
            string name = System.IO.Path.GetFullPath(System.Environment.ExpandEnvironmentVariables(filename.Trim().Trim('"')));
            if (!System.IO.File.Exists(name))
                return false;
            try
            {
                bool ok = false;
                RemoteObject.ExecuteOnMainThread(new Task(() =>
                {
                    global::OblaLio.UserInterface.Session.Current.ScriptingContext?.StandAloneEnvironment?.SetApi(GetType().Assembly.GetName().Version.Major);
                    var result = global::OblaLio.UserInterface.Session.Current.ScriptingContext.StandAloneEnvironment.RunScriptFromFile(filename);
                    ok = result != null && !result.HasError;
                }));
                return ok;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public void BringToFront()
        { Execute(Access.PermittedWrite, UseThread.Main, () => Subject.BringToFront()); }

        public string TitleBarPrefix
        {
            get { return Result(Access.Read, UseThread.Main, () => ApplicationManager.Application.AppTitlePrefix); }
            set { Execute(Access.PermittedWrite, UseThread.Main, () => ApplicationManager.Application.AppTitlePrefix = value); }
        }

        public void Add_ExitProposed(CancelHandlerShim<System.EventArgs> handler)
        { ExitProposed.AddShim(handler); }

        public void Remove_ExitProposed(CancelHandlerShim<System.EventArgs> handler)
        { ExitProposed.RemoveShim(handler); }

        private static ExitProposedForwarder exitProposedForwarder;
        private static ExitProposedForwarder ExitProposed
        {
            get { return exitProposedForwarder ?? (exitProposedForwarder = new ExitProposedForwarder()); }
        }

        /// <summary>
        /// Forwards the application's exit-proposed event to add-in handlers (as V19's): add-ins get
        /// their own status, and a cancel from any of them cancels the exit.
        /// </summary>
        class ExitProposedForwarder : EventForwarder<object, CancelHandlerArgs<System.EventArgs>>
        {
            protected override void AddHandler()
            { ApplicationManager.Application.ApplicationExitProposed += HandleEvent; }
            protected override void RemoveHandler()
            { ApplicationManager.Application.ApplicationExitProposed -= HandleEvent; }

            void HandleEvent(object sender, System.EventArgs args, OblaLio.CancelStatus status)
            {
                // An exit already cancelled elsewhere is not offered to add-ins.
                if (status.IsCanceled)
                    return;

                var status2 = new CancelStatus();
                ForwardEvent(new CancelHandlerArgs<System.EventArgs>(typeof(Application), System.EventArgs.Empty, status2));
                if (status2.IsCanceled)
                    status.Cancel();
            }
        }

        public void Add_ExitAgreed(EventHandlerShim<System.EventArgs> handler)
        { ExitAgreed.AddShim(handler); }

        public void Remove_ExitAgreed(EventHandlerShim<System.EventArgs> handler)
        { ExitAgreed.RemoveShim(handler); }

        private static ExitAgreedForwarder exitAgreedForwarder;
        private static ExitAgreedForwarder ExitAgreed
        {
            get { return exitAgreedForwarder ?? (exitAgreedForwarder = new ExitAgreedForwarder()); }
        }

        /// <summary>
        /// Forwards the application's exit-agreed event to add-in handlers with Application as sender
        /// and empty arguments.
        /// </summary>
        class ExitAgreedForwarder : EventForwarder<object, EventHandlerArgs<System.EventArgs>>
        {
            protected override void AddHandler()
            { ApplicationManager.Application.ApplicationExitAgreed += HandleEvent; }
            protected override void RemoveHandler()
            { ApplicationManager.Application.ApplicationExitAgreed -= HandleEvent; }

            void HandleEvent(object sender, System.EventArgs args)
            {
                ForwardEvent(new EventHandlerArgs<System.EventArgs>(typeof(Application), System.EventArgs.Empty));
            }
        }

        public void Add_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        { SessionChanged.AddShim(handler); }

        public void Remove_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
        { SessionChanged.RemoveShim(handler); }

        private static SessionChangedForwarder sessionChangedForwarder;
        private static SessionChangedForwarder SessionChanged
        {
            get { return sessionChangedForwarder ?? (sessionChangedForwarder = new SessionChangedForwarder()); }
        }

        class SessionChangedForwarder : EventForwarder<object, EventHandlerArgs<SessionChangedEventArgs>>
        {
            protected override void AddHandler()
            { OblaLio.UserInterface.Session.Current.CommandCompleted += HandleEvent; }
            protected override void RemoveHandler()
            { OblaLio.UserInterface.Session.Current.CommandCompleted -= HandleEvent; }

            /// <summary>
            /// Only successful commands are forwarded; failed ones raise no SessionChanged event.
            /// </summary>
            void HandleEvent(object sender, CommandCommittedEventArgs args)
            {
                if (args.Succeeded)
                    ForwardEvent(new EventHandlerArgs<SessionChangedEventArgs>(typeof(Application), new SessionChangedEventArgs() { Name = args.Name, UndoStepAdded = args.UndoStepAdded }));
            }
        }

        /// <summary>
        /// Undo history is not changed while a command is running, that is while the session's
        /// nesting level is above zero.
        /// </summary>
        internal static void CheckNotNested()
        {
            if (OblaLio.UserInterface.Session.Current.NestingLevel > 0)
                throw new System.InvalidOperationException("Cannot undo or redo when a command is being executed.");
        }
    }
}
