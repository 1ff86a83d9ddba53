namespace OblaLio.Api.V21
{
    /// <summary>
    /// The application, as V23's, with the member the V21 callers use: the user's options.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The user options as they stand now.
        /// </summary>
        public static UserOptions UserOptions
        {
            get { return new UserOptions(); }
        }
    }
}
