namespace OblaLio.Api.V21.Unsupported
{
    /// <summary>
    /// The program's incubator (experimental) options, as V19's and V23's, with the member the V21
    /// callers use.
    /// </summary>
    public static class IncubatorOptions
    {
        /// <summary>
        /// Turns the named option on or off.
        /// </summary>
        public static void SetOption(string name, bool value)
        {
            OblaLio.IncubatorOptions.Default.SetOption(name, value);
        }
    }
}
