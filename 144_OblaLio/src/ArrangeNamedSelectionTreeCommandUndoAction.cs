/*
 * Undo action for a folder sort that holds only the folder node; applying it invalidates the
 * folder so it repaints, and its redo action is a new instance for the same folder.
 */
namespace OblaLio
{
    internal class ArrangeNamedSelectionTreeCommandUndoAction : IUndoAction
    {
        private readonly OblaLio.FolderNode folderNode;

        public ArrangeNamedSelectionTreeCommandUndoAction(OblaLio.FolderNode folderNode)
        {
            this.folderNode = folderNode;
        }

        public void Apply()
        {
            this.folderNode.Invalidate();
        }

        public IUndoAction GetRedoAction() => 
            new ArrangeNamedSelectionTreeCommandUndoAction(this.folderNode);
    }
}
