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
