/*
 * Holds a faceted body: a point list, triangles given as three integer vertex values each, a list
 * of integer face ranges, and the body they came from. The constructor stores the given list
 * references as they are.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class FacetData
  {
    public List<Point3D> Nodes;
    public List<Facet> Triangles;
    public List<int> FaceRanges;
    public ISolidBody OwningBody;

    public FacetData(List<Point3D> nodes, List<Facet> triangles, List<int> faceRanges, ISolidBody owningBody)
    {
      Nodes = nodes;
      Triangles = triangles;
      FaceRanges = faceRanges;
      OwningBody = owningBody;
    }

  }

  /// <summary>
  /// Facet values are fixed once built; only getters expose them.
  /// </summary>
  public struct Facet
  {
    private int v0;
    private int v1;
    private int v2;

    public Facet(int v0, int v1, int v2)
    {
      this.v0 = v0;
      this.v1 = v1;
      this.v2 = v2;
    }

    public int Vertex0
    {
      get { return this.v0; }
    }

    public int Vertex1
    {
      get { return this.v1; }
    }

    public int Vertex2
    {
      get { return this.v2; }
    }
  }
}
