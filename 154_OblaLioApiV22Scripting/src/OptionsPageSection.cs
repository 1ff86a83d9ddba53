namespace OblaLio.Api.V22
{
    /// <summary>
    /// The section of the settings dialog that lists an options page, as V19's is written.
    /// </summary>
    public enum OptionsPageSection
    {
        /// <summary>
        /// The general (default) section.
        /// </summary>
        Default,

        /// <summary>
        /// The file options section.
        /// </summary>
        FileOptions,

        /// <summary>
        /// The general section: this version's callers' name of the default section.
        /// </summary>
        General = Default
    }
}
