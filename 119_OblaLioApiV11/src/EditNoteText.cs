/*
 * Wraps a note text change in a using block: construction runs the edit-note command, and disposal
 * lays out the note's text again.
 */
namespace OblaLio.Api.V11;

using OblaLio.Annotations;
using OblaLio.Commands;
using System;

internal class EditNoteText : IDisposable
{
    readonly OblaLio.Annotations.INote note;

    public EditNoteText(OblaLio.Annotations.INote note)
    {
        this.note = note;
        EditNoteCommand.Execute(new OblaLio.Annotations.INote[] { note });
    }

    public void Dispose() => note.NoteText.UpdateLayout();
}
