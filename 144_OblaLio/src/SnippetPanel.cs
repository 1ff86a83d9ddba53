using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The panel of the snippet tab's dock item (SnippetDockItem); the main window hands it out as SnippetControl.
    /// </summary>
    public class SnippetPanel : UserControl
    {
    }
}
