using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using Direction=OblaLio.Api.V19.Geometry.Direction;
using Point=OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19.Display
{
  /// <inheritdoc/>
  /// <remarks>
  /// <para>
  ///  MeshPrimitive is the base class for New meshing API primitives. Any
  ///  instance of this class represents a new mesh display
  ///  element that can be used to provide custom mesh display in the OblaLio
  ///  user interface.
  /// </para></remarks>
  public class MeshPrimitive : Primitive
  {
    /// <summary>
    /// Every factory method delegates to this shared instance, so argument checks and threading
    /// rules live in one place.
    /// </summary>
    private static MeshPrimitiveStatic Static { get { return MeshPrimitiveStatic.Instance; } }

    /// <summary>The method creates polygonal <see cref="MeshPrimitive"/></summary>
    /// <param name="vertices">
    /// A list of the points that represent
    /// the vertices of a mesh.
    /// </param>
    /// <param name="polygons">
    /// A collection of the polygons formed by the points
    /// </param>
    public static MeshPrimitive CreatePolygons(IList<Point> vertices, ICollection<Polygon> polygons)
    {
      return Static.CreatePolygons(vertices, polygons);
    }

    /// <summary>The method creates polygonal <see cref="MeshPrimitive"/> with a color for each polygon</summary>
    /// <param name="vertices">
    /// A list of the points that represent
    /// the vertices of a mesh.
    /// </param>
    /// <param name="polygons">
    /// A collection which together with <paramref name="vertices"/> defines polygons with colors
    /// </param>
    public static MeshPrimitive CreatePolygons(IList<Point> vertices, ICollection<PolygonColored> polygons)
    {
      return Static.CreatePolygons(vertices, polygons);
    }

    /// <summary>The method creates polygonal <see cref="MeshPrimitive"/> with a color for each vertex</summary>
    /// <param name="vertices">
    /// A list of the points that represent
    /// the vertices of a mesh along with a color per vertex
    /// </param>
    /// <param name="polygons">
    /// A collection of the polygons formed by the points
    /// </param>
    public static MeshPrimitive CreatePolygons(IList<PositionColored> vertices, ICollection<Polygon> polygons)
    {
      return Static.CreatePolygons(vertices, polygons);
    }

    /// <summary>The method creates facet <see cref="MeshPrimitive"/></summary>
    /// <param name="vertices">
    /// A list of the points and normals that represent
    /// the vertices of a mesh.
    /// </param>
    /// <param name="facets">
    /// A collection of the facets formed by the points
    /// </param>
    public static MeshPrimitive CreateFacets(IList<PositionNormal> vertices, ICollection<Facet> facets)
    {
      return Static.CreateFacets(vertices, facets);
    }

    /// <summary>The method creates planar <see cref="MeshPrimitive"/></summary>
    /// <param name="vertices">The vertices for a planar object</param>
    /// <param name="normal">The normal for a planar object</param>
    /// <param name="facets">The Facets built with the above vertices</param>
    public static MeshPrimitive CreatePlanar(IList<Point> vertices, Direction normal, ICollection<Facet> facets)
    {
      return Static.CreatePlanar(vertices, normal, facets);
    }

    /// <summary>The method creates planar MeshPrimitive from profile</summary>
    /// <param name="profile">Profile for a planar object</param>
    public static MeshPrimitive CreatePlanar(Profile profile)
    {
      return Static.CreatePlanar(profile);
    }

    /// <summary>The method creates mesh for the square
    /// <remarks>
    /// Because this method can only create PositionFacetVertices without
    /// normals, it is impossible to reuse the existing calculated normal.
    /// A new normal is always recalculated in the <see langword="new"/> location.
    /// </remarks>
    /// </summary>
    /// <param name="square">Curve to mesh</param>
    public static MeshPrimitive CreateShape(ISquare square)
    {
      // A square has the same four-corner layout as a rectangle, so it reuses the rectangle fan.
      return CreateShape((IRectangle)square);
    }

    /// <summary>The method creates mesh for the rectangle
    /// <remarks>
    /// Because this method can only create PositionFacetVertices without
    /// normals, it is impossible to reuse the existing calculated normal.
    /// A new normal is always recalculated in the <see langword="new"/> location.
    /// </remarks>
    /// </summary>
    /// <param name="rect">Curve to mesh</param>
    public static MeshPrimitive CreateShape(IRectangle rect)
    {
      Argument.ObjectIsNotNull(nameof(rect), rect);
      // Two triangles fanned from corner 0 cover the four corners in order: 0-1-2 and 0-2-3.
      var facets = new[]
      {
        new Facet(0, 1, 2),
        new Facet(0, 2, 3)
      };

      return CreatePlanar(rect.Points, rect.Plane.Frame.DirZ, facets);
    }

    /// <summary>The method creates mesh for the regular polygon
    /// <remarks>
    /// Because this method can only create PositionFacetVertices without
    /// normals, it is impossible to reuse the existing calculated normal.
    /// A new normal is always recalculated in the <see langword="new"/> location.
    /// </remarks>
    /// </summary>
    /// <param name="polygon">Curve to mesh</param>
    public static MeshPrimitive CreateShape(IRegularPolygon polygon)
    {
      Argument.ObjectIsNotNull(nameof(polygon), polygon);
      // A convex polygon with Order corners needs Order - 2 fan triangles from corner 0; for
      // example, a hexagon gives 4 facets.
      var facetCount = polygon.Order - 2;
      var facets = new Facet[facetCount];
      for (int index = 0; index < facetCount; ++index)
        facets[index] = new Facet(0, index + 1, index + 2);

      return CreatePlanar(polygon.Points, polygon.Plane.Frame.DirZ, facets);
    }

    /// <summary>The method creates mesh for the star
    /// <remarks>
    /// Because this method can only create PositionFacetVertices without
    /// normals, it is impossible to reuse the existing calculated normal.
    /// A new normal is always recalculated in the <see langword="new"/> location.
    /// </remarks>
    /// </summary>
    /// <param name="star">Curve to mesh</param>
    public static MeshPrimitive CreateShape(IStar star)
    {
      Argument.ObjectIsNotNull(nameof(star), star);

      // The points are taken to alternate between outer tips and inner corners, so 2 * Order
      // points in all.
      var points_ = star.Points;
      int count = points_.Count;

      var order = star.Order;
      // The inner polygon is fanned from point 1 over every other point, giving Order - 2
      // triangles; for example, a 5-point star gives 3 inner facets plus 5 tip facets, 8 in all.
      var rearFacetCount = order - 2;
      var frontFacetCount = order;
      var facets = new Facet[rearFacetCount + frontFacetCount];

      int iFacet = 0;
      for (int iRearFacet = 0; iRearFacet < rearFacetCount; ++iRearFacet)
        facets[iFacet++] = new Facet(1, 3 + 2 * iRearFacet, 5 + 2 * iRearFacet);
      // Each tip triangle spans its neighbouring inner corners; tip 0 wraps to the last point,
      // count - 1, to close the ring.
      for (int iFrontFacet = 0; iFrontFacet < frontFacetCount; ++iFrontFacet)
      {
        var vertex0 = 2 * iFrontFacet;
        facets[iFacet++] = new Facet(iFrontFacet == 0 ? count - 1 : vertex0 - 1, vertex0, vertex0 + 1);
      }

      return CreatePlanar(points_, star.Plane.Frame.DirZ, facets);
    }

    /// <summary>The method creates mesh for the arrow
    /// <remarks>
    /// Because this method can only create PositionFacetVertices without
    /// normals, it is impossible to reuse the existing calculated normal.
    /// A new normal is always recalculated in the <see langword="new"/> location.
    /// </remarks>
    /// </summary>
    /// <param name="arrow">Curve to mesh</param>
    public static MeshPrimitive CreateShape(IArrow arrow)
    {
      Argument.ObjectIsNotNull(nameof(arrow), arrow);
      // Five fixed triangles over seven points fan the arrow from points 0 and 4; the indices
      // assume the arrow lists its points in this exact order.
      var facets = new[]
      {
        new Facet(0, 1, 2),
        new Facet(0, 2, 5),
        new Facet(0, 5, 6),
        new Facet(4, 5, 2),
        new Facet(4, 2, 3)
      };
      return CreatePlanar(arrow.Points, arrow.Plane.Frame.DirZ, facets);
    }

    /// <summary>The method creates mesh for the cylinder</summary>
    /// <param name="frame">
    /// <para>
    /// The frame is used to define the position and orientation of the cylinder.
    /// </para>
    /// <para>
    /// The center of the bottom and top of the cylinder are located on the magnitude of the
    /// <c><paramref name="frame"/>.DirZ</c> axis starting at the point
    /// <c><paramref name="frame"/>.Orgin</c>.
    /// </para>
    /// The cross-sections normal to the <c><paramref name="frame"/>.DirZ</c> axis are sized according to the
    /// <c><paramref name="frame"/>.DirX</c> and <c><paramref name="frame"/>.DirY</c> axes.
    /// </param>
    /// <param name="nSides">The number of sides for the cylinder.</param>
    /// <param name="radius">The radius of the cylinder.</param>
    /// <param name="height">The height of the cylinder.</param>
    public static MeshPrimitive CreateCylinder(Frame frame, int nSides, double radius, double height)
    {
      Argument.LengthIsPositive(nameof(radius), radius);
      // Fewer than three sides cannot enclose an area, so the side loops would build degenerate
      // facets.
      if (nSides < 3)
        throw new System.ArgumentOutOfRangeException(nameof(nSides), "Value must be at least 3.");

      // Bottom ring at indices 0 to nSides-1 and top ring at nSides to 2*nSides-1, with the same
      // normal at matching indices.
      var vertices = new PositionNormal[2 * nSides];
      double angle = 2 * System.Math.PI / nSides;
      for (int iSide = 0; iSide < nSides; ++iSide)
      {
        // The half-step offset puts vertices at the middle of each side angle; with 4 sides they
        // sit at 45, 135, 225 and 315 degrees.
        double clockAngle = (iSide + 0.5) * angle;
        double x = radius * System.Math.Cos(clockAngle);
        double y = radius * System.Math.Sin(clockAngle);
        // The radial vector is used as the normal, so the sides shade as smooth rather than flat
        // faces.
        var normal = Geometry.Direction.Create(x, y, 0);
        vertices[iSide] = new PositionNormal(Geometry.Point.Create(x, y, 0), normal);
        vertices[nSides + iSide] = new PositionNormal(Geometry.Point.Create(x, y, height), normal);
      }

      // Vertices are built in a local frame with Z as the axis and then mapped into the caller's
      // frame in one pass.
      var trans = Geometry.Matrix.CreateMapping(frame);
      vertices = System.Array.ConvertAll(vertices, vertex => trans * vertex);

      // Only the side wall is meshed; there are two triangles per side and no end caps.
      var facets = new Facet[2 * nSides];
      // facets for the sides
      for (int iSide = 0; iSide < nSides; ++iSide)
      {
        // The modulo wraps the last side back to vertex 0 to close the tube.
        int jSide = (iSide + 1) % nSides;
        facets[iSide] = new Facet(iSide, jSide, nSides + iSide);
        facets[nSides + iSide] = new Facet(nSides + iSide, jSide, nSides + jSide);
      }

      return CreateFacets(vertices, facets);
    }

    /// <summary>The method creates mesh for the cone</summary>
    /// <param name="frame">
    /// <para>
    /// The frame is used to define the position and orientation of the cone.
    /// </para>
    /// <para>
    /// The center of the bottom of the cone is located at the point
    /// <c><paramref name="frame"/>.Orgin</c> . The center of the top of the cone is located on the
    /// magnitude of the <c><paramref name="frame"/>.DirZ</c> axis starting at <c><paramref name="frame"/>.Orgin</c>.
    /// </para>
    /// The cross-sections normal to the <c><paramref name="frame"/>.DirZ</c> axis are sized according to the
    /// <c><paramref name="frame"/>.DirX</c> and <c><paramref name="frame"/>.DirY</c> axes.
    /// </param>
    /// <param name="nSides">The number of sides for the cone.</param>
    /// <param name="radius">The radius of the cone at the base.</param>
    /// <param name="height">The height of the cone.</param>
    public static MeshPrimitive CreateCone(Frame frame, int nSides, double radius, double height)
    {
      Argument.LengthIsPositive(nameof(radius), radius);
      Argument.LengthIsPositive(nameof(height), height);
      if (nSides < 3)
        throw new System.ArgumentOutOfRangeException(nameof(nSides), "Value must be at least 3.");

      var vertices = new PositionNormal[2 * nSides];
      var tip = Geometry.Point.Create(0, 0, height);
      // The ratio radius/height is the Z part of the unnormalised side normal, which makes (u, v,
      // slope) perpendicular to the slanted wall.
      var slope = radius / height;

      double angle = 2 * System.Math.PI / nSides;
      for (int iSide = 0; iSide < nSides; ++iSide)
      {
        double clockAngle = (iSide + 0.5) * angle;
        double u = System.Math.Cos(clockAngle);
        double v = System.Math.Sin(clockAngle);
        var n = Geometry.Direction.Create(u, v, slope);
        vertices[iSide] = new PositionNormal(Geometry.Point.Create(radius * u, radius * v, 0), n);
        // Each side gets its own copy of the tip so that it can carry that side's normal instead
        // of sharing one averaged normal.
        vertices[nSides + iSide] = new PositionNormal(tip, n);
      }

      var trans = Geometry.Matrix.CreateMapping(frame);
      vertices = System.Array.ConvertAll(vertices, vertex => trans * vertex);

      var facets = new Facet[nSides];
      // facets for the sides
      for (int iSide = 0; iSide < nSides; ++iSide)
      {
        int jSide = (iSide + 1) % nSides;
        facets[iSide] = new Facet(iSide, jSide, nSides + iSide);
      }

      return CreateFacets(vertices, facets);
    }

    /// <summary>The method creates mesh for the hemisphere</summary>
    /// <param name="frame">
    /// <para>
    /// The frame is used to define the position and orientation of the hemisphere.
    /// </para>
    /// <para>
    /// The center of the sphere forming the hemisphere is located at the point
    /// <c><paramref name="frame"/>.Orgin</c> . The vertex of the hemisphere is located on the
    /// magnitude of the <c><paramref name="frame"/>.DirZ</c> axis starting at the point
    /// <c><paramref name="frame"/>.Orgin</c>.
    /// </para>
    /// The cross-sections normal to the <c><paramref name="frame"/>.DirZ</c> axis are sized along the
    /// <c><paramref name="frame"/>.DirX</c> and <c><paramref name="frame"/>.DirY</c> axes.
    /// </param>
    /// <param name="nLatitude">The number of latitude lines used to build the hemisphere (excluding the vertex).</param>
    /// <param name="nLongitude">The number of longitude lines used to build the hemisphere.</param>
    /// <param name="radius">The radius of the hemisphere.</param>
    public static MeshPrimitive CreateHemisphere(Frame frame, int nLatitude, int nLongitude, double radius)
    {
      Argument.LengthIsPositive(nameof(radius), radius);
      if (nLatitude < 1)
        throw new System.ArgumentOutOfRangeException(nameof(nLatitude), "Value must be at least 1.");
      if (nLongitude < 3)
        throw new System.ArgumentOutOfRangeException(nameof(nLongitude), "Value must be at least 3.");

      // nLatitude rings of nLongitude vertices each, plus one pole vertex at the last index.
      var vertices = new PositionNormal[nLongitude * nLatitude + 1];
      // Latitude steps split 90 degrees from the equator towards the pole; ring 0 lies on the
      // equator, and the pole itself is never one of the rings.
      double angle0 = System.Math.PI / (2 * nLatitude);
      double angle1 = 2 * System.Math.PI / nLongitude;

      var dirT = Geometry.Direction.DirZ;
      for (int iLatitude = 0; iLatitude < nLatitude; ++iLatitude)
      {
        double clockAngle0 = iLatitude * angle0;
        double cos0 = System.Math.Cos(clockAngle0);
        double sin0 = System.Math.Sin(clockAngle0);
        for (int iLongitude = 0; iLongitude < nLongitude; ++iLongitude)
        {
          double clockAngle1 = (iLongitude + 0.5) * angle1;
          double cos1 = System.Math.Cos(clockAngle1);
          double sin1 = System.Math.Sin(clockAngle1);
          // This blends the horizontal direction with Z by the latitude angle, so the unit normal
          // also serves as the point's offset from the centre.
          var dirN = (cos0 * Geometry.Direction.Create(cos1, sin1, 0) + sin0 * dirT).Direction;

          int iVertex = nLongitude * iLatitude + iLongitude;
          vertices[iVertex] = new PositionNormal(Geometry.Point.Origin + radius * dirN, dirN);
        }
      }

      // The pole takes the index just past the last ring.
      int iVertexTop = nLongitude * nLatitude;

      vertices[iVertexTop] = new PositionNormal(Geometry.Point.Origin + radius * dirT, dirT);

      var trans = Geometry.Matrix.CreateMapping(frame);
      vertices = System.Array.ConvertAll(vertices, vertex => trans * vertex);

      // Each ring band below the top row gives 2 triangles per longitude, and the top row gives 1
      // triangle per longitude to the pole: 2*nLong*nLat - nLong.
      var facets = new Facet[2 * nLongitude * nLatitude - nLongitude];
      {
        int iFacet = 0;
        for (int iLatitude = 0; iLatitude < nLatitude; ++iLatitude)
        {
          int iVertex0 = nLongitude * iLatitude;

          bool isTopRow = iLatitude == nLatitude - 1;
          for (int iLongitude = 0; iLongitude < nLongitude; ++iLongitude)
          {
            int jLongitude = (iLongitude + 1) % nLongitude;
            // The top ring closes to the single pole vertex instead of a further ring.
            if (isTopRow)
              facets[iFacet++] = new Facet(iVertex0 + iLongitude, iVertex0 + jLongitude, iVertexTop);
            else
            {
              facets[iFacet++] = new Facet(iVertex0 + iLongitude,
                iVertex0 + jLongitude,
                iVertex0 + nLongitude + iLongitude);
              facets[iFacet++] = new Facet(iVertex0 + nLongitude + iLongitude,
                iVertex0 + jLongitude,
                iVertex0 + nLongitude + jLongitude);
            }
          }
        }
      }

      return CreateFacets(vertices, facets);
    }

    internal MeshPrimitive(OblaLio.Display.MeshPrimitive subject) : base(subject)
    { }

    internal new OblaLio.Display.MeshPrimitive RawSubject
    {
      // The cast through object is needed because the base type exposes the subject as a type the
      // compiler will not cast to directly.
      get { return (OblaLio.Display.MeshPrimitive) (object) base.RawSubject; }
    }

    private OblaLio.Display.MeshPrimitive Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new MeshPrimitive Wrap(OblaLio.Display.MeshPrimitive subject)
    {
      return (MeshPrimitive) (object) Primitive.Wrap(subject);
    }

    internal static ICollection<MeshPrimitive> Wrap(ICollection<OblaLio.Display.MeshPrimitive> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<MeshPrimitive> Wrap(IList<OblaLio.Display.MeshPrimitive> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static new OblaLio.Display.MeshPrimitive Unwrap(string argName, MeshPrimitive wrapper)
    {
      return (OblaLio.Display.MeshPrimitive) (object) Primitive.Unwrap(argName, wrapper);
    }

    internal static ICollection<OblaLio.Display.MeshPrimitive> Unwrap(string argName, ICollection<MeshPrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.Display.MeshPrimitive> Unwrap(string argName, IList<MeshPrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// The Extension attribute registers this creator so that generic wrapping of an internal mesh
    /// primitive produces this API class.
    /// </summary>
    [Extension(typeof(OblaLio.Display.MeshPrimitive))]
    internal class Creator : WrapperCreator<object, global::OblaLio.Api.V19.Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new MeshPrimitive((OblaLio.Display.MeshPrimitive) subject);
      }
    }
  }
}
