/*
 * Exposes one of the two text labels of a published composite cross-section as a note whose
 * content and placement come entirely from its parent. The fieldType index selects the label.
 * Index 0 is the left label and anything else is the right one, and the text is read from the
 * parent's SectionTexts at that index. Frame and PlaneBox call CheckUpdate before computing their
 * values, and they store the results in caches that Update clears. GetMoniker pairs the parent
 * with the index, and the matching moniker later asks the parent for the note at that index.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;
  using OblaLio.Scripting;

  /// <summary>
  /// The note stores only its parent and index. Text, frame, scale and box are all recomputed from
  /// the parent whenever they are read.
  /// </summary>
  internal class PublishedCompositeCrossSectionNote : ImplicitChildNote<IPublishedCompositeCrossSectionNote, IPublishedCompositeCrossSection>, IPublishedCompositeCrossSectionNote
  {
    public PublishedCompositeCrossSectionNote(IPublishedCompositeCrossSection parent, int fieldType)
      : base(parent)
    {
      this.fieldType = fieldType;
    }

    /// <summary>
    /// The moniker carries the parent and fieldType, so resolving it asks the parent for the note
    /// at that same index.
    /// </summary>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new PublishedCompositeCrossSectionNoteMoniker<TEvaluation>(this.Parent, this.fieldType);
    }

    public new IPublishedCompositeCrossSection Parent
    {
      get { return base.Parent; }
    }

    public int ImplicitEvalIndex
    {
      get { return this.fieldType; }
    }

    public override IText NoteText
    {
      get
      {
        // A parent without SectionTexts yields null text, which makes PlaneBox return BoxUV.Empty.
        if (Parent.SectionTexts == null)
          return null;
        return Parent.SectionTexts[this.fieldType];
      }
      // Assignments are ignored, so the text always stays the parent's entry.
      set { }
    }

    /// <summary>
    /// Any fieldType other than 0 returns note 0, so only the pair 0 and 1 swap cleanly.
    /// </summary>
    private INote OtherNote()
    {
      // the option in field (0..1) is flipped around (1..0)
      if (fieldType == 0)
        return Parent.GetNote(1);
      return Parent.GetNote(0);
    }

    /// <summary>
    /// Both tab directions return the same sibling, so tabbing simply alternates between the two
    /// labels.
    /// </summary>
    public override INote PreviousNoteInTabOrder
    {
      get
      {
        return OtherNote();
      }
    }

    public override INote NextNoteInTabOrder
    {
      get
      {
        return OtherNote();
      }
    }

    public override Matrix TransformFromModel
    {
      get { return TransformToModel.Inverse; }
    }

    public override Matrix TransformToModel
    {
      get { return Annotation.CreateTransformToModel(this.TransformToModelScale, this.Frame); }
    }

    public override double TransformFromModelScale
    {
      get { return Parent.TransformFromModelScale; }
    }

    /// <summary>
    /// This is the reciprocal of the parent's from-model scale. For example, a parent value of 50
    /// gives 0.02.
    /// </summary>
    public override double TransformToModelScale
    {
      get { return 1.0 / TransformFromModelScale; }
    }

    protected void CheckUpdate()
    {
      cachedDataState.CheckUpdate(this);
    }

    /// <summary>
    /// Registers the parent's update state (while the parent exists and is not deleted) and the
    /// text's state alongside this note's own state.
    /// </summary>
    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      if ((this.Parent != null) && !this.Parent.IsDeleted)
        state.AddState(this.Parent.UpdateState);
      Note.RecordTextUpdateState(this, this.NoteText, state);
    }

    /// <summary>
    /// Drops both caches after the base update, so the next Frame or PlaneBox read computes them
    /// again.
    /// </summary>
    public void Update()
    {
      base.Update();
      this.cachedFrame = null;
      this.cachedPlaneBox = null;
    }

    public override IFrame Frame
    {
      get
      {
        this.CheckUpdate();
        // Index 0 uses the left plane and arrow, and every other index uses the right ones.
        IPlane plane = (fieldType == 0) ? Parent.LeftPlane : Parent.RightPlane;
        Point3D point;
        if (fieldType == 0)
        {
          point = Parent.LeftArrow[0];
          // The left label is shifted back along DirX by its full scaled width so that its end
          // touches the left arrow tip. For example, a width of 20 at scale 0.02 moves it 0.4
          // model units. The right label starts at its arrow tip. A missing NoteText leaves the
          // left label at its arrow tip.
          var noteText = this.NoteText;
          if (noteText != null)
            point -= plane.DirX * noteText.Width * Parent.TransformToModelScale;
        }
        else
        {
          point = Parent.RightArrow[0];
        }
        // The chosen point becomes the origin and the plane's DirX and DirY become the axes. The
        // scale matrix then maps text units to model units.
        Matrix matrix = Matrix.CreateTransformToFrame(point, plane.DirX, plane.DirY);
        // scale it to model scale
        this.cachedFrame = new Frame(Geometry.Frame.World, matrix * Matrix.CreateScale(this.Parent.TransformToModelScale));
        return this.cachedFrame;
      }
      set
      {
        this.SetFrame(value, null);
      }
    }

    public override BoxUV PlaneBox
    {
      get
      {
        this.CheckUpdate();
        var noteText = this.NoteText;
        // Empty text has no measured extent, so the box becomes a square one line height tall,
        // placed by alignment. Example: scale 0.02, origin (10, 5) and font size 12 give x 0.2, y
        // 0.1 and side 0.24. End alignment spans u from -0.04 to 0.2, Middle from 0.08 to 0.32,
        // and any other from 0.2 to 0.44, with v from 0.1 to 0.34.
        if (noteText != null && noteText.TextLength == 0)
        {
          // this is for empty note
          double totalScale = this.TransformToModelScale;
          double x = totalScale * noteText.Origin.X;
          double y = totalScale * noteText.Origin.Y;
          // This fallback height is used when the whole-text font properties are missing or have
          // no font size.
          double defaultHei = totalScale * 0.0035;
          IFontProperties italics = noteText.WholeTextIFontProperties;
          if (italics != null)
          {
            if (italics.FontSize.HasValue)
              defaultHei = totalScale * italics.FontSize.Value;
          }
          if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.End)
          {
            // it means the width is 0 so we should check the end alignment
            this.cachedPlaneBox = new BoxUV(new Interval(x - defaultHei, x), new Interval(y, y + defaultHei));
          }
          else if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.Middle)
            this.cachedPlaneBox = new BoxUV(new Interval(x - defaultHei/2, x + defaultHei/2), new Interval(y, y + defaultHei));
          else
            this.cachedPlaneBox = new BoxUV(new Interval(x, x + defaultHei), new Interval(y, y + defaultHei));
          return cachedPlaneBox.Value;
        }
        else
        {
          if (noteText == null)
          {
            this.cachedPlaneBox = BoxUV.Empty;
            return cachedPlaneBox.Value;
          }
          this.cachedPlaneBox = GetPlaneBox(this);
          return cachedPlaneBox.Value;
        }
      }
    }

    /// <summary>
    /// Scales the text's origin, width and height by the note's to-model scale, and the box extends
    /// right and up from the scaled origin. NoteText must not be null, because it is dereferenced
    /// directly.
    /// </summary>
    public static BoxUV GetPlaneBox(INote note)
    {
      double scale = note.TransformToModelScale;
      IText noteText = note.NoteText;
      double x = scale * noteText.Origin.X;
      double y = scale * noteText.Origin.Y;
      double w = scale * noteText.Width;
      double h = scale * noteText.Height;

      return new BoxUV(new Interval(x, x + w), new Interval(y, y + h));
    }

    /// <summary>
    /// The empty body makes the Frame setter have no effect, so the frame stays anchored to the
    /// parent's arrows.
    /// </summary>
    public override void SetFrame(IFrame frame, double? selectionEps)
    {
    }
    public override bool CanBeRotated { get { return false; } }
    protected IPublishedCompositeCrossSectionNote IPublishedCompositeCrossSectionNote
    {
      get { return this; }
    }

    /// <summary>
    /// The instance must be an ITransformInstance, otherwise the cast throws InvalidCastException.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new PublishedCompositeCrossSectionNoteOcc((ITransformInstance)instance, this);
    }

    private readonly int fieldType;
    private CachedDataState cachedDataState;
    private IFrame cachedFrame;

    private BoxUV? cachedPlaneBox;
  }
}
