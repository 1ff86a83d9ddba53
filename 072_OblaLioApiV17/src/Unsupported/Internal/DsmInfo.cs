namespace OblaLio.Api.V17.Unsupported.Internal
{
    /// <summary>
    /// The DSM add-in's settings of the program, unsupported (as V19's and V23's DsmInfo, with the member the V17
    /// add-ins read).
    /// </summary>
    public class DsmInfo
    {
        /// <summary>
        /// The DSM locale of the user settings, read at each call.
        /// </summary>
        public static string Locale
        {
            get { return UserSettings.Default.DsmLocale; }
        }
    }
}
