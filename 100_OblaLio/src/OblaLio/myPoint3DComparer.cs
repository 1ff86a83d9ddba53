using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// Orders connectors by the vertices they stand for, by X, then Y, then Z, so that coincident
  /// vertices come next to each other, as UniqueVertexFinder.FindIndex expects.
  /// </summary>
  internal class myPoint3DComparer : IComparer<connector>
  {
    public Point3D[] vertices;

    public int Compare(connector a, connector b)
    {
      Point3D p = vertices[a.old_index];
      Point3D q = vertices[b.old_index];
      int result = p.X.CompareTo(q.X);
      if (result == 0)
        result = p.Y.CompareTo(q.Y);
      if (result == 0)
        result = p.Z.CompareTo(q.Z);
      return result;
    }
  }
}
