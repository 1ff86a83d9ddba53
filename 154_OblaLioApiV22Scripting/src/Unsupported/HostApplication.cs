namespace OblaLio.Api.V22.Unsupported
{
    /// <summary>
    /// The application the program runs as (Application.HostApplication), as V23's: the program
    /// itself, or the Discovery environment.
    /// </summary>
    public enum HostApplication
    {
        OblaLio,
        Discovery
    }
}
