using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
  /// <summary>
  /// This class represents an evaluated BarcodeLabel.
  /// </summary>
  public class BarcodeLabel : Annotation, IBarcodeLabel, IUniqueDatumAnnotation, IFramedEvaluation, IEvaluation
  {
    /// <summary>
    /// Cached plane box. Update clears it and PlaneBox rebuilds it, so it must be cleared whenever
    /// width, height or model scale can change.
    /// </summary>
    private BoxUV? planeBox;

    /// <summary>
    /// Runs once, before the type is first used, so the default-name extension is registered before
    /// any label is created or captioned.
    /// </summary>
    static BarcodeLabel() => CaptionHelper.Manager.AddExtension(new BarcodeDefaultName());

    /// <summary>
    /// Create a BarcodeLabelDef in a Part, Block or Selection.
    /// </summary>
    /// <param name="parent">Evaluation Parent, could be a Part, Block or Selection</param>
    /// <param name="frame">A defined plane where the BarcodeLabel resides on</param>
    /// <param name="showText">Show the text representation of encoding in barcode.</param>
    /// <param name="checkDigitMethod">The check digit calculation method, default to standard. Only applicable to UPC, EAN/UCC-2 barcodes.</param>
    /// <param name="width">Width of the Barcode Label.  May not apply, depending on barcode type.</param>
    /// <param name="height">Height of the Barcode Label.  May not apply, depending on barcode type.</param>
    /// <param name="type">Barcode type.</param>
    /// <param name="data">Data Model, used for bindings</param>
    /// <param name="properties">Barcode properties</param>
    public static IBarcodeLabel Create(
      IEvaluation parent, IEvaluatedAnnotationFrame frame, BarcodeType type, bool showText, CheckDigitMethod checkDigitMethod = CheckDigitMethod.Standard,
      double? width = null, double? height = null, string data = null, IBarcodeProperties properties = null)
    {
      // Both checks must come before the definition is built, because parent.Definition and
      // parent.Context are read next.
      Argument.IsNotNull(nameof (parent), (object) parent);
      Argument.IsNotNull(nameof (frame), (object) frame);
      BarcodeLabelDef barcodeLabelDef = new BarcodeLabelDef(parent.Definition, frame, type, showText, checkDigitMethod, width, height, data, properties);
      BarcodeLabel evaluation = barcodeLabelDef.GetEvaluation(parent.Context) as BarcodeLabel;
      // The creation colour is read from the settings that apply to the new evaluation itself, not
      // to the parent.
      evaluation.MasterOverrideColor = DetailSettingsHelper.GetSettings((IEvaluation) evaluation).AnnotationCreationColor;
      return (IBarcodeLabel) evaluation;
    }

    /// <summary>
    /// Copy the BarcodeLabel to a new parent.
    /// </summary>
    /// <param name="oldBarcodeLabel">Original BarcodeLabel to copy.</param>
    /// <param name="newParent">New parent Evaluation.</param>
    /// <param name="frame">Position of the new evaluation.</param>
    /// <param name="copyAttributes">True to copy attributes, otherwise they are not copied.</param>
    public static IBarcodeLabel CreateCopy(IBarcodeLabel oldBarcodeLabel, IEvaluation newParent, IEvaluatedAnnotationFrame frame, bool copyAttributes)
    {
      // The old barcode's width and height are passed explicitly so the copy keeps its current
      // size instead of any size chosen when the definition is created.
      BarcodeLabel newBarcodeLabel = BarcodeLabel.Create(newParent, frame, oldBarcodeLabel.Barcode.Type, oldBarcodeLabel.Barcode.Properties.ShowText, oldBarcodeLabel.Barcode.Properties.CheckDigitMethod,
        new double?(oldBarcodeLabel.Barcode.Width), new double?(oldBarcodeLabel.Barcode.Height), oldBarcodeLabel.Barcode.Data, oldBarcodeLabel.Barcode.Properties) as BarcodeLabel;
      newBarcodeLabel.Layer = oldBarcodeLabel.Layer;
      // Cosmetic space is copied only when the new parent is not a block. A copy placed in a block
      // keeps whatever Create gave it.
      if (!(newParent is IBlock))
        ((IAnnotation) newBarcodeLabel).CosmeticSpace = ((IAnnotation) oldBarcodeLabel).CosmeticSpace;
      if (copyAttributes)
      {
        // Each custom attribute child is copied onto the new label. With copyAttributes false, the
        // copy starts with none.
        foreach (ICustomAttribute customAttribute in ((IEvaluation) oldBarcodeLabel).GetChildren<ICustomAttribute>())
          customAttribute.Copy((IEvaluation) newBarcodeLabel);
      }
      return (IBarcodeLabel) newBarcodeLabel;
    }

    /// <summary>
    /// Creates a barcode label evaluation.
    /// </summary>
    /// <param name="context">containing this barcode annotation evaluation.</param>
    /// <param name="def">contains the barcode</param>
    protected internal BarcodeLabel(IEvalContext context, IBarcodeLabelDef def)
      : base(context, (IAnnotationDef) def, false)
    {
    }

    /// <summary>
    /// Gets the plane box of this barcode, spanning its width and height.
    /// </summary>
    [CLSCompliant(false)]
    public override BoxUV PlaneBox
    {
      get
      {
        // CheckUpdate runs before the cache is read, so a pending Update clears a stale box first.
        CheckUpdate();
        if (!planeBox.HasValue)
          planeBox = new BoxUV(new Interval(0.0, (TransformToModelScale * Barcode.Width)), new Interval(0.0, (TransformToModelScale * Barcode.Height)));
        return planeBox.Value;
      }
    }

    /// <summary>
    ///     Gets the connect point tags of the <see cref="IBarcodeLabel"/>. A barcode has none, so the
    ///     sequence is empty.
    /// </summary>
    public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
    {
      get
      {
        yield break;
      }
    }

    /// <summary>
    /// A barcode has no connection points; always returns false with the origin as point.
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="point"></param>
    public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
    {
      point = Point3D.Origin;
      return false;
    }


    /// <summary>
    /// A barcode has no connection points; always returns false with the origin as point.
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="point"></param>
    public override bool TryEvaluateInnerPoint(
      IAnnotationConnectPointTag tag,
      out Point3D point)
    {
      point = Point3D.Origin;
      return false;
    }


    /// <summary>
    /// A barcode has no connection points; always returns false with a zero direction.
    /// </summary>
    public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
    {
      direction = Direction.Zero;
      return false;
    }


    /// <summary>
    /// Try to get the tag used to disambiguate the tags. Always returns false.
    /// </summary>
    public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
    {
      disambiguationTag = null;
      return false;
    }

    /// <summary>
    /// Overridden from IAnnotation.  Gets the width of the Barcode.
    /// </summary>
    [CLSCompliant(false)]
    public override double Width
    {
      // Scaled to model space. GetAnchorPoint relies on this, so anchor offsets are in model
      // units.
      get { return Barcode.Width * TransformToModelScale; }
    }

    /// <summary>
    /// Overridden from IAnnotation.  Gets the height of the Barcode.
    /// </summary>
    [CLSCompliant(false)]
    public override double Height
    {
      get { return Barcode.Height * TransformToModelScale; }
    }

    /// <summary>
    /// Gets the trimmed curve
    /// </summary>
    public ICollection<ITrimmedCurve> TrimmedCurves
    {
      // A new empty list is built on every read, so adding to it never changes the label.
      get { return new List<ITrimmedCurve>(); }
    }

    /// <summary>
    /// Gets or sets the position of the anchor point for aligning the Barcode to its 'Frame'
    /// </summary>
    public override AnchorPosition AnchorPosition
    {
      get { return base.AnchorPosition; }
      set
      {
        // Only a different value is written to the definition, so assigning the current value
        // leaves the definition untouched.
        if (Definition.AnchorPosition == value)
          return;
        Definition.AnchorPosition = value;
      }
    }

    /// <summary>
    /// Gets the font properties of the barcode text. Always returns true.
    /// </summary>
    /// <param name="fontProperties"></param>
    public bool TryGetFontProperties(out IFontProperties fontProperties)
    {
      // A new FontProperties is built from the barcode's text properties on every call, so
      // changing the result does not change the barcode.
      fontProperties = new FontProperties(Barcode.Properties.TextProperties);
      return true;
    }

    /// <summary>
    /// Set the Font Properties of the Barcode Text.
    /// </summary>
    /// <param name="fontProperties">New font properties to set.</param>
    public void SetFontProperties(IFontProperties fontProperties)
    {
      ITextRunProperties textProperties = Barcode.Properties.TextProperties.Copy();
      textProperties.SetFontProperties(fontProperties);
      // The assignment goes through the Barcode setter. If the new font changes the barcode's
      // size, the frame is shifted to keep the anchor point where it was.
      Barcode = Barcode.Copy(new double?(), new double?(), (string) null, Barcode.Properties.Copy(textProperties), (string) null);
    }

    /// <summary>
    /// Returns false as this evaluation has no paragraph properties.
    /// </summary>
    /// <param name="paragraphProperties"></param>
    public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
    {
      paragraphProperties = null;
      return false;
    }

    /// <summary>
    /// Does nothing as this evaluation has no paragraph properties.
    /// </summary>
    /// <param name="paragraphProperties"></param>
    public void SetParagraphProperties(IParagraphProperties paragraphProperties)
    {
    }

    /// <summary>
    /// Updates the annotation layout.
    /// </summary>
    public override void UpdateAnnotationLayout() => Update();

    /// <summary>
    /// Gets the anchor point corresponding to the given anchor position
    /// </summary>
    /// <param name="anchor"></param>
    /// <returns></returns>
    [CLSCompliant(false)]
    public override Point3D GetAnchorPoint(AnchorPosition anchor)
    {
      double offsetX;
      double offsetY;
      // Offsets run along the frame's DirX and DirY, in model-scaled width and height. LeftBottom,
      // and any value not listed, maps to the frame origin. For example, Center with width 40 and
      // height 10 gives origin + 20·DirX + 5·DirY.
      switch (anchor)
      {
        case Annotations.AnchorPosition.LeftTop:
          offsetX = 0.0;
          offsetY = this.Height;
          break;
        case Annotations.AnchorPosition.RightBottom:
          offsetX = this.Width;
          offsetY = 0.0;
          break;
        case Annotations.AnchorPosition.RightTop:
          offsetX = this.Width;
          offsetY = this.Height;
          break;
        case Annotations.AnchorPosition.LeftCenter:
          offsetX = 0.0;
          offsetY = this.Height / 2.0;
          break;
        case Annotations.AnchorPosition.RightCenter:
          offsetX = this.Width;
          offsetY = this.Height / 2.0;
          break;
        case Annotations.AnchorPosition.TopCenter:
          offsetX = this.Width / 2.0;
          offsetY = this.Height;
          break;
        case Annotations.AnchorPosition.BottomCenter:
          offsetX = this.Width / 2.0;
          offsetY = 0.0;
          break;
        case Annotations.AnchorPosition.Center:
          offsetX = this.Width / 2.0;
          offsetY = this.Height / 2.0;
          break;
        default:
          offsetX = 0.0;
          offsetY = 0.0;
          break;
      }
      return this.Frame.Origin + offsetX * this.Frame.DirX + offsetY * this.Frame.DirY;
    }

    /// <summary>
    /// Gets the bounding box, including the extension
    /// </summary>
    /// <param name="transf"></param>
    /// <param name="extension"></param>
    public override Box GetBoundingBox(Matrix transf, double extension)
    {
      Box boundingBox = this.GetBoundingBox(transf);
      // An empty box is returned as is rather than inflated.
      return boundingBox.IsEmpty ? boundingBox : boundingBox.Inflate(extension);
    }

    /// <summary>
    /// Gets the bounding box, not including extension
    /// </summary>
    /// <param name="transf"></param>
    public override Box GetBoundingBox(Matrix transf)
    {
      // The box uses the raw barcode size in label space. TransformToModel maps it first, then the
      // caller's transf is applied.
      Matrix modelToDocument = TransformToModel;
      Point3D[] points = new Point3D[2]
      {
        Point3D.Origin,
        Point3D.Origin + Barcode.Width * (Direction.DirX).UnitVector + Barcode.Height * (Direction.DirY).UnitVector
      };
      return transf * (modelToDocument * new Box(points));
    }

    /// <summary>
    /// Gets the extents of the text in scene space using the supplied transformation.
    /// </summary>
    /// <param name="transf">Supply the identity matrix if you want scene coordinates. 
    /// Supply an instance's transform if you want extents in an instance.</param>
    [CLSCompliant(false)]
    public override Box GetSceneBox(Matrix transf)
    {
      try
      {
        // Any exception while computing the box yields Box.Empty, so scene-box callers never see
        // it.
        return this.GetBoundingBox(transf, 0.0);
      }
      catch (Exception)
      {
        return Box.Empty;
      }
    }

    /// <summary>
    /// Scale the associated drawing values. Does nothing for a barcode.
    /// </summary>
    /// <param name="scale">Scale factor. 0.5 is half size</param>
    /// <param name="force">True to force update for all values, false to only update 
    /// those with view space scope defined</param>
    public override void ScaleViewSpaceValues(double scale, bool force)
    {
    }

    /// <summary>
    /// Gets this barcode's target moniker.
    /// </summary>
    /// <param name="sourceContext">context of the moniker</param>
    public IMoniker<IBarcodeLabel> GetTargetMoniker(
      IEvalContext sourceContext)
    {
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
    /// see IUpdateStateProvider.RecordUpdateState
    /// </summary>
    /// <param name="state"></param>
    public new void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      // The effective units' state is recorded too, so a units change marks this label for update.
      // With no units, only the base state is recorded.
      IObjectUnits effectiveUnitsEval = DocumentUnitHelper.GetEffectiveUnitsEval(this);
      if (effectiveUnitsEval is null)
        return;
      state.AddState(effectiveUnitsEval.UpdateState);
    }

    /// <summary>
    /// Update the evaluation after a parent change or option change
    /// </summary>
    public new void Update()
    {
      // The base update runs first, then the cache is cleared, so the next PlaneBox read
      // recomputes from the updated size and scale.
      base.Update();
      planeBox = null;
    }

    #region IBarcodeLabel with fallback to IBarcodeLabelOcc

    /// <summary>
    /// Gets the list of children (of a given interface type) associated with this annotation
    /// </summary>
    public override IList<TChild> GetChildren<TChild>()
    {
      // Reading children of a deleted label is rejected before anything else.
      EvalArgument.IsNotDeleted("this", this);
      // The list is copied before CheckUpdate runs, so it reflects the children as they were
      // before any pending update.
      var list = new List<TChild>(base.GetChildren<TChild>());
      CheckUpdate();
      return list;
    }

    /// <summary>
    /// Creates a barcode occurrence
    /// </summary>
    /// <param name="instance"></param>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) => new BarcodeLabelOcc((ITransformInstance)instance, this);

    #endregion

    #region IBarcodeLabelDef with fallback to IBarcodeLabelDef

    /// <summary>
    /// Gets or sets the barcode. Setting it keeps the anchor point in place.
    /// </summary>
    public IBarcode Barcode
    {
      get { return Definition.Barcode; }
      set
      {
        // The anchor point is taken before and after the swap, for the anchor position currently
        // set. If the new barcode moves it, the frame is translated between the two points so the
        // anchor stays fixed. For example, a Center anchor whose width grows from 40 to 60 would
        // move +10 along DirX, so the frame is shifted by 10 the other way.
        var anchorPointOld = GetAnchorPoint(AnchorPosition);
        Definition.Barcode = value;
        var anchorPointNow = GetAnchorPoint(AnchorPosition);
        if (anchorPointOld != anchorPointNow)
        {
          var translation = Matrix.CreateTranslation(new Vector(anchorPointNow, anchorPointOld));
          Frame = new Frame(this.Frame, translation);
        }

      }
    }

    /// <summary>
    /// Sets the barcode width and height to the specified dimensions.  The actual values are subject
    /// to the barcode grammer, in that they must match a minimum and maximum value.
    /// </summary>
    public void SetSize(double width, double height) => this.Definition.SetSize(width / TransformToModelScale, height / TransformToModelScale);

    #endregion

    #region IBarcodeLabelDef with fallback to IBarcodeLabelOcc, but still on the evaluation itself

    /// <summary>
    /// Gets the glyph of the current barcode. It is read again on each access, so it follows any
    /// barcode replacement.
    /// </summary>
    public Fonts.IGlyph Glyph => Barcode.Glyph;

    /// <summary>
    /// Gets a glyph for the entire text that has overlapping contours merged.
    /// </summary>
    public Fonts.IGlyph GlyphWithMergedContours => Barcode.GlyphWithMergedContours;

    /// <summary>
    /// Gets the text representation(s) of the encoding in the barcode contours. The text could be empty,
    /// or two text boxes depending on whether it is treated as a 1D or a 2D barcode.
    /// </summary>
    public IEnumerable<IText> Texts => Barcode.Texts;

    /// <summary>
    /// see IEvaluationProvider.Evaluation
    /// </summary>
    public IEvaluation Evaluation => this;

    #endregion

    /// <summary>
    /// The BarcodeLabel default name.
    /// </summary>

    /// <remarks>
    /// See <see cref="OblaLio.IDefaultName"/>
    /// </remarks>
    public static string DefaultName => OblaLio.Properties.Resources.BarcodeDefaultName;
  }
}
