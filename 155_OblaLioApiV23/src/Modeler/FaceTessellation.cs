using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Modeler
{
	/// <summary>
	/// Holds one face's mesh as shared vertices plus triangles that index into them, so each vertex
	/// is stored once however many triangles use it.
	/// </summary>
	[Serializable]
	public class FaceTessellation
	{
		readonly PositionNormalTextured[] vertices;

		readonly Facet[] facets;

		internal FaceTessellation(IFaceRendering faceRendering)
		{
		  vertices = faceRendering.Vertices
		    .Select(vertex =>
		      new PositionNormalTextured(Point.Wrap(vertex.Position),
		        Direction.Wrap(vertex.Normal),
		        PointUV.Wrap(vertex.UV)))
		    .ToArray();

		  // Every strip is expanded as a polygon list and all strips are concatenated, so facet
		  // indices refer to the single vertices array built above.
		  facets = faceRendering.FacetStrips
		    .SelectMany(strip => strip.GetFacets(FacetStripType.Polylist))
		    .Select(facet => new Facet(facet))
		    .ToArray();
		}

		internal FaceTessellation(FaceInfoInternal faceInfo)
		{
		  FacetsVertices facetVertices = faceInfo.GetFacetsVertices();
		  int vertexCount = faceInfo.FacetsVerticesCount;
		  vertices = new PositionNormalTextured[vertexCount];
		  for (int i = 0; i < vertexCount; i++)
		  {
		    FaceVertex vertex = facetVertices[i];
		    vertices[i] = new PositionNormalTextured(Point.Wrap(vertex.Position),
		      Direction.Wrap(vertex.Normal),
		      PointUV.Wrap(vertex.ParamUV));
		  }

		  FacetsIndices indices = faceInfo.GetFacetsIndices();
		  // Indices come in groups of three per triangle; integer division drops any trailing one
		  // or two indices, e.g. 10 indices give 3 facets.
		  int facetCount = indices.Count / 3;
		  facets = new Facet[facetCount];
		  // j advances by three per facet, so facet i reads indices 3i, 3i+1 and 3i+2.
		  for (int i = 0, j = 0; i < facetCount; i++)
		  {
		    int v0 = indices[j++];
		    int v1 = indices[j++];
		    int v2 = indices[j++];

		    this.facets[i] = new Facet(v0, v1, v2);
		  }
		}

		internal FaceTessellation(FaceTessellation faceTessellation, Matrix trans)
		{
			// A null source leaves both arrays null, and then Vertices and Facets throw when read.
			if (faceTessellation == null)
				return;

		  IList<PositionNormalTextured> vertices = faceTessellation.Vertices;
		  int i = 0;
		  this.vertices = new PositionNormalTextured[vertices.Count];
		  // Each vertex is passed through the matrix, so positions and normals are transformed
		  // together.
		  foreach (PositionNormalTextured vertex in vertices)
			  this.vertices[i++] = trans * vertex;

		  ICollection<Facet> facets = faceTessellation.Facets;
		  this.facets = new Facet[facets.Count];
		  i = 0;
		  // Facets are copied unchanged because they hold only vertex indices, which stay valid
		  // after the transform.
		  foreach (Facet facet in facets)
			  this.facets[i++] = facet;
		}

		public IList<PositionNormalTextured> Vertices
		{
			// Callers get a read-only view, so the arrays cannot be changed from outside.
			get { return Array.AsReadOnly(vertices); }
		}

		public ICollection<Facet> Facets
		{
			get { return Array.AsReadOnly(facets); }
		}

		/// <summary>
		/// Return a new instance of FaceTessellation transfromed by trans
		/// </summary>
		/// <param name="trans">Transformation matrix</param>
		/// <returns>New instance of FaceTessellation transfromed by trans</returns>
		public FaceTessellation CreateTransformedCopy(Matrix trans)
		{
			return new FaceTessellation(this, trans);
		}
	}
}
