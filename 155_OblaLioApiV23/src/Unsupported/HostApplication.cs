namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// The application the program runs as (Application.HostApplication): the program itself, or
    /// the Discovery environment.
    /// </summary>
    public enum HostApplication
    {
        OblaLio,
        Discovery
    }
}
