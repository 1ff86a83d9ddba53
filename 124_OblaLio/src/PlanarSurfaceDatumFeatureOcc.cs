/*
 * An occurrence of a planar datum feature that narrows Original, Master and Definition to the
 * planar types. The typed plane overload returns the master's plane without the occurrence
 * transform. The inherited geometry overload returns a transformed copy instead. Definition also
 * comes straight from the master.
 */
using OblaLio.Geometry;
namespace OblaLio {
  public class PlanarSurfaceDatumFeatureOcc : DatumFeatureOcc, IPlanarSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility, IOccurrence<IPlanarSurfaceDatumFeature>, IOccurrence, IHasMoniker<IOccurrence> {
    public PlanarSurfaceDatumFeatureOcc(ITransformInstance instance, IDatumFeature original) : base(instance, original) {
    }
  
    public bool TryGetSimulatedDatum(out IPlane plane) {
      return Master.TryGetSimulatedDatum(out plane);
    }
  
    public new IPlanarSurfaceDatumFeatureDef Definition {
      get {
        return Master.Definition;
      }
    }
  
    /// <summary>
    /// Passes this occurrence as the original, so a nested instance is again a planar occurrence.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return new PlanarSurfaceDatumFeatureOcc((ITransformInstance) instance, this);
    }
    public new IPlanarSurfaceDatumFeature Original {
      get {
        return (IPlanarSurfaceDatumFeature) base.Original;
      }
    }
  
    public new IPlanarSurfaceDatumFeature Master {
      get {
        return (IPlanarSurfaceDatumFeature) base.Master;
      }
    }
  }
}
