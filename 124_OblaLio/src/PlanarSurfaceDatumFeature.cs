/*
 * Builds and evaluates datum features whose simulated datum is a plane taken from one or more
 * coplanar nominal faces. Both TryCreate overloads first reduce the input faces to their masters
 * in a root part. They then find or create a planar surface feature and build a definition
 * labelled from that part. The definition is evaluated in the part's context. When the input face
 * was an occurrence, the matching occurrence of the new datum is returned instead. The datum plane
 * is cached, cleared on every Update, and filled from Determinants, which filters the stored faces
 * down to live, coplanar ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio {
  public class PlanarSurfaceDatumFeature : DatumFeature, IPlanarSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility {
    public static bool TryCreate(INominalFace nominalFace, out IPlanarSurfaceDatumFeature planarSurfaceDatumFeature) {
      Argument.IsNotNull("nominalFace", (object) nominalFace);
      planarSurfaceDatumFeature = null;
      // Faces that are not planar are rejected before any feature is looked up or created.
      if (nominalFace == null || nominalFace.GetGeometry<IPlane>() == null) {
        return false;
      }
      // Kept so the result can be mapped back into the caller's occurrence space at the end.
      var occurrence = nominalFace as IOccurrence;
      var nfBase = Occurrence.GetMaster<INominalFace>(nominalFace);
      var part = Part.GetRootPartMaster(nfBase);
      IPlanarSurfaceFeature planarSurfaceFeature = null;
      IFeature feature;
      // An existing feature for the face is reused, and a new one is created only when the lookup
      // fails.
      if (!OblaLio.Feature.TryGetFeature(nfBase, out feature, false) && !OblaLio.Feature.TryCreate(nfBase, out feature, false)) {
        return false;
      }
      // The feature found may be of another kind. Anything but a planar surface feature makes the
      // call return false.
      planarSurfaceFeature = feature as IPlanarSurfaceFeature;
      if (planarSurfaceFeature == null) {
        return false;
      }
      // The definition goes into the root part master's definition and takes that part's next
      // label, so labels are drawn from the master part, not from an occurrence.
      var pd = new PlanarSurfaceDatumFeatureDef(part.Definition, LabelGenerator.GetNextLabel(part), planarSurfaceFeature);
      planarSurfaceDatumFeature = pd.GetEvaluation(((IEvaluation) part).Context);
      if (occurrence != null) {
        planarSurfaceDatumFeature = occurrence.GetEquivalentOccurrence<IPlanarSurfaceDatumFeature>(planarSurfaceDatumFeature);
      }
      return true;
    }
  
    public static bool TryCreate(ICollection<INominalFace> nominalFacesIn, out IPlanarSurfaceDatumFeature planarSurfaceDatumFeature) {
      Argument.IsNotNull("nominalFacesIn", (object) nominalFacesIn);
      Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
      Argument.IsNotNull("nominalFacesIn", (object) nominalFacesIn.First());
      planarSurfaceDatumFeature = default(IPlanarSurfaceDatumFeature);
      if (nominalFacesIn == default(ICollection<INominalFace>) || nominalFacesIn.Count == 0 || nominalFacesIn.First() == default(INominalFace)) {
        return false;
      }
      IPart part = null;
      IOccurrence occurrence = null;
      var nominalFaces = new List<INominalFace>();
      // Every face must resolve to the same root part master, and one face from another part makes
      // the whole call return false. The first face alone decides which occurrence the result is
      // mapped into.
      foreach (var nf in nominalFacesIn) {
        INominalFace nfBase = Occurrence.GetMaster<INominalFace>(nf);
        if (part == null) {
          part = Part.GetRootPartMaster(nfBase);
          occurrence = nf as IOccurrence;
        } else {
          if (part != Part.GetRootPartMaster(nfBase)) {
            return false;
          }
        }
        nominalFaces.Add(nfBase);
      }
      var nominalFace = nominalFaces.First() as INominalFace;
      if (nominalFace == null) {
        return false;
      }
      var plane = nominalFace.GetGeometry<IPlane>();
      if (plane == null) {
        return false;
      }
      // A face is kept only if it is planar, has the same normal as the first face, and has an
      // origin on the first face's plane within Accuracy tolerance. For example, with faces A, B
      // and C, where B's normal differs from A's and C's origin lies 2 units off A's plane, only A
      // passes.
      var coplanarNominalFaces = new List<INominalFace>();
      foreach (var nf in nominalFaces) {
        var faceplane = nf.GetGeometry<IPlane>();
        if (faceplane != null) {
          if (FaceGeometry.Normal(nf.ModelerFace) == FaceGeometry.Normal(nominalFace.ModelerFace)) {
            if (Accuracy.EqualDoubles(faceplane.Origin.GetDistanceToPlane(plane), 0.0)) {
              coplanarNominalFaces.Add(nf);
            }
          }
        }
      }
      // Covers the case where no face passed the test, which leaves nothing to build a feature
      // from.
      if (coplanarNominalFaces.Count < 1) {
        return false;
      }
      IPlanarSurfaceFeature planarSurfaceFeature = null;
      IFeature feature;
      if (!OblaLio.Feature.TryGetFeature(coplanarNominalFaces, out feature, false) && !OblaLio.Feature.TryCreate(coplanarNominalFaces, out feature, false)) {
        return false;
      }
      planarSurfaceFeature = feature as IPlanarSurfaceFeature;
      if (planarSurfaceFeature == null) {
        return false;
      }
      var pd = new PlanarSurfaceDatumFeatureDef(part.Definition, LabelGenerator.GetNextLabel(part), planarSurfaceFeature);
      planarSurfaceDatumFeature = pd.GetEvaluation(((IEvaluation) part).Context);
      if (occurrence != null) {
        planarSurfaceDatumFeature = occurrence.GetEquivalentOccurrence<IPlanarSurfaceDatumFeature>(planarSurfaceDatumFeature);
      }
      return true;
    }
    /// <summary>
    /// Plane of the first determinant face. Null means it is not yet computed or could not be
    /// found, and Update resets it.
    /// </summary>
    private IPlane cachedPlane;
  
    protected internal PlanarSurfaceDatumFeature(
      IEvalContext context,
      IDatumFeatureDef def) : base(context, def)
    {
    }
  
    public new IPlanarSurfaceDatumFeatureDef Definition {
      get {
        return (IPlanarSurfaceDatumFeatureDef) base.Definition;
      }
    }
  
    public new void RecordUpdateState(IUpdateState state) {
      base.RecordUpdateState(state);
    }
  
    /// <summary>
    /// Clearing the cache after base.Update makes the next TryGetSimulatedDatum read the plane
    /// again from the current determinants.
    /// </summary>
    public override void Update() {
      base.Update();
      cachedPlane = default (IPlane);
    }
  
    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return new PlanarSurfaceDatumFeatureOcc((ITransformInstance) instance, this);
    }
  
    /// <summary>
    /// Only faces that are not deleted and are planar count. If more than one qualifies, the list
    /// is rebuilt to hold only faces with the same normal as the first qualifying face and lying
    /// on its plane. A deleted datum yields an empty list.
    /// </summary>
    public override ICollection<INominalFace> Determinants {
      get {
        var determinants = new List<INominalFace>();
        if (IsDeleted == false) {
          foreach (INominalFace nf in base.Determinants) {
            if (nf.IsDeleted == false) {
              if (nf.GetGeometry<IPlane>() != default(IPlane)) {
                determinants.Add(nf);
              }
            }
          }
          if (determinants.Count > 1) {
            // A copy is taken because determinants is cleared and refilled while the faces are
            // walked.
            var qualifying = new List<INominalFace>(determinants);
            determinants.Clear();
            var face = qualifying.First();
            var planeFace = face.GetGeometry<IPlane>();
            foreach (INominalFace nf in qualifying) {
              var faceplane = nf.GetGeometry<IPlane>();
              if (faceplane != default(IPlane)) {
                if (FaceGeometry.Normal(nf.ModelerFace) == FaceGeometry.Normal(face.ModelerFace)) {
                  if (Accuracy.EqualDoubles(faceplane.Origin.GetDistanceToPlane(planeFace), 0.0)) {
                    determinants.Add(nf);
                  }
                }
              }
            }
          }
        }
        return determinants;
      }
    }
  
    /// <summary>
    /// Delegates to the plane overload so that both overloads share one cache.
    /// </summary>
    public override bool TryGetSimulatedDatum(out IGeometry geometry) {
      IPlane p;
      var success = TryGetSimulatedDatum(out p);
      geometry = p;
      return success;
    }
  
    public bool TryGetSimulatedDatum(out IPlane plane) {
      bool success = true;
      CheckUpdate();
      if (cachedPlane == null) {
        // Only the first filtered determinant is used. With none, cachedPlane stays null and false
        // is returned, and because null is not kept as a result, the next call tries again.
        if (Determinants.Count > 0) {
          var design_face = Determinants.First();
          cachedPlane = design_face.GetGeometry<IPlane>();
        }
        if (cachedPlane == null) {
          success = false;
        }
      }
      plane = cachedPlane;
      return success;
    }
  }
}
