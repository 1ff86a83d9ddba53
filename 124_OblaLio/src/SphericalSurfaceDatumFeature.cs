/*
 * Builds and evaluates a datum feature whose simulated datum is the sphere of a single spherical
 * nominal face. TryCreate rejects faces that are not spherical and resolves the face to its
 * master. It then reuses or creates a spherical surface feature and builds a labelled definition,
 * evaluated in the root part master's context. When an occurrence face was given, the result is
 * mapped back to that occurrence. The sphere is cached until the next Update.
 */
using System.Linq;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio {
  public class SphericalSurfaceDatumFeature : DatumFeature, ISphericalSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility {
    public static bool TryCreate(INominalFace nominalFace, out ISphericalSurfaceDatumFeature sphericalSurfaceDatumFeature) {
      Argument.IsNotNull("nominalFace", (object) nominalFace);
      sphericalSurfaceDatumFeature = null;
      if (nominalFace == null || nominalFace.GetGeometry<ISphere>() == null) {
        return false;
      }
      var occurrence = nominalFace as IOccurrence;
      var nfBase = Occurrence.GetMaster<INominalFace>(nominalFace);
      var part = Part.GetRootPartMaster(nfBase);
      ISphericalSurfaceFeature sphericalSurfaceFeature = null;
      IFeature feature;
      if (!OblaLio.Feature.TryGetFeature(nfBase, out feature, false) && !OblaLio.Feature.TryCreate(nfBase, out feature, false)) {
        return false;
      }
      // If the face already has a feature of another kind, creation fails with false.
      sphericalSurfaceFeature = feature as ISphericalSurfaceFeature;
      if (sphericalSurfaceFeature == null) {
        return false;
      }
      var pd = new SphericalSurfaceDatumFeatureDef(part.Definition, LabelGenerator.GetNextLabel(part), sphericalSurfaceFeature);
      sphericalSurfaceDatumFeature = pd.GetEvaluation(((IEvaluation) part).Context);
      if (occurrence != null) {
        sphericalSurfaceDatumFeature = occurrence.GetEquivalentOccurrence<ISphericalSurfaceDatumFeature>(sphericalSurfaceDatumFeature);
      }
      return true;
    }
    /// <summary>
    /// Cleared by Update. Null means the sphere must be read again from the determinants.
    /// </summary>
    private ISphere cachedSphere;
  
    protected internal SphericalSurfaceDatumFeature(
      IEvalContext context,
      IDatumFeatureDef def) : base(context, def)
    {
    }
  
    public new ISphericalSurfaceDatumFeatureDef Definition {
      get {
        return (ISphericalSurfaceDatumFeatureDef) base.Definition;
      }
    }
  
    public new void RecordUpdateState(IUpdateState state) {
      base.RecordUpdateState(state);
    }
  
    public override void Update() {
      base.Update();
      cachedSphere = default (ISphere);
    }
  
    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return new SphericalSurfaceDatumFeatureOcc((ITransformInstance) instance, this);
    }
  
    public override bool TryGetSimulatedDatum(out IGeometry geometry) {
      ISphere s;
      var success = TryGetSimulatedDatum(out s);
      geometry = s;
      return success;
    }
  
    public bool TryGetSimulatedDatum(out ISphere sphere) {
      bool success = true;
      CheckUpdate();
      if (cachedSphere == null) {
        // Unlike the planar datum, a sphere is read only when there is exactly one determinant.
        // With zero or several, false is returned and nothing is cached, so later calls check
        // again.
        if (Determinants.Count == 1) {
          var design_face = Determinants.First();
          cachedSphere = design_face.GetGeometry<ISphere>();
        }
        if (cachedSphere == null) {
          success = false;
        }
      }
      sphere = cachedSphere;
      return success;
    }
  }
}
