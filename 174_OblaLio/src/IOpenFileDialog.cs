using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Represents a dialog for opening files.
    /// </summary>
    public interface IOpenFileDialog : IFileDialog
    {
        /// <summary>
        /// Gets or sets a value indicating whether the user can select multiple files.
        /// </summary>
        bool Multiselect { get; set; }

        /// <summary>
        /// Gets or sets a value that assigns a delegate to be called when the users clicks on an "OK" button.
        /// </summary>
        CommonOpenFileDialog.SelectionDelegate Callback { set; }

    }
}
