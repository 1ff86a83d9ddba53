/*
 * Exposes a drafting note to API callers by wrapping an internal note object and forwarding most
 * members to it. Reads and writes run as lambdas through RemoteObject.Result and
 * RemoteObject.Execute with read or write access, and all of them except Outline allow any thread.
 * Range edits clamp an API range to the text, shift it by one into the text object's positions,
 * then select it, change it and clear the selection, all inside an EditNoteText scope that opens
 * the note for editing and refreshes its layout on exit. Placement maps a TextPoint onto the
 * note's frame box and projects it onto the parent plane. Creation goes through a NoteStatic that
 * is made on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using IDocObject = OblaLio.Api.V9.IDocObject;
using IFrame = OblaLio.Geometry.IFrame;
using IHasSurface = OblaLio.Geometry.IHasSurface;
using IPlane = OblaLio.Geometry.IPlane;
using IOblaLioAnnotation = OblaLio.Annotations.IAnnotation;
using IOblaLioNote = OblaLio.Annotations.INote;
using ITrimmedCurve = OblaLio.Api.V9.Geometry.ITrimmedCurve;
using Frame = OblaLio.Geometry.Frame;
using Matrix = OblaLio.Geometry.Matrix;
using Point3D = OblaLio.Geometry.Point3D;
using PointUV = OblaLio.Api.V9.Geometry.PointUV;
using TrimmedCurve = OblaLio.Api.V9.Geometry.TrimmedCurve;
using Vector = OblaLio.Geometry.Vector;

#pragma warning disable 1591

namespace OblaLio.Api.V9
{
    public class Note : DocObject, INote
    {
        /// <summary>
        /// Cached NoteStatic instance; it stays null until the Static property first reads it.
        /// </summary>
        static NoteStatic factory;
        internal Note(IOblaLioNote subject) : base(subject) { }
        /// <summary>
        /// The wrapped internal note, obtained through Unwrap with "this" as the argument name for
        /// any error it reports.
        /// </summary>
        IOblaLioNote Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// The cast expects DocObject.Wrap to produce a Note for note subjects, which the Creator
        /// class below supplies.
        /// </summary>
        internal static new Note Wrap(IOblaLioNote subject) { return (Note)DocObject.Wrap((IEvaluation)subject); }
        /// <summary>
        /// The collection overloads map each element through the single-item Wrap or Unwrap and
        /// return the results as arrays.
        /// </summary>
        internal static ICollection<Note> Wrap(ICollection<IOblaLioNote> subjects) { return CollectionHelper.ToArray(subjects, subject => Wrap(subject)); }
        internal static IList<Note> Wrap(IList<IOblaLioNote> subjects) { return CollectionHelper.ToArray(subjects, subject => Wrap(subject)); }
        internal static IOblaLioNote Unwrap(string argName, Note wrapper) { return (IOblaLioNote)DocObject.Unwrap(argName, wrapper); }
        internal static ICollection<IOblaLioNote> Unwrap(string argName, ICollection<Note> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
        internal static IList<IOblaLioNote> Unwrap(string argName, IList<Note> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

        public Moniker<Note> Moniker { get { return Moniker<Note>.GetMoniker(Subject); } }
        Moniker<INote> INote.Moniker { get { return Moniker<INote>.GetMoniker(Subject); } }

        /// <summary>
        /// This wrapper is itself the master, so Master returns it and Original has nothing to
        /// point back to.
        /// </summary>
        Note INote.Master { get { return this; } }
        INote INote.Original { get { return null; } }

        /// <summary>
        /// The occurrence lookups delegate to DocObject and cast the result to INote.
        /// </summary>
        public INote GetOccurrence(IList<Instance> instancePath) { return (INote)base.GetOccurrence(instancePath); }
        public INote GetOccurrence(Instance instance) { return (INote)base.GetOccurrence(instance); }
        public INote GetOccurrence(IDocObject companionOcc) { return (INote)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// Creates the NoteStatic through SingleCall.Create on first use and reuses it afterwards.
        /// </summary>
        static NoteStatic Static { get { return factory ?? (factory = SingleCall.Create<NoteStatic>()); } }

        /// <summary>
        /// The master overload places the note directly in the parent. The IAnnotationParent
        /// overload goes through the parent's master and returns the matching occurrence.
        /// </summary>
        public static Note Create(IAnnotationParentMaster parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text) { return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text); }
        public static INote Create(IAnnotationParent parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text) { return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text); }

        /// <summary>
        /// Registered as an extension for the internal note interface, this creator builds a Note
        /// wrapper for each note subject it is given.
        /// </summary>
        [Extension(typeof(IOblaLioNote))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject> { public override IDocObject CreateWrapper(IEvaluation subject) { return new Note((IOblaLioNote)subject); } }

        public IAnnotationParentMaster Parent { get { return (IAnnotationParentMaster)base.Parent; } }
        IAnnotationParent INote.Parent { get { return Parent; } }

        public AnnotationSpace AnnotationSpace
        {
            // Converts the internal cosmetic space to the API's AnnotationSpace on read, and back
            // on write.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); }); }
        }

        /// <summary>
        /// Returns the plain string of the whole note, without any run formatting.
        /// </summary>
        public string Text { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.NoteText.GetString()); } }

        public IList<TextRun> TextRuns 
        { 
            get
            { 
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
                var result = new List<TextRun>();
                // The flag is true for the first regular run and again after each permanent line
                // break. A run that follows a non-permanent break is therefore not marked as a
                // paragraph start.
                bool isStartOfParagraph = true;
                foreach (var textRun in Subject.NoteText.WalkTextRuns<ITextRun>(null))
                {
                    // Line breaks produce no TextRun of their own; they only set the flag for the
                    // next regular run.
                    var lineBreak = textRun as ILineBreakTextRun;
                    if (lineBreak != null)
                    {
                        if (lineBreak.Permanent)
                            isStartOfParagraph = true;
                        continue;
                    }
                    var regular = textRun as IRegularTextRun;
                    if (regular != null)
                    {
                        var properties = regular.Properties;
                        result.Add(new TextRun
                        {
                            IsStartOfParagraph = isStartOfParagraph,
                            Text = regular.Text,
                            FontName = properties.FontName,
                            FontSize = properties.FontSize,
                            Bold = properties.Bold,
                            Italic = properties.Italic,
                            Underline = properties.Underline,
                            Strikethrough = properties.Strikethrough,
                        });
                        // Later runs in the same paragraph count as continuations until the next
                        // permanent break.
                        isStartOfParagraph = false;
                    }
                }
                // Returns an array copy, so changing the returned list does not alter the note.
                return result.ToArray();
                });
            } 
        }

        public TextAlignment Alignment
        {
            // Reads only the alignment of the paragraph that holds the first regular run, so other
            // paragraphs may differ from the value returned.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TextAlignmentHelper.ToExternal(Subject.NoteText.GetNextRegularTextRun(null).Parent.Properties.TextAlign)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                using (new EditNoteText(note))
                {
                    // A single ParagraphProperties object that carries only the alignment is
                    // reused for every paragraph.
                    var properties = new ParagraphProperties { TextAlign = TextAlignmentHelper.ToInternal(value) };
                    var text = note.NoteText;
                    var textRun = text.GetNextRegularTextRun(null);
                    // Walks every regular run, so a paragraph that holds several runs has its
                    // properties set once per run.
                    while (textRun != null)
                    {
                        textRun.Parent.Properties.SetParagraphProperties(properties);
                        textRun = text.GetNextRegularTextRun(textRun);
                    }
                }
            }); }
        }

        public PointUV GetLocation(TextPoint textPoint) { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
            var note = Subject;
            // Computes the 3D point of the requested spot on the note's box, projects it onto the
            // parent plane and returns its UV parameters.
            var point = GetPoint(textPoint);
            IPlane plane;
            // A note without a parent plane has no UV space to report in, so the call fails.
            if (!DimensionHelper.TryGetParentPlane(note, out plane))
                throw Error.OperationFailed;
            return PointUV.Wrap(plane.ProjectPoint(point).Param);
        }); }

        public void SetLocation(PointUV anchorLocation, TextPoint anchorPoint) { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
            var note = Subject;
            IPlane plane;
            if (!DimensionHelper.TryGetParentPlane(note, out plane))
                throw Error.OperationFailed;
            // The old point is measured from the current frame before the anchor changes, so the
            // translation carries that spot of the box onto the new location.
            var oldPoint = GetPoint(anchorPoint);
            var newPoint = plane.Evaluate(PointUV.Unwrap("anchorLocation", anchorLocation)).Point;
            // Skips rebuilding the frame when the spot already lies at the target.
            if (oldPoint != newPoint)
                note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(newPoint - oldPoint));
            // The anchor is stored after the move, so it plays no part in computing the
            // translation.
            note.AnchorPosition = TextPointHelper.ToNoteAnchor(anchorPoint);
        }); }

        /// <summary>
        /// Maps a TextPoint to a 3D point on the note's box, measured from the frame origin, which
        /// is the top-left corner. X runs along DirX by fractions of Width, and y runs down DirY by
        /// fractions of Height. Example: with Width 10 and Height 4, Center gives origin + 5·DirX −
        /// 2·DirY, and BottomRightCorner gives origin + 10·DirX − 4·DirY.
        /// </summary>
        private Point3D GetPoint(TextPoint textPoint)
        {
            double xScale, yScale;
            switch (textPoint)
            {
                // Any value outside the nine listed cases fails the operation.
                default:
                    throw Error.OperationFailed;
                case TextPoint.LeftSide:
                    xScale = +0; yScale = -0.5;
                    break;
                case TextPoint.TopSide:
                    xScale = +0.5; yScale = +0;
                    break;
                case TextPoint.RightSide:
                    xScale = +1; yScale = -0.5;
                    break;
                case TextPoint.BottomSide:
                    xScale = +0.5; yScale = -1;
                    break;
                case TextPoint.TopLeftCorner:
                    xScale = +0; yScale = +0;
                    break;
                case TextPoint.TopRightCorner:
                    xScale = +1; yScale = +0;
                    break;
                case TextPoint.BottomLeftCorner:
                    xScale = +0; yScale = -1;
                    break;
                case TextPoint.BottomRightCorner:
                    xScale = +1; yScale = -1;
                    break;
                case TextPoint.Center:
                    xScale = +0.5; yScale = -0.5;
                    break;
            }
            var note = Subject;
            var frame = note.Frame;
            return frame.Origin + xScale * note.Width * frame.DirX + yScale * note.Height * frame.DirY;
        }

        public TextPoint AnchorPoint
        {
            // Converts between the API TextPoint and the internal anchor kind. The setter changes
            // only the stored anchor, without the frame translation that SetLocation performs.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TextPointHelper.ToExternal(Subject.AnchorPosition)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.AnchorPosition = TextPointHelper.ToNoteAnchor(value); }); }
        }

        public double Width
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Width); }
            set
            {
                // The value is checked on the caller's side before the remote write, so a rejected
                // value throws before the note is touched.
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Width = value; });
            }
        }

        public double Height
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Height); }
            set
            {
                // Validated before the write, as with Width.
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Height = value; });
            }
        }

        public TextFit TextFit
        {
            // Fit-mode changes go through EditNoteText, so the layout is refreshed afterwards.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TextFitHelper.ToExternal(Subject.NoteText.TextToFit)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                using (new EditNoteText(note))
                {
                    note.NoteText.TextToFit = TextFitHelper.ToInternal(value);
                }
            }); }
        }

        public double Angle
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                IFrame frame;
                // A note without a parent frame reports an angle of 0.
                if (!DimensionHelper.TryGetParentFrame(note, out frame))
                    return 0;
                var dirX = note.Frame.DirX;
                // Gives the angle in radians of the note's X axis within the parent's XY plane, in
                // the range −π to π. Example: an X axis equal to the parent's DirY gives atan2(1,
                // 0) = π/2.
                return Math.Atan2(Vector.Dot(dirX, frame.DirY), Vector.Dot(dirX, frame.DirX));
            }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                IFrame parent;
                // Without a parent frame the setter does nothing, which matches the getter's 0.
                if (!DimensionHelper.TryGetParentFrame(note, out parent))
                    return;
                var frame = note.Frame;
                // Both axes are rebuilt from the parent's axes rotated about its Z axis. The new
                // angle is absolute, not added to the current one, and the origin is kept.
                var dirX = parent.DirZ.RotateVector(parent.DirX.UnitVector, value).Direction;
                var dirY = parent.DirZ.RotateVector(parent.DirY.UnitVector, value).Direction;
                Subject.Frame = new Frame(frame.Origin, dirX, dirY);
            }); }
        }

        public void DeleteText(int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var text = note.NoteText;
                // Clamps the range to the current text. An empty range does nothing and skips the
                // edit scope.
                ClampTextRange(text, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // ++index is evaluated before index + length, so both ends are shifted by one
                    // into the text object's positions. Example: index 2 and length 3 select 3 to
                    // 6.
                    text.SetSelection(++index, index + length);
                    text.DeleteSelected();
                    text.ClearSelection();
                }
            });
        }

        public void InsertText(int index, string text)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                using (new EditNoteText(note))
                {
                    // No clamping happens here; the index is passed to the text object shifted by
                    // one.
                    note.NoteText.InsertText(++index, text);
                }
            });
        }

        public void ReplaceText(int index, int length, string text)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                // Returns early only when there is nothing to delete and nothing to insert. With
                // length 0 and some text, the text is only inserted.
                if (length == 0 && string.IsNullOrEmpty(text))
                    return;
                using (new EditNoteText(note))
                {
                    // Inserts first, then deletes the original range, which now lies after the
                    // inserted characters. Example: index 1, length 2 and text "XY" insert at 2,
                    // then select 4 to 6.
                    noteText.InsertText(++index, text);
                    if (length > 0)
                    {
                        noteText.SetSelection(index + text.Length, index + length + text.Length);
                        noteText.DeleteSelected();
                        noteText.ClearSelection();
                    }
                }
            });
        }

        /// <summary>
        /// Applies to the whole text: 0 plus int.MaxValue does not overflow, and ClampTextRange
        /// cuts the range to the text length.
        /// </summary>
        public void SetBold(bool bold)
        {
            SetBold(bold, 0, int.MaxValue);
        }

        public void SetBold(bool bold, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Uses the same one-place selection shift as DeleteText. The FontProperties
                    // passed on sets only Bold.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { Bold = bold };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        public void SetItalic(bool italic)
        {
            // Whole-text form, like SetBold.
            SetItalic(italic, 0, int.MaxValue);
        }

        public void SetItalic(bool italic, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Same pattern as SetBold, with only Italic set.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { Italic = italic };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        public void SetUnderline(bool underline)
        {
            SetUnderline(underline, 0, int.MaxValue);
        }

        public void SetUnderline(bool underline, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Same pattern as SetBold, with only Underline set.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { Underline = underline };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        public void SetStrikethrough(bool strikethrough)
        {
            SetStrikethrough(strikethrough, 0, int.MaxValue);
        }

        public void SetStrikethrough(bool strikethrough, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Same pattern as SetBold, with only Strikethrough set.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { Strikethrough = strikethrough };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        public void SetFontName(string fontName)
        {
            SetFontName(fontName, 0, int.MaxValue);
        }

        public void SetFontName(string fontName, int index, int length)
        {
            // The name is checked before the remote call, so an empty name throws before anything
            // is selected.
            Argument.StringIsNotEmpty("fontName", fontName);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Same pattern as SetBold, with only FontName set.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { FontName = fontName };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        public void SetFontSize(double fontSize)
        {
            SetFontSize(fontSize, 0, int.MaxValue);
        }

        public void SetFontSize(double fontSize, int index, int length)
        {
            // The size is checked before the remote call, as with the font name.
            Argument.LengthIsPositive("fontSize", fontSize);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                var note = Subject;
                var noteText = note.NoteText;
                ClampTextRange(noteText, ref index, ref length);
                if (length == 0)
                    return;
                using (new EditNoteText(note))
                {
                    // Same pattern as SetBold, with only FontSize set.
                    noteText.SetSelection(++index, index + length);
                    var fontProperties = new FontProperties { FontSize = fontSize };
                    noteText.ChangeSelectionFontProperties(fontProperties);
                    noteText.ClearSelection();
                }
            });
        }

        /// <summary>
        /// Turns an API range into one that lies inside the current text. The start is raised to 0
        /// and the end is lowered to the text length; if the end then falls before the start, both
        /// collapse to one point and the length becomes 0. Examples with a text length of 5: index
        /// 3 and length 10 give 3 and 2; index 7 and length 2 give 5 and 0; index −2 and length 4
        /// give 0 and 2, so the part before 0 is dropped rather than shifted.
        /// </summary>
        private static void ClampTextRange(IText noteText, ref int index, ref int length)
        {
            int start = Math.Max(index, 0);
            int end = Math.Min(index + length, noteText.GetString().Length);
            if (end < start)
                end = start = Math.Min(start, noteText.GetString().Length);
            index = start;
            length = end - start;
        }

        public ICollection<ITrimmedCurve> Outline
        {
            // Unlike the other members, this one runs on the main thread.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => { 
                var handler = new NoteOutlineHandler();
                // The handler collects the outline curves as the note is rendered. The handler is
                // then read as a list of internal trimmed curves and wrapped.
                RenderTextHelper.GetNoteOutline(Subject, handler);
                return TrimmedCurve.Wrap((IList<OblaLio.Geometry.ITrimmedCurve>)handler);
            }); }
        }

        public Layer Layer
        {
            // Layer and colour access delegate to LayerHelper and ColorHelper, passing the wrapped
            // note.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { LayerHelper.SetLayer(Subject, value); }); }
        }

        public bool? DefaultVisibility { get { return null; } }

        public System.Drawing.Color? GetColor(IAppearanceContext context) { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ColorHelper.GetColor(Subject, context)); }
        public void SetColor(IAppearanceContext context, System.Drawing.Color? color) { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { ColorHelper.SetColor(Subject, context, color); }); }
    }
}
