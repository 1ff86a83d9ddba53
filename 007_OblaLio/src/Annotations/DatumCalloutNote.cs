/*
 * Represents one text note of a datum callout, addressed by a callout index and a flag choosing
 * the upper (true) or lower (false) text. The note's text comes from its parent, and its layout is
 * computed from the parent's frame and the circle at that index. TryGetData gathers those inputs
 * and feeds StandardFrame, EffectivePosition, Frame, PlaneBox and the leader lines. Each result is
 * cached lazily; CheckUpdate runs the shared update check and Update clears every cache, so the
 * cached values follow the parent's state.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations;

internal class DatumCalloutNote : ImplicitChildNote<IDatumCalloutNote, IDatumCallout>, IDatumCalloutNote
{
    /// <summary>
    /// First is the callout's position in the parent's circle list; Second is true for the upper
    /// text and false for the lower one.
    /// </summary>
    private readonly Pair<int, bool> index;

    private CachedDataState cachedDataState;

    private IList<LineSegment>? cachedLines;

    private ICircle? cachedCircle;

    private IFrame? cachedStandardFrame;

    private DatumCalloutTextPosition? cachedEffectivePosition;

    private IFrame? cachedFrame;

    private BoxUV? cachedPlaneBox;

    private Point3D? upperTextMidPoint;

    public DatumCalloutNote(IDatumCallout parent, Pair<int, bool> index)
        : base(parent)
    {
        this.index = index;
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext? sourceContext)
    {
        return new DatumCalloutNoteMoniker<TEvaluation>(this);
    }

    new public IDatumCallout Parent => base.Parent;

    public Pair<int, bool> ImplicitEvalIndex => index;

    public override IText NoteText
    {
        get
        {
            // Text is read from the parent's stored fields first; if none exists for this callout,
            // DatumCalloutDef.TryAddField is asked to supply one from the parent's definition.
            if (Parent.UnVersionedVariableTextFields.TryGetValue(index.First, out IDatumCalloutNoteData value))
            {
                return index.Second ? value.UpperText : value.LowerText;
            }

            if (DatumCalloutDef.TryAddField(Parent.Definition, index.First, out value))
            {
                return index.Second ? value.UpperText : value.LowerText;
            }

            return null;
        }
        // Assignments are ignored, because the text always comes from the parent's data.
        set
        {
        }
    }

    public override INote? PreviousNoteInTabOrder
    {
        get
        {
            int numberOfCallouts = Parent.NumberOfCallouts;
            // Moving backwards, an upper text goes to the lower text of the previous callout,
            // wrapping from callout 0 to the last one, and a lower text goes to the upper text of
            // the same callout.
            Pair<int, bool> pair = (index.Second ? new Pair<int, bool>(index.First == 0 ? (numberOfCallouts - 1) : (index.First - 1), false) : new Pair<int, bool>(index.First, true));
            return Parent.GetNote(pair);
        }
    }

    public override INote? NextNoteInTabOrder
    {
        get
        {
            int numberOfCallouts = Parent.NumberOfCallouts;
            // Moving forwards, an upper text goes to the lower text of the same callout, and a
            // lower text goes to the upper text of the next callout, wrapping from the last one
            // back to 0; with 3 callouts, (2,false) goes to (0,true).
            Pair<int, bool> pair = (index.Second ? new Pair<int, bool>(index.First, false) : new Pair<int, bool>((index.First == numberOfCallouts - 1) ? 0 : (index.First + 1), true));
            return Parent.GetNote(pair);
        }
    }

    public override Matrix TransformFromModel => TransformToModel.Inverse;

    public override Matrix TransformToModel => Annotation.CreateTransformToModel(TransformToModelScale, Frame);

    public override double TransformFromModelScale => ((IAnnotation)Parent).TransformFromModelScale;

    public override double TransformToModelScale => 1.0 / TransformFromModelScale;

    public override BoxUV PlaneBox
    {
        get
        {
            CheckUpdate();
            if (!cachedPlaneBox.HasValue)
            {
                IText noteText = NoteText;
                // Empty text, or text equal to one of the two literals, gets a square box at the
                // text origin so the note still has a size that can be picked.
                if (noteText != null && (noteText.TextLength == 0 || noteText.String is "[{[]}]" or "[]"))
                {
                    double scale = TransformToModelScale;
                    // The parent's text height is the fallback side length; it is replaced by the
                    // measured nominal height when the callout data is available.
                    double side = scale * Parent.TextHeight;
                    if (TryGetData(out var _, out var _, out var nominalTextHeight, out var _))
                    {
                        side = scale * nominalTextHeight;
                    }

                    double left = scale * noteText.Origin.X;
                    double bottom = scale * noteText.Origin.Y;
                    cachedPlaneBox = new BoxUV(new Interval(left, left + side), new Interval(bottom, bottom + side));
                }
                else if (noteText == null)
                {
                    cachedPlaneBox = BoxUV.Empty;
                }
                else
                {
                    // Ordinary text takes its box from the shared BlockInstanceNote helper.
                    cachedPlaneBox = BlockInstanceNote.GetPlaneBox(this);
                }
            }

            return cachedPlaneBox.Value;
        }
    }

    public bool TryGetUpperTextMidPoint(out Point3D pt)
    {
        pt = Point3D.Origin;
        // Only the upper text of the first callout carries this point.
        if (index.First != 0 || !index.Second)
        {
            return false;
        }

        CheckUpdate();
        if (!upperTextMidPoint.HasValue)
        {
            if (!TryGetData(out var _, out var circle, out var _, out var _))
            {
                return false;
            }

            // The point lies half a radius from the circle centre along the circle's Y axis, which
            // is where StandardFrame centres the upper text vertically.
            upperTextMidPoint = circle.Origin + circle.DirY * circle.Radius * 0.5;
        }

        pt = upperTextMidPoint.Value;
        return true;
    }

    public override void SetFrame(IFrame? frame, double? selectionEps)
    {
    }

    protected void CheckUpdate()
    {
        cachedDataState.CheckUpdate(this);
    }

    public void RecordUpdateState(IUpdateState state)
    {
        base.RecordUpdateState(state);
        // A deleted parent contributes no state; otherwise, changes to the parent or to the text
        // invalidate this note's caches.
        if (Parent is { IsDeleted: false })
        {
            state.AddState(Parent.UpdateState);
        }
        Note.RecordTextUpdateState(this, NoteText, state);
    }

    public bool TryGetLines(out IList<LineSegment> lines)
    {
        lines = EmptyList<LineSegment>.Default;
        DatumCalloutTextPosition effectivePosition = EffectivePosition;
        // Leader lines exist only for the first callout's upper text, and only when that text sits
        // outside the circle.
        if (index.First != 0 || !index.Second || effectivePosition == DatumCalloutTextPosition.Inside)
        {
            return false;
        }

        if (cachedLines == null)
        {
            if (!TryGetData(out var parentFrame, out var circle, out var nominalTextHeight, out var noteText))
            {
                return false;
            }

            IFrame frame = Frame;
            if (frame == null)
            {
                return false;
            }

            // Offset that lifts the lines to the vertical middle of the text, matching the offset
            // used in StandardFrame.
            double eps = TransformToModelScale * (nominalTextHeight / 2.0 + noteText.NominalBaseLineOffset);
            double defaultLeaderShoulderLength = ((IUserDetailSettings)DetailSettingsHelper.GetSettings(Parent)).DefaultLeaderShoulderLength;
            // The shoulder starts at the text frame origin and runs the configured shoulder length
            // against the frame's X axis.
            LineSegment lineSegment = new LineSegment(frame.Origin + frame.DirY * eps, frame.Origin - frame.DirX * defaultLeaderShoulderLength + frame.DirY * eps);
            // The second segment joins the upper text midpoint inside the circle to the far end of
            // the shoulder.
            LineSegment item = new LineSegment(circle.Origin + frame.DirY * circle.Radius / 2.0, lineSegment.EndPoint);
            cachedLines = new List<LineSegment>
            {
                lineSegment,
                item
            };
        }

        lines = cachedLines;
        return lines != null;
    }

    public bool TryGetCircle(out ICircle? c)
    {
        c = null;
        CheckUpdate();
        if (cachedCircle == null)
        {
            if (!TryGetData(out var parentFrame, out var circle, out var nominalTextHeight, out var noteText))
            {
                return false;
            }

            cachedCircle = circle;
        }

        c = cachedCircle;
        return c != null;
    }

    private bool TryGetData(out IFrame? parentFrame, out ICircle? circle, out double nominalTextHeight, out IText? noteText)
    {
        circle = null;
        nominalTextHeight = 0.0;
        noteText = null;
        parentFrame = ((IAnnotation)Parent).Frame;
        if (parentFrame == null)
        {
            return false;
        }

        if (!Parent.TryGetCircles(out var circles))
        {
            return false;
        }

        // An index outside the circle list, for example callout 3 when the parent returns only 2
        // circles, fails instead of throwing.
        if (index.First < 0 || index.First >= circles.Count)
        {
            return false;
        }

        circle = circles[index.First];
        if (circle == null)
        {
            return false;
        }

        noteText = NoteText;
        if (noteText == null)
        {
            return false;
        }

        noteText.GetNominalTextBox(0.0, Matrix.Identity, out var p, out var _, out var p3, out var _);
        // The nominal text height is the distance between the first and third corners returned for
        // the unrotated, unscaled text box.
        nominalTextHeight = (p - p3).Magnitude;
        return true;
    }

    private IFrame? StandardFrame
    {
        get
        {
            CheckUpdate();
            if (cachedStandardFrame == null)
            {
                if (!TryGetData(out var _, out var circle, out var nominalTextHeight, out var noteText))
                {
                    return null;
                }

                double transformToModelScale = TransformToModelScale;
                // Half the scaled text width, used to centre the text horizontally on the circle.
                double eps = transformToModelScale * (noteText.Width / 2.0);
                double num = transformToModelScale * (nominalTextHeight / 2.0 + noteText.NominalBaseLineOffset);
                Point3D point3D = circle.Frame.Origin;
                // Upper text is centred half a radius above the circle centre, lower text half a
                // radius below it. With radius 10, scale 1, width 6, nominal height 4 and no
                // baseline offset, the upper origin is centre - 3·X + 3·Y and the lower origin is
                // centre - 3·X - 7·Y.
                point3D = ((!index.Second) ? (point3D - circle.Frame.DirX * eps - circle.Frame.DirY * (circle.Radius / 2.0 + num)) : (point3D - circle.Frame.DirX * eps + circle.Frame.DirY * (circle.Radius / 2.0 - num)));
                cachedStandardFrame = new Frame(point3D, circle.Frame.DirX, circle.Frame.DirY);
            }

            return cachedStandardFrame;
        }
    }

    public DatumCalloutTextPosition EffectivePosition
    {
        get
        {
            CheckUpdate();
            if (!cachedEffectivePosition.HasValue)
            {
                if (!TryGetData(out var _, out var circle, out var _, out var noteText))
                {
                    // Without usable circle or text data the note is treated as inside, so no
                    // leader lines are produced.
                    cachedEffectivePosition = DatumCalloutTextPosition.Inside;
                }
                else
                {
                    double num = TransformToModelScale;
                    DatumCalloutTextPosition textPosition = Parent.TextPosition;
                    if (textPosition == DatumCalloutTextPosition.Automatic)
                    {
                        // Automatic placement moves the text outside when its scaled width exceeds
                        // 1.3 radii; with radius 10 the limit is 13, so a width of 14 goes
                        // outside.
                        if (num * noteText.Width > circle.Radius * 1.3)
                        {
                            textPosition = DatumCalloutTextPosition.Outside;
                        }
                        else
                        {
                            textPosition = DatumCalloutTextPosition.Inside;
                        }
                    }

                    cachedEffectivePosition = textPosition;
                }
            }

            return cachedEffectivePosition.Value;
        }
    }

    public override IFrame? Frame
    {
        get
        {
            CheckUpdate();
            if (cachedFrame == null)
            {
                cachedFrame = StandardFrame;
                // Only the first callout's upper text is moved; all other notes keep the centred
                // standard frame.
                if (index.First == 0 && index.Second && cachedFrame != null && EffectivePosition == DatumCalloutTextPosition.Outside)
                {
                    if (!TryGetData(out var _, out var circle, out var _, out var _))
                    {
                        return null;
                    }

                    // A Layout of 0 with more than one callout pushes the text 4 radii along X;
                    // any other case uses 2 radii.
                    double eps = ((Parent.Layout != 0 || Parent.NumberOfCallouts <= 1) ? (2.0 * circle.Radius) : (4.0 * circle.Radius));
                    double eps2 = 1.5 * circle.Radius;
                    cachedFrame = cachedFrame.CreateTransformedCopy(Matrix.CreateTranslation(circle.DirY * eps2 + circle.DirX * eps));
                }
            }

            return cachedFrame;
        }
        set
        {
            // SetFrame does nothing, so the frame stays derived from the circle and this
            // assignment has no effect.
            SetFrame(value, null);
        }
    }

    /// <summary>
    /// Clears every lazily computed value so the next access rebuilds it from the current parent
    /// data.
    /// </summary>
    public void Update()
    {
        base.Update();
        cachedLines = null;
        cachedFrame = null;
        cachedPlaneBox = null;
        cachedStandardFrame = null;
        cachedEffectivePosition = null;
        upperTextMidPoint = null;
        cachedCircle = null;
    }

    public override bool CanBeRotated => false;

    new protected IDatumCalloutNote IDatumCalloutNote => this;

    sealed public override IOccurrence CreateOccurrence(IInstance instance)
    {
        // The instance must implement ITransformInstance, or the cast throws.
        return new DatumCalloutNoteOcc((ITransformInstance)instance, this);
    }

    /// <summary>
    /// Exposes the index pair as the comparable value for IHasImplicitEvalIndex.
    /// </summary>
    System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;
}
