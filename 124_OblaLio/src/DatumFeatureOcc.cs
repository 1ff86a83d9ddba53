/*
 * Presents a datum feature as seen through a transform instance, passing most reads and writes
 * through to the master feature. Label, validity, standard, layer and style members go to Master,
 * so setting them on the occurrence changes the master. Related objects that belong to the part
 * are read from Original and mapped into this occurrence with GetOccurrence. These are the
 * determinant faces, the feature, the pattern and the datum axis. Simulated datum geometry comes
 * from Master and is passed through TransformFromMaster so it sits where the occurrence is placed.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio {
  public class DatumFeatureOcc : TransformOcc, IDatumFeatureOcc, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility, IOccurrence<IDatumFeature>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IOccurrence<IHasVisibility> {
    public DatumFeatureOcc(ITransformInstance instance, IDatumFeature original) : base(instance, original)
    {
    }
  
    public string Label {
      get {
        return Master.Label;
      }
      set {
        Master.Label = value;
      }
    }
  
    public ICollection<INominalFace> Determinants {
      get {
        return GetOccurrences<INominalFace>(Original.Determinants);
      }
    }
  
    public IFeature Feature {
      get {
        return GetOccurrence<IFeature>(Original.Feature);
      }
    }
  
    /// <summary>
    /// Only geometry that the master supplies is transformed. The return value comes from the null
    /// check on geometry, not from the master's boolean.
    /// </summary>
    public bool TryGetSimulatedDatum(out IGeometry geometry) {
      if (Master.TryGetSimulatedDatum(out geometry)) {
        geometry = geometry.CreateTransformedCopy(TransformFromMaster);
      }
      return (object) geometry != null;
    }
  
    /// <summary>
    /// Each element is transformed lazily as it is enumerated, so CreateTransformedCopy runs again
    /// on every pass over the sequence.
    /// </summary>
    public IEnumerable<IGeometry> SimulatedDatums {
      get {
        foreach (var g in Master.SimulatedDatums) {
          yield return g.CreateTransformedCopy(TransformFromMaster);
        }
      }
    }
  
    /// <summary>
    /// Returns false in two cases: the original has no pattern, or that pattern has no counterpart
    /// in this occurrence. In the first case pattern is left null.
    /// </summary>
    public bool TryGetPattern(out IPattern pattern) {
      pattern = null;
      IPattern p;
      if (!Original.TryGetPattern(out p)) {
        return false;
      }
      pattern = GetOccurrence<IPattern>(p);
      return pattern != null;
    }
  
    public bool TryGetDatumAxis(out IDatumAxis datumAxis) {
      datumAxis = null;
      IDatumAxis da;
      if (!Original.TryGetDatumAxis(out da)) {
        return false;
      }
      datumAxis = GetOccurrence<IDatumAxis>(da);
      return datumAxis != null;
    }
  
    public bool IsValid {
      get {
        return Master.IsValid;
      }
    }
  
    public GDTStandard Standard {
      get {
        return Master.Standard;
      }
    }
    public new IDatumFeature Original {
      get {
        return (IDatumFeature) base.Original;
      }
    }
  
    public new IDatumFeature Master {
      get {
        return (IDatumFeature) base.Master;
      }
    }
  
    public IMoniker<IDatumFeature> GetTargetMoniker(IEvalContext sourceContext) {
      return this.GetMoniker<IDatumFeature>(sourceContext);
    }
  
    public IMoniker<IDatumFeature> Moniker {
      get {
        return this.GetMoniker<IDatumFeature>(Context);
      }
    }
    public new IDatumFeatureDef Definition {
      get {
        return (IDatumFeatureDef) base.Definition;
      }
    }
  
    /// <summary>
    /// The parent can be read as an IPart but cannot be reassigned, because the setter throws.
    /// </summary>
    public new IPart Parent {
      get {
        return (IPart) base.Parent;
      }
      set {
        throw Occurrence.ErrorNotSupported;
      }
    }
  
    /// <summary>
    /// Passes this occurrence, not the master, as the original, so a deeper occurrence is built on
    /// top of this one.
    /// </summary>
    public override IOccurrence CreateOccurrence(IInstance instance) {
      return new DatumFeatureOcc((ITransformInstance) instance, this);
    }
  
    /// <summary>
    /// Explicit implementations let IOccurrence&lt;IHasVisibility&gt; callers get the same objects
    /// as the typed Original and Master.
    /// </summary>
    IHasVisibility IOccurrence<IHasVisibility>.Original {
      get {
        return Original;
      }
    }
  
    IHasVisibility IOccurrence<IHasVisibility>.Master {
      get {
        return Master;
      }
    }
  
    /// <summary>
    /// The layer and style members cast Master to IHasLayer and forward to it. Writes therefore
    /// land on the master, not on this occurrence.
    /// </summary>
    public ILayer Layer {
      get {
        return ((IHasLayer) Master).Layer;
      }
      set {
        ((IHasLayer) Master).Layer = value;
      }
    }
  
    public bool IsLayerReadOnly {
      get {
        return ((IHasLayer) Master).IsLayerReadOnly;
      }
    }
  
    public bool IsLocked {
      get {
        return ((IHasLayer) Master).IsLocked;
      }
      set {
        ((IHasLayer) Master).IsLocked = value;
      }
    }
  
    public ILineStyle LineStyle {
      get {
        return ((IHasLayer) Master).LineStyle;
      }
      set {
        ((IHasLayer) Master).LineStyle = value;
      }
    }
  
    public LineWeight LineWeight {
      get {
        return ((IHasLayer) Master).LineWeight;
      }
      set {
        ((IHasLayer) Master).LineWeight = value;
      }
    }
  }
}
