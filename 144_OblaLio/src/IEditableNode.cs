using DevComponents.AdvTree;

namespace OblaLio
{
    /// <summary>
    /// A tree node whose text the user can edit in place; the edited text is given back as its new name.
    /// </summary>
    public interface IEditableNode
    {
        /// <summary>
        /// Whether the tree may start an edit of the node from the given action.
        /// </summary>
        bool AllowEdit(eTreeAction action);

        /// <summary>
        /// Takes the text the user entered as the node's name.
        /// </summary>
        void SetName(string newText);
    }
}
