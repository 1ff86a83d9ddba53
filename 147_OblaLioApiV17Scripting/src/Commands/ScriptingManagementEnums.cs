using OblaLio.Api.V17.Scripting.Attributes;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Specifies the location to start the search in the file system.
    /// </summary>
    public enum PartLocation
    {
        /// <summary>
        /// Specifies that the search starts at the top level (root) part, of the active document.
        /// </summary>
        Root,
        /// <summary>
        /// Specifies that the search starts at the active part.
        /// </summary>
        Active
    }

    /// <summary>
    /// Determines if file filtering is enabled by default, or if files are shown without any filtration.
    /// </summary>
    [Undocumented]
    public enum FileType
    {
        /// <summary>
        /// Files are filtered by default.
        /// </summary>
        Supported,
        /// <summary>
        /// No file filtering is done.
        /// </summary>
        User,
        /// <summary>
        /// The beam profile command's spelling of a file of the standard (supported) profile
        /// library, looked up in the beam profile search paths: Supported.
        /// </summary>
        Standard = Supported
    }
}
