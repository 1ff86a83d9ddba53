/*
 * An occurrence of a spherical datum feature that narrows Original, Master and Definition to the
 * spherical types. The sphere overload returns the master's sphere without applying the occurrence
 * transform. The inherited geometry overload yields a transformed copy instead.
 */
using OblaLio.Geometry;
namespace OblaLio {
  public class SphericalSurfaceDatumFeatureOcc : DatumFeatureOcc, ISphericalSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility, IOccurrence<ISphericalSurfaceDatumFeature>, IOccurrence, IHasMoniker<IOccurrence> {
    public SphericalSurfaceDatumFeatureOcc(ITransformInstance instance, IDatumFeature original) : base(instance, original) {
    }
  
    public bool TryGetSimulatedDatum(out ISphere sphere) {
      return Master.TryGetSimulatedDatum(out sphere);
    }
  
    public new ISphericalSurfaceDatumFeatureDef Definition {
      get {
        return Master.Definition;
      }
    }
  
    /// <summary>
    /// This occurrence, not the master, becomes the original of any deeper occurrence, which is
    /// again a spherical occurrence.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return new SphericalSurfaceDatumFeatureOcc((ITransformInstance) instance, this);
    }
    public new ISphericalSurfaceDatumFeature Original {
      get {
        return (ISphericalSurfaceDatumFeature) base.Original;
      }
    }
  
    public new ISphericalSurfaceDatumFeature Master {
      get {
        return (ISphericalSurfaceDatumFeature) base.Master;
      }
    }
  }
}
