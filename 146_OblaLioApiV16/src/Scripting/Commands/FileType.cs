namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// How CreateBeamProfile.FromFile reads the file name it is given.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The name is a full path and is used as it is.
        /// </summary>
        FullyQualifiedFileName,
        /// <summary>
        /// The name is looked up in the beam profile search paths, the first path holding it wins.
        /// </summary>
        Custom,
        /// <summary>
        /// A name relative to a profile library folder, as the recorder writes it after taking off
        /// the search path: read as Custom, so a recorded call finds its file again.
        /// </summary>
        PartLibraryFileName = Custom
    }
}
