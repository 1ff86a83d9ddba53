using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio {
    /// <summary>
    /// Add-in interface to add custom file import behavior.
    /// </summary>
    public interface ICustomFileOpenHandler : ICustomFileHandler {
        /// <summary>
        /// List of supported extensions.
        /// </summary>
        /// <remarks>The extensions in this list are added to the OblaLio filter list used
        /// in the file import dialog box. For example, to support reading simple jpeg
        /// files, return .jpg, .gif and .bmp in the list.</remarks>
        ICollection<string> FileExtensions { get; }

        /// <summary>
        /// Open the document at the path given.
        /// </summary>
        /// <param name="path">The file full path, including the filename and extension.</param>
        /// <param name="targetWindow">The target window to open the file in. If null, a new window should be created.</param>
        void OpenFile(string path, IInteractionWindow? targetWindow = null);

        /// <summary>
        /// Marks this handler as the default for its extensions. Its effect when several handlers
        /// set it comes from the host, not from this interface.
        /// </summary>
        bool IsDefault { get; }
    }
}
