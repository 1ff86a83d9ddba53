using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Specifies the editing and startup modes of the NoteEdit teool.
    /// </summary>
    public enum NotesEditToolMode
    {
        /// <summary>
        /// The last three create and edit special note kinds.
        /// </summary>
        EditOnly,
        CreateAndEdit,
        StartInDragMode,
        CreateAndEditGTOL,
        CreateAndEditDatumSymbol,
        CreateAndEditField,
        // The interaction handler's spelling of the edit-only mode.
        Edit = EditOnly
    }
}
