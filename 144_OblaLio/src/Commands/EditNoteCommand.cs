using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts notes under an edit command before their text changes, so the change is one undo step
    /// the session can report. A run of edits of the same notes is merged into one step unless the
    /// caller asks for a new one; the command run when an edited note is unselected reports the
    /// notes as changed (<see cref="DoneWithChangedNote"/>).
    /// </summary>
    public sealed class EditNoteCommand : ICommand, ICompressibleCommand
    {
        private readonly INote[] notes;
        private readonly bool newUndoStep;
        private readonly bool doneWithChangedNote;

        /// <summary>
        /// Opens an edit of the notes; merged with the previous edit of the same notes.
        /// </summary>
        public static bool Execute(params INote[] notes)
        {
            return Execute(false, notes);
        }

        /// <summary>
        /// Opens an edit of the notes; merged with the previous edit of the same notes.
        /// </summary>
        public static bool Execute(IEnumerable<INote> notes)
        {
            return Execute(false, notes.ToArray());
        }

        /// <summary>
        /// Opens an edit of the notes. With newUndoStep the edit starts an undo step of its own.
        /// </summary>
        public static bool Execute(bool newUndoStep, params INote[] notes)
        {
            return Session.Current.ExecuteCommand(new EditNoteCommand(notes, newUndoStep, false));
        }

        /// <summary>
        /// Ends the edit of a note that was changed and is now unselected: the committed command
        /// reports the note as changed.
        /// </summary>
        public static bool ExecuteChangedNoteUnselection(INote note)
        {
            return Session.Current.ExecuteCommand(new EditNoteCommand(new[] { note }, true, true));
        }

        private EditNoteCommand(INote[] notes, bool newUndoStep, bool doneWithChangedNote)
        {
            Argument.IsNotNull("notes", notes);
            this.notes = notes;
            this.newUndoStep = newUndoStep;
            this.doneWithChangedNote = doneWithChangedNote;
        }

        /// <summary>
        /// True when the command ends the edit of changed notes.
        /// </summary>
        public bool DoneWithChangedNote
        {
            get { return doneWithChangedNote; }
        }

        /// <summary>
        /// The notes the command edits.
        /// </summary>
        public ICollection<INote> ChangedNotes
        {
            get { return notes; }
        }

        public string Name
        {
            get { return "Edit Note"; }
        }

        public void Prepare() { }

        /// <summary>
        /// Lays out each live note, so its text, size and outline stand as they are before the edit
        /// changes them; the edit then follows in the same step.
        /// </summary>
        public void Apply()
        {
            foreach (INote note in notes)
            {
                if (note == null || note.IsDeleted)
                    continue;
                note.NoteText.UpdateLayout();
            }
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// An edit merges with the edit before it when both edit the same notes and this one does
        /// not start a new step.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            return !newUndoStep && !doneWithChangedNote &&
                   previousCommand is EditNoteCommand previous &&
                   !previous.doneWithChangedNote &&
                   previous.notes.Length == notes.Length &&
                   previous.notes.All(n => notes.Contains(n));
        }
    }
}
