using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// ICustomOptionsPage defines the interface for adding or replacing Options pages.
    /// </summary>
    public interface ICustomOptionsPage
    {
        /// <summary>
        /// The command name for the custom option page
        /// If the command name starts with OblaLio.OptionsPage.{Group.PageName}, it will replace the default
        /// options page which contains this command name.
        /// If the command doesn't match any existing pages, it will create a new Option Page.
        /// </summary>
        string CommandName { get; }

        /// <summary>
        /// The AutoSize Style for the custom page controls.
        /// </summary>
        AutoSizeStyle AutoSize { get; }

        /// <summary>
        /// True if the command name corresponds to a file handler options type.
        /// </summary>
        bool IsFileOptionsPage { get; }

        /// <summary>
        /// A function to return the a User Control or Windows Forms Control which will be
        /// added to the Options dialog.
        /// </summary>
        /// <returns>A Windows.Forms.Control instance</returns>
        Control GetPageControl();

        /// <summary>
        /// A function called when the Windows.Forms.Control is being loaded it, to
        /// set its initial state from application options.
        /// </summary>
        /// <param name="control">The Windows.Forms.Control instance created by the GetPageControl function</param>
        void Load(Control control);

        /// <summary>
        /// A function called when the Windows.Forms.Control should be updated from application
        /// options that may have been changed externally
        /// </summary>
        /// <param name="control">The Windows.Forms.Control instance created by the GetPageControl function</param>
        void Refresh(Control control);

        /// <summary>
        /// A function called when the options have been modified and OblaLio is ready to save the application.
        /// Custom pages should use this function to Save the state of its Windows.Forms.Control back to the application.
        /// </summary>
        /// <param name="control">The Windows.Forms.Control instance created by the GetPageControl function</param>
        void Save(Control control);
    }
}
