/*
 * Holds one face's tessellation with its edge renderings keyed by hybrid edges. The constructor
 * takes counts, vertex list, facet strips and UV factor from the wrapped rendering, sharing the
 * same list and collection instances, and starts the edge map empty.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public class HybridFaceRendering : IFaceRendering
  {
    public IDictionary<IEdge, IEdgeRendering> EdgeRendering { get; private set; }

    public int FacetCount { get; private set; }

    public int VertexCount { get; private set; }

    public IList<FacetVertex> Vertices { get; private set; }

    public ICollection<IFacetStrip> FacetStrips { get; private set; }

    public Geometry.ParamUV UVFactor { get; private set; }

    public HybridFaceRendering(IFaceRendering faceRendering)
    {
      EdgeRendering = new Dictionary<IEdge, IEdgeRendering>();
      FacetCount = faceRendering.FacetCount;
      VertexCount = faceRendering.VertexCount;
      Vertices = faceRendering.Vertices;
      FacetStrips = faceRendering.FacetStrips;
      UVFactor = faceRendering.UVFactor;
    }

    public void AddEdgeRendering(HybridEdge edge, IEdgeRendering unwrappedRendering)
    {
      // Filled by HybridBodyRendering.AddFaceRendering; Dictionary.Add throws if the same hybrid
      // edge is added twice.
      EdgeRendering.Add(edge, unwrappedRendering);
    }

  }
}
