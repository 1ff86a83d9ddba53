using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.Api.V23
{
  using Geometry;

    public class Note : DocObject, INote, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation, IRichText, IHasText, IHasVisibility, IHasLayer, IHasColor, IHasName
    {
        internal Note(OblaLio.Annotations.INote subject)
            : base(subject)
        {
        }
        private new OblaLio.Annotations.INote Subject { get { return Unwrap("this", this); } }
  internal static new Note Wrap(OblaLio.Annotations.INote subject)
  {
    return (Note)DocObject.Wrap(subject);
  }
  internal static new ICollection<Note> Wrap(ICollection<OblaLio.Annotations.INote> subjects)
  {
    return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
  }
  internal static new IList<Note> Wrap(IList<OblaLio.Annotations.INote> subjects)
  {
    return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
  }
  internal static new OblaLio.Annotations.INote Unwrap(string argName, Note wrapper)
  {
    return (OblaLio.Annotations.INote)DocObject.Unwrap(argName, wrapper);
  }
  internal static new ICollection<OblaLio.Annotations.INote> Unwrap(string argName, ICollection<Note> wrappers)
  {
    return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
  }
  internal static new IList<OblaLio.Annotations.INote> Unwrap(string argName, IList<Note> wrappers)
  {
    return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
  }

    public new Moniker<Note> Moniker
    {
      get
      {
        return global::OblaLio.Api.V23.Moniker<Note>.GetMoniker(Subject);
      }
    }
    Moniker<INote> INote.Moniker
    {
      get
      {
        return global::OblaLio.Api.V23.Moniker<INote>.GetMoniker(Subject);
      }
    }

  Note INote.Master
  {
    get { return this; }
  }

  INote INote.Original
  {
    get { return null; }
  }

  public new INote GetOccurrence(IList<Instance> instancePath)
  {
    return (INote)base.GetOccurrence(instancePath);
  }

        public new INote GetOccurrence(Instance instance)
        {
            return (INote)base.GetOccurrence(instance);
        }
        public new INote GetOccurrence(IDocObject companionOcc)
        {
            return (INote)base.GetOccurrence(companionOcc);
        }

    static NoteStatic factory;
    static NoteStatic Static { get { return factory ?? (factory = SingleCall.Create<NoteStatic>()); } }
    [ExtensionAttribute(typeof(OblaLio.Annotations.INote))]
    internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
      {
        return new Note((OblaLio.Annotations.INote)subject);
      }
    }

    public static Note Create(IAnnotationParentMaster parent, PointUV anchorLocation, LocationPoint anchorPoint, double fontSize, string text)
    {
      return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);
    }

        public static INote Create(IAnnotationParent parent, PointUV anchorLocation, LocationPoint anchorPoint, double fontSize, string text)
        {
            return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);
        }
        NoteEditor Editor
    {
      get
      {
        return new NoteEditor(Subject);
      }
    }
    void Edit(Action<OblaLio.Annotations.IText> action)
    {
      NoteEditor.Edit(Subject, action);
    }

    public new IAnnotationParentMaster Parent
    {
      get
      {
        return (IAnnotationParentMaster)base.Parent;
      }
    }
    IAnnotationParent INote.Parent
    {
      get
      {
        return Parent;
      }
    }

    public AnnotationSpace AnnotationSpace
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); });
      }
    }

    double GetCircularTextAngle(OblaLio.Annotations.INote note)
  {
    if (note.NoteText.Properties.CircularTextProperties == null || note.NoteText.Properties.CircularTextProperties.Type == OblaLio.Annotations.CircularTextType.None)
      return 0;
    OblaLio.Geometry.IPlane plane;
    if (!DimensionHelper.TryGetParentPlane(note, out plane))
      return 0;
    OblaLio.Geometry.Direction realAxis;
    double realAngle;
    // The note frame is mapped onto the parent plane frame; the rotation found is only meaningful
    // as an in-plane angle, so its sign is normalised against the note's Z axis before being
    // returned.
    if (OblaLio.Geometry.Matrix.CreateTransformFromFrameToFrame(note.Frame, plane.Frame).TryGetRotation(out realAxis, out realAngle)){
      // A mirrored note has its Z axis opposite to the plane, so the sign rule is inverted: the
      // angle is negated unless the rotation axis opposes the note Z axis.
      if (note.Frame.DirZ.IsOppositeTo(plane.DirZ))
      {
        if (!realAxis.IsOppositeTo(note.Frame.DirZ))
          realAngle = -realAngle;
      }
      else
      {
        if (realAxis.IsOppositeTo(note.Frame.DirZ))
          realAngle = -realAngle;
      }
      // The final negation makes the returned value the rotation from plane to note rather than
      // from note to plane, so that SetCircularTextAngle can subtract it from a target angle.
      return -realAngle;
    }else
      return 0;
  }

    void SetCircularTextAngle(OblaLio.Annotations.INote note, double angle)
  {
    if (note.NoteText.Properties.CircularTextProperties == null || note.NoteText.Properties.CircularTextProperties.Type == OblaLio.Annotations.CircularTextType.None)
      return;

    // The rotation applied is the difference from the current angle, so setting the same angle
    // twice rotates by zero the second time. For example, going from 0.5 to 1.2 radians rotates by
    // 0.7.
    double oldAngle = GetCircularTextAngle(note);
    double rotateAngle = angle - oldAngle;

    OblaLio.Geometry.IPlane plane;
    // The result of the lookup is not checked here; GetCircularTextAngle above has already
    // returned 0 when no parent plane exists.
    DimensionHelper.TryGetParentPlane(note, out plane);
    // The circle centre is stored relative to the note frame, so it is mapped to world coordinates
    // before the rotation is applied about it.
    OblaLio.Geometry.Point3D center = OblaLio.Geometry.Matrix.CreateTransformFromFrameToFrame(OblaLio.Geometry.Frame.World, note.Frame) * note.NoteText.Properties.CircularTextProperties.Center;
    OblaLio.Annotations.AnnotationHelper.RotateAnnotation(note, rotateAngle, false, center, false);
  }

    
    public NoteCurvature Curvature
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          switch (note.CircularTextType)
          {
            default:
              return null;
            case OblaLio.Annotations.CircularTextType.None:
              return null;
            case OblaLio.Annotations.CircularTextType.Clockwise:
              return new NoteCurvature(
                CircularSense.Clockwise,
                note.CircularTextRadius,
                        GetCircularTextAngle(note));
            case OblaLio.Annotations.CircularTextType.CounterClockwise:
              return new NoteCurvature(
                CircularSense.CounterClockwise,
                note.CircularTextRadius,
                        GetCircularTextAngle(note));
          }
        });
      }
     
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          if (value != null)
          {
            OblaLio.Annotations.CircularTextType neot;
            switch (value.Sense)
            {
              case CircularSense.CounterClockwise:
                neot = OblaLio.Annotations.CircularTextType.CounterClockwise;
                break;
              default:
                neot = OblaLio.Annotations.CircularTextType.Clockwise;
                break;
            }

                    // The old radius and centre are captured before the type and radius change,
                    // because the frame shift below needs the change in radius and the centre as
                    // it stood before the edit.
                    double oldRad = note.CircularTextRadius;
                    OblaLio.Geometry.Point3D center = note.NoteText.Properties.CircularTextProperties.Center;

            // Type, radius and angle must be set before the frame shift; the angle step reads the
            // circular properties and rotates the frame, and the shift uses the rotated frame
            // origin.
            note.CircularTextType = neot;
            note.CircularTextRadius = value.Radius;
            SetCircularTextAngle(note, value.Angle);
            var anot = note;
                    var m = anot.TransformToModel;
                    // The direction runs from the circle centre to the note origin in local
                    // coordinates, mapped back to model space, so the note moves radially as the
                    // radius changes.
                    OblaLio.Geometry.Direction v = m * (anot.TransformFromModel * anot.Frame.Origin - center).Direction;
                    // The translation length is the radius change times the model scale. For
                    // example, a radius going from 10 to 15 at scale 2 moves the origin 10 units
                    // away from the centre along that direction.
                    OblaLio.Geometry.Matrix mm = OblaLio.Geometry.Matrix.CreateTranslation(new OblaLio.Geometry.Vector(center, center + m.Scale * ((value.Radius - oldRad) * v)));
                    OblaLio.Geometry.IFrame fram =  anot.Frame.CreateTransformedCopy(mm);
                    anot.SetFrame(fram);
          }
          else
            note.CircularTextType = OblaLio.Annotations.CircularTextType.None;
        });
      }
    }
    public bool IsMirrored
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          OblaLio.Geometry.IPlane plane;
          if (!DimensionHelper.TryGetParentPlane(note, out plane))
            return false;
          // Mirroring is detected as the note's Z axis pointing against the parent plane's normal;
          // without a parent plane the note is reported as not mirrored.
          return note.Frame.DirZ.IsOppositeTo(plane.DirZ);
        });
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          OblaLio.Geometry.IPlane plane;
          if (!DimensionHelper.TryGetParentPlane(note, out plane))
            return;
          // Mirror() toggles the state, so it is called only when the current state differs from
          // the requested one; calling it unconditionally would undo an already correct state.
          if ((note.Frame.DirZ.IsOppositeTo(plane.DirZ) != value))
            note.Mirror();
        });
      }
    }
    
    /// <summary>
    /// Gets or sets the line spacing for the note text.
    /// </summary>
    public double LineSpacing
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.IParagraphProperties properties;
          if (!Subject.TryGetParagraphProperties(out properties))
            throw Error.OperationFailed;
          // A missing scale factor means single spacing, reported as 1.
          return properties.LineSpacingScaleFactor ?? 1;
        });
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          // Zero, negative and values within tolerance of zero are rejected before any property is
          // written.
          if (!OblaLio.Geometry.Accuracy.DoubleIsPositive(value))
            throw new ArgumentException("Spacing must be positive");
          // Only the line spacing is filled in on a fresh property set, on the expectation that
          // SetParagraphProperties leaves the other paragraph settings alone.
          OblaLio.Annotations.IParagraphProperties properties = new OblaLio.Annotations.ParagraphProperties();
          properties.LineSpacingScaleFactor = value;
          note.SetParagraphProperties(properties);
        });
      }
    }
    /// <summary>
    /// Gets a new note with exactly the same text, text properties, geometry, etc. as this note.
    /// </summary>
    public Note Copy()
    {
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Wrap(NoteHelper.Copy(Subject)));
    }
    INote INote.Copy()
    {
      return Copy();
    }

    public PointUV GetLocation(LocationPoint locationPoint)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        // The cast to Annotation is needed for GetAnchorPoint; the chosen anchor is projected onto
        // the parent plane and returned in its UV parameters.
        OblaLio.Annotations.Annotation note = (OblaLio.Annotations.Annotation)Subject;
        OblaLio.Geometry.IPlane plane;
        if (!DimensionHelper.TryGetParentPlane(note, out plane))
          throw Error.OperationFailed;
        OblaLio.Geometry.Point3D point = note.GetAnchorPoint(LocationPointHelper.ToNoteAnchor(locationPoint));
        return PointUV.Wrap(plane.ProjectPoint(point).Param);
      });
    }
    public void SetLocation(PointUV anchorLocation, LocationPoint anchorPoint)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.Annotations.Annotation note = (OblaLio.Annotations.Annotation)Subject;
        OblaLio.Geometry.IPlane plane;
        if (!DimensionHelper.TryGetParentPlane(note, out plane))
          throw Error.OperationFailed;
        // The anchor position is stored first so that the anchor point read next is the one the
        // caller named.
        note.AnchorPosition = LocationPointHelper.ToNoteAnchor(anchorPoint);
        OblaLio.Geometry.Point3D toPoint = note.GetAnchorPoint(note.AnchorPosition);
        OblaLio.Geometry.Point3D fromPoint = plane.Evaluate(PointUV.Unwrap("anchorLocation", anchorLocation)).Point;
        // The frame is translated by the gap between the requested plane point and the current
        // anchor point, so the chosen anchor lands exactly on anchorLocation.
        note.Frame = new OblaLio.Geometry.Frame(note.Frame, OblaLio.Geometry.Matrix.CreateTranslation(fromPoint - toPoint));
        // Layout is refreshed after the frame move so that the text reflects the new placement.
        Subject.NoteText.UpdateLayout();
      });
    }

    public LocationPoint AnchorPoint
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LocationPointHelper.ToExternal(Subject.AnchorPosition));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.AnchorPosition = LocationPointHelper.ToNoteAnchor(value); });
      }
    }

    /// <summary>
    /// Gets or sets the width of the note.
    /// </summary>
    public double Width
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Width);
      }
      set
      {
        // Validation runs before the remote call, so a bad value throws on the caller's thread and
        // nothing is written.
        Argument.LengthIsPositive("value", value);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Width = value; });
      }
    }

    /// <summary>
    /// Gets or sets the height of the note.
    /// </summary>
    public double Height
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Height);
      }
      set
      {
        Argument.LengthIsPositive("value", value);
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Height = value; });
      }
    }

    /// <summary>
    /// Gets or sets How the note text sizes itself to fit in a note area
    /// </summary>
    /// <remarks>
    /// Returns the value of the TextFit as passed during creation.
    /// </remarks>
    public TextFit TextFit
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => TextFitHelper.ToExternal(Subject.NoteText.TextToFit));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          Edit(text => text.TextToFit = TextFitHelper.ToInternal(value));
        });
      }
    }

    /// <summary>
    /// Gets or sets the angle of the note measured in the sketch plane.
    /// <para />
    /// The angle is specified in radians. The value is between -Pi and Pi radians.
    /// The positive angle is in the direction from the direction vector of the
    /// sketch plane towards the Y direction vector when viewing the sketch plane
    /// from the front.
    /// <para />
    /// The angle of the note is calculated as an angle between the x direction
    /// vector of the sketch plane and the x direction vector of the note transform.
    /// </summary>
    public double Angle
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          OblaLio.Geometry.IFrame plane;
          if (!DimensionHelper.TryGetParentFrame(note, out plane))
            return 0;
          // the plane is read from the sheet metal anchor face if there is one
          OblaLio.SheetMetal.ISheetMetalText smText = note.Parent as OblaLio.SheetMetal.ISheetMetalText;
          if (smText != null)
          {
            INominalFace anchorFace = smText.GetAnchorFace();
            if (anchorFace != null)
            {
              OblaLio.Geometry.IPlane anchorPlane = anchorFace.ModelerFace.GetGeometry<OblaLio.Geometry.IPlane>();
              if (anchorPlane != null)
              {
                plane = anchorPlane.Frame;
              }
            }
          }
          OblaLio.Geometry.IFrame noteFrame = note.Frame;
          OblaLio.Geometry.Direction noteDirX = noteFrame.DirX;
          // flip is calculated by comparing the direction vector of the frame
          // with the parent direction
          bool flip = noteFrame.DirZ.IsOppositeTo(plane.DirZ);
          // The plane's Y direction is rebuilt as Z cross X so that a positive angle turns from
          // plane X toward this Y.
          OblaLio.Geometry.Direction planeY = OblaLio.Geometry.Direction.Cross(plane.DirZ, plane.DirX);
          // A mirrored note has its X axis reversed as seen from the plane front, so it is flipped
          // back before measuring.
          OblaLio.Geometry.Direction realDirX = flip ? -noteDirX : noteDirX;
          // Atan2 of the Y and X components yields a signed angle in (-Pi, Pi]. For example, a
          // note X along plane Y gives Pi/2.
          double angle = Math.Atan2(OblaLio.Geometry.Vector.Dot(planeY, realDirX), OblaLio.Geometry.Vector.Dot(plane.DirX, realDirX));
          angle = OblaLio.Geometry.AngleHelper.ClampMax(angle, Math.PI);
          // Angles within tolerance of zero are reported as exactly 0, so near-zero noise is not
          // returned.
          if (!Accuracy.AngleIsZero(angle))
            return angle;
          return 0;
        });
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Annotations.INote note = Subject;
          OblaLio.Geometry.IFrame plane;
          if (!DimensionHelper.TryGetParentFrame(note, out plane))
            return;
          OblaLio.Geometry.IFrame noteFrame = note.Frame;
          // rotating about the plane direction vector
          OblaLio.Geometry.Matrix matrix = OblaLio.Geometry.Matrix.CreateRotationAboutPoint(noteFrame.Origin, plane.DirZ, value - Angle);
          Subject.Frame = noteFrame.CreateTransformedCopy(matrix);
        });
      }
    }

    /// <summary>
    /// Gets or sets the horizontal alignment of the note text.
    /// </summary>
    public HorizontalAlignment HorizontalAlignment
    {
      get
      {
        // Alignment is read from the paragraph of the first regular text run only; other
        // paragraphs may differ.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TextAlignmentHelper.ToExternal(Subject.NoteText.GetNextRegularTextRun(null).Parent.Properties.TextAlign));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
        {
          Edit(text =>
          {
            OblaLio.Annotations.ParagraphProperties paragraphProperties = new OblaLio.Annotations.ParagraphProperties
            {
              TextAlign = TextAlignmentHelper.ToInternal(value),
            };
            // Every regular run's paragraph gets the same alignment, so all paragraphs end up
            // aligned alike.
            for (OblaLio.Annotations.IRegularTextRun run = text.GetNextRegularTextRun(null); run != null; run = text.GetNextRegularTextRun(run))
              run.Parent.Properties.SetParagraphProperties(paragraphProperties);
          });
        });
      }
    }
    /// <summary>
    /// Gets the callouts from the note text
    /// </summary>
    public IList<Callout> Callouts
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return Callout.GetCallouts(Subject, Editor);
        });
      }
    }

    /// <summary>
    /// Gets the end index of the note text. This is the index of where additional text can be inserted at the end of the note text.
    /// </summary>
    public int EndIndex
    {
      get
      {
        // The end index equals the text length, so inserting at this index appends.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.NoteText.TextLength);
      }
    }

    /// <summary>
    /// Deletes the range of text as specified by <paramref name="index" /> and <paramref name="length" />.
    /// Deleting into a callout or incrementer may cause them to be deleted as well.
    /// </summary>
    /// <param name="index">Index to where the text should start to be deleted.</param>
    /// <param name="length">Number of characetr to be deleted.</param>
    public void DeleteText(int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => Editor.DeleteText(index, length));
    }

    /// <summary>
    /// Inserts the text given by <paramref name="text" /> at <paramref name="index" />. Inserts are only supported if the index is not in a callout.
    /// </summary>
    /// <param name="index">Index to where the text should be insert</param>
    /// <param name="text">Text to be inserted.</param>
    /// <exception cref="T:OblaLio.Core.OperationFailed">Thrown if the index is in a callout.</exception>
    public void InsertText(int index, string text)
    {
      // Null text is rejected before the remote call; the callout check happens in the editor.
      Argument.ObjectIsNotNull("text", text);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => Editor.InsertText(index, text));
    }

    /// <summary>
    /// Replaces the range of text as specified by <paramref name="index" /> and <paramref name="length" /> with the text given by <paramref name="text" />.
    /// Deleting into a callout or incrementer may cause them to deleted as well.
    /// </summary>
    /// <param name="index">Index to where the text should begin to be replaced.</param>
    /// <param name="length">Length of text to be replaced.</param>
    /// <param name="text">Text to replace the given length of text.</param>
    /// <exception cref="T:OblaLio.Core.OperationFailed">Thrown if the index is in a callout.</exception>
    public void ReplaceText(int index, int length, string text)
    {
      Argument.ObjectIsNotNull("text", text);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => Editor.ReplaceText(index, length, text));
    }

    /// <summary>
    /// Sets the text for this note replacing the exiting text.
    /// </summary>
    /// <param name="text">Text to replace the exiting text.</param>
    /// <exception cref="T:OblaLio.Core.OperationFailed">Thrown if the text start in a callout.</exception>
    public void ReplaceText(string text)
    {
      Argument.ObjectIsNotNull("text", text);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => Editor.ReplaceText(text));
    }

    /// <summary>
    /// Sets the font name for the entire text as given by <paramref name="fontName" />.
    /// </summary>
    /// <param name="fontName">Name of the font to be set.</param>
    public void SetFontName(string fontName)
    {
      // The font name must be non-empty; each font setter fills in only one property, relying on
      // the editor to leave other font settings alone.
      Argument.StringIsNotEmpty("fontName", fontName);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          FontName = fontName,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets the font name as given by <paramref name="fontName" /> for the specified range of text.
    /// </summary>
    /// <param name="fontName">Name of the font to be set.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetFontName(string fontName, int index, int length)
    {
      Argument.StringIsNotEmpty("fontName", fontName);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          FontName = fontName,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets the font size given by <paramref name="fontSize" /> for the entire text.
    /// </summary>
    /// <param name="fontSize">The size of the font to be set.</param>
    public void SetFontSize(double fontSize)
    {
      // Font sizes of zero or less are rejected before any text is changed.
      Argument.LengthIsPositive("fontSize", fontSize);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          FontSize = fontSize,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets the font size given by <paramref name="fontSize" /> for the specified range of text.
    /// </summary>
    /// <param name="fontSize">The size of the font to be set.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetFontSize(double fontSize, int index, int length)
    {
      Argument.LengthIsPositive("fontSize", fontSize);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          FontSize = fontSize,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply bold over the entire text.
    /// </summary>
    /// <param name="bold">Flag to set the text to be bold or not.</param>
    public void SetBold(bool bold)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Bold = bold,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply bold over the specified range of text.
    /// </summary>
    /// <param name="bold">Flag to set the text to be bold or not.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetBold(bool bold, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Bold = bold,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply italic over the entire text.
    /// </summary>
    /// <param name="italic">Flag to set the text to be italic or not.</param>
    public void SetItalic(bool italic)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Italic = italic,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply italic over the specified range of text.
    /// </summary>
    /// <param name="italic">Flag to set the text to be italic or not.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetItalic(bool italic, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Italic = italic,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply underline over the entire text.
    /// </summary>
    /// <param name="underline">Flag to set the text to be underline or not.</param>
    public void SetUnderline(bool underline)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Underline = underline,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply underline over the specified range of text.
    /// </summary>
    /// <param name="underline">Flag to set the text to be underline or not.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetUnderline(bool underline, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Underline = underline,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply strikethrough over the entire text.
    /// </summary>
    /// <param name="strikethrough">Flag to set the text to be strikethrough or not.</param>
    public void SetStrikethrough(bool strikethrough)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Strikethrough = strikethrough,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets a boolean flag for whether or not to apply strikethrough over the specified range of text.
    /// </summary>
    /// <param name="strikethrough">Flag to set the text to be strikethrough or not.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetStrikethrough(bool strikethrough, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          Strikethrough = strikethrough,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets the character spacing over the entire text.
    /// </summary>
    /// <param name="spacing">Value of the spacing to the set.</param>
    public void SetCharacterSpacing(double spacing)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          CharacterSpace = spacing,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets the character spacing over the given range of text.
    /// </summary>
    /// <param name="spacing">Value of the spacing to the set.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetCharacterSpacing(double spacing, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          CharacterSpace = spacing,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Sets the width factor over the entire text.
    /// </summary>
    /// <param name="width">Value of the width to the set.</param>
    public void SetWidthFactor(double width)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          WidthFactor = width,
        };
        Editor.SetFontProperties(properties);
      });
    }

    /// <summary>
    /// Sets the width factor over the given range of text.
    /// </summary>
    /// <param name="width">Value of the width to the set.</param>
    /// <param name="index">Index to where the font settings should be applied.</param>
    /// <param name="length">Length of text where the font settings should be applied.</param>
    public void SetWidthFactor(double width, int index, int length)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        OblaLio.Annotations.FontProperties properties = new OblaLio.Annotations.FontProperties
        {
          WidthFactor = width,
        };
        Editor.SetFontProperties(properties, index, length);
      });
    }

    /// <summary>
    /// Returns the text of the note without any values set in any callouts.  Non Ascii codes
    /// are abbreviated as \d1234567 where 1234567 is the hexidecimal character.
    /// </summary>
    public string Text
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => OblaLio.Annotations.TextHelper.GetString(Subject.NoteText));
      }
    }

    /// <summary>
    /// Gets the plane containing the note
    /// </summary>
    public Plane Plane
    {
      // Unlike most members here, this reads the parent directly without a RemoteObject call.
      get { return Parent.AnnotationPlane; }
    }

    /// <summary>
    /// Gets the outlines of the text.  This is a set of unordered trimmed curves that are untransformed into the parent
 /// scene graphs but otherwise have their correct locations (ignoring the Angle of the note text).  The trimmed curves
 /// themselves will represent closed boundaries for characters or parts of characters that form closed areas.
    /// </summary>
    public ICollection<ITrimmedCurve> TextOutline
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // The handler collects the outline curves as the renderer reports them; the result is
          // unordered.
          NoteOutlineHandler handler = new NoteOutlineHandler();
          OblaLio.UserInterface.RenderTextHelper.GetNoteOutline(Subject, handler);
          return TrimmedCurve.Wrap(handler);
        });
      }
    }

    /// <summary>
    /// Returns a set polylines that fit their closest outlines. The polylines themselves
    /// are treated as closed boundaries.
    /// </summary>
    /// <param name="curveDeviation">The maximum deviation from a circle.</param>
    /// <param name="angleDeviation">The maximum angle deviation gets the precision of the curve shape.</param>
    public ICollection<Point[]> GetTextPolylines(double curveDeviation, double angleDeviation)
    {
      Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
      // These clamps follow the argument checks and only act if a negative value gets past them;
      // zero is the smallest deviation passed on.
      if (curveDeviation < 0)
        curveDeviation = 0;
      Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
      if (angleDeviation < 0)
        angleDeviation = 0;
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
      {
        // The mirrored state is read up front so that the handler can account for reversed point
        // order on mirrored notes.
        PolylineHandler handler = new PolylineHandler(IsMirrored);
        OblaLio.UserInterface.RenderTextHelper.GetNotePolyline(Subject, curveDeviation, angleDeviation, handler);
        return handler.Polylines;
      });
    }

    /// <summary>
    /// Gets or sets the Layer.
    /// <value></value>
    /// <para>
    /// When set to <c>null</c> the layer will be <a href="K:OblaLio.Api.V23.Layer.Undefined" />. The value returned
 /// will only be a valid layer instance or null. If the note's layer is Undefined then null will be returned.
    /// </para>
    /// </summary>
    public new Layer Layer
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(Subject));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer(Subject, value));
      }
    }

    /// <summary>
    /// Gets a value indicating whether the note is visible when a visibility setting is not defined.
    /// </summary>
    /// <value>
    /// Always returns <c>null</c>.
    /// <para>
    /// Specific types can override this.
    /// </para>
    /// </value>
    public bool? DefaultVisibility
    {
      get
      {
        // Notes have no default, so visibility is undefined unless set in a context.
        return null;
      }
    }

    /// <summary>
    /// Gets the notes's Name. Returns null if there is no name. SetName(null) will remove the current name.
    /// </summary>
    /// <remarks>
    /// <para>
    /// You can set the native notes name with a unique name but it is not guaranteed that the note will have the unique set.
 /// In this case, when onto disk or accessed by its moniker, it's name may have a suffix appended to distinguish them.
 /// This is to future proof uniqueness once (if) the note is moved from an occurrence to a master, or a master to an occurrence.
 /// A consistent and well formed application should never notice this change.
    /// </para>
    /// </remarks>
    public string Name
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NameHelper.GetName(Subject));
      }
      set
      {
        // The name is applied through the caption helper with fixed flags; a suffix may be
        // appended later to keep names distinct.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => CaptionHelper.SetName(Subject, value, false, true));
      }
    }

    /// <summary>
    /// Gets the color for the object in the specified context or inherits the color of the object that drew it for the note.
    /// </summary>
    /// <param name="context">The context.
 /// <para />
    /// <note type="caution">
    /// The context cannot be null. You must specify an instance of the object.
    /// </note></param>
    /// <returns>
    /// The value of the color for the object relative to the context specified.
    /// The value returned will only be <c>null</c> if this object inherits the color
    /// of the object that drew it.
    /// If the value returned is not <c>null</c>, it will be an instance of <see cref="N:System.Drawing" />.Color
    /// with a ColorType of KnownColor.
    /// </returns>
    public Color? GetColor(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ColorHelper.GetColor(Subject, context));
    }

    /// <summary>
    /// Sets the color for the object in the specified context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// You can set the style of inheriting the color of the object that drew it by
    /// setting the color parameter to <c>null</c>.
    /// </para>
    /// </remarks>
    /// <param name="context">The context.
 /// <para />
    /// <note type="caution">
    /// The context cannot be null. You must specify an instance of the object.
    /// </note></param>
    /// <param name="color">The color
 /// <para />
    /// <note type="important">
    /// When setting a color, only a ColorType of KnownColor are supported. Passing a Color with other types of ColorType will fail with an InvalidOperation exception.
 /// Passing alpha transparent colors will also fail with an InvalidOperation exception.
    /// </note></param>
    public void SetColor(IAppearanceContext context, Color? color)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ColorHelper.SetColor(Subject, context, color));
    }

    IHasLayer IHasVisibility.Master
    {
      get
      {
        // The visibility master is this note itself; notes here are always masters, as Original
        // returns null.
        return this;
      }
    }

    /// <summary>
    /// Gets the visibility of the object relative to the specified context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If the visibility is defined and has a value, the returned value will be
 /// the visibility of the object in the specified context.
 /// </para>
    /// <para>
    /// When the visibility is <c>null</c> this indicates that it is not defined for
 /// this object. In this case, the object is considered visible unless a
 /// value evaluates the object not visible.
 /// </para>
    /// <para>
    /// One example where this would return a <c>null</c> value is for pre-21
 /// GDM files. In that version the idea of visibility settings for objects
 /// before version 21 did not exist, so they will all be undefined.
 /// </para>
    /// <para>
    /// Changing the visibility of an object to undefined will remove the
 /// visibility setting from the subreference dictionary up to the highest in the
 /// context specified. The object may still be considered not visible,
 /// however, if there is a subreference dictionary setting that is set to not visible.
 /// At any rate, this method will only return <c>true</c> or <c>false</c>
 /// for sub-reference dictionary values values when those are set.
 /// </para>
    /// </remarks>
    /// <param name="context">The context.
 /// <para />
    /// <note type="caution">
    /// The context cannot be null. However, for pre-21 GDM files there is no context for
 /// visibility so a fake context could be passed which causes no harm. If it is known that the
 /// GDM file is pre-21 then passing null would also be valid because the pre-21 objects
 /// have no visibility settings to begin with.
    /// </note></param>
    /// <seealso> cref="M:OblaLio.Api.V23.IAnnotation.GetVisibility(OblaLio.Api.V23.IAppearanceContext)"</seealso>
    public bool? GetVisibility(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
    }

    /// <summary>
    /// Sets the visibility of the object in the specified context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Setting the visibility to undefined will remove the visibility setting
 /// from the subreference dictionary up to the highest context specified.
 /// The object may still be considered not visible, however, if there is
 /// a subreference dictionary setting that is set to not visible.
 /// At any rate, this method will only return <c>true</c> or <c>false</c>
 /// for sub-reference dictionary values values when those are set.
 /// </para>
    /// </remarks>
    /// <param name="context">The context.
 /// <para />
    /// <note type="caution">
    /// The context cannot be null. However, if the GDM file open is pre-21
 /// then passing null for context will modify the object for the context of the GDM file.
 /// This is because pre-21 Gdm files do not have visibility settings.
 /// Passing true or false for visible here will generate a false error for upgrade
 /// when writing out the file and are ignored in that release.
    /// </note></param>
    /// <param name="visible">The visibility.</param>
    public void SetVisibility(IAppearanceContext context, bool? visible)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
    }

    /// <summary>
    /// Gets whether the object is visible.
    /// </summary>
    public bool IsVisible(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
    }
  }
}
