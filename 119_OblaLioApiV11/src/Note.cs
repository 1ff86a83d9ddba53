namespace OblaLio.Api.V11;

using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Api.V11.Extensibility;
using OblaLio.Api.V11.Scene;
using OblaLio.Collections;
using OblaLio.CommandHelpers;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using ITrimmedCurve = OblaLio.Api.V11.Geometry.ITrimmedCurve;
using PointUV = OblaLio.Api.V11.Geometry.PointUV;
using TrimmedCurve = OblaLio.Api.V11.Geometry.TrimmedCurve;

/// <summary>
/// Represents a block of freestanding text.
/// </summary>
public class Note : DocObject, INote
{
    private static NoteStatic factory;

    /// <summary>
    /// Every member reaches the underlying annotation through this; the argument name "this" is
    /// what an unwrap failure reports.
    /// </summary>
    OblaLio.Annotations.INote Subject => Note.Unwrap("this", this);

    internal static new Note Wrap(OblaLio.Annotations.INote subject) => (Note)DocObject.Wrap(subject);

    /// <summary>
    /// The collection overloads convert element by element into a new array, so the result is a
    /// snapshot that later changes to the source do not affect.
    /// </summary>
    internal new static System.Collections.Generic.ICollection<Note> Wrap(System.Collections.Generic.ICollection<OblaLio.Annotations.INote> subjects) => 
        subjects.ToArray<OblaLio.Annotations.INote, Note>(new System.Converter<OblaLio.Annotations.INote, Note>(Wrap));
    internal new static System.Collections.Generic.IList<Note> Wrap(System.Collections.Generic.IList<OblaLio.Annotations.INote> subjects) => 
        subjects.ToArray<OblaLio.Annotations.INote, Note>(new System.Converter<OblaLio.Annotations.INote, Note>(Wrap));
    internal new static OblaLio.Annotations.INote Unwrap(string argName, Note wrapper) => 
        (OblaLio.Annotations.INote)DocObject.Unwrap(argName, (DocObject)wrapper);
    internal new static System.Collections.Generic.ICollection<OblaLio.Annotations.INote> Unwrap(string argName, System.Collections.Generic.ICollection<Note> wrappers) => 
        wrappers.ToArray<Note, OblaLio.Annotations.INote>(wrapper => Note.Unwrap(argName, wrapper));
    internal new static System.Collections.Generic.IList<OblaLio.Annotations.INote> Unwrap(string argName, System.Collections.Generic.IList<Note> wrappers) => 
        wrappers.ToArray<Note, OblaLio.Annotations.INote>(wrapper => Note.Unwrap(argName, wrapper));
    /// <inheritdoc/>
    public new Moniker<Note> Moniker => Moniker<Note>.GetMoniker(this.Subject);
    Moniker<INote> INote.Moniker => Moniker<INote>.GetMoniker(this.Subject);
    /// <summary>
    /// A Note is always its own master; occurrences inside instances are reached through
    /// GetOccurrence.
    /// </summary>
    Note INote.Master => this;
    INote INote.Original => null;

    /// <inheritdoc/>
    public new INote GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) => (INote)base.GetOccurrence(instancePath);
    /// <inheritdoc/>
    public new INote GetOccurrence(Instance instance) => (INote)base.GetOccurrence(instance);
    /// <inheritdoc/>
    public new INote GetOccurrence(IDocObject companionOcc) => (INote)base.GetOccurrence(companionOcc);

    /// <summary>
    /// Registers this creator for the internal note type so that DocObject.Wrap can build a Note
    /// for it; Wrap's cast relies on that.
    /// </summary>
    [Extension(typeof(OblaLio.Annotations.INote))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
        public override IDocObject CreateWrapper(IEvaluation subject) => new Note((OblaLio.Annotations.INote)subject);
    }

    internal Note(OblaLio.Annotations.INote subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Lazily created on first use and then reused; there is no locking, so two threads racing here
    /// may each create one.
    /// </summary>
    private static NoteStatic Static => factory ?? (factory = SingleCall.Create<NoteStatic>());

    /// <summary>
    /// Creates and places a note in the specified <paramref name="parent"/>.
    /// </summary>
    /// <param name="parent">Either a document, part, component, drawing sheet, or drawing view.</param>
    /// <param name="anchorLocation">The location of the note on the <paramref name="parent"/>'s plane.</param>
    /// <param name="anchorPoint">The location of the note anchor on the note.</param>
    /// <param name="fontSize">The size of the text.</param>
    /// <param name="text">The text of the note.</param>
    public static Note Create(IAnnotationParentMaster parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text) => Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);

    /// <inheritdoc cref="Create(OblaLio.Api.V11.IAnnotationParentMaster,OblaLio.Api.V11.Geometry.PointUV,OblaLio.Api.V11.TextPoint,double,System.String)">
    ///   <param name="parent">Either a document, part, component, drawing sheet or drawing view.</param>
    /// </inheritdoc>
    public static INote Create(IAnnotationParent parent, PointUV anchorLocation, TextPoint anchorPoint, double fontSize, string text) => Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);

    /// <summary>
    /// Gets the callouts contained in the note.
    /// </summary>
    public IList<Callout> Callouts
    {
        get
        {
            return RemoteObject.Result<Callout[]>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, (GetValue<Callout[]>)(() =>
            {
                List<Callout> calloutList = new List<Callout>();
                // Only a permanent line break starts a new line again. A callout clears the flag,
                // so only the first callout after such a break is marked as starting the line.
                bool startOfLine = true;
                foreach (OblaLio.Annotations.ITextParagraph paragraph in Subject.NoteText.Paragraphs)
                {
                    foreach (OblaLio.Annotations.ITextRun textRun in paragraph.Runs)
                    {
                        switch (textRun)
                        {
                            // Line breaks are never returned as callouts; they only reset the
                            // start-of-line state.
                            case ILineBreakTextRun breakTextRun:
                                if (breakTextRun.Permanent)
                                {
                                    startOfLine = true;
                                    continue;
                                }
                                continue;
                            // Runs that GetCallout does not recognise are skipped and leave the
                            // start-of-line state unchanged.
                            case IRegularTextRun regularTextRun:
                                Callout calloutIfPresent = GetCallout(regularTextRun, startOfLine);
                                if (calloutIfPresent != null)
                                {
                                    calloutList.Add(calloutIfPresent);
                                    startOfLine = false;
                                    continue;
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                return calloutList.ToArray();
            }));
        }
    }

    /// <summary>
    /// Plain runs become text callouts. Reference runs are matched in order: pattern count,
    /// dimension, datum symbol, geometric tolerance. Any other reference gives null, and the caller
    /// drops it.
    /// </summary>
    private Callout GetCallout(IRegularTextRun textRun, bool startOfLine)
    {
        IReferenceTextRun referenceRun = textRun as IReferenceTextRun;
        if (referenceRun == null)
            return new TextCallout(this, textRun, startOfLine);
        OblaLio.Annotations.ITextReference textReference = referenceRun.TextReference;
        PatternCountTextReference patternReference = textReference as PatternCountTextReference;
        if (patternReference != null)
            return new CountCallout(patternReference, this, textRun, startOfLine);
        IEvaluation reference = textReference.Reference;
        IDimension dimension = reference as IDimension;
        if (dimension != null)
            return new DimensionCallout(dimension, this, textRun, startOfLine);
        IDatumSymbolPresentation datumSymbol = reference as IDatumSymbolPresentation;
        if (datumSymbol != null)
            return new DatumFeatureCallout(datumSymbol, this, textRun, startOfLine);
        IGeometricTolerancePresentation geometricTolerance = reference as IGeometricTolerancePresentation;
        if (geometricTolerance != null)
        {
            // Only geometric tolerance callouts take the document units, for formatting their
            // values.
            OblaLio.Numeric.IUnits units = DocumentUnitHelper.GetUnits(Subject);
            return new GeometricToleranceCallout(geometricTolerance, this, textRun, startOfLine, units);
        }
        return null;
    }

    /// <summary>
    /// Gets the <see cref="IAnnotationParentMaster">parent</see> of the note or null if the parent is not an ancestor.
    /// </summary>
    public new IAnnotationParentMaster Parent => (IAnnotationParentMaster)base.Parent;
    IAnnotationParent INote.Parent => this.Parent;

    /// <summary>
    /// Gets or sets the cosmetic space to be used when rendering the annotation.
    /// </summary>
    public AnnotationSpace AnnotationSpace
    {
        get
        {
            return RemoteObject.Result<AnnotationSpace>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<AnnotationSpace>)(() => AnnotationSpaceHelper.ToExternal(((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace)));
        }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => ((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace = AnnotationSpaceHelper.ToInternal(value)));
        }
    }

    /// <summary>
    /// Gets the index past the end of the note text.
    /// </summary>
    public int EndIndex
    {
        get { return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, (GetValue<int>)(() => this.Subject.NoteText.TextLength)); }
    }

    /// <summary>
    /// Gets the editable text of this note.
    /// </summary>
    /// <remarks>This is the editable text of the note, not including any fixed or callout information.</remarks>
    public string Text
    {
        get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, (GetValue<string>)(() => TextHelper.GetString(this.Subject.NoteText))); }
    }

    /// <summary>
    /// Gets or sets the the horizontal alignment of the note's text.
    /// </summary>
    public TextAlignment Alignment
    {
        get
        {
            // Alignment is read from the paragraph of the first regular run only, because the
            // setter applies the same alignment to every paragraph. A note with no regular run
            // makes this dereference null.
            return RemoteObject.Result<TextAlignment>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<TextAlignment>)(() => TextAlignmentHelper.ToExternal(this.Subject.NoteText.GetNextRegularTextRun((IRegularTextRun)null).Parent.Properties.TextAlign)));
        }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
              OblaLio.Annotations.INote subject = this.Subject;
              // Editing is wrapped so the note is in edit mode and its layout is refreshed once at
              // the end.
              using (new EditNoteText(subject))
              {
                ParagraphProperties paragraphProperties = new ParagraphProperties()
                {
                  TextAlign = new System.Nullable<OblaLio.Annotations.TextAlignType>(TextAlignmentHelper.ToInternal(value))
                };
                OblaLio.Annotations.IText noteText = subject.NoteText;
                // The alignment is set through each run's parent paragraph, so a paragraph with
                // several runs is set more than once, with the same value each time.
                for (IRegularTextRun textRun = noteText.GetNextRegularTextRun((IRegularTextRun)null); textRun != null; textRun = noteText.GetNextRegularTextRun(textRun))
                    textRun.Parent.Properties.SetParagraphProperties((IParagraphProperties)paragraphProperties);
              }
            }));
        }
    }

    /// <summary>
    /// Gets or sets the note's curvature, or null to disable curved text.
    /// </summary>
    public NoteCurvature Curvature
    {
        get
        {
            return RemoteObject.Result<NoteCurvature>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<NoteCurvature>)(() =>
            {
                var subject = this.Subject;
                switch (subject.CircularTextType)
                {
                    case CircularTextType.Clockwise:
                        return new NoteCurvature(CircularSense.Clockwise, subject.CircularTextRadius);
                    case CircularTextType.CounterClockwise:
                        return new NoteCurvature(CircularSense.CounterClockwise, subject.CircularTextRadius);
                    default:
                        return null;
                }
            }));
        }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
              var subject = this.Subject;
              if (value != null)
              {
                // Any sense other than CounterClockwise is stored as Clockwise.
                subject.CircularTextType = value.Sense == CircularSense.CounterClockwise ? CircularTextType.CounterClockwise : CircularTextType.Clockwise;
                subject.CircularTextRadius = value.Radius;
              }
              else
                subject.CircularTextType = CircularTextType.Normal;
            }));
        }
    }

    /// <summary>
    /// Gets the note's location by reference to a text point. 
    /// </summary>
    /// <remarks>This method will fail if the note is embedded in a drawing view.</remarks>
    public PointUV GetLocation(TextPoint textPoint)
    {
        return RemoteObject.Result<PointUV>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<PointUV>)(() =>
        {
            OblaLio.Annotations.Annotation annotation = (OblaLio.Annotations.Annotation)Subject;
            // The anchor point is projected onto the parent plane to give parameter coordinates;
            // without a parent plane this throws.
            if (!DimensionHelper.TryGetParentPlane((IEvaluation)annotation, out IPlane parentPlane))
                throw Error.OperationFailed;
            return PointUV.Wrap(((IHasSurface)parentPlane).ProjectPoint(annotation.GetAnchorPoint(TextPointHelper.ToNoteAnchor(textPoint))).Param);
        }));
    }

    /// <summary>
    /// Sets the note's location by reference to a text point.
    /// </summary>
    public void SetLocation(PointUV anchorLocation, TextPoint anchorPoint)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
        {
            OblaLio.Annotations.INote subject = this.Subject;
            if (!DimensionHelper.TryGetParentPlane((IEvaluation)subject, out IPlane parentPlane))
                throw Error.OperationFailed;
            // The anchor position is set before the move, so that the frame origin is taken at the
            // new anchor.
            subject.AnchorPosition = TextPointHelper.ToNoteAnchor(anchorPoint);
            IFrame frame = subject.Frame;
            Point3D worldPoint = ((IHasSurface)parentPlane).Evaluate(PointUV.Unwrap(nameof(anchorLocation), anchorLocation)).Point;
            // The frame is only translated, so the world offset from the current origin to the
            // target keeps the rotation. Example: origin (1,0,0) and target (4,2,0) give a
            // translation of (3,2,0).
            subject.Frame = (IFrame)new Frame(frame, Matrix.CreateTranslation(worldPoint - ((IHasOrigin)frame).Origin));
        }));
    }

    /// <summary>
    /// Gets or sets the point on the note box that is anchored to the location. This point stays fixed when the note grows or shrinks.
    /// </summary>
    public TextPoint AnchorPoint
    {
        get { return RemoteObject.Result<TextPoint>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<TextPoint>)(() => TextPointHelper.ToExternal(this.Subject.AnchorPosition))); }
        set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.Subject.AnchorPosition = TextPointHelper.ToNoteAnchor(value))); }
    }

    /// <summary>
    /// Gets or sets the note's width.
    /// </summary>
    public double Width
    {
        get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>)(() => Subject.Width)); }
        set
        {
            // Validated on the caller's thread so that a bad value throws before any remote call.
            Argument.LengthIsPositive(nameof (value), value);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => Subject.Width = value));
        }
    }

    /// <summary>
    /// Gets or sets the note's height.
    /// </summary>
    /// <remarks>If the note's text is short there will be empty space below it.</remarks>
    public double Height
    {
        get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>)(() => Subject.Height)); }
        set
        {
            Argument.LengthIsPositive(nameof (value), value);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => Subject.Height = value));
        }
    }

    /// <summary>
    /// Gets or sets how the text will fit to the note box.
    /// </summary>
    public TextFit TextFit
    {
        // Unlike most getters here this read is bound to the main thread.
        get { return RemoteObject.Result<TextFit>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, (GetValue<TextFit>)(() => TextFitHelper.ToExternal(this.Subject.NoteText.TextToFit))); }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
              OblaLio.Annotations.INote subject = this.Subject;
              using (new EditNoteText(subject))
                subject.NoteText.TextToFit = TextFitHelper.ToInternal(value);
            }));
        }
    }

    /// <summary>
    /// Gets or sets the rotation of the note. 
    /// </summary>
    /// <remarks>This sets the angle of the note frame's DirX with respect to the DirX of the parent plane.</remarks>
    public double Angle
    {
        get
        {
            return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>)(() =>
            {
                OblaLio.Annotations.INote subject = this.Subject;
                // With no parent frame the angle reads as 0 and the setter does nothing.
                if (!DimensionHelper.TryGetParentFrame((IEvaluation)subject, out IFrame parentFrame))
                    return 0.0;
                Direction dirX = subject.Frame.DirX;
                // The angle, in radians, is that of the note's X direction in the parent's X/Y
                // axes. Example: dirX lying along the parent Y axis gives atan2(1,0) = π/2.
                return Math.Atan2(Vector.Dot(dirX, parentFrame.DirY), Vector.Dot(dirX, parentFrame.DirX));
            }));
        }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
              var subject = this.Subject;
              if (!DimensionHelper.TryGetParentFrame((IEvaluation)subject, out IFrame parentFrame))
                return;
              IFrame frame = subject.Frame;
              // Both axes are rotated about the parent normal by the same angle, so the new frame
              // stays orthogonal and in the parent plane.
              Direction dirX = parentFrame.DirZ.RotateVector(parentFrame.DirX.UnitVector, value).Direction;
              Direction dirY = parentFrame.DirZ.RotateVector(parentFrame.DirY.UnitVector, value).Direction;
              Subject.Frame = (IFrame)new Frame(frame.Origin, dirX, dirY);
            }));
        }
    }

    /// <summary>
    /// Deletes part of the note text.
    /// </summary>
    /// <remarks>Line breaks, callouts and other embedded objects are excluded from the editable text.</remarks>
    public void DeleteText(int index, int length)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
        {
          var subject = this.Subject;
          var noteText = subject.NoteText;
          // The range is clamped first, so an out-of-range request deletes less rather than
          // throwing, and an empty range causes no edit.
          ClampTextRange(noteText, ref index, ref length);
          if (length == 0)
            return;
          using (new EditNoteText(subject))
          {
            // Public indices start at 0, while the internal text positions used here start at 1.
            // The increment makes that shift; Create likewise inserts at position 1.
            ++index;
            noteText.SetSelection(index, index + length);
            noteText.DeleteSelected();
            noteText.ClearSelection();
          }
        }));
    }

    /// <summary>
    /// Inserts text into the note text at the index.
    /// </summary>
    /// <remarks>
    /// Embedding newline characters is allowed.
    /// </remarks>
    public void InsertText(int index, string text)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
        {
            OblaLio.Annotations.INote subject = this.Subject;
            using (new EditNoteText(subject))
            {
                // No clamping or length check happens here, so an index outside the text is passed
                // on unchanged.
                ++index;
                subject.NoteText.InsertText(index, text);
            }
        }));
    }

    /// <summary>
    /// Replace part of the note text.
    /// </summary>
    /// <remarks>Line breaks, callouts and other embedded objects are excluded from the
    /// editable text.  Embedding newline characters is allowed.</remarks>
    public void ReplaceText(int index, int length, string text)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
        {
          var subject = this.Subject;
          var noteText = subject.NoteText;
          ClampTextRange(noteText, ref index, ref length);
          if (length == 0 && string.IsNullOrEmpty(text))
            return;
          using (new EditNoteText(subject))
          {
            // The new text is inserted before the old range and then the old range, now shifted
            // right by text.Length, is deleted. Example: index 0, length 3 and "ab" insert at 1,
            // then delete 3..6. A null text throws on text.Length after the insert.
            ++index;
            noteText.InsertText(index, text);
            int start = index + text.Length;
            int end = index + length + text.Length;
            if (length > 0)
            {
              noteText.SetSelection(start, end);
              noteText.DeleteSelected();
              noteText.ClearSelection();
            }
          }
        }));
    }

    /// <summary>
    /// Sets the font name for all note text.
    /// </summary>
    public void SetFontName(string fontName)
    {
        // Unlike the ranged overload, this one does not reject an empty font name.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          FontName = fontName
        })));
    }

    /// <summary>
    /// Updates the font name for just part of the note text.
    /// </summary>
    public void SetFontName(string fontName, int index, int length)
    {
        Argument.StringIsNotEmpty(nameof (fontName), fontName);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          FontName = fontName
        }, index, length)));
    }

    /// <summary>
    /// Sets the font size for all note text.
    /// </summary>
    /// <remarks>Callouts are unaffected by this change.</remarks>
    public void SetFontSize(double fontSize)
    {
        // Unlike the ranged overload, this one does not check that the size is positive.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          FontSize = new double?(fontSize)
        })));
    }

    /// <summary>
    /// Updates the font size for just part of note text.
    /// </summary>
    /// <remarks>Callouts are unaffected by this change.</remarks>
    public void SetFontSize(double fontSize, int index, int length)
    {
        Argument.LengthIsPositive(nameof (fontSize), fontSize);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          FontSize = new double?(fontSize)
        }, index, length)));
    }

    /// <summary>
    /// Changes whether all of the note text is bold.
    /// </summary>
    public void SetBold(bool bold)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          Bold = new bool?(bold)
        })));
    }

    /// <summary>
    /// Changes whether just part of the note text is bold.
    /// </summary>
    public void SetBold(bool bold, int index, int length)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          Bold = new bool?(bold)
        }, index, length)));
    }

    /// <summary>
    /// Changes whether all of the note text is italic.
    /// </summary>
    public void SetItalic(bool italic)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          Italic = new bool?(italic)
        })));
    }

    /// <summary>
    /// Changes whether just part of the note text is italic.
    /// </summary>
    public void SetItalic(bool italic, int index, int length)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          Italic = new bool?(italic)
        }, index, length)));
    }

    /// <summary>
    /// Changes whether all of the note text is underlined.
    /// </summary>
    public void SetUnderline(bool underline)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          Underline = new bool?(underline)
        })));
    }

    /// <summary>
    /// Changes whether just part of the note text is underlined.
    /// </summary>
    public void SetUnderline(bool underline, int index, int length)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          Underline = new bool?(underline)
        }, index, length)));
    }

    /// <summary>
    /// Changes whether all of the note text has a strikethrough.
    /// </summary>
    public void SetStrikethrough(bool strikethrough)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => this.SetFontProperties(new FontProperties()
        {
          Strikethrough = new bool?(strikethrough)
        })));
    }

    /// <summary>
    /// Changes whether just part of the note text has a strikethrough.
    /// </summary>
    public void SetStrikethrough(bool strikethrough, int index, int length)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => this.SetFontProperties(new FontProperties()
        {
          Strikethrough = new bool?(strikethrough)
        }, index, length)));
    }

    private void SetFontProperties(FontProperties props)
    {
        OblaLio.Annotations.INote subject = this.Subject;
        using (new EditNoteText(subject))
            subject.NoteText.SetFontProperties((IFontProperties)props);
    }

    private void SetFontProperties(FontProperties props, int index, int length)
    {
        var subject = this.Subject;
        var noteText = subject.NoteText;
        ClampTextRange(noteText, ref index, ref length);
        if (length == 0)
            return;
        using (new EditNoteText(subject))
        {
            ++index;
            noteText.SetSelection(index, index + length);
            noteText.ChangeSelectionFontProperties((IFontProperties)props);
            noteText.ClearSelection();
        }
    }

    /// <summary>
    /// The range is cut to [0, TextLength] and the ends are swapped if they cross. Example:
    /// TextLength 10, index 8, length 5 gives index 8, length 2. A negative length gives a
    /// positive-length range before the index.
    /// </summary>
    private static void ClampTextRange(OblaLio.Annotations.IText noteText, ref int index, ref int length)
    {
        int start = Math.Min(Math.Max(index, 0), noteText.TextLength);
        int end = Math.Min(index + length, noteText.TextLength);
        if (end < start)
            Variables.Swap<int>(ref start, ref end);
        index = start;
        length = end - start;
    }

    /// <summary>
    /// Offsets are summed using the same run lengths as GetTextRunLength until the callout's run is
    /// reached, and then only that span is styled. If the run is not found, nothing changes.
    /// </summary>
    internal void SetFontProperties(FontProperties props, IRegularTextRun calloutTextRun)
    {
        int index = 0;
        foreach (var paragraph in Subject.NoteText.Paragraphs)
        {
            foreach (var run in paragraph.Runs)
            {
                int textRunLength = GetTextRunLength(run);
                // Compared by reference, because the run object itself identifies the callout.
                if ((object)run == (object)calloutTextRun)
                {
                    SetFontProperties(props, index, textRunLength);
                    return;
                }
                index += textRunLength;
            }
        }
    }

    /// <summary>
    /// Line breaks and reference runs each count as one character; any other run is treated as
    /// regular text, so the cast throws for other kinds.
    /// </summary>
    private static int GetTextRunLength(ITextRun textRun) => textRun is ILineBreakTextRun ? 1 : 
        textRun is IReferenceTextRun ? 1 : 
        ((IRegularTextRun)textRun).Text.Length;
    /// <summary>
    /// Gets the simplified outline of the text, and includes all the curves that draw the text.
    /// </summary>
    /// <remarks>This also includes outline of callouts, but not including any lines or circles drawn as graphics for the note.</remarks>
    public ICollection<ITrimmedCurve> Outline
    {
        get
        {
            return RemoteObject.Result<IList<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, (GetValue<IList<ITrimmedCurve>>)(() =>
            {
              // The handler gathers the outline curves while rendering and is then read as the
              // curve list.
              var noteOutlineHandler = new NoteOutlineHandler();
              RenderTextHelper.GetNoteOutline(Subject, (INoteOutlineHandler)noteOutlineHandler);
              return TrimmedCurve.Wrap((IList<OblaLio.Geometry.ITrimmedCurve>)noteOutlineHandler);
            }));
        }
    }

    /// <summary>
    /// Gets or sets the layer containing the object. Setting null will remove the object from the layer.
    /// </summary>
    public Layer Layer
    {
        get
        {
            return RemoteObject.Result<Layer>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Layer>)(() => LayerHelper.GetLayer(this.Subject)));
        }
        set
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task) (() => LayerHelper.SetLayer(Subject, value)));
        }
    }

    /// <summary>
    /// Gets whether the object is visible if the appearance is not overridden. Objects with a null value inherit their visibility from their ancestors.
    /// </summary>
    public bool? DefaultVisibility { get { return null; } }

    /// <summary>
    /// Gets the color of the object with the context applied.
    /// </summary>
    /// <remarks>Providing no context will produce the default color.</remarks>
    public Color? GetColor(IAppearanceContext context)
    {
        return RemoteObject.Result<Color?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Color?>)(() => ColorHelper.GetColor(this.Subject, context)));
    }

    /// <summary>
    /// Sets the color of the object under the context.
    /// </summary>
    /// <remarks>Providing no context, or a null color, will remove any overrides.</remarks>
    public void SetColor(IAppearanceContext context, Color? color)
    {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => ColorHelper.SetColor(this.Subject, context, color)));
    }
}
