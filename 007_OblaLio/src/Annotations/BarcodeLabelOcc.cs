namespace OblaLio.Annotations
{
  /// <summary>
  /// This class represents an occurrence of a barcode label.
  /// </summary>
  public class BarcodeLabelOcc : AnnotationOcc, IBarcodeLabelOcc
  {
    /// <summary>
    /// Public constructor for a occurrence
    /// </summary>
    public BarcodeLabelOcc(ITransformInstance instance, IBarcodeLabel original)
      : base(instance, original)
    {
    }

    #region IBarcodeLabelOcc

    /// <summary>
    /// Gets the original, should have the same type with its Master and its associated instance's instanced.
    /// </summary>
    public new IBarcodeLabel Original => (IBarcodeLabel)base.Original;

    /// <summary>
    /// Gets the master, should have the same type with its associated instance's instanced.
    /// </summary>
    public new IBarcodeLabel Master => (IBarcodeLabel)base.Master;

    /// <summary>
    /// Gets this barcode label's target moniker.
    /// </summary>
    /// <param name="sourceContext">context of the moniker</param>
    public IMoniker<IBarcodeLabel> GetTargetMoniker(
      IEvalContext sourceContext)
    {
      // The moniker is built for this occurrence, not for its master.
      return this.GetMoniker<IBarcodeLabel>(sourceContext);
    }

    /// <summary>
    /// See <see cref="IMoniker{T}"/>
    /// </summary>
    public IMoniker<IBarcodeLabel> Moniker
    {
      get { return this.GetMoniker<IBarcodeLabel>(this.Context); }
    }

    /// <summary>
    /// The definition of the annotation.
    /// </summary>
    public new IBarcodeLabelDef Definition
    {
      get
      {
        return (IBarcodeLabelDef)base.Definition;
      }
    }

    /// <summary>
    /// Creates an occurrence of this barcode label occurrence.  See <see cref="IOccurrence"/> for more information
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) => new BarcodeLabelOcc((ITransformInstance)instance, this);

    /// <summary>
    /// Gets this occurrence as an IBarcodeLabelOcc interface pointer.
    /// </summary>
    protected IBarcodeLabelOcc IBarcodeLabelOcc => this;

    #endregion

    #region IBarcodeLabel with fallback to IBarcodeLabelOcc

    /// <summary>
    /// Represents the barcode that is rendered at this location.
    /// </summary>
    public IBarcode Barcode
    {
      // The barcode belongs to the master. Reading or setting it through any occurrence affects
      // the master and therefore every occurrence sharing it. Setting it also runs the master's
      // anchor-keeping frame shift. SetSize likewise passes the size to the master unchanged,
      // where only the master's model scale is applied.
      get { return Master.Barcode; }
      set { Master.Barcode = value; }
    }

    /// <summary>
    /// Sets the barcode width and height to the specified dimensions.  The actual values are subject
    /// to the barcode grammer, in that they must match a minimum and maximum value.
    /// </summary>
    public void SetSize(double width, double height) => Master.SetSize(width, height);

    #endregion

    #region IBarcodeLabel with fallback to IBarcodeLabelOcc, but still on the occurrence itself

    /// <summary>
    /// Gets a glyph that contains all texts displayed for this barcode.
    /// </summary>
    public Fonts.IGlyph Glyph => Master.Glyph;

    /// <summary>
    /// Gets a glyph for the entire text that has overlapping contours merged.
    /// </summary>
    public Fonts.IGlyph GlyphWithMergedContours => Master.GlyphWithMergedContours;

    /// <summary>
    /// Gets the text representation(s) of the encoding in the barcode contours. The text could be empty,
    /// or two text boxes depending on whether it is treated as a 1D or a 2D barcode.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IText> Texts => Master.Texts;

    /// <summary>
    /// see IEvaluationProvider.Evaluation
    /// </summary>
    public IEvaluation Evaluation => this;

    #endregion

  }
}
