/*
 * Operations that a body type TBody, a reference type implementing IBody, performs with other
 * bodies of the same type: copying, booleans, merging, fusing, separating into pieces and
 * mirroring. Most of these calls return success as a bool and take an optional ITracker and
 * IModelerStatus. The overloads with a ref BooleanFailureInfo add failure detail to that result.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public interface IBodyOperations<TBody>
    where TBody : class, IBody
  {
    TBody Copy(ITracker tracker = null);

    bool GetNonManifoldTopology(out ICollection<IEdge> edges, out ICollection<IVertex> vertices);

    bool PointDistance(IEnumerable<Point3D> pts, int numPts, out IList<double> ditances, out IList<Point3D> outPts,
      ProgressTrackerTask progressTracker, TessellationInfo ti);

    ICollection<TBody> SeparateManifold(SeparateOptions options);

    bool Merge(ICollection<TBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker = null, IModelerStatus modelerStatus = null);

    /// <summary>
    /// Same as the Merge above, but the caller must initialize failInfo, because it is passed by
    /// ref, and reads it back afterwards for failure detail.
    /// </summary>
    bool Merge(ICollection<TBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus,
      ref BooleanFailureInfo failInfo);

    bool Fuse(ICollection<TBody> tools, bool allowNonManifold,
      bool allowDisjoint, bool mergeImprinted, ITracker tracker = null,
      IModelerStatus modelerStatus = null);

    /// <summary>
    /// This overload has no default arguments. wouldBeNonManifold is an out parameter, so it is
    /// always assigned when the call returns normally.
    /// </summary>
    bool Fuse(ICollection<TBody> tools, bool allowNonManifold,
      bool allowDisjoint, bool mergeImprinted, ITracker tracker,
      out bool wouldBeNonManifold, IModelerStatus modelerStatus);

    bool Boolean(TBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker = null, IModelerStatus status = null);

    /// <summary>
    /// Same as the Boolean above, but it reports failure detail through the caller's initialized
    /// failInfo.
    /// </summary>
    bool Boolean(TBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker,
      IModelerStatus status, ref BooleanFailureInfo failInfo);

    int PieceCount { get; }

    int RegionCount { get; }

    bool DeletePieces(ICollection<IFace> seedFaces, ITracker tracker);

    ICollection<TBody> SeparateDisjoint(bool rearrangeLumps);

    bool CombineDisjoint(ICollection<TBody> tools, bool keepTargetFirst = false, ITracker tracker = null);

    TBody Mirror(IPlane plane, ITracker tracker);

    bool Glue(TBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, ITracker tracker, IModelerStatus modelerStatus);

    bool AnyRubberTopology(ICollection<ITopology> topology);
  }
}
