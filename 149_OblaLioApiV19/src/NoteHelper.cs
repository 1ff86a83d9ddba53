/*
 * Creates, edits, lists and copies annotation notes for the API layer. NoteEditor and its static
 * Apply run any text change inside an edit-note command and refresh the note's text layout
 * afterwards. NoteStatic builds a note under remote write access on a master, or turns an
 * occurrence request into a master one and maps the result back. NoteHelper gathers the notes that
 * sit directly under a subject or belong to its dimensions, and copies a note under its own
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using Plane = OblaLio.Api.V19.Geometry.Plane;
using Point = OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Text editor bound to one note: the base editor receives the note's own text object, and
    /// edits are committed through Apply.
    /// </summary>
    internal class NoteEditor : TextEditor
    {
        readonly OblaLio.Annotations.INote note;

        public NoteEditor(OblaLio.Annotations.INote note) : base(note.NoteText)
        {
            this.note = note;
        }

        protected override void Apply(Task task)
        {
            Apply(this.note, task);
        }

        /// <summary>
        /// Order matters here. The edit-note command is executed on the note before the task runs,
        /// and UpdateLayout comes last so the layout reflects whatever the task changed.
        /// </summary>
        public static void Apply(OblaLio.Annotations.INote note, Task task)
        {
            EditNoteCommand.Execute(new[] { note });
            task.Invoke();
            note.NoteText.UpdateLayout();
        }

        /// <summary>
        /// Wraps the action in a Task that is handed the note's text, so callers get the same
        /// command, task, layout sequence as Apply.
        /// </summary>
        public static void Edit(OblaLio.Annotations.INote note, Action<OblaLio.Annotations.IText> action)
        {
            Apply(note, new Task(() => action(note.NoteText)));
        }

        public OblaLio.Annotations.INote Note
        {
            get { return this.note; }
        }
    }

    internal class NoteStatic : RemoteStatic
    {
        /// <summary>
        /// Arguments are checked before the remote write block, so a null parent, a non-positive
        /// size or empty text fails without requesting write access.
        /// </summary>
        public Note Create(IAnnotationParentMaster parent, PointUV anchorLocation,
            LocationPoint anchorPoint, double fontSize, string text)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.LengthIsPositive("fontSize", fontSize);
            Argument.StringIsNotEmpty("text", text);
            return RemoteObject.Result<Note>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var subject = DocObject.Unwrap("parent", (DocObject)parent);
                // The frame starts at 0,0; its real position is set by SetLocation only after the
                // text has been inserted and laid out.
                var frame = AnnotationFrameFactory.CreateFreeFrame(subject, 0, 0);
                var noteRaw = OblaLio.Annotations.Note.Create(subject, frame);
                noteRaw.CosmeticSpace = CosmeticSpaceType.Front;

                var notext = noteRaw.NoteText;
                notext.InsertText(1, text);
                // The font size is applied by selecting all text, changing the selection's font
                // and then clearing the selection, so the whole inserted string gets fontSize.
                notext.SelectAll();
                var fontProperties = new FontProperties { FontSize = fontSize };
                notext.ChangeSelectionFontProperties(fontProperties);
                notext.ClearSelection();
                notext.UpdateLayout();

                var result = OblaLio.Api.V19.Note.Wrap(noteRaw);
                result.SetLocation(anchorLocation, anchorPoint);
                return result;
            });
        }

        /// <summary>
        /// Occurrence overload: the font size is passed through parent.TransformToMaster so the
        /// note is created on the master, and the new master note is mapped back to its occurrence
        /// under the given parent.
        /// </summary>
        public INote Create(IAnnotationParent parent, PointUV anchorLocation, LocationPoint anchorPoint,
            double fontSize, string text)
        {
            // Checked here because parent.Master and parent.TransformToMaster are read before the
            // master overload's own checks run.
            Argument.ObjectIsNotNull("parent", parent);
            return Create(parent.Master, anchorLocation, anchorPoint, parent.TransformToMaster * fontSize, text).GetOccurrence(parent);
        }
    }

    internal static class NoteHelper
    {
        /// <summary>
        /// Direct note children are kept only if they are also Annotation objects. Notes owned by
        /// each dimension presentation are appended after them, and duplicates are not removed.
        /// </summary>
        public static ICollection<OblaLio.Annotations.INote> GetNotes(IEvaluation subject)
        {
            var notes = new List<OblaLio.Annotations.INote>(subject.GetChildren<OblaLio.Annotations.INote>().Where(n => n is OblaLio.Annotations.Annotation));
            foreach (var dimension in subject.GetChildren<IDimensionPresentation>())
                notes.AddRange(dimension.Notes);
            return notes;
        }

        /// <summary>
        /// Appends a wrapper for every note held by the subject's dimension presentations to the
        /// given list and returns that same list; AddAssertUnique asserts that no wrapper is added
        /// twice.
        /// </summary>
        public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
        {
            foreach (var dimension in wrapper.Subject.GetChildren<IDimensionPresentation>())
            {
                foreach (var note in dimension.Notes)
                {
                    children.AddAssertUnique(NoteGeneral.Wrap(note));
                }
            }
            return children;
        }

        /// <summary>
        /// Copies the note under its current parent and returns the first copy as an INote. It
        /// returns null if nothing was copied or the copy is not an INote, and any exception from
        /// the copy is replaced by an InvalidOperationException.
        /// </summary>
        public static OblaLio.Annotations.INote Copy(OblaLio.Annotations.INote note)
        {
            try
            {
                return AnnotationHelper.CopyAnnotations(ListHelper.List<IEvaluation>(note), note.Parent).FirstOrDefault() as OblaLio.Annotations.INote;
            }
            catch (Exception)
            {
                throw new InvalidOperationException("An error occurred while copying the barcode.");
            }
        }
    }
}
