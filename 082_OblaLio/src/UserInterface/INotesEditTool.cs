using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface INotesEditTool
    {
        /// <summary>
        /// Clears only the selection held by the notes tool.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Must sync the selection held by the notes tool
        /// with the one specified by the newSelection argument.
        /// </summary>
        void UpdateSelection(List<IEvaluation> newSelection);

        /// <summary>
        /// Notify the notetool that the tool was canceled some other way than through NotesEdit.AbortTool()
        /// </summary>
        void AbortNotesEditTool();
    }
}
