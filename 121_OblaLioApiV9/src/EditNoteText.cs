/*
 * Brackets an edit of a note's text: the constructor runs the edit-note command on the note, and
 * Dispose updates the text layout, so callers make their changes inside a using block.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using IOblaLioNote = OblaLio.Annotations.INote;

namespace OblaLio.Api.V9
{
    internal class EditNoteText : IDisposable
    {
        private readonly IOblaLioNote note;
        public EditNoteText(IOblaLioNote note)
        {
            this.note = note;
            EditNoteCommand.Execute(new IOblaLioNote[] { note });
        }

        public void Dispose()
        {
            note.NoteText.UpdateLayout();
        }
    }
}
