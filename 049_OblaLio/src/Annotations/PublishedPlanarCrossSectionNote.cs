/*
 * Presents one of the two labels of a published planar cross-section as a note derived from its
 * parent. The fieldType index chooses the label: 0 is left, anything else is right. The text comes
 * from the parent's SectionTexts at that index. Both labels are laid out in the parent's own frame
 * axes and anchored at the matching arrow tip. Frame and PlaneBox call CheckUpdate, fill caches
 * that Update clears, and use the parent's scale.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;
  using OblaLio.Scripting;

  /// <summary>
  /// No text or geometry is stored here beyond the parent and index. Every property is recomputed
  /// from the parent on each read.
  /// </summary>
  internal class PublishedPlanarCrossSectionNote : ImplicitChildNote<IPublishedPlanarCrossSectionNote, IPublishedPlanarCrossSection>, IPublishedPlanarCrossSectionNote
  {
    public PublishedPlanarCrossSectionNote(IPublishedPlanarCrossSection parent, int fieldType)
      : base(parent)
    {
      this.fieldType = fieldType;
    }

    /// <summary>
    /// The moniker is built from the parent and fieldType, and resolving it asks the parent for the
    /// note at that index.
    /// </summary>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new PublishedPlanarCrossSectionNoteMoniker<TEvaluation>(this.Parent, this.fieldType);
    }

    public new IPublishedPlanarCrossSection Parent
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
        // Without SectionTexts the note has null text, and PlaneBox then returns BoxUV.Empty.
        if (Parent.SectionTexts == null)
          return null;
        return Parent.SectionTexts[this.fieldType];
      }
      // Assigned text is discarded, and reads always return the parent's entry.
      set { }
    }
    /// <summary>
    /// Every fieldType other than 0 leads to note 0.
    /// </summary>
    private INote OtherNote()
    {
      // the option in field (0..1) is flipped around (1..0)
      if (fieldType == 0)
        return Parent.GetNote(1);
      return Parent.GetNote(0);
    }

    /// <summary>
    /// Previous and next are the same sibling, so tab navigation alternates between the two labels.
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
    /// Reciprocal of the parent's from-model scale, for example 1 / 50 = 0.02.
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
    /// Adds the parent's update state (when the parent exists and is not deleted) and the text's
    /// state to the note's own recorded state.
    /// </summary>
    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      if ((this.Parent != null) && !this.Parent.IsDeleted)
        state.AddState(this.Parent.UpdateState);
      Note.RecordTextUpdateState(this, this.NoteText, state);
    }

    /// <summary>
    /// Clears the cached frame and box after the base update, so they are rebuilt on their next
    /// read.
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
        // Both labels share the parent frame's axes, unlike a per-side plane, so only the anchor
        // point differs between them.
        IFrame parentFrame = Parent.Frame;
        Point3D point;
        if (fieldType == 0)
        {
          point = Parent.LeftArrow[0];
          // The left label is moved back along DirX by its scaled width so that its right edge
          // sits at the left arrow tip. Without NoteText the point stays at the tip.
          var noteText = this.NoteText;
          if (noteText != null)
            point -= parentFrame.DirX * noteText.Width * Parent.TransformToModelScale;
        }
        else
        {
          point = Parent.RightArrow[0];
        }
        // The origin is the arrow-based point and the axes are the parent frame's DirX and DirY.
        // Multiplying by the scale matrix turns text units into model units.
        Matrix matrix = Matrix.CreateTransformToFrame(point, parentFrame.DirX, parentFrame.DirY);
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
        // Empty text has no measured size, so a square one line height tall is placed at the
        // origin according to alignment. Example: scale 0.02, origin (10, 5) and font size 12 give
        // x 0.2, y 0.1 and side 0.24. End alignment spans u from -0.04 to 0.2, Middle from 0.08 to
        // 0.32, and others from 0.2 to 0.44, with v from 0.1 to 0.34.
        if (noteText != null && noteText.TextLength == 0)
        {
          // this is for empty note
          double totalScale = this.TransformToModelScale;
          double x = totalScale * noteText.Origin.X;
          double y = totalScale * noteText.Origin.Y;
          // Used as the height when no font size is set on the whole text.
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
            this.cachedPlaneBox = new BoxUV(new Interval(x - defaultHei / 2, x + defaultHei / 2), new Interval(y, y + defaultHei));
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
    /// Multiplies origin, width and height by the note's to-model scale and extends the box right
    /// and up. The note's text must be non-null.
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
    /// Ignores the frame it is given, so the Frame setter changes nothing.
    /// </summary>
    public override void SetFrame(IFrame frame, double? selectionEps)
    {
    }
    public override bool CanBeRotated { get { return false; } }
    protected IPublishedPlanarCrossSectionNote IPublishedPlanarCrossSectionNote
    {
      get { return this; }
    }

    /// <summary>
    /// Throws InvalidCastException unless the instance is an ITransformInstance.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new PublishedPlanarCrossSectionNoteOcc((ITransformInstance)instance, this);
    }

    private readonly int fieldType;
    private CachedDataState cachedDataState;
    private IFrame cachedFrame;

    private BoxUV? cachedPlaneBox;
  }
}
