/*
 * Solid body whose edges, faces and vertices map to and from integer indices, with edges also
 * found by key. It converts a face list to CAD bodies, optionally stitched, and maps chosen
 * vertices to a proportion for a distance.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  using OblaLio.Geometry;

  public interface ISubDivBody : ISolidBody, ISubDivBodyInternal
  {

	  int GetEdgeIndex(IEdge iEdge);

	  IEdge GetIEdgeFromTag(int key);

	  IEdge GetIEdgeFromIndex(int index);

	  int GetFaceIndex(IFace iFace);

	  IFace GetIFaceFromIndex(int index);

	  int GetVertexIndex(IVertex vertex);

	  IVertex GetIVertexFromIndex(int index);

	  ICollection<ISolidBody> ConvertToCAD(List<IFace> faces, ITracker tracker, IProgressTrackerTask progressTracker, bool stitch);

	  Dictionary<IVertex, double> CalculateProportion(ICollection<IVertex> selectedVertices, double distance);
  }
}
