/*
 * Holds the facet data for one face: a vertex list, facet strips with a running facet count, a
 * per-edge rendering map and a UV scale. MakeOne builds it, either bare or with a copied vertex
 * list and UV ranges. AddFacetStrip and DemandEdgeRendering then fill it in, and the explicit
 * IFaceRendering members expose the results.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public class FaceRendering: IFaceRendering
  {
    private readonly IFace face;
    int facetCount;
    IList<FacetVertex> facetVertices;
    List<IFacetStrip> facetStrips = new List<IFacetStrip>();
    Dictionary<IEdge, IEdgeRendering> edgeToRendering = new Dictionary<IEdge, IEdgeRendering>();

    
    FaceRendering(IFace face)
    {
      this.face = face;
    }

    FaceRendering(IFace face, List<FacetVertex> facetVertices)
    {
      this.face = face;
      // The vertices are copied into a new list, so later changes to the caller's list don't
      // affect this rendering.
      this.facetVertices = new List<FacetVertex>();
      foreach(FacetVertex v in facetVertices)
      {
        this.facetVertices.Add(v);
      }      
    }

    public static FaceRendering MakeOne(IFace face)
    {
      return new FaceRendering(face);
    }

    public static FaceRendering MakeOne(IFace face, List<FacetVertex> faceVertices, double uRange = 1, double vRange = 1)
    {
      return new FaceRendering(face, faceVertices)
      {
        uRange = uRange,
        vRange = vRange
      };
    }

    public void AddFacetStrip(IList<int> stripBoundary)
    {
      facetStrips.Add(new FacetStrip(stripBoundary));
      // A strip of n boundary indices holds n - 2 triangles, so five indices add three facets.
      facetCount += (stripBoundary.Count - 2);
    }

    public EdgeRendering DemandEdgeRendering(IEdge edge)
    {
      IEdgeRendering edgeRendering;
      if (!edgeToRendering.TryGetValue(edge, out edgeRendering))
      {
        // Each edge rendering is created once per edge and receives this face rendering.
        edgeToRendering[edge] = edgeRendering = new EdgeRendering(edge, this);
      }
      return (EdgeRendering)edgeRendering;
    }
    #region IFaceRendering Members

    int IFaceRendering.FacetCount
    {
      get { return facetCount; }
    }

    int IFaceRendering.VertexCount
    {
      get { return facetVertices.Count; }
    }

    IList<FacetVertex> IFaceRendering.Vertices
    {
      get
      {
        return facetVertices;
      }
    }

    ICollection<IFacetStrip> IFaceRendering.FacetStrips
    {
      get
      {
        return facetStrips;
      }
    }

    IDictionary<IEdge, IEdgeRendering> IFaceRendering.EdgeRendering
    {
      get { return edgeToRendering; }
    }

    #endregion

    double uRange = 1;
    double vRange = 1;

    public virtual ParamUV UVFactor
    {
      // Both ranges default to 1, so a rendering made without ranges reports (1, 1).
      get { return new ParamUV(uRange, vRange); }
    }
  }
}
