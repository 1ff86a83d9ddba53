namespace OblaLio.Api.V9.Internal
{
    /// <summary>
    /// The settings the session manager keeps (SessionManager.Initialize): whether sessions on
    /// this machine may be managed remotely.
    /// </summary>
    public interface ISessionManagerSettings
    {
        bool AllowRemoteManagement
        {
            get;
            set;
        }
    }
}
