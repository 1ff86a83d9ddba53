using static OblaLio.UserInterface.GraphicsSceneContext;
using static OblaLio.CaptionHelper;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Builds mesh bodies from caller data. All arguments are checked before the remote write, so bad
  /// input throws without touching the document.
  /// </summary>
  internal class MeshBodyStatic : RemoteStatic
  {
    public DesignMesh Create(Part parent, string name, IList<Geometry.Point> vertices, IList<Modeler.Facet> facets)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.StringIsNotEmpty("name", name);
      // Names with leading or trailing whitespace are rejected, as are empty ones.
      Argument.StringIsNotTrimmable("name", name);
      Argument.ObjectIsNotNull("vertices", vertices);
      Argument.CollectionIsNotEmpty("vertices", vertices);
      Argument.ObjectIsNotNull("facets", facets);
      Argument.CollectionIsNotEmpty("facets", facets);
      return RemoteObject.Result<DesignMesh>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
        var verticesCount = vertices.Count;
        // The vertex array is flattened as x,y,z triples. For example, 4 points give 12 floats,
        // and point i starts at index 3*i.
        var arrayVertices = new float[verticesCount * 3];
        for (int i = 0; i < verticesCount; i++)
        {
          var vertex = vertices[i];
          int j = 3 * i;
          // Double coordinates are narrowed to float, so very large or very precise values lose
          // precision.
          arrayVertices[j] = (float)vertex.X;
          arrayVertices[j + 1] = (float)vertex.Y;
          arrayVertices[j + 2] = (float)vertex.Z;
        }
        var facetsCount = facets.Count;
        // Each facet gives three vertex indices in order, so 2 facets give 6 ints. The indices are
        // not range-checked here.
        var indices = new int[facetsCount * 3];
        for (int i = 0; i < facetsCount; i++)
        {
          var facet = facets[i];
          int j = 3 * i;
          indices[j] = facet.Vertex0;
          indices[j + 1] = facet.Vertex1;
          indices[j + 2] = facet.Vertex2;
        }
        var connectedMesh = ConnectedMesh.Create(arrayVertices, indices, null);
        var mesh = UserInterface.GraphicsSceneContext.CreateMesh(Part.Unwrap("parent", parent), connectedMesh);
        // Naming happens after creation, so the mesh exists in the part before its name is set.
        SetName(mesh, name, false, true);
        return DesignMesh.Wrap(mesh); });
    }

    public DesignMesh Create(Part parent, string name, IList<Geometry.PointF> vertices, IList<Modeler.Facet> facets)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);
      Argument.ObjectIsNotNull("vertices", vertices);
      Argument.CollectionIsNotEmpty("vertices", vertices);
      Argument.ObjectIsNotNull("facets", facets);
      Argument.CollectionIsNotEmpty("facets", facets);
      return RemoteObject.Result<DesignMesh>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
        var verticesCount = vertices.Count;
        var arrayVertices = new float[verticesCount * 3];
        for (int i = 0; i < verticesCount; i++)
        {
          var vertex = vertices[i];
          int j = 3 * i;
          arrayVertices[j] = vertex.X;
          arrayVertices[j + 1] = vertex.Y;
          arrayVertices[j + 2] = vertex.Z;
        }
        var facetsCount = facets.Count;
        var indices = new int[facetsCount * 3];
        for (int i = 0; i < facetsCount; i++)
        {
          var facet = facets[i];
          int j = 3 * i;
          indices[j] = facet.Vertex0;
          indices[j + 1] = facet.Vertex1;
          indices[j + 2] = facet.Vertex2;
        }
        var connectedMesh = ConnectedMesh.Create(arrayVertices, indices, null);
        var mesh = UserInterface.GraphicsSceneContext.CreateMesh(Part.Unwrap("parent", parent), connectedMesh);
        SetName(mesh, name, false, true);
        return DesignMesh.Wrap(mesh); });
    }

    public DesignMesh Create(Part parent, string name, float[] vertices, int[] facets)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);
      Argument.ObjectIsNotNull("vertices", vertices);
      Argument.CollectionIsNotEmpty("vertices", vertices);
      Argument.ObjectIsNotNull("facets", facets);
      Argument.CollectionIsNotEmpty("facets", facets);
      // The flat arrays must hold whole triples. For example, 9 floats give 3 vertices; a length
      // of 10 is rejected.
      if (vertices.Length % 3 != 0)
        throw ArrayLengthNotDivisibleByThree("vertices");
      if (facets.Length % 3 != 0)
        throw ArrayLengthNotDivisibleByThree("facets");
      return RemoteObject.Result<DesignMesh>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
        // The caller's arrays are passed on directly, with no copy made here.
        var connectedMesh = ConnectedMesh.Create(vertices, facets, null);
        var mesh = UserInterface.GraphicsSceneContext.CreateMesh(Part.Unwrap("parent", parent), connectedMesh);
        SetName(mesh, name, false, true);
        return DesignMesh.Wrap(mesh); });
    }

    private static Exception ArrayLengthNotDivisibleByThree(string argName)
    {
      return new ArgumentException("Array length should be divisible by 3.", argName);
    }
  }
}
