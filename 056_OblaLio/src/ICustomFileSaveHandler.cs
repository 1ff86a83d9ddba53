namespace OblaLio {
    /// <summary>
    /// Add-in interface to add custom file export behavior.
    /// </summary>
    public interface ICustomFileSaveHandler : ICustomFileHandler {
        /// <summary>
        /// Single extension for the file type to write.
        /// </summary>
        /// <remarks>This extension is added to the the OblaLio save dialog box filter
        /// string. For example, return .jpg if writing simple jpeg images.</remarks>
        string FileExtension { get; }

        /// <summary>
        /// Save the document with the path given.
        /// </summary>
        /// <param name="path">The file full path, including the filename and extension.</param>
        void SaveFile(string path);
    }
}
