/*
 * Presents a section curve through a transform instance: section data comes from the master curve,
 * while the face is swapped for its equivalent in this occurrence, so FaceAndIndex and comparisons
 * pair the local face with the master's track and fragment.
 */
namespace OblaLio.Sketch
{
  using OblaLio.Geometry;

  public abstract class
    SectionCurveOcc : SketchCurveOccBase, ISectionCurveOcc, ISectionCurve
  {
    public SectionCurveOcc(ITransformInstance instance, ISectionCurve original)
      : base(instance, original) { }

    public new ISectionCurve Master => (ISectionCurve)base.Master;

    public new ISectionCurve Original => (ISectionCurve)base.Original;

    public new ISectionSketch Parent
    {
      get => (ISectionSketch)base.Parent;
      set => base.Parent = value;
    }

    /// <summary>
    /// The master's track and fragment on this copy's face.
    /// </summary>
    public FaceAndIndex FaceAndIndex =>
      new FaceAndIndex(Face, Master.FaceAndIndex.Track, Master.FaceAndIndex.Fragment);

    /// <summary>
    /// Ordering follows FaceAndIndex.CompareTo, so two occurrences of the same master can differ
    /// only by face.
    /// </summary>
    public int CompareFaceAndIndexToOther(ISectionCurve other) =>
      FaceAndIndex.CompareTo(other.FaceAndIndex);

    public INominalFace Face =>
      this.GetEquivalentOccurrence(Master.Face);

    public int SegmentIndex => Master.SegmentIndex;

    /// <summary>
    /// The cast throws InvalidCastException if the master does not implement IHasLinkedColor.
    /// </summary>
    public bool SetColorOnDeterminant => 
      ((IHasLinkedColor)Master).SetColorOnDeterminant;
  }
}
