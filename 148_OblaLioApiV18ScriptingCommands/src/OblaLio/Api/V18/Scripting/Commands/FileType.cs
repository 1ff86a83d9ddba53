namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Where a beam profile file is looked for (as V17's): a file of the supported (standard)
    /// profile library, looked up in the beam profile search paths, or a user file taken as given.
    /// </summary>
    public enum FileType
    {
        Supported,
        User,
        /// <summary>
        /// The beam profile command's spelling of a file looked up in the search paths: Supported.
        /// </summary>
        File = Supported
    }
}
