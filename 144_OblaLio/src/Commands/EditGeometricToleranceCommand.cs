using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a geometric tolerance (feature control frame) note under an edit command before a
    /// field of it changes, so the change is an undo step of its own: the notes edit tool runs it
    /// once for each field (compartment of a frame) the user starts typing in.
    /// </summary>
    public sealed class EditGeometricToleranceCommand : ICommand
    {
        private readonly INote note;

        public static bool Execute(INote note)
        {
            Argument.IsNotNull("note", note);
            return Session.Current.ExecuteCommand(new EditGeometricToleranceCommand(note));
        }

        private EditGeometricToleranceCommand(INote note)
        {
            this.note = note;
        }

        /// <summary>The note the command edits.</summary>
        public INote ChangedNote
        {
            get { return note; }
        }

        public string Name
        {
            get { return "Edit Geometric Tolerance"; }
        }

        public void Prepare() { }

        /// <summary>
        /// Lays out the note, so it stands as it is before the edit changes it; the edit then
        /// follows in the same step.
        /// </summary>
        public void Apply()
        {
            if (!note.IsDeleted)
                note.NoteText.UpdateLayout();
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
