namespace OblaLio.Api.V22.Unsupported
{
    /// <summary>
    /// Unsupported application members, as V23's, with the one the V22 callers use.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The application the program runs as: Discovery only in the Disco environment (as V23's).
        /// </summary>
        public static HostApplication HostApplication
        {
            get
            {
                return V23.Unsupported.Application.HostApplication == V23.Unsupported.HostApplication.Discovery
                    ? HostApplication.Discovery : HostApplication.OblaLio;
            }
        }
    }
}
