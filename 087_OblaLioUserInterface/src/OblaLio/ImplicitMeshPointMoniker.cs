/*
 * Stores a reference to a point on a mesh as the mesh's own moniker plus a flattened copy of the
 * hit data, and turns it back into a MeshPoint on Resolve. The constructor splits a
 * MeshHitInfoInternal into read-only fields, and the HitInfo property puts one back together from
 * them whenever Resolve, ConvertToTypedMoniker or ToString need it. Identity rests on the mesh
 * moniker alone, so Equals, GetHashCode and ResolvesTo ignore the hit data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
  [Serializable]
  [System.Xml.Serialization.XmlType("ImplicitMeshPointMoniker")]
  internal partial class ImplicitMeshPointMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation: class, IEvaluation
  {
    private ImplicitMeshPointMoniker()
    {
    }

    /// <summary>
    /// Keeps the mesh's moniker and a copy of the hit data, from which HitInfo is rebuilt.
    /// </summary>
    internal ImplicitMeshPointMoniker(IMoniker<IEvaluation> meshMoniker, MeshHitInfoInternal info)
    {
      this.meshMoniker = meshMoniker;
      hitPoint = info.HitPoint;
      facetIndex = info.FacetIndex;
      p0 = info.P0;
      p1 = info.P1;
      p2 = info.P2;
      n0 = info.N0;
      n1 = info.N1;
      n2 = info.N2;
      code = info.Code;
      distance = info.Distance;
      poly = info.Poly;
      // The facet set is copied into an array; HitInfo rebuilds a HashSet<int> from it, and a null
      // set stays null.
      facets = info.Facets == null ? null : System.Linq.Enumerable.ToArray(info.Facets);
      edges = info.Edges;
    }

    private MeshHitInfoInternal HitInfo
    {
      get
      {
        // A new object is built on every read, with the stored code cast back to MeshPointCode.
        return new MeshHitInfoInternal(hitPoint, facetIndex, p0, p1, p2, n0, n1, n2, (MeshPointCode)code, distance, poly, facets == null ? null : new HashSet<int>(facets), edges);
      }
    }

    public override bool Equals(object obj)
    {
      ImplicitMeshPointMoniker<TEvaluation> mesh = obj as ImplicitMeshPointMoniker<TEvaluation>;
      if (mesh == null)
        return false;
      // Two monikers on the same mesh compare equal even when their hit points differ.
      return mesh.meshMoniker.Equals(meshMoniker);
    }

    public override int GetHashCode()
    {
      return meshMoniker.GetHashCode();
    }

    public override IEvaluation Resolve(IEvalContext context)
    {
      IMesh mesh = meshMoniker.Resolve(context) as IMesh;
      if (mesh == null)
        return null;
      // If the hit point's code is unknown (i.e. the code was loaded from a future version that has since changed its code), bail out
      if (code == MeshPointCode.Unknown)
        return null;
      // The hit point is also wrapped as a point curve and passed along with the rebuilt hit data.
      return MeshPoint.Create(mesh, HitInfo, TrimmedCurve.Create(new PointGeometryCurve(hitPoint)));
    }

    public override bool ResolvesTo(IEvaluation eval)
    {
      // True for any evaluation whose moniker is an ImplicitMeshPointMoniker of the same type over
      // an equal mesh moniker.
      return Equals(eval.Moniker);
    }

    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // No survivors are produced; the result is an empty list.
      return new LazyList<IEvaluation>().List;
    }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return meshMoniker.IsResolvable(doc, def);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      get { return meshMoniker != null && meshMoniker.HasInterDocRelationship; }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get { return meshMoniker.InterDocRelationship; }
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      // Rebuilding HitInfo and passing it to the constructor gives the new moniker its own copy of
      // the facet data.
      return new ImplicitMeshPointMoniker<TOtherEvaluation>(meshMoniker, HitInfo);
    }

    public sealed override bool IsCanonical
    {
      get
      {
        return true;
      }
    }
    
    public override string ToString()
    {
      return "ImplicitMeshPointMoniker: meshMoniker {" + meshMoniker + "}; code {" + HitInfo.Code + "}";
    }

    readonly IMoniker<IEvaluation> meshMoniker;

    readonly Point3D hitPoint;
    readonly int facetIndex;
    readonly Point3D p0;
    readonly Point3D p1;
    readonly Point3D p2;
    readonly Direction n0;
    readonly Direction n1;
    readonly Direction n2;
    readonly ExtensibleEnum<MeshPointCode> code;
    readonly double distance;
    readonly Point3D[] poly;
    readonly int[] facets;
    readonly int[] edges;
  }
}
