using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OblaLio.Commands
{
	/// <summary>
	/// Wraps up the folder browser to give it a nicer more friendly way of invoking it
	/// </summary>
  public class FolderBrowser : System.Windows.Forms.Design.FolderNameEditor
  {
    /// <summary>
    /// The nested browser type of FolderNameEditor, which this class inherits so that it can use
    /// that type.
    /// </summary>
    private readonly FolderNameEditor.FolderBrowser folderBrowser;

    /// <summary>
    /// Creates a folder browser for selecting a folder
    /// </summary>
    public FolderBrowser()
    {
      folderBrowser = new FolderNameEditor.FolderBrowser();
    }

		/// <summary>
		/// Gets the chosen directory the user selected
		/// </summary>
    public string DirectoryPath
    {
      get { return folderBrowser.DirectoryPath; }
    }

    /// <summary>
    /// Shows the browser dialog
    /// </summary>
    public DialogResult ShowDialog()
    {
      // The description is set on each call, so the prompt always asks for a folder for an
      // external component.
      folderBrowser.Description = Properties.Resources.SelectFolderForExternalComponent;
      return folderBrowser.ShowDialog();
    }
  }
}
