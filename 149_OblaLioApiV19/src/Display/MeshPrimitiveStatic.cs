/*
 * Builds public mesh primitives from caller-supplied vertices and index lists. Each builder
 * unwraps public points and directions into internal geometry, constructs an internal polygon,
 * colored polygon, general or planar mesh primitive, and wraps the result. Arguments are
 * null-checked first, and the construction is then passed as a delegate to Result with an access
 * mode of ImmutableValue, or PermittedWrite for the profile overload. The per-polygon color
 * overload builds nothing itself: it splits shared positions into one vertex per position and
 * color, then forwards to the per-vertex color overload. The profile overload sections the
 * boundary curves into a surface inside a transaction and copies that surface's tessellation into
 * one planar mesh.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using Color=System.Drawing.Color;
using Direction=OblaLio.Api.V19.Geometry.Direction;
using Facet=OblaLio.Api.V19.Modeler.Facet;
using Plane=OblaLio.Api.V19.Geometry.Plane;
using Point=OblaLio.Api.V19.Geometry.Point;
using Profile=OblaLio.Api.V19.Geometry.Profile;
using TrimmedCurve=OblaLio.Api.V19.Geometry.TrimmedCurve;
#pragma warning disable 1591

namespace OblaLio.Api.V19.Display
{
  internal class MeshPrimitiveStatic : RemoteStatic
  {
    public static MeshPrimitiveStatic Instance
    {
      // Created through SingleCall.Create on first access and kept in the static field for later
      // calls.
      get { return instance ?? (instance = SingleCall.Create<MeshPrimitiveStatic>()); }
    }

    private static MeshPrimitiveStatic instance;

    public MeshPrimitiveStatic()
    { }

    public MeshPrimitive CreatePolygons(IList<Point> vertices, ICollection<Polygon> polygons)
    {
      // Null checks run before any work is handed to Result.
      Argument.ObjectIsNotNull(nameof(vertices), vertices);
      Argument.ObjectIsNotNull(nameof(polygons), polygons);
      // The polygon primitive receives the unwrapped positions, each polygon's index array, each
      // polygon's normal and the polygon count; the two Select sequences are passed unevaluated.
      return Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        MeshPrimitive.Wrap(PolygonPrimitive.CreatePolygonPrimitive(vertices
                                                                     .Select(vertex =>
                                                                             new PositionFacetVertex(Point.Unwrap(string.Empty,
                                                                               vertex)))
                                                                     .ToArray(),
          polygons.Select(polygon => polygon.Vertices.ToArray()),
          polygons.Select(polygon => Direction.Unwrap(string.Empty, polygon.Normal)),
          polygons.Count)));

    }

    public MeshPrimitive CreatePolygons(IList<Point> vertices, ICollection<PolygonColored> polygons)
    {
      Argument.ObjectIsNotNull(nameof(vertices), vertices);
      Argument.ObjectIsNotNull(nameof(polygons), polygons);
      // Holds (color, output index) pairs for each unwrapped position, so a position reused with
      // the same color maps to a single output vertex.
      var graph = new SkipListPointTable<KeyValuePair<Color, int>>(3 * vertices.Count);
      var newVertices = new List<PositionColored>();

      // Each polygon's indices are rewritten into newVertices. For example, if a red and a blue
      // polygon share input vertex 4, they get two output vertices at that position, and a later
      // red polygon touching vertex 4 reuses the red one. ToList makes the lambdas run here, so
      // newVertices is complete before the forward call.
      var newPolygons = polygons
        .Select(polygonColored =>
          {
            var polygon = polygonColored.Polygon;
            var color = polygonColored.Color;
            var polygonIndices = polygon.Vertices
              .Select(index =>
                {
                  var position = Point.Unwrap(string.Empty, vertices[index]);
                  // A stored entry at this position with the same color supplies its existing
                  // output index.
                  foreach (var colorToIndicesPair in graph.WalkValues(position))
                  {
                    if (colorToIndicesPair.Key == color)
                      return colorToIndicesPair.Value;
                  }

                  // If there is no entry for this position and color, a colored vertex is appended
                  // and its index is recorded, so later polygons reuse it.
                  var replacementIndex = newVertices.Count;
                  newVertices.Add(new PositionColored(vertices[index], color));
                  graph.Add(position, new KeyValuePair<Color, int>(color, replacementIndex));
                  return replacementIndex;
                })
              .ToList();
            // The polygon keeps its normal but now indexes newVertices instead of the input list.
            return new Polygon(polygon.Normal, polygonIndices);
          })
        .ToList();

      // The argument types select the per-vertex color overload.
      return CreatePolygons(newVertices, newPolygons);
    }

    public MeshPrimitive CreatePolygons(IList<PositionColored> vertices, ICollection<Polygon> polygons)
    {
      Argument.ObjectIsNotNull(nameof(vertices), vertices);
      Argument.ObjectIsNotNull(nameof(polygons), polygons);
      // Colors are passed as packed ARGB integers from ToArgb.
      return Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        MeshPrimitive.Wrap(PolygonColoredPrimitive.CreatePolygonColoredPrimitive(vertices
                                                                                   .Select(vertex =>
                                                                                           new PositionColoredFacetVertex(
                                                                                             Point.Unwrap(string.Empty,
                                                                                               vertex.Position),
                                                                                             vertex.Color.ToArgb()))
                                                                                   .ToArray(),
          polygons.Select(polygon => polygon.Vertices.ToArray()),
          polygons.Select(polygon => Direction.Unwrap(string.Empty, polygon.Normal)),
          polygons.Count)));
    }

    public MeshPrimitive CreateFacets(IList<PositionNormal> vertices, ICollection<Facet> facets)
    {
      Argument.ObjectIsNotNull(nameof(vertices), vertices);
      Argument.ObjectIsNotNull(nameof(facets), facets);
      // Every vertex carries its own normal, and each facet becomes an internal facet with the
      // same three indices.
      return Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        MeshPrimitive.Wrap(new GeneralMeshPrimitive(vertices
                                                      .Select(vertex =>
                                                              new PositionNormalFacetVertex(
                                                                Point.Unwrap(string.Empty, vertex.Position),
                                                                Direction.Unwrap(string.Empty, vertex.Normal)))
                                                      .ToList(),
          facets.ConvertAll(facet => new OblaLio.Display.Facet(facet.Vertex0, facet.Vertex1, facet.Vertex2)))));
    }

    public MeshPrimitive CreatePlanar(IList<Point> vertices, Direction normal, ICollection<Facet> facets)
    {
      Argument.ObjectIsNotNull(nameof(vertices), vertices);
      Argument.ObjectIsNotNull(nameof(facets), facets);
      // One normal applies to the whole planar mesh and vertices carry positions only; the normal
      // is the one argument unwrapped under its parameter name.
      return Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        MeshPrimitive.Wrap(new PlanarMeshPrimitive(vertices
                                                     .Select(vertex =>
                                                             new PositionFacetVertex(Point.Unwrap(string.Empty,
                                                               vertex)))
                                                     .ToList(),
          Direction.Unwrap(nameof(normal), normal),
          facets.ConvertAll(facet => new OblaLio.Display.Facet(facet.Vertex0, facet.Vertex1, facet.Vertex2)))));
    }

    public MeshPrimitive CreatePlanar(Profile profile)
    {
      Argument.ObjectIsNotNull(nameof(profile), profile);
      // This overload uses PermittedWrite, whereas the other builders use ImmutableValue, because
      // the delegate opens a Transaction and creates a section body.
      return Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.Geometry.IPlane plane = Plane.Unwrap($"{nameof(profile)}.{nameof(profile.Plane)}",  profile.Plane);
          var curves = TrimmedCurve.Unwrap($"{nameof(profile)}.{nameof(profile.Boundary)}", profile.Boundary);

          OblaLio.Geometry.IPlane boundaryPlane;
          // IsPlanarSet reports the plane the boundary curves share, and non-coplanar curves are
          // rejected.
          if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(curves, out boundaryPlane))
            throw new System.ArgumentException("All curves must be coplanar.", nameof(profile));

          // The curves' plane must coincide with the profile's plane; after this check the
          // boundary plane is used, not the profile plane.
          if (!GeometryComparisonHelper.CoincidentForms(boundaryPlane, plane))
            throw new System.ArgumentException("Curves must lie on the specified plane.", nameof(plane));

          PlanarMeshPrimitive primitive;
          using (new Transaction())
          {
            // A null section is reported as a profile that may not form a closed loop.
            var surface = BodyStatic.CreateSection(boundaryPlane, curves, true, true, true,
              null);
            if (surface == null)
              throw new System.ArgumentException(
                "Unable to create faceting. The profile may not form a closed loop",
                nameof(profile));

            // Tessellation follows the current scene quality and the user's multithreaded faceting
            // setting, so the facet count can differ between settings.
            var info = new TessellationInfo(GraphicsSceneContext.TessellationQuality,
              UserSettings.Default.MultiThreadedFaceting);
            IBodyRendering bodyRendering = ((IBodyWithFacesInternal) surface).GetFacetRendering(null, info);

            var vertices = new List<PositionFacetVertex>();
            var facets = new List<OblaLio.Display.Facet>();
            // All faces share one vertex list, so each face's facet indices are offset by the
            // vertex count before it. For example, if the first face has 4 vertices, the second
            // face's local index 0 becomes 4.
            foreach (var faceRendering in bodyRendering.FaceRendering.Values)
            {
              var vertexCount = vertices.Count;
              var positions = faceRendering.Vertices.Select(vertex => new PositionFacetVertex(vertex.Position))
                .ToArray();
              // Strips are expanded to plain triangles before the offset is applied.
              var faces = faceRendering.FacetStrips
                .SelectMany(strip => strip.GetFacets(FacetStripType.Triangles))
                .Select(facet =>
                  new OblaLio.Display.Facet(facet.Vertex0 + vertexCount, facet.Vertex1 + vertexCount,
                    facet.Vertex2 + vertexCount))
                .ToArray();
              vertices.AddRange(positions);
              facets.AddRange(faces);
            }

            // The mesh normal is the boundary plane's DirZ; the primitive is created while the
            // transaction is open and wrapped after it is disposed.
            primitive = new PlanarMeshPrimitive(vertices, boundaryPlane.DirZ, facets);
          }

          return MeshPrimitive.Wrap(primitive);
        }
      );
    }
  }
}
