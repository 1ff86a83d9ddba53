namespace OblaLio {
  using System;
  using System.ComponentModel;
  using System.Collections.Generic;
  
  using AppGeometry = OblaLio.Geometry;

/// <summary>
/// Wraps a dimension presentation for one transformed instance. Geometry read from Master (planes,
/// frames, curves, points, display and geometry data) is mapped out with TransformFromMaster. The
/// one point that is written, TextPosition, is mapped back with TransformToMaster. Scalars, enums,
/// settings, layers and view lists pass through unchanged. Every setter writes to Master, so an
/// edit here reaches all occurrences that read the same Master.
/// </summary>
public class DimensionPresentationOcc : TransformOcc, OblaLio.IDimensionPresentationOcc,
  OblaLio.IOccurrence<OblaLio.Annotations.IAnnotationBase>,
  OblaLio.IOccurrence<OblaLio.IHasLayer>,
  OblaLio.IOccurrence<OblaLio.IEvaluationWithDimensionCurve> 
{
    public DimensionPresentationOcc(OblaLio.ITransformInstance instance, OblaLio.IDimensionPresentation original)
        : base(instance, (OblaLio.IEvaluation)original)
    {
    }
    /// <summary>
    /// This compiles only because IDimensionPresentation converts implicitly to IAnnotationBase. It
    /// and the Master below return the same objects as the public typed properties.
    /// </summary>
    OblaLio.Annotations.IAnnotationBase OblaLio.IOccurrence<OblaLio.Annotations.IAnnotationBase>.Original {
      get {
        return this.Original;
      }
    }
    OblaLio.Annotations.IAnnotationBase OblaLio.IOccurrence<OblaLio.Annotations.IAnnotationBase>.Master {
      get {
        return this.Master;
      }
    }
    /// <summary>
    /// Gets the original <see cref="IDimensionPresentation"/> associated with this <see cref="IDimensionPresentationOcc"/>.
    /// </summary>
    public new OblaLio.IDimensionPresentation Original {
     get {
      return (OblaLio.IDimensionPresentation) base.Original;
    }
  }

    /// <summary>
    /// Gets the original <see cref="IDimensionPresentation"/> associated with this <see cref="IDimensionPresentationOcc"/>.
    /// </summary>
    public new OblaLio.IDimensionPresentation Master {
    get {
      return (OblaLio.IDimensionPresentation) base.Master;
    }
  }

    /// <summary>
    /// Creates a new <see cref="IDimensionPresentationOcc"/> with the given instance
    /// as its parent instance.
    /// </summary>
    public override OblaLio.IOccurrence CreateOccurrence(OblaLio.IInstance instance) {
      // Without this license flag no occurrence is created and the caller gets null, so every
      // caller of CreateOccurrence on a presentation must handle a null result.
      if(!License.Instance.IsSuperSketcherEnabled) {
        return null;
      }
      // The new occurrence wraps this occurrence rather than Master. The cast throws
      // InvalidCastException for an instance that is not an ITransformInstance.
      return new DimensionPresentationOcc((OblaLio.ITransformInstance)instance, this);
    }
    /// <summary>
    /// This explicit interface member forwards to the public overload, so both resolve the same
    /// moniker.
    /// </summary>
    OblaLio.IMoniker<OblaLio.IDimensionPresentation> OblaLio.IHasMoniker<OblaLio.IDimensionPresentation>.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetTargetMoniker(sourceContext);
    }

    /// <summary>
    /// Return a Moniker which will resolve to the corresponding 
    /// object when passed to a different context.
    /// </summary>
    public IMoniker<OblaLio.IDimensionPresentation> GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IDimensionPresentation>(sourceContext);
    }
    /// <summary>
    /// Gets the <see cref="IMoniker{T}"/> which can be used to find this <see cref="IDimensionPresentationOcc"/>.
    /// </summary>
    public IMoniker<OblaLio.IDimensionPresentation> Moniker {
      get {
        // Uses this occurrence's own Context; GetTargetMoniker takes the caller's context instead.
        return this.GetMoniker<OblaLio.IDimensionPresentation>(Context);
      }
    }
    /// <summary>
    /// The definition this presentation is based on
    /// </summary>
    public new OblaLio.IDimensionPresentationDef Definition {
      get {
        // Throws InvalidCastException if the base definition is not an IDimensionPresentationDef;
        // null passes through.
        return (OblaLio.IDimensionPresentationDef)base.Definition;
      }
    }

    /// <summary>
    /// The plane of definition for this presentation
    /// </summary>
    public OblaLio.Geometry.IPlane DefinitionPlane {
      get {
        // The plane is rebuilt from Master on every read, so it follows later changes to the
        // master plane and is expressed in this instance's coordinates. The same holds for the
        // other plane and frame properties below.
        return Master.DefinitionPlane.CreateTransformedCopy(TransformFromMaster);
      }
    }
    /// <summary>
    /// The frame of definition for this presentation
    /// </summary>
    public OblaLio.Geometry.IFrame DefinitionFrame {
      get {
        return Master.DefinitionFrame.CreateTransformedCopy(TransformFromMaster);
      }
    }
    /// <summary>
    /// The plane of result for this representation
    /// </summary>
    public OblaLio.Geometry.IPlane ResultPlane {
      get {
        return Master.ResultPlane.CreateTransformedCopy(TransformFromMaster);
      }
    }
    /// <summary>
    /// The frame of result for this representation
    /// </summary>
    public OblaLio.Geometry.IFrame ResultFrame {
      get {
        return Master.ResultFrame.CreateTransformedCopy(TransformFromMaster);
      }
    }

    /// <summary>
    /// The leader terminator position for this dimension.
    /// </summary>
    public OblaLio.LeaderTerminatorPosition LeaderTerminatorPosition {
      get {
        // Enum settings need no coordinate mapping, so they are read from and written to Master
        // directly.
        return Master.LeaderTerminatorPosition;
      }

      set {
          Master.LeaderTerminatorPosition = value;
      }
    }
    /// <summary>
    /// Tells if the dimension line is to be forced to stay between the actual start and end
    ///             terminators.  If null, the setting is respected.
    /// </summary>
    public System.Nullable<System.Boolean> EnforceDimensionLine {
      get {
        return Master.EnforceDimensionLine;
      }

      set {
          Master.EnforceDimensionLine = value;
      }
    }
    /// <summary>
    /// Tells if the dimension line is to have one leader terminator on the dimension line.
    ///             The terminator is either on the extension line or not represented.  Otherwise,
    ///             placement is related to the EnforceDimensionLine property.  If null, sopiton is
    ///             determined by overridden setting.
    /// </summary>
    public System.Nullable<System.Boolean> OneLeaderTerminator {
      get {
        return Master.OneLeaderTerminator;
      }

      set {
          Master.OneLeaderTerminator = value;
      }
    }
    /// <summary>
    /// True if start and end extension lines can be moved using Shoulder dimension
    /// </summary>
    public bool CanDragShoulder {
      get {
        return Master.CanDragShoulder;
      }
    }

    /// <summary>
    /// Gets and sets the optional override value for the distance from the start extension line vertex point to the calculated 
    /// start extension line vertex point.  If not set, the current overall setting of 0.03 inches will be used.
    /// <remarks/>
    /// If the distance between default dimension vertex and calculated vertex is greater than this distance, then the distance
    /// will be used instead to determine if a leader line is shown.  Thus, the leader line from the dimension curve to the terminator can
    /// be eliminated with a large enough value.
    /// </summary>
    public System.Nullable<System.Double> StartExtensionLineOffset {
      get {
        // Offsets are plain numbers, passed through as stored on Master without
        // TransformFromMaster.
        return Master.StartExtensionLineOffset;
      }

      set {
          Master.StartExtensionLineOffset = value;
      }
    }

    /// <summary>
    /// Gets and sets the optional override value for the distance from the end extension line vertex point to the calculated 
    /// end extension line vertex point.  If not set, the current overall setting of 0.03 inches will be used.
    /// <remarks/>
    /// If the distance between default dimension vertex and calculated vertex is greater than this distance, then the calculated
    /// position will be used instead to determine if a leader line is shown.  Thus, the leader line from the dimension curve to the terminator can
    /// be eliminated with a large enough value.
    /// </summary>
    public System.Nullable<System.Double> EndExtensionLineOffset {
      get {
        return Master.EndExtensionLineOffset;
      }

      set {
          Master.EndExtensionLineOffset = value;
      }
    }

    /// <summary>
    /// Gets and sets the optional override value for the distance from the start extension line vertex point to the calculated 
    /// start extension line vertex point.  If not set, the current overall setting of 0.03 inches will be used.
    /// <remarks/>
    /// If the distance between default dimension vertex and calculated vertex is greater than this distance, then the distance
    /// will be used instead to determine if a leader line is shown.  Thus, the leader line from the dimension curve to the terminator can
    /// be eliminated with a large enough value.
    /// <remarks/>
    /// r2 denotes the value computed assuming the dimension curve were to be flattened to the dimension presentation's 
    /// definition plane.
    /// </summary>
    public System.Nullable<System.Double> StartExtensionLineOffsetR2 {
      get {
        return Master.StartExtensionLineOffsetR2;
      }

      set {
          Master.StartExtensionLineOffsetR2 = value;
      }
    }

    /// <summary>
    /// Gets and sets the optional override value for the distance from the end extension line vertex point to the calculated 
    /// end extension line vertex point.  If not set, the current overall setting of 0.03 inches will be used.
    /// <remarks/>
    /// If the distance between default dimension vertex and calculated vertex is greater than this distance, then the calculated
    /// position will be used instead to determine if a leader line is shown.  Thus, the leader line from the dimension curve to the terminator can
    /// be eliminated with a large enough value.
    /// <remarks/>
    /// r2 denotes the value computed assuming the dimension curve were to be flattened to the dimension presentation's 
    /// definition plane.
    /// </summary>
    public System.Nullable<System.Double> EndExtensionLineOffsetR2 {
      get {
        return Master.EndExtensionLineOffsetR2;
      }

      set {
          Master.EndExtensionLineOffsetR2 = value;
      }
    }

    /// <summary>
    /// Graphics generated from the given measurement dimension
    /// </summary>
    public OblaLio.IDimensionGraphics DimensionGraphics {
      get {
        // Maps Master's graphics to the matching occurrence in this instance instead of returning
        // the master object.
        return base.GetEquivalentOccurrence<OblaLio.IDimensionGraphics>(Master.DimensionGraphics);
      }
    }
    /// <summary>
    /// Gets or sets the value for the first leader terminator length, if this dimension has one.
    /// </summary>
    /// <value>
    /// The arrow1 length.
    /// </value>
    public System.Nullable<System.Double> Arrow1OverrideLength {
      get {
        return Master.Arrow1OverrideLength;
      }

      set {
          Master.Arrow1OverrideLength = value;
      }
    }

    /// <summary>
    /// Gets a read-only value indicating the size of the first leader terminator for this dimension after considering explicit design
    ///             settings.  The use of this method properly relies upon the current state of overriden settings.  The application
    ///             settings may be used later when the object is actually drawn.
    /// </summary>
    /// <value>
    /// The arrow1 effective length.
    /// </value>
    public System.Double Arrow1EffectiveLength {
      get {
        return Master.Arrow1EffectiveLength;
      }
    }

    /// <summary>
    /// Gets or sets the value for the first leader terminator width, if this dimension has one.
    /// </summary>
    /// <value>
    /// The arrow1 width.
    /// </value>
    public System.Nullable<System.Double> Arrow1OverrideWidth {
      get {
        return Master.Arrow1OverrideWidth;
      }

      set {
          Master.Arrow1OverrideWidth = value;
      }
    }

    /// <summary>
    /// Gets a read-only value indicating the size of the first leader terminator for this dimension after considering explicit design
    ///             settings.  The use of this method properly relies upon the current state of overriden settings.  The application
    ///             settings may be used later when the object is actually drawn.
    /// </summary>
    /// <value>
    /// The arrow1 effective width.
    /// </value>
    public System.Double Arrow1EffectiveWidth {
      get {
        return Master.Arrow1EffectiveWidth;
      }
    }

    /// <summary>
    /// Gets or sets the override value for the length of the second leader terminator, if this dimension has one.
    /// </summary>
    /// <value>
    /// The arrow2 length.
    /// </value>
    public System.Nullable<System.Double> Arrow2OverrideLength {
      get {
        return Master.Arrow2OverrideLength;
      }

      set {
          Master.Arrow2OverrideLength = value;
      }
    }

    /// <summary>
    /// Gets a read-only value indicating the size of the second leader terminator for this dimension after considering explicit design
    ///             settings.  The use of this method properly relies upon the current state of overriden settings.  The application
    ///             settings may be used later when the object is actually drawn.
    /// </summary>
    /// <value>
    /// The arrow2 effective length.
    /// </value>
    public System.Double Arrow2EffectiveLength {
      get {
        return Master.Arrow2EffectiveLength;
      }
    }

    /// <summary>
    /// Gets or sets the override value for the width of the second leader terminator, if this dimension has one.
    /// </summary>
    /// <value>
    /// The arrow2 width.
    /// </value>
    public System.Nullable<System.Double> Arrow2OverrideWidth {
      get {
        return Master.Arrow2OverrideWidth;
      }

      set {
          Master.Arrow2OverrideWidth = value;
      }
    }

    /// <summary>
    /// Gets a read-only value indicating the size of the second leader terminator for this dimension after considering explicit design
    ///             settings.  The use of this method properly relies upon the current state of overriden settings.  The application
    ///             settings may be used later when the object is actually drawn.
    /// </summary>
    /// <value>
    /// The arrow2 effective width.
    /// </value>
    public System.Double Arrow2EffectiveWidth {
      get {
        return Master.Arrow2EffectiveWidth;
      }
    }
    /// <summary>
    /// Contains the fill style of the first leader terminator for this dimension.  If a leader terminator
    ///             is not shown on this dimension, this value is ignored.
    /// </summary>
    public OblaLio.LeaderTerminatorFillStyle Arrow1FillStyle {
      get {
        return Master.Arrow1FillStyle;
      }

      set {
          Master.Arrow1FillStyle = value;
      }
    }
    /// <summary>
    /// Contains the shape of the first leader terminator for this dimension.  If a leader terminator
    ///             is not shown on this dimension, this value is ignored.
    /// </summary>
    public OblaLio.LeaderTerminatorShape Arrow1Shape {
      get {
        return Master.Arrow1Shape;
      }

      set {
          Master.Arrow1Shape = value;
      }
    }
    /// <summary>
    /// Contains the fill style of the second leader terminator for this dimension.  If a leader terminator
    ///             is not shown on this dimension, this value is ignored.
    /// </summary>
    public OblaLio.LeaderTerminatorFillStyle Arrow2FillStyle {
      get {
        return Master.Arrow2FillStyle;
      }

      set {
          Master.Arrow2FillStyle = value;
      }
    }
    /// <summary>
    /// Contains the shape of the second leader terminator for this dimension.  If a leader terminator
    ///             is not shown on this dimension, this value is ignored.
    /// </summary>
    public OblaLio.LeaderTerminatorShape Arrow2Shape {
      get {
        return Master.Arrow2Shape;
      }

      set {
          Master.Arrow2Shape = value;
      }
    }

    /// <summary>
    /// Contains the effective fill style of the first leader terminator for this dimension
    /// </summary>
    /// <value>
    /// The arrow1 effective fill style.
    /// </value>
    public OblaLio.LeaderTerminatorFillStyle Arrow1EffectiveFillStyle {
      get {
        return Master.Arrow1EffectiveFillStyle;
      }
    }

    /// <summary>
    /// Contains the effective shape of the first leader terminator for this dimension
    /// </summary>
    /// <value>
    /// The arrow1 effective shape.
    /// </value>
    public OblaLio.LeaderTerminatorShape Arrow1EffectiveShape {
      get {
        return Master.Arrow1EffectiveShape;
      }
    }

    /// <summary>
    /// Contains the effective fill style of the second leader terminator for this dimension
    /// </summary>
    /// <value>
    /// The arrow2 effective fill style.
    /// </value>
    public OblaLio.LeaderTerminatorFillStyle Arrow2EffectiveFillStyle {
      get {
        return Master.Arrow2EffectiveFillStyle;
      }
    }

    /// <summary>
    /// Contains the effective shape of the second leader terminator for this dimension
    /// </summary>
    /// <value>
    /// The arrow2 effective shape.
    /// </value>
    public OblaLio.LeaderTerminatorShape Arrow2EffectiveShape {
      get {
        return Master.Arrow2EffectiveShape;
      }
    }

    /// <summary>
    /// The notes assigned to this dimension presentation
    /// </summary>
    public System.Collections.Generic.ICollection<OblaLio.Annotations.INote> Notes {
      get {
        // Each note of Master is mapped to its occurrence in this instance.
        return Occurrence.GetEquivalentOccurrences<OblaLio.Annotations.INote>((OblaLio.IEvaluation)this, Master.Notes);
      }
    }
    /// <summary>
    /// The scale factor for notes created locally on this object.  This is used for preserving
    ///             the 3D annotation scale.  When creating notes on this object, the value of this
    ///             property will be set on that note, including the value of NoteScaleOverride.  To
    ///             modify the annotation scale on the note, call SetScale(scale, recursive).  That method
    ///             will set the value of scale on all local notes, while leaving the value of
    ///             NoteScaleOverride unchanged.
    /// </summary>
    public double NoteScaleOverride {
      get {
        return Master.NoteScaleOverride;
      }

      set {
          Master.NoteScaleOverride = value;
      }
    }
    /// <summary>
    /// Displayed number of decimal places in a linear dimension value.  If null, default setting is honored.
    /// </summary>
    /// <value>
    /// The decimal places.
    /// </value>
    public System.Nullable<System.Int32> DecimalPlaces {
      get {
        return Master.DecimalPlaces;
      }

      set {
          Master.DecimalPlaces = value;
      }
    }
    /// <summary>
    /// When using fractional dimension values, the largest denominator which should be contemplated during fitting.
    ///             If null, default setting is honored.
    /// </summary>
    /// <value>
    /// The largest denominator.
    /// </value>
    public System.Nullable<System.Int32> LargestDenominator {
      get {
        return Master.LargestDenominator;
      }

      set {
          Master.LargestDenominator = value;
      }
    }
    /// <summary>
    /// Tells if the baseline note should be preserved when this presentation is an ordinate whose baseline is connected
    ///             to another presentation.  The note is still shown at the first or last dimension object.  Ignored for
    ///             non-baseline connected ordinate presentations.
    /// </summary>
    /// <value>
    ///     <c>true</c> if [hide baseline note]; otherwise, <c>false</c>.
    /// </value>
    public bool HideBaselineNote {
      get {
        return Master.HideBaselineNote;
      }
    }
    /// <summary>
    /// Gets or sets the display style for an arc length dimension (this applies to both new and
    ///             legacy types of dimensions).  If this is not an arc length dimension or the length
    ///             dimension show arc settings creates the presentation, this value will be ignored.
    /// </summary>
    /// <value>
    /// The arc length style.
    /// </value>
    public OblaLio.ArcLengthDimensionDisplayType ArcLengthStyle {
      get {
        return Master.ArcLengthStyle;
      }

      set {
          Master.ArcLengthStyle = value;
      }
    }
    /// <summary>
    /// Returns a value indicating the style for drawing a chamfer dimension
    ///             considering all settings
    /// </summary>
    /// <value>
    /// The effective chamfer dimension style.
    /// </value>
    public OblaLio.ChamferDimensionType EffectiveChamferDimensionStyle {
      get {
        return Master.EffectiveChamferDimensionStyle;
      }
    }
    /// <summary>
    /// Gets or sets a flag indicating whether a chamfer dimension has been "flipped", that is to use
    ///             the non-default style for drawing the angle dimension.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [flip chamfer dimension]; otherwise, <c>false</c>.
    /// </value>
    public bool FlipChamferDimension {
      get {
        return Master.FlipChamferDimension;
      }

      set {
          Master.FlipChamferDimension = value;
      }
    }
    /// <summary>
    /// Getter for obtaining the values for the foreshortened center of a radial dimension
    ///             presentation
    /// </summary>
    /// <param name="foreshortenedCenter">The symbolic center that is set along a true center ray</param>
    /// <param name="v">The vector from the symbolic center to the true center</param>
    public bool TryGetForeshortenedCenter(out OblaLio.Geometry.Point3D foreshortenedCenter, out OblaLio.Geometry.Vector v) {
      // Out values must be assigned on every path. When Master has no foreshortened center, the
      // caller gets Origin and a zero vector and never sees Master's values.
      v = AppGeometry.Vector.Zero;
      foreshortenedCenter = AppGeometry.Point3D.Origin;
      AppGeometry.Point3D pt;
      AppGeometry.Vector vt;
      // Master answers in its own coordinates, so the center and the vector are both mapped with
      // TransformFromMaster before being returned. For example, under a shift of +10 in x, a
      // master center at (1, 2, 0) comes back as (11, 2, 0).
      if((Master.TryGetForeshortenedCenter(out pt, out vt))) {
        v = (TransformFromMaster * vt);
        foreshortenedCenter = (TransformFromMaster * pt);
        return true;
      }
      return false;
    }
    /// <summary>
    /// Sets a value indicating if this radial dimension is Foreshortened
    /// </summary>
    /// <value>
    ///   <c>true</c> if foreshortened; otherwise, <c>false</c>.
    /// </value>
    public bool Foreshortened {
      get {
        return Master.Foreshortened;
      }

      set {
          Master.Foreshortened = value;
      }
    }
    public OblaLio.IDimensionPresentation StartForeshortenPresentation {
      get {
        return EquivalentPresentation(Master.StartForeshortenPresentation);
      }
      set {
          Master.StartForeshortenPresentation = Occurrence.GetMaster(value);
      }
    }
    public OblaLio.IDimensionPresentation EndForeshortenPresentation {
      get {
        return EquivalentPresentation(Master.EndForeshortenPresentation);
      }
      set {
          Master.EndForeshortenPresentation = Occurrence.GetMaster(value);
      }
    }
    /// <summary>
    /// Getting a value of the foreshortening vector, return true if the vector is
    ///             not null.
    ///             The setting of a foreshorten vector will have the effect of foreshortening
    ///             the associated leg of the dimension.
    /// </summary>
    /// <param name="v"></param>
    public bool TryGetEndLinearForeshortenVector(out OblaLio.Geometry.Vector v) {
      if(Master.TryGetEndLinearForeshortenVector(out v)) {
        v = (TransformFromMaster * v);
        return true;
      }
      return false;
    }
    /// <summary>
    /// Indicates if this dimension shows a break line
    /// </summary>
    /// <value>
    /// <c>true</c> if this dimension shows a break line; otherwise, <c>false</c>.
    /// </value>
    public bool ShowBreakLine {
      get {
        return Master.ShowBreakLine;
      }
    }
    /// <summary>
    /// Invalidates this presentation and evicts it and all related notes, jogs from
    ///             the local data table.
    /// </summary>
    public void Invalidate() {
      // Acts on Master, so the invalidation covers the shared presentation and not only this
      // occurrence.
      Master.Invalidate();
    }
    /// <summary>
    /// Swaps the references at the two dimension targets.
    /// </summary>
    public void SwapReferences() {
      // Changes Master, so every occurrence of it shows the swapped references; ReverseSense below
      // behaves the same way.
      Master.SwapReferences();
    }
    /// <summary>
    /// Reverses the sense of this dimension.
    /// </summary>
    public void ReverseSense() {
      Master.ReverseSense();
    }
    /// <summary>
    /// A value indicating whether or not the given object, or it's container,  is locked.
    /// </summary>
    /// <value>
    /// To set this value to true, set this object as the ActiveEditMember
    /// </value>
    public bool IsInLockedGroup {
      get {
        return Master.IsInLockedGroup;
      }

      set {
          Master.IsInLockedGroup = value;
      }
    }
    public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf, double extension) {
      // This cast throws InvalidCastException if Master is not an IAnnotationBase. The same holds
      // for every interface cast on Master below.
      return ((OblaLio.Annotations.IAnnotationBase)Master).GetBoundingBox(transf, extension);
    }
    public OblaLio.Geometry.Box GetSceneBox(OblaLio.Geometry.Matrix transf) {
      return ((OblaLio.Annotations.IAnnotationBase)Master).GetSceneBox(transf);
    }
    /// <summary>
    /// The type of space from which this drawing object is to be viewed.
    /// </summary>
    public OblaLio.Annotations.CosmeticSpaceType CosmeticSpace {
      get {
        return ((OblaLio.Annotations.IAnnotationBase)Master).CosmeticSpace;
      }
    }
    public void ScaleViewSpaceValues(double scale, bool force) {
          ((OblaLio.Annotations.IAnnotationBase)Master).ScaleViewSpaceValues(scale, force);
    }
    public bool AreViewSpaceValuesIndependent {
      get {
        return ((OblaLio.Annotations.IAnnotationBase)Master).AreViewSpaceValuesIndependent;
      }
    }
    public bool Editable {
      get {
        return ((OblaLio.Annotations.IAnnotationBase)Master).Editable;
      }
    }
    /// <summary>
    /// Each interface's explicit moniker members resolve through GetMoniker with the matching type.
    /// They use Context for Moniker and the caller's context for GetTargetMoniker.
    /// </summary>
    OblaLio.IMoniker<OblaLio.IEvaluationWithDimensionCurve> OblaLio.IEvaluationWithDimensionCurve.Moniker {
      get {
        return this.GetMoniker<OblaLio.IEvaluationWithDimensionCurve>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IEvaluationWithDimensionCurve> OblaLio.IHasMoniker<OblaLio.IEvaluationWithDimensionCurve>.Moniker {
      get {
        return this.GetMoniker<OblaLio.IEvaluationWithDimensionCurve>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IEvaluationWithDimensionCurve> OblaLio.IEvaluationWithDimensionCurve.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IEvaluationWithDimensionCurve>(sourceContext);
    }
    OblaLio.IMoniker<OblaLio.IEvaluationWithDimensionCurve> OblaLio.IHasMoniker<OblaLio.IEvaluationWithDimensionCurve>.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IEvaluationWithDimensionCurve>(sourceContext);
    }
    /// <summary>
    /// Gets the dimension that this evaluation is an occurrence of.
    /// </summary>
    public OblaLio.IDimension Dimension {
      get {
        // Returns the occurrence of Master's dimension in this instance, so callers stay in the
        // instance's space instead of reaching the master dimension.
        return Occurrence.GetEquivalentOccurrence<OblaLio.IDimension>((OblaLio.IEvaluation)this, ((OblaLio.IEvaluationWithDimensionCurve)(Master)).Dimension);
      }
    }
    /// <summary>
    /// The current dimension curve for this evaluation
    /// </summary>
    public OblaLio.Geometry.ITrimmedCurve DimensionCurve {
      get {
        // The master curve is wrapped with TransformFromMaster, which places it in this instance's
        // coordinates.
        return AppGeometry.TrimmedCurve.Create(((OblaLio.IEvaluationWithDimensionCurve)(Master)).DimensionCurve, TransformFromMaster);
      }
    }

    /// <summary>
    /// Calculate the display curve corresponding to the dimension's curve in the parent's coordinate space.
    ///             This display curve will have been adjusted using the jogs (if not provided by any explicitly passed parameters)
    ///             and this implicit trim parameters (if specified). 
    /// </summary>
    /// <returns>
    /// The trimmed, jogged display curve transformed by the receiver's <see cref="P:OblaLio.ITransformOcc.Transform"/>. 
    /// </returns>
    public OblaLio.IDimensionCurveDisplay CalculateDisplay() {
      // Master computes the display in its own space with its jogs and trim, and the result is
      // then copied with TransformFromMaster. The trimmed, untrimmed and geometry variants below
      // follow the same order.
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateDisplay().CreateTransformedCopy(TransformFromMaster);
    }
    /// <summary>
    /// Calculate the display curve for the dimension evaluation.
    ///             The display curve will use the dimension's jog settings but will use the implicit trim parameters (if specified). 
    /// </summary>
    /// <returns>
    /// The trimmed, dimension's custom jogged display curve transformed by the receiver's <see cref="P:OblaLio.ITransformOcc.Transform"/>. 
    /// </returns>
    public OblaLio.IDimensionCurveDisplay CalculateTrimmedDisplay() {
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateTrimmedDisplay().CreateTransformedCopy(TransformFromMaster);
    }
    /// <summary>
    /// Calculate the display curve displayed from the dimenson evaluation.
    ///             The display curve will use the dimension's jog settings, and will ignore the implicit trim parameters (if specified). 
    /// </summary>
    /// <returns>
    /// The untrimmed, dimension's custom jogged display curve transformed by the receiver's <see cref="P:OblaLio.ITransformOcc.Transform"/>. 
    /// </returns>
    public OblaLio.IDimensionCurveDisplay CalculateUntrimmedDisplay() {
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateUntrimmedDisplay().CreateTransformedCopy(TransformFromMaster);
    }
    /// <summary>
    /// Calculate the geometry of the custom jogged and trimmed display curve.
    /// </summary>
    /// <includesection name="IEvaluationWithDimensionCurve.CalculateGeometryTransformed"/>
    public OblaLio.IDimensionGeometryData CalculateGeometry() {
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateGeometry().CreateTransformedCopy(TransformFromMaster);
    }

    /// <summary>
    /// Calculates the geometry of the untrimmed custom jogged display curve
    /// </summary>
    /// <includesection name="IEvaluationWithDimensionCurve.CalculateUntrimmedGeometry"/>
    public OblaLio.IDimensionGeometryData CalculateUntrimmedGeometry() {
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateUntrimmedGeometry().CreateTransformedCopy(TransformFromMaster);
    }

    /// <summary>
    /// Calculate the geometry of the custom jogged and trimmed display curve.
    /// </summary>
    /// <includesection name="IEvaluationWithDimensionCurve.CalculateTrimmedGeometry"/>
    public OblaLio.IDimensionGeometryData CalculateTrimmedGeometry() {
      return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).CalculateTrimmedGeometry().CreateTransformedCopy(TransformFromMaster);
    }
    /// <summary>
    /// The position instruction associated with this dimension.  The type of value depends upon the type of dimension (e.g. for arc length dimension, this may indicate whether the value is from the vertex to the mid arc or from the mid arc to the other end).
    /// </summary>
    public OblaLio.IDimensionPosition PositionInstruction {
      get {
        // The instruction is returned and stored as is; only TextPosition is mapped between
        // coordinate spaces.
        return ((OblaLio.IEvaluationWithDimensionCurve)(Master)).PositionInstruction;
      }

      set {
          ((OblaLio.IEvaluationWithDimensionCurve)(Master)).PositionInstruction = value;
      }
    }
    /// <summary>
    /// Position of the evaluation's note on the dimension.  This setting is mutually
    ///             exclusive of <see cref="P:OblaLio.IEvaluationWithDimensionCurve.PositionInstruction"/>
    /// </summary>
    public OblaLio.Geometry.Point3D TextPosition {
      get {
        // Master stores the point in its own space, so reads map it out with TransformFromMaster.
        return (TransformFromMaster * ((OblaLio.IEvaluationWithDimensionCurve)(Master)).TextPosition);
      }

      // Writes are mapped back with TransformToMaster before being stored on Master. If
      // TransformFromMaster shifts by +10 in x and TransformToMaster is its inverse, setting (11,
      // 2, 0) stores (1, 2, 0) on Master, and the next read returns (11, 2, 0) again.
      set {
          ((OblaLio.IEvaluationWithDimensionCurve)(Master)).TextPosition = (TransformToMaster * value);
      }
    }
    OblaLio.IMoniker<OblaLio.IFramedEvaluation> OblaLio.IFramedEvaluation.Moniker {
      get {
        return this.GetMoniker<OblaLio.IFramedEvaluation>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IFramedEvaluation> OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>.Moniker {
      get {
        return this.GetMoniker<OblaLio.IFramedEvaluation>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IFramedEvaluation> OblaLio.IFramedEvaluation.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IFramedEvaluation>(sourceContext);
    }
    OblaLio.IMoniker<OblaLio.IFramedEvaluation> OblaLio.IHasMoniker<OblaLio.IFramedEvaluation>.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IFramedEvaluation>(sourceContext);
    }
    /// <summary>
    /// Provides a coordinate frame describing the position of the collection of objects
    /// which comprise this evaluation.  
    /// </summary>
    public OblaLio.Geometry.IFrame Frame {
      get {
        // Same rule as DefinitionFrame: the frame is rebuilt from Master and mapped out on every
        // read.
        return ((OblaLio.IFramedEvaluation)(Master)).Frame.CreateTransformedCopy(TransformFromMaster);
      }
    }
    OblaLio.IMoniker<OblaLio.IPlanarEvaluation> OblaLio.IPlanarEvaluation.Moniker {
      get {
        return this.GetMoniker<OblaLio.IPlanarEvaluation>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IPlanarEvaluation> OblaLio.IHasMoniker<OblaLio.IPlanarEvaluation>.Moniker {
      get {
        return this.GetMoniker<OblaLio.IPlanarEvaluation>(Context);
      }
    }
    OblaLio.IMoniker<OblaLio.IPlanarEvaluation> OblaLio.IPlanarEvaluation.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IPlanarEvaluation>(sourceContext);
    }
    OblaLio.IMoniker<OblaLio.IPlanarEvaluation> OblaLio.IHasMoniker<OblaLio.IPlanarEvaluation>.GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IPlanarEvaluation>(sourceContext);
    }
    /// <summary>
    /// The plane of this evaluation.
    /// </summary>
    public OblaLio.Geometry.IPlane Plane {
      get {
        return ((OblaLio.IPlanarEvaluation)(Master)).Plane.CreateTransformedCopy(TransformFromMaster);
      }
    }
    /// <summary>
    /// Gets a value indicating whether this object's plane is immutable.
    /// <para>
    /// When this value is true, any requested changes to the plane are not applied.
    /// </para>
    /// </summary>
    public bool IsPlaneImmutable {
      get {
        // Passed through as is, so the flag is the same for every occurrence of Master.
        return ((OblaLio.IPlanarEvaluation)(Master)).IsPlaneImmutable;
      }
    }
    /// <summary>
    /// <para>Objects implementing this interface expose detail related settings.</para>
    /// 
    /// <para>Detail related settings,in some cases, also include scale information. Scale allows
    /// for objects to be represented larger or smaller relative to the default production.
    /// </para>
    /// </summary>
    public OblaLio.IDetailSettings DetailSettings {
      get {
        // All DetailSettings and DemandSettings members, public or explicit, read the same Master
        // objects through IHasScaledDetailSettings. The settings are therefore shared with Master,
        // and no instance transform is applied to them.
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DetailSettings;
      }
    }
    OblaLio.IScaledDetailSettings OblaLio.IHasScaledDetailSettings.DetailSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DetailSettings;
      }
    }
    OblaLio.IScaledDetailSettings OblaLio.IHasScaledDetailSettings.DemandSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DemandSettings;
      }
    }
    OblaLio.IScaledDetailSettings OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>.DetailSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DetailSettings;
      }
    }
    OblaLio.IScaledDetailSettings OblaLio.IHasDetailSettings<OblaLio.IScaledDetailSettings>.DemandSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DemandSettings;
      }
    }
    public double SettingsScale {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).SettingsScale;
      }
    }
    public double SettingsLineStyleScale {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).SettingsLineStyleScale;
      }
    }
    OblaLio.IObjectDetailSettings OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>.DetailSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DetailSettings;
      }
    }
    OblaLio.IObjectDetailSettings OblaLio.IHasDetailSettings<OblaLio.IObjectDetailSettings>.DemandSettings {
      get {
        return ((OblaLio.IHasScaledDetailSettings)(Master)).DemandSettings;
      }
    }
    OblaLio.IHasLayer OblaLio.IOccurrence<OblaLio.IHasLayer>.Original {
      // As with IAnnotationBase, this relies on an implicit conversion from IDimensionPresentation
      // to IHasLayer and returns the typed Original.
      get {
        return this.Original;
      }
    }
    OblaLio.IHasLayer OblaLio.IOccurrence<OblaLio.IHasLayer>.Master {
      get {
        return this.Master;
      }
    }
    public bool IsLayerReadOnly {
      get {
        return ((OblaLio.IHasLayer)(Master)).IsLayerReadOnly;
      }
    }
    public OblaLio.ILayer Layer {
      get {
        return ((OblaLio.IHasLayer)(Master)).Layer;
      }

      // Layer, line style, line weight, locking and visibility all write to Master, so a change
      // here applies to every occurrence of it.
      set {
          ((OblaLio.IHasLayer)(Master)).Layer = value;
      }
    }
    OblaLio.ILineStyle OblaLio.IHasLayer.LineStyle {
      get {
        return ((OblaLio.IHasLayer)(Master)).LineStyle;
      }

      set {
          ((OblaLio.IHasLayer)(Master)).LineStyle = value;
      }
    }
    bool OblaLio.IHasLayer.IsLocked {
      get {
        return ((OblaLio.IHasLayer)(Master)).IsLocked;
      }

      set {
          ((OblaLio.IHasLayer)(Master)).IsLocked = value;
      }
    }
    OblaLio.LineWeight OblaLio.IHasLayer.LineWeight {
      get {
        return ((OblaLio.IHasLayer)(Master)).LineWeight;
      }

      set {
          ((OblaLio.IHasLayer)(Master)).LineWeight = value;
      }
    }
    OblaLio.LineWeight OblaLio.IHasLineWeight.EffectiveLineWeight {
      get {
        return ((OblaLio.IHasLineWeight)(Master)).EffectiveLineWeight;
      }
    }
    bool OblaLio.IHasLineWeight.IsReadOnly {
      get {
        return ((OblaLio.IHasLineWeight)(Master)).IsReadOnly;
      }
    }
    OblaLio.LineWeight OblaLio.IHasLineWeight.OverrideLineWeight {
      get {
        return ((OblaLio.IHasLineWeight)(Master)).OverrideLineWeight;
      }

      set {
          ((OblaLio.IHasLineWeight)(Master)).OverrideLineWeight = value;
      }
    }
    bool OblaLio.IHasLocking.EffectiveLocking {
      get {
        return ((OblaLio.IHasLocking)(Master)).EffectiveLocking;
      }
    }
    System.Nullable<bool> OblaLio.IHasLocking.OverrideLocking {
      get {
        return ((OblaLio.IHasLocking)(Master)).OverrideLocking;
      }

      set {
          ((OblaLio.IHasLocking)(Master)).OverrideLocking = value;
      }
    }
    System.Nullable<bool> OblaLio.IHasModifiableMasterVisibility.MasterOverrideVisibility {
      get {
        return ((OblaLio.IHasModifiableMasterVisibility)(Master)).MasterOverrideVisibility;
      }

      set {
          ((OblaLio.IHasModifiableMasterVisibility)(Master)).MasterOverrideVisibility = value;
      }
    }
    /// <summary>
    /// The read-only visibility interface returns the same value as the modifiable one above.
    /// </summary>
    System.Nullable<bool> OblaLio.IHasMasterVisibility.MasterOverrideVisibility {
      get {
        return ((OblaLio.IHasModifiableMasterVisibility)(Master)).MasterOverrideVisibility;
      }
    }
    /// <summary>
    /// An axis-aligned box which bounds this object.
    ///             Note that this box does not include influencing notes on the object, such as dimension notes.
    ///             <para>This method can throw an exception in certain cases. There are cases where the
    ///             bounding box cannot be obtained because the object(s) are indeterminate (e.g. width dimension
    ///             between parallel planes not yet selected). Be prepared to handle these exceptions.</para>
    /// </summary>
    /// <param name="transform">
    /// An optional transform which, if present, causes the bounds to be returned in a transformed
    ///             space.  A null value returns the bounds of the object in its original space.
    /// </param>
    /// <returns> A rectangular volume guaranteed to entirely enclose the receiver.</returns>
    public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transform) {
      return ((OblaLio.Geometry.IBounded)(Master)).GetBoundingBox(transform);
    }
    /// <summary>
    /// Gets or sets the SketchDimension this annotation dimension is a projection of.
    /// </summary>
    public OblaLio.IGenericConstraintProxy DimensionProxy {
      get {
        return ((OblaLio.IHasDimensionProxy)(Master)).DimensionProxy;
      }

      set {
          ((OblaLio.IHasDimensionProxy)(Master)).DimensionProxy = (OblaLio.IGenericConstraintProxy)((OblaLio.Sketch.ISketchDimensionProxy)(value));
      }
    }
    public bool IsValid {
      get {
        // Validity is that of Master; this occurrence adds no checks of its own.
        return ((OblaLio.IValidEvaluation)(Master)).IsValid;
      }
    }
    /// <summary>
    /// Gets a collection of monikers describing drawing views this annotation is associated with, if any.
    /// </summary>
    /// <value>
    /// View Monikers.
    /// </value>
    public System.Collections.Generic.IList<OblaLio.IMoniker<OblaLio.IAnnotationView>> ViewMonikers {
      get {
        return ((OblaLio.IHasDrawingViewReferences)(Master)).ViewMonikers;
      }
    }
    /// <summary>
    /// Gets a collection for accessing drawing views this annotation is associated with (if any). This
    /// collection is read-only.
    /// </summary>
    /// <value>
    /// Collection of IAnnotationView.
    /// </value>
    public System.Collections.Generic.IList<OblaLio.IAnnotationView> Views {
      get {
        // Returned straight from Master, so every occurrence of it sees the same list.
        return ((OblaLio.IHasDrawingViewReferences)(Master)).Views;
      }
    }
    /// <summary>
    /// Gets a list of Views to be transformed to this view. This list is parallel to <see cref="P:OblaLio.IHasDrawingViewReferences.ViewMonikers"/>
    /// </summary>
    /// <value>
    /// View transforms.
    /// </value>
    public System.Collections.Generic.IList<OblaLio.Geometry.Matrix> ViewTransforms {
      get {
        // Parallel to ViewMonikers by index, and taken from Master without TransformFromMaster
        // applied.
        return ((OblaLio.IHasDrawingViewReferences)(Master)).ViewTransforms;
      }
    }

    OblaLio.IEvaluationWithDimensionCurve OblaLio.IOccurrence<OblaLio.IEvaluationWithDimensionCurve>.Original {
      get {
        // Unlike the IHasLayer members, these cast base.Original and base.Master explicitly. The
        // check therefore happens at run time and throws InvalidCastException when the object does
        // not implement IEvaluationWithDimensionCurve.
        return (OblaLio.IEvaluationWithDimensionCurve)base.Original;
      }
    }
    OblaLio.IEvaluationWithDimensionCurve OblaLio.IOccurrence<OblaLio.IEvaluationWithDimensionCurve>.Master {
      get {
        return (OblaLio.IEvaluationWithDimensionCurve)base.Master;
      }
    }
    /// <summary>
    /// The occurrence in this instance of a presentation that Master names, or null when it names none.
    /// </summary>
    OblaLio.IDimensionPresentation EquivalentPresentation(OblaLio.IDimensionPresentation presentation) {
      return presentation == null ? null : base.GetEquivalentOccurrence<OblaLio.IDimensionPresentation>(presentation);
    }

    AppGeometry.Point3D[] FromMaster(AppGeometry.Point3D[] points) {
      if(points == null) {
        return null;
      }
      AppGeometry.Point3D[] result = new AppGeometry.Point3D[points.Length];
      for(int i = 0; i < points.Length; i++) {
        result[i] = TransformFromMaster * points[i];
      }
      return result;
    }

    AppGeometry.Vector[] MapVectors(AppGeometry.Vector[] vectors, AppGeometry.Matrix transform) {
      if(vectors == null) {
        return null;
      }
      AppGeometry.Vector[] result = new AppGeometry.Vector[vectors.Length];
      for(int i = 0; i < vectors.Length; i++) {
        result[i] = transform * vectors[i];
      }
      return result;
    }

    public OblaLio.IDimensionCurveHandle DimensionCurveHandle {
      get {
        OblaLio.IDimensionCurveHandle handle = Master.DimensionCurveHandle;
        return handle == null ? null : base.GetEquivalentOccurrence<OblaLio.IDimensionCurveHandle>(handle);
      }
    }

    /// <summary>
    /// The note data tables and the implicit notes are Master's, keyed by Master's notes.
    /// </summary>
    public System.Collections.Generic.IDictionary<OblaLio.Annotations.INote, OblaLio.INoteLocalData> VersionedNoteDataTable {
      get {
        return Master.VersionedNoteDataTable;
      }
    }

    public System.Collections.Generic.IDictionary<OblaLio.Annotations.INote, OblaLio.INoteLocalData> UnversionedNoteDataTable {
      get {
        return Master.UnversionedNoteDataTable;
      }
    }

    public System.Collections.Generic.IDictionary<OblaLio.Annotations.INote, OblaLio.IImplicitNote> CachedImplicitNotes {
      get {
        return Master.CachedImplicitNotes;
      }
    }

    public void PlaceDimensionNotes() {
      Master.PlaceDimensionNotes();
    }

    public System.Collections.Generic.ICollection<AppGeometry.Point3D> GetJogEndPointsFromOrdinates() {
      System.Collections.Generic.ICollection<AppGeometry.Point3D> points = Master.GetJogEndPointsFromOrdinates();
      if(points == null) {
        return null;
      }
      System.Collections.Generic.List<AppGeometry.Point3D> result = new System.Collections.Generic.List<AppGeometry.Point3D>(points.Count);
      foreach(AppGeometry.Point3D point in points) {
        result.Add(TransformFromMaster * point);
      }
      return result;
    }

    /// <summary>
    /// Passed through from Master, as the graphics occurrence passes its arrow heads.
    /// </summary>
    public System.Collections.Generic.ICollection<OblaLio.ArrowHeadDisplay> TryGetCommonBaseLineArrowHeads() {
      return Master.TryGetCommonBaseLineArrowHeads();
    }

    public OblaLio.IDimensionPresentation ConnectedBaseLinePresentation {
      get {
        return EquivalentPresentation(Master.ConnectedBaseLinePresentation);
      }
    }

    public OblaLio.IDimensionPresentation BaseLinePresentation {
      get {
        return EquivalentPresentation(Master.BaseLinePresentation);
      }
    }

    public System.Collections.Generic.ICollection<OblaLio.IDimensionPresentation> TryGetOrdinatePresentations() {
      System.Collections.Generic.ICollection<OblaLio.IDimensionPresentation> presentations = Master.TryGetOrdinatePresentations();
      return presentations == null ? null : Occurrence.GetEquivalentOccurrences<OblaLio.IDimensionPresentation>((OblaLio.IEvaluation)this, presentations);
    }

    public System.Collections.Generic.ICollection<OblaLio.IDimensionPresentation> TryGetOrdinatePresentations(bool ignoreDetailSetting) {
      System.Collections.Generic.ICollection<OblaLio.IDimensionPresentation> presentations = Master.TryGetOrdinatePresentations(ignoreDetailSetting);
      return presentations == null ? null : Occurrence.GetEquivalentOccurrences<OblaLio.IDimensionPresentation>((OblaLio.IEvaluation)this, presentations);
    }

    /// <summary>
    /// Jog vectors are read out with TransformFromMaster and written back with TransformToMaster.
    /// </summary>
    public AppGeometry.Vector[] StartExtensionLineJogArray {
      get {
        return MapVectors(Master.StartExtensionLineJogArray, TransformFromMaster);
      }
      set {
        Master.StartExtensionLineJogArray = MapVectors(value, TransformToMaster);
      }
    }

    public AppGeometry.Vector[] EndExtensionLineJogArray {
      get {
        return MapVectors(Master.EndExtensionLineJogArray, TransformFromMaster);
      }
      set {
        Master.EndExtensionLineJogArray = MapVectors(value, TransformToMaster);
      }
    }

    public bool TryGetJogLocation(bool isStart, int index, out AppGeometry.Point3D pt) {
      if(Master.TryGetJogLocation(isStart, index, out pt)) {
        pt = TransformFromMaster * pt;
        return true;
      }
      return false;
    }

    public void InsertJogVector(bool isStart, int index, AppGeometry.Vector v) {
      Master.InsertJogVector(isStart, index, TransformToMaster * v);
    }

    public void ChangeJogVector(bool isStart, int index, AppGeometry.Vector v) {
      Master.ChangeJogVector(isStart, index, TransformToMaster * v);
    }

    public void RemoveJogVectorAt(bool isStart, int index) {
      Master.RemoveJogVectorAt(isStart, index);
    }

    public void GetLinearJogPositions(out AppGeometry.Point3D[] startPositions, out AppGeometry.Point3D[] endPositions) {
      Master.GetLinearJogPositions(out startPositions, out endPositions);
      startPositions = FromMaster(startPositions);
      endPositions = FromMaster(endPositions);
    }

    public void GetForeshortenedRadialJogPositions(out AppGeometry.Point3D[] positions) {
      Master.GetForeshortenedRadialJogPositions(out positions);
      positions = FromMaster(positions);
    }

    public void SetForeshortenedCenter(AppGeometry.Point3D? location) {
      Master.SetForeshortenedCenter(location.HasValue ? TransformToMaster * location.Value : (AppGeometry.Point3D?)null);
    }

    /// <summary>
    /// Passed through from Master, as TryGetEndLinearForeshortenVector is.
    /// </summary>
    public bool TryGetStartLinearForeshortenVector(out AppGeometry.Vector v) {
      return Master.TryGetStartLinearForeshortenVector(out v);
    }

    public void SetTextPosition(AppGeometry.Point3D value, bool removeOverlappingJogPoints) {
      Master.SetTextPosition(TransformToMaster * value, removeOverlappingJogPoints);
    }

    public OblaLio.IMoniker<OblaLio.IDimension> DimensionMoniker {
      get {
        OblaLio.IDimension dimension = Dimension;
        return dimension == null ? null : dimension.Moniker;
      }
    }

    public bool TryAddTrackedReference(OblaLio.Annotations.DerivedGeometryPickResult pick) {
      return Master.TryAddTrackedReference(pick);
    }
  }
}
