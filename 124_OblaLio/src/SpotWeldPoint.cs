/*
 * Serializable value that describes one spot weld point: its location, its UV parameter, a moniker
 * to its nominal face, and three directions (toward the paired point, surface normal, and away
 * from the edge). The face is held both as a live, non-serialized cache and as a moniker, so
 * GetNominalFace can resolve it again in an evaluation context. CreateTransformedCopy maps the
 * point into an occurrence using the master-to-occurrence transform and the equivalent face.
 * GetSearchRays builds the rays used to find the point on a face.
 */
using OblaLio.Geometry;
using System;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
  [Serializable]
  [SuppressMessage("Microsoft.Design", "CA1066:ImplementIEquatable", Justification = "Requires alot of custom code.  Cost to implement not worth the benefit.")]
  public struct SpotWeldPoint
  {
    readonly OblaLio.Geometry.Point3D location;
    readonly OblaLio.Geometry.ParamUV uv;

    /// <summary>
    /// The nominal face associated with this SpotWeldPoint.
    /// </summary>
    readonly IMoniker<INominalFace> nominalFaceMoniker;
    /// <summary>
    /// What direction on the nominal face does the spot weld geometry head in (towards its partner)?
    /// </summary>
    readonly OblaLio.Geometry.Direction directionToPair;
    readonly OblaLio.Geometry.Direction surfaceNormal;
    readonly OblaLio.Geometry.Direction goingAwayFromEdgeDir;

    /// <summary>
    /// Not serialized, so a deserialized point starts with no cached face and must resolve it
    /// through the moniker.
    /// </summary>
    [NonSerialized]
    INominalFace cachedFace;

    public SpotWeldPoint CreateTransformedCopy(IOccurrence occ)
    {
      // A null occurrence means no transform, so the point is returned as it is.
      if (occ == null) { return this; }

      // The face is resolved in the master's context and then mapped to its counterpart in the
      // occurrence.
      IEvaluation original = Occurrence.GetMaster<IEvaluation>((IEvaluation)occ);
      var transform = TransformOcc.GetTransformFromMaster(occ);
      INominalFace originalFace = GetNominalFace(original.Context);
      INominalFace movedFace = occ.GetEquivalentOccurrence(originalFace);

      // The location and all three directions are moved by the same transform, while the UV
      // parameter is kept unchanged.
      var movedPoint = transform * location;
      var movedDirectionToPair = transform * directionToPair;
      var movedSurfaceNormal = transform * surfaceNormal;
      var movedgoingAwayFromEdge = transform * goingAwayFromEdgeDir;

      return new SpotWeldPoint(movedPoint, uv, movedFace, movedDirectionToPair, movedSurfaceNormal, movedgoingAwayFromEdge);
    }

    public SpotWeldPoint(OblaLio.Geometry.Point3D location,
                         OblaLio.Geometry.ParamUV uv,
                         INominalFace nominalFace,
                         OblaLio.Geometry.Direction directionToPair,
                         OblaLio.Geometry.Direction surfaceNormal,
                         OblaLio.Geometry.Direction goingAwayFromEdgeDir)
    {
      this.location = location;
      this.uv = uv;

      cachedFace = nominalFace;
      {
        // A missing or deleted face leaves no moniker, so once the cache is empty GetNominalFace
        // returns null.
        nominalFaceMoniker = null;
        if (nominalFace != null && !nominalFace.IsDeleted)
          nominalFaceMoniker = nominalFace.Moniker;
      }

      this.directionToPair = directionToPair;
      this.surfaceNormal = surfaceNormal;
      this.goingAwayFromEdgeDir = goingAwayFromEdgeDir;
    }

    /// <summary>
    /// Gets the rays used to search for the 2D point on a nominal face that corresponds to this weld point
    /// </summary>
    /// <returns>
    /// True if the info is valid, false otherwise
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "Established pattern")]
    public static bool GetSearchRays(OblaLio.Geometry.Point3D pt, OblaLio.Geometry.Direction surfaceNormal, OblaLio.Geometry.Direction goingAwayFromEdgeDir, out OblaLio.Geometry.ILine[] rays)
    {
      rays = null;
      // If either direction is zero, the method returns false and rays stays null.
      if (surfaceNormal.IsZero || goingAwayFromEdgeDir.IsZero)
        return false;

      OblaLio.Geometry.ILine normalRay1 = new OblaLio.Geometry.Line(pt, surfaceNormal);
      OblaLio.Geometry.ILine normalRay2 = new OblaLio.Geometry.Line(pt, -surfaceNormal);
      OblaLio.Geometry.ILine edgeRay = new OblaLio.Geometry.Line(pt, goingAwayFromEdgeDir);

      // The order is fixed: along the normal, against the normal, then away from the edge.
      rays = new OblaLio.Geometry.ILine[] { normalRay1, normalRay2, edgeRay };
      return true;
    }

    public OblaLio.Geometry.Direction SurfaceNormal { get { return surfaceNormal; } }

    public OblaLio.Geometry.Direction GoingAwayFromEdgeDir { get { return goingAwayFromEdgeDir; } }

    public OblaLio.Geometry.Point3D Location {
      get { return location; }
    }

    public OblaLio.Geometry.ParamUV UV {
      get { return uv; }
    }

    public INominalFace GetNominalFace(IEvalContext context) {
      // A live cached face is returned without using the context; a deleted one falls through to
      // the moniker.
      if (cachedFace != null && !cachedFace.IsDeleted)
        return cachedFace;

      if (context == null)
        return null;

      if (nominalFaceMoniker != null)
        return cachedFace = nominalFaceMoniker.Resolve(context);

      return null;
    }

    public Direction DirectionToPair {
      get { return directionToPair; }
    }

    public bool Equals(SpotWeldPoint other)
    {
      try {
        // The cached face is not compared, so two points with equal monikers are equal even if
        // only one has a face cached.
        if (this.location != other.location) { return false; }
        if (this.uv != other.uv) { return false; }
        if (this.directionToPair != other.directionToPair) { return false; }
        if (this.surfaceNormal != other.surfaceNormal) { return false; }
        if (this.goingAwayFromEdgeDir != other.goingAwayFromEdgeDir) { return false; }
        // Two points that both lack a moniker are equal; if exactly one lacks it, they differ.
        if (this.nominalFaceMoniker == null && other.nominalFaceMoniker == null) { return true; }
        if (this.nominalFaceMoniker == null || other.nominalFaceMoniker == null) { return false; }
        if (!this.nominalFaceMoniker.Equals(other.nominalFaceMoniker)) { return false; }

        return true;
      }
      catch (Exception) {
        // Any exception while comparing is treated as inequality.
        return false;
      }
    }

    public static bool operator ==(SpotWeldPoint a, SpotWeldPoint b)
    {
      return a.Equals(b);
    }

    public static bool operator !=(SpotWeldPoint a, SpotWeldPoint b)
    {
      return !a.Equals(b);
    }

    public override bool Equals(object obj)
    {
      if (!(obj is SpotWeldPoint))
        return false;

      return Equals((SpotWeldPoint)obj);
    }

    public override int GetHashCode()
    {
      // Fields are combined by XOR, and the moniker contributes only when present, matching the
      // null handling in Equals.
      int hash = base.GetHashCode();

      hash ^= location.GetHashCode();
      hash ^= uv.GetHashCode();
      hash ^= directionToPair.GetHashCode();
      hash ^= surfaceNormal.GetHashCode();
      hash ^= goingAwayFromEdgeDir.GetHashCode();

      if (nominalFaceMoniker != null) {
        hash ^= nominalFaceMoniker.GetHashCode();
      }

      return hash;
    }
  }
}
