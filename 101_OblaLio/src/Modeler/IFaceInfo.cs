/*
 * Disposable access to tessellation data: facet indices, facet vertices, edge indices and edge
 * ranges. Each comes with a count property, and MeshBox gives the mesh bounding box.
 */
using System;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public interface IFaceInfo : System.IDisposable
	{
		FacetsIndices GetFacetsIndices( );
		FacetsVertices GetFacetsVertices( );
		EdgesIndices GetEdgesIndices( );
		EdgesRanges GetEdgesRanges( );		

		int FacetsIndicesCount { get; }
		int FacetsVerticesCount { get; }
		int EdgesIndicesCount { get; }
		int EdgesRangesCount { get; }
		Box MeshBox { get; }
	}
}
