using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Color = System.Drawing.Color;
using ColorConverter = System.Drawing.ColorConverter;
using SysMath = System.Math;
using AnnotationHelper = OblaLio.Annotations.AnnotationHelper;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Defines a note annotation.
    /// </summary>
    public class Note : DocObject, INote, IHasLayer
    {
        static NoteStatic factory;

        internal Note(OblaLio.Annotations.INote subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Every member goes through Unwrap with the argument name "this". A wrapper whose subject
        /// is no longer valid fails here, before any work is done.
        /// </summary>
        OblaLio.Annotations.INote Subject { get { return Unwrap("this", this); } }

        #region Wrap/Unwrap

        internal static new Note Wrap(OblaLio.Annotations.INote subject)
        {
            // This relies on DocObject.Wrap producing a Note for a note subject, through the
            // Creator class below. Any other type makes the cast throw.
            return (Note)DocObject.Wrap(subject);
        }

        internal static ICollection<Note> Wrap(ICollection<OblaLio.Annotations.INote> subjects)
        {
            // The collection is copied into an array, so later changes to the source collection
            // are not reflected.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Note> Wrap(IList<OblaLio.Annotations.INote> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.Annotations.INote Unwrap(string argName, Note wrapper)
        {
            return (OblaLio.Annotations.INote)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Annotations.INote> Unwrap(string argName, ICollection<Note> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Annotations.INote> Unwrap(string argName, IList<Note> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        #endregion

        #region Custom code

        /// <summary>
        /// Gets the moniker.
        /// </summary>
        /// <value>The moniker.</value>
        public new Moniker<Note> Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<Note>.GetMoniker(Subject); }
        }

        Moniker<INote> INote.Moniker
        {
            get { return global::OblaLio.Api.V19.Moniker<INote>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master note is its own master and has no original. Occurrences are reached through
        /// GetOccurrence.
        /// </summary>
        Note INote.Master
        {
            get { return this; }
        }

        INote INote.Original
        {
            // Null marks this wrapper as the original, not an occurrence.
            get { return null; }
        }

        /// <summary>
        /// Gets the occurrence of this object.
        /// </summary>
        /// <param name="instancePath">The instance path.</param>
        /// <returns>An INote.</returns>
        public new INote GetOccurrence(IList<Instance> instancePath)
        {
            return (INote)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of this object.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>An INote.</returns>
        public new INote GetOccurrence(Instance instance)
        {
            return (INote)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the occurrence of this object.
        /// </summary>
        /// <param name="companionOcc">The companion occurrence.</param>
        /// <returns>An INote.</returns>
        public new INote GetOccurrence(IDocObject companionOcc)
        {
            return (INote)base.GetOccurrence(companionOcc);
        }

        static NoteStatic Static
        {
            get
            {
                // The static helper is created lazily on first use. There is no lock, so two
                // threads racing here may each create one, and one of them is kept.
                return factory ?? (factory = SingleCall.Create<NoteStatic>());
            }
        }
        #endregion

        /// <summary>
        /// Create a note
        /// </summary>
        /// <param name="parent">The parent of the note.</param>
        /// <param name="anchorLocation">The location of the note.</param>
        /// <param name="anchorPoint">The point of the note.</param>
        /// <param name="fontSize">The size of the font for the note.</param>
        /// <param name="text">The content of the note.</param>
        /// <returns>The note.</returns>
        public static Note Create(IAnnotationParentMaster parent, OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint, double fontSize, string text)
        {
            return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);
        }

        /// <summary>
        /// Create a note
        /// </summary>
        /// <param name="parent">The parent of the note.</param>
        /// <param name="anchorLocation">The location of the note.</param>
        /// <param name="anchorPoint">The point of the note.</param>
        /// <param name="fontSize">The size of the font for the note.</param>
        /// <param name="text">The content of the note.</param>
        /// <returns>The note.</returns>
        public static INote Create(IAnnotationParent parent, OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint, double fontSize, string text)
        {
            return Static.Create(parent, anchorLocation, anchorPoint, fontSize, text);
        }

        #region Custom code
        /// <summary>
        /// A new editor is built on every access, so no editing state is shared between calls.
        /// </summary>
        NoteEditor Editor { get { return new NoteEditor(Subject); } }

        /// <summary>
        /// All text property changes go through NoteEditor.Edit, not by writing to NoteText
        /// directly.
        /// </summary>
        void Edit(Action<IText> action)
        {
            NoteEditor.Edit(Subject, action);
        }

        /// <summary>
        /// Gets the annotation's parent master.
        /// </summary>
        /// <value>The parent.</value>
        public new IAnnotationParentMaster Parent
        {
            get { return (IAnnotationParentMaster)base.Parent; }
        }

        IAnnotationParent INote.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets or sets the cosmetic space of the annotation.
        /// </summary>
        /// <value>The cosmetic space of the annotation.</value>
        /// <exception cref="OblaLio.Api.V19.ElementValueException">one of the analysis constraints was violated.</exception>
        public AnnotationSpace AnnotationSpace
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value);
                });
            }
        }

        /// <summary>
        /// This returns the rotation of curved text in radians, with positive meaning
        /// counterclockwise from DirX, which matches the dimension convention. It returns 0 for
        /// straight text, or when the transform holds no pure rotation.
        /// </summary>
        double GetCircularTextAngle(OblaLio.Annotations.INote note)
        {
            // return 0 if we are not curved text
            if (note.NoteText.Properties.CircularTextProperties == null ||
                note.NoteText.Properties.CircularTextProperties.Type == OblaLio.Annotations.CircularTextType.None)
                return 0.0;

            // get the angle
            Direction axis;
            double theta;
            // TryGetRotation gives an axis and an unsigned-sense angle. The sign of theta
            // therefore depends on whether that axis points with or against the note's Z
            // direction.
            if (note.TransformToModel.TryGetRotation(out axis, out theta))
            {
                // if we are DirZ is opposite plane DirZ, reverse direction of noteAxis
                IPlane parentPlane;
                // When no parent plane is found, the note is treated as not mirrored, as
                // IsMirrored does.
                bool hasPlane = DimensionHelper.TryGetParentPlane(note, out parentPlane);
                // For a mirrored note, whose Z is opposite the plane's Z, the sign rule is
                // reversed. Theta flips when the axis is not opposite the note's Z. For an
                // unmirrored note it flips when the axis is opposite.
                if (hasPlane && note.Frame.DirZ.IsOppositeTo(parentPlane.DirZ))
                {
                    if (!axis.IsOppositeTo(note.Frame.DirZ))
                        theta = -theta;
                }
                else
                {
                    if (axis.IsOppositeTo(note.Frame.DirZ))
                        theta = -theta;
                }
                // Remember, I want theta to follow the dimension rules, positive is CCW from DirX
                return -theta;
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// This rotates curved text to an absolute angle by applying only the difference from the
        /// current angle. It does nothing for straight text.
        /// </summary>
        void SetCircularTextAngle(OblaLio.Annotations.INote note, double angle)
        {
            // return 0 if we are not curved text
            if (note.NoteText.Properties.CircularTextProperties == null ||
                note.NoteText.Properties.CircularTextProperties.Type == OblaLio.Annotations.CircularTextType.None)
                return;

            // get the current angle
            var origAngle = GetCircularTextAngle(note);

            // get the delta angle
            var deltaAngle = angle - origAngle;

            // rotate annotation about the center of the arc
            var anchor = note.NoteText.Properties.CircularTextProperties.Center;
            // The arc center is stored in note coordinates. It is mapped to model space so the
            // rotation pivots about the center of the arc and not about the note origin.
            var origin = note.TransformToModel * anchor;
            AnnotationHelper.RotateAnnotation(note, -deltaAngle, false, origin);
        }

        /// <summary>
        /// Gets or sets the curvature of the note.
        /// </summary>
        /// <value>The curvature of the note.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        public NoteCurvature Curvature
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var note = Subject;

                    // ugh, no Curved value in internal
                    switch (note.CircularTextType)
                    {
                        case OblaLio.Annotations.CircularTextType.None:
                            return null;
                        case OblaLio.Annotations.CircularTextType.Clockwise:
                            return new NoteCurvature(CircularSense.Clockwise, note.CircularTextRadius, GetCircularTextAngle(note));
                        case OblaLio.Annotations.CircularTextType.CounterClockwise:
                            return new NoteCurvature(CircularSense.CounterClockwise, note.CircularTextRadius, GetCircularTextAngle(note));
                        default:
                            return null;
                    }
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    var note = Subject;

                    // remove the curvature
                    if (value == null)
                    {
                        note.CircularTextType = OblaLio.Annotations.CircularTextType.None;
                        return;
                    }

                    // set the curvature type
                    OblaLio.Annotations.CircularTextType textType = OblaLio.Annotations.CircularTextType.Clockwise;
                    switch (value.Sense)
                    {
                        case CircularSense.Clockwise:
                            textType = OblaLio.Annotations.CircularTextType.Clockwise;
                            break;
                        case CircularSense.CounterClockwise:
                            textType = OblaLio.Annotations.CircularTextType.CounterClockwise;
                            break;
                    }

                    // A straight note has no old arc, so the curvature is applied without moving
                    // the frame.
                    if (note.NoteText.Properties.CircularTextProperties == null)
                    {
                        note.CircularTextType = textType;
                        note.CircularTextRadius = value.Radius;
                        SetCircularTextAngle(note, value.Angle);
                        return;
                    }

                    // store the old radius and center
                    var origRadius = note.CircularTextRadius;
                    // The circular text properties are present here.
                    var origCenter = note.NoteText.Properties.CircularTextProperties.Center;

                    // set the curvature on the note
                    note.CircularTextType = textType;
                    note.CircularTextRadius = value.Radius;
                    SetCircularTextAngle(note, value.Angle);

                    // calculate the translation vector along the delta radius
                    var transform = note.TransformToModel;
                    var properties = note.NoteText.Properties.CircularTextProperties;

                    // The new transform for the annotation is calculated by translating the old transform along a radial vector
                    //      V = dRadius * SCALE * DIRECTION
                    //      dRadius = NewRadius - OldRadius
                    //      SCALE = transform.Scale
                    //      DIRECTION = A unit vector along the original location's radial line
                    // Finding the direction took a bit of manipulation to account for not knowing the direction and having to
                    // go through the mapping from origin to the curved geometry's origin.
                    var origin = note.TransformFromModel * note.Frame.Origin - origCenter;
                    var direction = transform * origin.Direction;
                    // The frame is shifted along the radial line by the change in radius, scaled
                    // into model units. For example, with an old radius of 10, a new radius of 15
                    // and a transform scale of 2, the origin moves 10 model units outward; a
                    // smaller new radius gives a negative length and moves it inward.
                    var translateMatrix = Matrix.CreateTranslation(new Vector(origCenter, origCenter + transform.Scale * (value.Radius - origRadius) * direction));
                    // CreateTransformedCopy leaves the original frame unchanged. SetFrame then
                    // replaces it with the translated copy.
                    var frame = note.Frame.CreateTransformedCopy(translateMatrix);
                    note.SetFrame(frame);
                });
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is mirrored].
        /// </summary>
        /// <value><c>true</c> if [is mirrored]; otherwise, <c>false</c>.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        public bool IsMirrored
        {
            get
            {
                // This runs on the main thread, like other members that query the parent plane or
                // render text.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    var note = Subject;
                    IPlane parentPlane;
                    if (!DimensionHelper.TryGetParentPlane(note, out parentPlane))
                        return false;

                    // A note counts as mirrored when its Z axis points opposite the parent plane's
                    // normal. If there is no parent plane it reports false.
                    return note.Frame.DirZ.IsOppositeTo(parentPlane.DirZ);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    var note = Subject;
                    IPlane parentPlane;
                    // If there is no parent plane, setting the value is silently ignored.
                    if (!DimensionHelper.TryGetParentPlane(note, out parentPlane))
                        return;

                    // Mirror is called only when the current state differs from the requested one.
                    // Since Mirror toggles, calling it unconditionally would undo an already
                    // matching state.
                    if (note.Frame.DirZ.IsOppositeTo(parentPlane.DirZ) != value)
                        note.Mirror();
                });
            }
        }

        /// <summary>
        /// Gets or sets the line spacing.
        /// </summary>
        /// <value>The line spacing.</value>
        /// <exception cref="ArgumentException">spacing must be positive</exception>
        public double LineSpacing
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.Annotations.IParagraphProperties props;
                    if (!Subject.TryGetParagraphProperties(out props))
                        throw Error.OperationFailed;

                    // A missing scale factor means single spacing, so 1 is reported.
                    return !props.LineSpacingScaleFactor.HasValue ? 1 : props.LineSpacingScaleFactor.GetValueOrDefault();
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.Annotations.INote note = this.Subject;
                    // Zero, negative and values within the accuracy tolerance of zero are rejected
                    // before anything is written.
                    if (!Accuracy.DoubleIsPositive(value))
                        throw new ArgumentException("Spacing must be positive");

                    // A fresh ParagraphProperties carries only the line spacing. Whether its other
                    // unset fields leave the existing paragraph settings untouched depends on
                    // SetParagraphProperties.
                    OblaLio.Annotations.IParagraphProperties props = new OblaLio.Annotations.ParagraphProperties();
                    props.LineSpacingScaleFactor = value;
                    note.SetParagraphProperties(props);
                });
            }
        }

        /// <summary>
        /// Creates a shallow copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public Note Copy()
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                return Wrap(NoteHelper.Copy(this.Subject));
            });
        }

        INote INote.Copy()
        {
            return this.Copy();
        }
        #endregion

        /// <summary>
        /// Gets the location of the anchor point of the note from the note plane's local coordinate system.
        /// </summary>
        /// <param name="locationPoint">The <see cref="OblaLio.Api.V19.LocationPoint"/> to get location of.</param>
        /// <returns>The location of the anchor point of the note from the parent's local coordinates.</returns>
        /// <exception cref="OblaLio.Api.V19.ElementDeletedException">the note is pickable but has been deleted.</exception>
        public OblaLio.Api.V19.Geometry.PointUV GetLocation(LocationPoint locationPoint)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                // This works through the Annotation type because GetAnchorPoint is called on it. A
                // subject of any other type throws an invalid cast exception.
                var note = (OblaLio.Annotations.Annotation)Subject;
                IPlane parent;
                if (!DimensionHelper.TryGetParentPlane(note, out parent))
                    throw Error.OperationFailed;

                var point = note.GetAnchorPoint(LocationPointHelper.ToNoteAnchor(locationPoint));
                // The model anchor point is projected onto the parent plane. Only its UV
                // parameters are returned, so any offset from the plane is dropped.
                return OblaLio.Api.V19.Geometry.PointUV.Wrap(parent.ProjectPoint(point).Param);
            });
        }

        /// <summary>
        /// Sets the anchor point of the note from the note plane's local coordinate system.
        /// </summary>
        /// <param name="anchorLocation">The location of the anchor in the parents local coordinates.</param>
        /// <param name="anchorPoint">The <see cref="OblaLio.Api.V19.LocationPoint"/> to locate; the default is <see cref="OblaLio.Api.V19.LocationPoint.TopLeft"/>.</param>
        /// <exception cref="OblaLio.Api.V19.ElementDeletedException">the note is pickable but has been deleted.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementValueException">one of the analysis constraints was violated.</exception>
        public void SetLocation(OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                var note = (OblaLio.Annotations.Annotation)Subject;
                IPlane parent;
                if (!DimensionHelper.TryGetParentPlane(note, out parent))
                    throw Error.OperationFailed;

                // The anchor position is set first, because GetAnchorPoint below must return the
                // point for the new anchor. The frame is then translated so that this point lands
                // on the requested location.
                note.AnchorPosition = LocationPointHelper.ToNoteAnchor(anchorPoint);
                var point = note.GetAnchorPoint(note.AnchorPosition);
                // The UV location is evaluated on the parent plane to give a model point. The
                // translation is that point minus the current anchor point. For example, an anchor
                // at (2, 3, 0) and a target of (5, 3, 0) moves the frame by (3, 0, 0).
                var location = parent.Evaluate(OblaLio.Api.V19.Geometry.PointUV.Unwrap("anchorLocation", anchorLocation)).Point;
                note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(location - point));
                // The layout is refreshed after the frame moves so that the text geometry follows
                // the new position.
                this.Subject.NoteText.UpdateLayout();
            });
        }

        /// <summary>
        /// Gets or sets which point of the note is anchored to the drawing.
        /// </summary>
        /// <value>The note anchor.</value>
        public LocationPoint AnchorPoint
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return LocationPointHelper.ToExternal(Subject.AnchorPosition);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // Changing the anchor does not move the frame, so the note may appear to
                    // shift. SetLocation changes the anchor and adjusts the frame together.
                    Subject.AnchorPosition = LocationPointHelper.ToNoteAnchor(value);
                });
            }
        }

        /// <summary>
        /// Gets or sets the width of the note.
        /// </summary>
        /// <value>The width.</value>
        /// <exception cref="ArgumentOutOfRangeException">The magnitude is not positive.</exception>
        public double Width
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.Width;
                });
            }
            set
            {
                // The argument is validated outside the remote call, so an invalid length throws
                // before any write access is requested.
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    Subject.Width = value;
                });
            }
        }

        /// <summary>
        /// Gets or sets the height of the note.
        /// </summary>
        /// <value>The height.</value>
        /// <exception cref="ArgumentOutOfRangeException">The magnitude is not positive.</exception>
        public double Height
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.Height;
                });
            }
            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    Subject.Height = value;
                });
            }
        }

        /// <summary>
        /// Gets or sets the TextFit.  This determines whether adding new lines of
        /// text will increase the height of the note or if new text will automatically
        /// decrease the font size to keep within the note boundaries.
        /// </summary>
        /// <value>The method used to fit text in the note.</value>
        public TextFit TextFit
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    return TextFitHelper.ToExternal(Subject.NoteText.TextToFit);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    // Text-to-fit is changed through the editor, not directly on NoteText like the
                    // getter.
                    Edit(delegate(IText text)
                    {
                        text.TextToFit = TextFitHelper.ToInternal(value);
                    });
                });
            }
        }

        /// <summary>
        /// Gets or sets the angle of the note.
        /// </summary>
        /// <value>The angle of the note.</value>
        public double Angle
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var note = Subject;
                    IFrame parent;
                    // If there is no parent frame, the getter reports 0. The setter below does
                    // nothing in that case.
                    if (!DimensionHelper.TryGetParentFrame(note, out parent))
                        return 0.0;

                    // Are we sheet metal notes?
                    var text = note.Parent as ISheetMetalText;
                    if (text != null)
                    {
                        // Rotation is in the parent coordinates, but does not follow the sheet metal part's faces.
                        var face = text.GetAnchorFace();
                        if (face != null)
                        {
                            var plane = face.ModelerFace.GetGeometry<IPlane>();
                            if (plane != null)
                                parent = plane.Frame;
                        }
                    }

                    // The angle is the direction of the note's X axis within the parent frame, in
                    // radians, ranging from -π to π. For example, a note X equal to the parent Y
                    // gives atan2(1, 0) = π/2.
                    var dirX = note.Frame.DirX;
                    return SysMath.Atan2(Vector.Dot(dirX, parent.DirY), Vector.Dot(dirX, parent.DirX));

                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    var note = Subject;
                    IFrame parent;
                    if (!DimensionHelper.TryGetParentFrame(note, out parent))
                        return;

                    // Only the origin of the old frame is kept. The new axes are the parent's X
                    // and Y rotated by the absolute angle about the parent's Z, so any mirroring
                    // held in the old axes is not preserved.
                    var oldFrame = note.Frame;
                    // The value is an absolute angle from the parent's X axis, not an increment.
                    // Setting the same value twice gives the same frame.
                    Direction newDirX = parent.DirZ.RotateVector(parent.DirX.UnitVector, value).Direction;
                    Direction newDirY = parent.DirZ.RotateVector(parent.DirY.UnitVector, value).Direction;
                    Subject.Frame = new Frame(oldFrame.Origin, newDirX, newDirY);
                });
            }
        }

        /// <summary>
        /// Gets or sets the text's style of horizontal alignment.
        /// </summary>
        /// <value>The horizontal alignment.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementValueException">one of the analysis constraints was violated.</exception>
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Alignment is read from the paragraph of the first regular text run only.
                    // Other paragraphs may differ from it.
                    return TextAlignmentHelper.ToExternal(Subject.NoteText.GetNextRegularTextRun(null).Parent.Properties.TextAlign);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    Edit(delegate(IText text)
                    {
                        // A single properties instance is reused for all paragraphs.
                        OblaLio.Annotations.ParagraphProperties props = new OblaLio.Annotations.ParagraphProperties() { TextAlign = TextAlignmentHelper.ToInternal(value) };
                        // Every regular text run is visited, and the shared properties are applied
                        // to each run's parent paragraph. A paragraph holding several runs is
                        // therefore set more than once, with the same result.
                        for (IRegularTextRun item = text.GetNextRegularTextRun(null); item != null; item = text.GetNextRegularTextRun(item))
                        {
                            item.Parent.Properties.SetParagraphProperties(props);
                        }
                    });
                });
            }
        }

        #region Callouts
        /// <summary>
        /// Gets the collection of callouts currently associated with the note.
        /// </summary>
        /// <value>The note's callouts.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="OblaLio.Api.V19.InvalidOperationException">a note may not have callouts if its parent has references.</exception>
        public IList<Callout> Callouts
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    return Callout.GetCallouts(this.Subject, this.Editor);
                });
            }
        }
        #endregion
        #region Rich text
        /// <summary>
        /// Gets the index representing the end of the rich text.
        /// </summary>
        /// <value>The end of index of the text.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        public int EndIndex
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    // The length counts each keyword as one character, so it can be shorter than
                    // the string returned by Text.
                    return this.Subject.NoteText.TextLength;
                });
            }
        }

        /// <summary>
        /// Deletes a range of text from the rich text, ignoring keywords.
        /// </summary>
        /// <param name="index">The index of the first character of the range.</param>
        /// <param name="length">The length of the range to delete.</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentOutOfRangeException">extends beyond the length of the text</exception>
        /// <remarks>Keywords are represent a single character each; for example, the carriage return "$r" is one character, not two.</remarks>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void DeleteText(int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                this.Editor.DeleteText(index, length);
            });
        }

        /// <summary>
        /// Inserts a string into the rich text, potentially including keywords.
        /// </summary>
        /// <param name="index">The index of the first character to be inserted.</param>
        /// <param name="text">The string containing the text, including keywords - such as "Temp = %xDim:Temperature%".</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentNullException">the string is null!</exception>
        /// <exception cref="ArgumentOutOfRangeException">extends beyond the length of the text.</exception>
        /// <remarks>Keywords are represent a single character each; for example, the carriage return "$r" is one character, not two.</remarks>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void InsertText(int index, string text)
        {
            // The null check runs before write access is taken, so a null string leaves the
            // document untouched.
            Argument.ObjectIsNotNull("text", text);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                this.Editor.InsertText(index, text);
            });
        }

        /// <summary>
        /// Replaces the text in the specified range.
        /// </summary>
        /// <param name="index">The index of the first character to be inserted.</param>
        /// <param name="length">The length of the range to be deleted.</param>
        /// <param name="text">The string containing the text, including keywords - such as "Temp = %xDim:Temperature%".</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentNullException">the string is null!</exception>
        /// <exception cref="ArgumentOutOfRangeException">extends beyond the length of the text.</exception>
        /// <remarks>Keywords are represent a single character each; for example, the carriage return "$r" is one character, not two.</remarks>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void ReplaceText(int index, int length, string text)
        {
            Argument.ObjectIsNotNull("text", text);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                this.Editor.ReplaceText(index, length, text);
            });
        }

        /// <summary>
        /// Replaces all of the text.
        /// </summary>
        /// <param name="text">The string containing the text, including keywords - such as "Temp = %xDim:Temperature%".</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentNullException">the string is null!</exception>
        /// <exception cref="ArgumentOutOfRangeException">extends beyond the length of the text.</exception>
        /// <remarks>Keywords are represent a single character each; for example, the carriage return "$r" is one character, not two.</remarks>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void ReplaceText(string text)
        {
            Argument.ObjectIsNotNull("text", text);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                this.Editor.ReplaceText(text);
            });
        }

        /// <summary>
        /// Sets the font name of the entire text.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentException">string is null or zero length.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetFontName(string fontName)
        {
            // A null or empty font name is rejected before any write access is taken.
            Argument.StringIsNotEmpty("fontName", fontName);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { FontName = fontName };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Set the font name of the specified range within the text.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentException">string is null or zero length.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetFontName(string fontName, int index, int length)
        {
            Argument.StringIsNotEmpty("fontName", fontName);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { FontName = fontName };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Sets the font size of the entire text.
        /// </summary>
        /// <param name="fontSize">Size of the font.</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The magnitude is not positive.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetFontSize(double fontSize)
        {
            Argument.LengthIsPositive("fontSize", fontSize);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { FontSize = fontSize };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Set the font size of the specified range within the text.
        /// </summary>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the magnitude is not positive.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetFontSize(double fontSize, int index, int length)
        {
            Argument.LengthIsPositive("fontSize", fontSize);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { FontSize = fontSize };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Toggles whether the text is bold.
        /// </summary>
        /// <param name="bold">if set to <c>true</c> [bold].</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetBold(bool bold)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Bold = bold };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Toggles whether the specified range within the text is bold.
        /// </summary>
        /// <param name="bold">if set to <c>true</c> [bold].</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetBold(bool bold, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Bold = bold };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Toggles whether the text is italic.
        /// </summary>
        /// <param name="italic">if set to <c>true</c> [italic].</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetItalic(bool italic)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Italic = italic };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Toggles whether the specified range within the text is italic.
        /// </summary>
        /// <param name="italic">if set to <c>true</c> [italic].</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetItalic(bool italic, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Italic = italic };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Toggles whether the text is underline.
        /// </summary>
        /// <param name="underline">if set to <c>true</c> [underline].</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetUnderline(bool underline)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Underline = underline };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Toggles whether the specified range within the text is underline.
        /// </summary>
        /// <param name="underline">if set to <c>true</c> [underline].</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetUnderline(bool underline, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Underline = underline };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Toggles whether the text is strikethrough.
        /// </summary>
        /// <param name="strikethrough">if set to <c>true</c> [strikethrough].</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetStrikethrough(bool strikethrough)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Strikethrough = strikethrough };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Toggles whether the specified range within the text is strikethrough.
        /// </summary>
        /// <param name="strikethrough">if set to <c>true</c> [strikethrough].</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetStrikethrough(bool strikethrough, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { Strikethrough = strikethrough };
                this.Editor.SetFontProperties(font, index, length);
            });
        }

        /// <summary>
        /// Sets the character spacing of the entire text.
        /// </summary>
        /// <param name="spacing">The spacing.</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetCharacterSpacing(double spacing)
        {
            // The spacing is passed through unchecked, so zero and negative values go straight to
            // the editor.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { CharacterSpace = spacing };
                this.Editor.SetFontProperties(font);
            });
        }

        /// <summary>
        /// Sets the character spacing of the specified range within the text.
        /// </summary>
        /// <param name="spacing">The spacing.</param>
        /// <param name="index">The index into the string, in the range [0, length) to begin modifying the font.</param>
        /// <param name="length">The length of the range to modify,  (index + length) is also in the range [0, length).</param>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="ArgumentOutOfRangeException">the index extends beyond the length of the text.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public void SetCharacterSpacing(double spacing, int index, int length)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                OblaLio.Annotations.FontProperties font = new OblaLio.Annotations.FontProperties { CharacterSpace = spacing };
                this.Editor.SetFontProperties(font, index, length);
            });
        }
        #endregion
        #region IHasText Members

        /// <summary>
        /// Gets the text.  This method will return keywords - such as "%xDim:Temperature%" instead of the value.
        /// </summary>
        /// <value>The text.</value>
        /// <exception cref="OblaLio.Api.V19.ElementStaleException">the object is stale.</exception>
        /// <seealso cref="OblaLio.Api.V19.IRichText"/>
        /// <seealso cref="OblaLio.Api.V19.IHasText"/>
        public string Text
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    return OblaLio.Annotations.TextHelper.GetString(Subject.NoteText);
                });
            }
        }

        ///<summary>Gets the plane that the note lies in.</summary>
        ///<returns>The plane that the note lies in.</returns>
        ///<exception cref="OblaLio.Api.V19.ElementDeletedException">the note is pickable but has been deleted.</exception>
        public OblaLio.Api.V19.Geometry.Plane Plane
        {
            get
            {
                // This is read without a remote call and depends on Parent being an
                // IAnnotationParentMaster; the cast in Parent throws for any other parent.
                return Parent.AnnotationPlane;
            }
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> TextOutline
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    NoteOutlineHandler handler = new NoteOutlineHandler();
                    RenderTextHelper.GetNoteOutline(this.Subject, handler);
                    // The handler collects the outline curves, which are wrapped after rendering
                    // completes.
                    return OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(handler);
                });
            }
        }

        public ICollection<OblaLio.Api.V19.Geometry.Point[]> GetTextPolylines(double curveDeviation, double angleDeviation)
        {
            // Negative deviations are rejected here. The clamp to zero on the next lines takes
            // effect only if that check does not throw.
            Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
            if (curveDeviation < 0.0)
                curveDeviation = 0.0;

            Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
            if (angleDeviation < 0.0)
                angleDeviation = 0.0;

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                // IsMirrored is read before the main read, on the same thread, so the handler
                // knows how to orient the polylines of mirrored text.
                PolylineHandler handler = new PolylineHandler(this.IsMirrored);
                RenderTextHelper.GetNotePolyline(this.Subject, curveDeviation, angleDeviation, handler);
                return handler.Polylines;
            });
        }
        #endregion
        #region IHasLayer Members

        /// <summary>
        /// Gets or sets the note layer.
        /// </summary>
        /// <value>The layer.</value>
        /// <exception cref="OblaLio.Api.V19.ElementMasterException">this element is not an original.</exception>
        /// <exception cref="OblaLio.Api.V19.ElementValueException">one of the analysis constraints was violated.</exception>
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return LayerHelper.GetLayer(Subject);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    LayerHelper.SetLayer(Subject, value);
                });
            }
        }

        /// <summary>
        /// Get or sets the notes default visibility.  .
        /// </summary>
        /// <value>The default visibility.</value>
        public bool? DefaultVisibility
        {
            // Notes carry no visibility of their own; it is held per view. So this always reports
            // null.
            get
            {
                // Notes in themselves do not have visibility set nor visibility. Notes in a view do.
                return null;
            }
        }
        #endregion
        #region IHasName Members

        /// <summary>
        /// Gets or sets the note name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return NameHelper.GetName(Subject);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // Names go through CaptionHelper with the two flags shown, not through
                    // NameHelper, which the getter uses.
                    CaptionHelper.SetName(Subject, value, false, true);
                });
            }
        }

        #endregion
        #region IHasColor Members

        public Color? GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return ColorHelper.GetColor(Subject, context);
            });
        }

        /// <summary>
        /// Sets the color of the object in the specified context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <param name="color">Specifying null will inherit the color from the context's IAppearanceProvider.</param>
        public void SetColor(IAppearanceContext context, Color? color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ColorHelper.SetColor(Subject, context, color);
            });
        }
        #endregion
        #region IHasVisibility Members

        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the visibility of the note in the specified context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <returns>A boolean indicating the visibility of the note in the specified context.</returns>
        /// <exception cref="OblaLio.Api.V19.ElementDeletedException">the note is pickable but has been deleted.</exception>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return VisibilityHelper.GetVisible(Subject, context);
            });
        }

        /// <summary>
        /// Sets the visibility of the note in the specified context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <param name="visible">A boolean indicating if the note is visible in the context.  Specifying null will inherit the visibility from the context's IAppearanceProvider. </param>
        /// <exception cref="OblaLio.Api.V19.ElementDeletedException">the note is pickable but has been deleted.</exception>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                VisibilityHelper.SetVisible(Subject, context, visible);
            });
        }

        /// <summary>
        /// Gets the cumulative visibility of the object in the specified context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <returns>True if the object is visible.</returns>
        /// <exception cref="ArgumentNullException">The appearance context is null</exception>
        /// <exception cref="OblaLio.Api.V19.ElementDeletedException">this object has been deleted.</exception>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return VisibilityHelper.IsVisible(Subject, context);
            });
        }
        #endregion

        /// <summary>
        /// Registers this creator for the internal note type, so that DocObject.Wrap produces Note
        /// wrappers.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.Annotations.INote))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast assumes the registration above routes only notes here.
                return new Note((OblaLio.Annotations.INote)subject);
            }
        }
    }
}
