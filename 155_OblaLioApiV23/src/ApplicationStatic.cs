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
