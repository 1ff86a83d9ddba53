/*
 * Builds new notes for Note.Create. The master overload checks its arguments, then in one write
 * call makes a free-frame note under the unwrapped parent, fills and sizes its text, lays it out
 * and places it. The occurrence overload maps its parent and font size to the master and returns
 * the occurrence of the result.
 */
namespace OblaLio.Api.V11;

using OblaLio.Annotations;
using OblaLio.Api.V11.Extensibility;
using PointUV = OblaLio.Api.V11.Geometry.PointUV;

internal class NoteStatic : RemoteStatic
{
    public Note Create(IAnnotationParentMaster parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text)
    {
        Argument.ObjectIsNotNull(nameof (parent), parent);
        Argument.LengthIsPositive(nameof (fontSize), fontSize);
        Argument.StringIsNotEmpty(nameof (text), text);
        return RemoteObject.Result<Note>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (GetValue<Note>)(() =>
        {
          IEvaluation evaluation = DocObject.Unwrap(nameof (parent), (DocObject)parent);
          IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(evaluation, 0.0, 0.0);
          OblaLio.Annotations.INote note = OblaLio.Annotations.Note.Create(evaluation, annotationFrame);
          ((OblaLio.Annotations.IAnnotation)note).CosmeticSpace = CosmeticSpaceType.DrawingSpace;
          OblaLio.Annotations.IText noteText = note.NoteText;
          // Insertion starts at 1, matching the one-position offset that Note's text edits add to
          // caller indexes.
          noteText.InsertText(1, text);
          // The font size is applied through a whole-text selection, which is cleared before
          // layout.
          noteText.SelectAll();
          OblaLio.Annotations.FontProperties fontProperties = new OblaLio.Annotations.FontProperties()
          {
            FontSize = new double?(fontSize)
          };
          noteText.ChangeSelectionFontProperties((IFontProperties)fontProperties);
          noteText.ClearSelection();
          noteText.UpdateLayout();
          Note result = Note.Wrap(note);
          // Placement runs after layout and wrapping, through SetLocation, which fails when no
          // parent plane is found.
          result.SetLocation(anchorLocation, anchorPoint);
          return result;
        }));
    }

    public INote Create(IAnnotationParent parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text)
    {
        Argument.ObjectIsNotNull(nameof (parent), parent);
        return (INote) this.Create(parent.Master, anchorLocation, anchorPoint, parent.TransformToMaster * fontSize, text).GetOccurrence((IDocObject) parent);
    }
}
