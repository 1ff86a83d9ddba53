/*
 * Presents the master part of a part occurrence as its own interaction context by wrapping a
 * master context and mapping geometry between the master's space and the part's space with the
 * occurrence transform. Most members forward straight to the master. Members that carry geometry,
 * such as evaluations, selection hits and points, planes and sketches, are converted from the
 * source on read, and values written back are converted to the source. CurrentDerivedValue keeps a
 * one-entry cache of the master's value and its remapped copy, so remapping happens again only
 * when the master's value changes by reference.
 */
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  ///<summary>The selection context for selections in a component that has been converted to be selectable in the tool plugging</summary>
  public class ConvertingContext : ConvertingSelectionBase, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits {
    /// <summary>
    /// All forwarding goes to this context, and it is also the source of the selection and the
    /// conversions.
    /// </summary>
    private readonly IInteractionContext masterContext;
    private readonly IPart part;
    /// <summary>
    /// Maps geometry from the master context's space into the part's space, and its Inverse maps it
    /// back. Every conversion and matrix in this class derives from it, and it is computed once in
    /// the constructor.
    /// </summary>
    private readonly OccurrenceTransform transformFromSource;
    /// <summary>
    /// Cache pair: First is the master value last seen and Second is its copy remapped into this
    /// context. It is reset to default, with both null, when the master has no value or the remap
    /// fails.
    /// </summary>
    private Pair<IDerivedValue, IDerivedValue> lastDerivedValue;

    /// <summary>
    /// The base receives the master cast to HasPresentation, so a master of any other type throws
    /// InvalidCastException here. The part is resolved to the master of the occurrence before the
    /// transform between them is taken.
    /// </summary>
    public ConvertingContext(IInteractionContext masterContext, IPart partOcc) : base((HasPresentation)masterContext) {
      this.masterContext = masterContext;
      this.part = Occurrence.GetMaster<IPart>(partOcc);
      transformFromSource = OccurrenceTransform.GetTransform(partOcc, part);
    }

    public IInteractionContext Parent {
      get {
        return masterContext;
      }
    }

    #region ConvertComponent

    protected override IHasSelection SourceSelection {
      get {
        return masterContext;
      }
    }

    /// <summary>
    /// assertOnInvalid is ignored in this direction; the evaluation is only transformed.
    /// </summary>
    protected override TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid) {
      return transformFromSource.GetTransformedVersion(eval);
    }

    /// <summary>
    /// The asserts fire only in debug builds. With assertOnInvalid false, a null input or an
    /// untransformable result passes through as null.
    /// </summary>
    protected override TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid) {
      Debug.Assert(eval != null || !assertOnInvalid);
      var evalOut = transformFromSource.Inverse.GetTransformedVersion(eval);
      Debug.Assert(evalOut != null || !assertOnInvalid);
      return evalOut;
    }

    /// <summary>
    /// The base converts the hit's contents, then the hit is rebuilt with the matrix for this
    /// direction.
    /// </summary>
    protected override SelectionHit ConvertFromSource(SelectionHit hit, bool assertOnInvalid) {
      return new SelectionHit(base.ConvertFromSource(hit, assertOnInvalid), this.TransformFromSource);
    }

    /// <summary>
    /// An empty point stays empty, and a target that cannot be converted yields Empty rather than a
    /// point with a null target. If an approximate point exists it is moved by the same matrix;
    /// otherwise the selection info is carried over.
    /// </summary>
    protected override SelectionPoint ConvertFromSource(SelectionPoint sel, bool assertOnInvalid) {
      if (sel.IsEmpty) return sel;
      var eval = ConvertFromSource(sel.Target, assertOnInvalid);
      if (eval == null) return SelectionPoint.Empty;
      if (sel.ApproximatePoint == null)
        return new SelectionPoint(eval, sel.SelectionInfo);
      return new SelectionPoint(eval, this.TransformFromSource * sel.ApproximatePoint.Value);
    }

    protected override SelectionHit ConvertToSource(SelectionHit hit, bool assertOnInvalid) {
      return new SelectionHit(base.ConvertToSource(hit, assertOnInvalid), this.TransformToSource);
    }

    protected override SelectionPoint ConvertToSource(SelectionPoint sel, bool assertOnInvalid) {
      if (sel.IsEmpty) return sel;
      var eval = ConvertToSource(sel.Target, assertOnInvalid);
      if (eval == null) return SelectionPoint.Empty;
      if (sel.ApproximatePoint == null)
        return new SelectionPoint(eval, sel.SelectionInfo);
      return new SelectionPoint(eval, this.TransformToSource * sel.ApproximatePoint.Value);
    }

    #endregion

    #region ConvertComponent, ITransformable

    /// <summary>
    /// Both matrices are rebuilt from the transform on every access, not stored.
    /// </summary>
    private Matrix TransformToSource { get { return ComponentHelper.GetMatrix(transformFromSource.Inverse); } }
    private Matrix TransformFromSource { get { return ComponentHelper.GetMatrix(transformFromSource); } }

    #endregion

    public IUnits Units { get { return DocumentUnitHelper.GetUnits((IEvaluation)Object); } }
    public IUnits UnitsSecondary { get { return DocumentUnitHelper.GetUnitsSecondary((IEvaluation)Object); } }
    public IEvalSpace Object { get { return part; } }

    /// <summary>
    /// Chains this context's move back into source space with the master's own window matrix.
    /// </summary>
    public Matrix TransformToWindow {
      get { return masterContext.TransformToWindow * TransformToSource; }
    }

    public Matrix TransformToContext {
      get { return TransformFromSource * masterContext.TransformToContext; }
    }

    /// <summary>
    /// A null master plane gives null instead of throwing.
    /// </summary>
    public IPlane SketchingPlane {
      get {
        var plane = masterContext.SketchingPlane;
        return plane == null ? null : plane.CreateTransformedCopy(TransformFromSource);
      }
    }

    public ICollection<IPlane> DefaultSketchingPlanes {
      get {
        return CollectionHelper.ConvertAll(masterContext.DefaultSketchingPlanes, (IPlane p) => p.CreateTransformedCopy(TransformFromSource));
      }
    }

    public bool ModelIsEmptyForDefaultPlanes {
      get { return masterContext.ModelIsEmptyForDefaultPlanes; }
    }

    public ISketchCurveContainer DemandSketch() { return ConvertFromSource(masterContext.DemandSketch(), true); }
    public ISketchCurveContainer DemandSketch(bool layoutCurve) { return ConvertFromSource(masterContext.DemandSketch(layoutCurve), true); }
    public ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum) { return ConvertFromSource(masterContext.DemandSketch(type, ignoreActiveDatum), true); }

    /// <summary>
    /// The first three of these members copy into a new list on each call, while
    /// NonGeneratedCurvesInActiveSketches returns the sequence itself, which is read again on each
    /// enumeration.
    /// </summary>
    public ICollection<ISketchCurveContainer> ActiveSketches {
      get { return new List<ISketchCurveContainer>(WalkFilterFromSource(masterContext.ActiveSketches)); }
    }
    public IList<ISectionSketch> SectionSketches {
      get { return new List<ISectionSketch>(WalkFilterFromSource(masterContext.SectionSketches)); }
    }
    public IList<ISketchCurve> CurvesInActiveSketches {
      get { return new List<ISketchCurve>(WalkFilterFromSource(masterContext.CurvesInActiveSketches)); }
    }
    public IEnumerable<ISketchCurve> NonGeneratedCurvesInActiveSketches {
      get { return WalkFilterFromSource(masterContext.NonGeneratedCurvesInActiveSketches); }
    }

    public ModificationOptions ModificationOptions {
      get { return masterContext.ModificationOptions; }
      set { masterContext.ModificationOptions = value; }
    }

    /// <summary>
    /// Yields this context alone when it is of the requested kind and never walks up to the master,
    /// unlike GetParent.
    /// </summary>
    public IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>() where TInteractionContext : class, IInteractionContext {
      var selfAsKind = this as TInteractionContext;
      if (selfAsKind != null) yield return selfAsKind;
    }

    public TInteractionContext GetParent<TInteractionContext>() where TInteractionContext : class, IInteractionContext {
      return NativeContextHelper.GetParent<TInteractionContext>(this);
    }

    public bool CreateViewOnlyCurves {
      get { return masterContext.CreateViewOnlyCurves; }
    }

    public IGraphics ActiveGraphics {
      get { return masterContext.ActiveGraphics; }
    }

    public ISnapManager SnapManager {
      get { return masterContext.SnapManager; }
    }

    public RenderingMode EffectiveRenderingMode {
      get { return masterContext.EffectiveRenderingMode; }
    }

    public override IHasVisualOverride VisualOverrides {
      get { return ((IHasVisualOverrideProvider)masterContext).VisualOverrides; }
    }

    public IDerivedValue CurrentDerivedValue {
      get {
        // The cache is checked by reference, so an unchanged master value returns the same
        // converted instance each time without remapping.
        if (lastDerivedValue.First != masterContext.CurrentDerivedValue) {
          var masterValue = masterContext.CurrentDerivedValue;
          IDerivedObject converted;
          // Remaps from the master's evaluation context into the part's context through
          // ConvertToContext. A null master value or a failed remap caches default, so the getter
          // returns null; a master value that does not implement ICopyRemappable throws
          // InvalidCastException.
          if (masterValue == null || !((ICopyRemappable<IDerivedObject>)masterValue).TryCreateRemappedCopy(((IEvaluation)masterContext.Object).Context, ((IEvaluation)Object).Context, new RemapEvaluation(ConvertToContext<IEvaluation>), out converted))
            lastDerivedValue = default(Pair<IDerivedValue, IDerivedValue>);
          else
            lastDerivedValue = new Pair<IDerivedValue, IDerivedValue>(masterValue, (IDerivedValue)converted);
        }
        return lastDerivedValue.Second;
      }
      set {
        // Comparing with == runs the getter, which first refreshes the cache against the master.
        if (value == CurrentDerivedValue) return;
        // Null clears the master's value directly, and no remap is needed.
        if (value == null) {
          masterContext.CurrentDerivedValue = null;
          return;
        }
        IDerivedObject converted;
        // Remaps back into the master's context without asserts. If the remap fails the master
        // keeps its old value silently; on success the cache refreshes on the next read because
        // the master's value has changed.
        if (((ICopyRemappable<IDerivedObject>)value).TryCreateRemappedCopy(((IEvaluation)Object).Context, ((IEvaluation)masterContext.Object).Context, new RemapEvaluation(e => ConvertToSource(e, false)), out converted))
          masterContext.CurrentDerivedValue = (IDerivedValue)converted;
      }
    }
  }
}
