namespace OblaLio.Api.V23.Internal
{
    /// <summary>
    /// Turns remote management of the session on or off.
    /// </summary>
    public interface ISessionManagerSettings
    {
        bool AllowRemoteManagement { get; set; }
    }
}
