/*
 * Creates notes for the Note API. One overload builds a new note in a master parent; the other
 * maps an occurrence parent to its master, creates the note there and returns the matching
 * occurrence.
 */
using OblaLio.Annotations;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    internal class NoteStatic : RemoteStatic
    {
        public Note Create(IAnnotationParentMaster parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text)
        {
            // The arguments are checked before the write begins, so invalid input creates nothing.
            Argument.ObjectIsNotNull("parent", parent);
            Argument.LengthIsPositive("fontSize", fontSize);
            Argument.StringIsNotEmpty("text", text);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var part = DocObject.Unwrap("parent", (DocObject)parent);
                // Starts from a free annotation frame at 0, 0; SetLocation sets the final position
                // at the end.
                var frame = AnnotationFrameFactory.CreateFreeFrame(part, 0, 0);
                var note = OblaLio.Annotations.Note.Create(part, frame);
                note.CosmeticSpace = CosmeticSpaceType.ModelSpace;
                var noteText = note.NoteText;
                noteText.InsertText(1, text);
                // Selecting all lets the font size apply to every character of the new text.
                noteText.SelectAll();
                var fontProperties = new FontProperties { FontSize = fontSize };
                noteText.ChangeSelectionFontProperties(fontProperties);
                noteText.ClearSelection();
                noteText.UpdateLayout();
                var result = Note.Wrap(note);
                // SetLocation runs last, after the layout update, and moves the frame so the
                // chosen anchor lands at anchorLocation.
                result.SetLocation(anchorLocation, anchorPoint);
                return result;
            }); }

        public INote Create(IAnnotationParent parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // The font size is multiplied by the parent's TransformToMaster before the note is
            // created in the master.
            return Create(parent.Master, anchorLocation, anchorPoint, parent.TransformToMaster * fontSize, text).GetOccurrence((IDocObject)parent);
        }
    }
}
