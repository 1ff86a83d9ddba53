using OblaLio.UICommands;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Base for the open and save handlers. FilterName is the label the file dialog shows next to
    /// the extensions.
    /// </summary>
    public interface ICustomFileHandler
    {
        /// <summary>
        /// Description of the file type shown in the filter name.
        /// </summary>
        string FilterName { get; }

        /// <summary>
        /// Optional name of a command to show in the Options dialog for this file.
        /// </summary>
        string? OptionsPageCommandName { get; }
    }
}
