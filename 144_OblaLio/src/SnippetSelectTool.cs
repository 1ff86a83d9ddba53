/*
 * Select tool that creates its handler on construction, calls CreateMiniToolbar on every read of
 * MiniToolbarInstance, and shows the toolbar for any selection.
 */
using OblaLio.UserInterface;
using System.Windows;
using System.Windows.Interop;

namespace OblaLio
{
    internal class SnippetSelectTool : BaseTool<SnippetSelectToolHandler>, IMiniToolbar
    {
        public MiniToolbarBase MiniToolbarInstance => Handler.CreateMiniToolbar();

        public SnippetSelectTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new SnippetSelectToolHandler(window);
        }

        public bool DisplayedOnSelection(object selectedObject) => true;
    }
}
