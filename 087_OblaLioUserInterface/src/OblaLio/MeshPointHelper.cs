/*
 * Reads the geometry behind a mesh pick, an IMeshPoint on a parent mesh, optionally mapped through
 * the parent's master transform. WalkPositions yields corner positions and WalkFacets yields
 * triangles with normals. Both read the pick's facet list through the display's connected mesh or
 * its per-face vertex buffers, and WalkPositions can also read the pick's hit info.
 * GetVerticesAndFacetsFromMeshPoint turns the walked corners into a flat display mesh, which
 * TryFitPlaneOrCylinder fits, while FitSphere fits a sphere to the corners of the pick's own facet
 * walk. HasColorOverride keeps no state here: callers carry its colour cache through ref
 * parameters between calls.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Has only static methods and no fields, so each call reads everything it needs from the mesh
  /// point, its parent mesh and that mesh's display.
  /// </summary>
  class MeshPointHelper
  {
    /// <summary>
    /// Yields corners lazily, so nothing is read until the caller enumerates. A facet list on the
    /// point takes priority over its hit info, and info is read only when that list is null.
    /// </summary>
    public static IEnumerable<Geometry.Point3D> WalkPositions(IMeshPoint meshPoint, MeshHitInfoInternal info, bool transformFromMaster)
    {
      BodyDisplay display = GraphicsSceneContext.GetMeshDisplay(meshPoint.Parent);
      ConnectedMesh cm = display.ConnectedMesh;
      Geometry.Matrix localToGlobal = meshPoint.Parent.MasterTransform;
      // With an identity master transform the multiply would leave each point unchanged, so it is
      // skipped and the plain stored positions are yielded.
      transformFromMaster = transformFromMaster && !localToGlobal.IsIdentity;
      if (meshPoint.Facets != null)
      {
        if (cm == null)
        {
          // Without a connected mesh a facet index counts triangles in each face's flat vertex
          // buffer, three entries a facet: facet 4 reads entries 12, 13 and 14. Every face info in
          // the dictionary is walked with the same facet list, so the loop yields the list's
          // corners once per face info.
          foreach (FaceInfo fInfo in display.PerFaceInfoIncomplete.Values)
          {
            OblaLio.Modeler.FacetsVertices fVertices = ((FaceInfoInternal)fInfo).GetFacetsVertices();
            OblaLio.Modeler.FacetsIndices fIndices = ((FaceInfoInternal)fInfo).GetFacetsIndices();
            if (transformFromMaster)
            {
              foreach (int index in meshPoint.Facets)
              {
                int vOfs = index * 3;
                yield return localToGlobal * fVertices[vOfs++].Position;
                yield return localToGlobal * fVertices[vOfs++].Position;
                yield return localToGlobal * fVertices[vOfs].Position;
              }
            }
            else
            {
              foreach (int index in meshPoint.Facets)
              {
                int vOfs = index * 3;
                yield return fVertices[vOfs++].Position;
                yield return fVertices[vOfs++].Position;
                yield return fVertices[vOfs].Position;
              }
            }
          }
        }
        else
        {
          // With a connected mesh each face holds three indices into one shared positions array,
          // so corners shared by facets are read from the same entry.
          ConnectedMesh.VerticesPositions cmVerts = cm.GetVerticesPositions();
          ConnectedMesh.FaceList cmFaces = cm.Faces;
          if (transformFromMaster)
          {
            foreach (int fIndex in meshPoint.Facets)
            {
              ConnectedMeshFace cmf = cmFaces[fIndex];
              yield return localToGlobal * cmVerts[cmf.V0];
              yield return localToGlobal * cmVerts[cmf.V1];
              yield return localToGlobal * cmVerts[cmf.V2];
            }
          }
          else
          {
            foreach (int fIndex in meshPoint.Facets)
            {
              ConnectedMeshFace cmf = cmFaces[fIndex];
              yield return cmVerts[cmf.V0];
              yield return cmVerts[cmf.V1];
              yield return cmVerts[cmf.V2];
            }
          }
        }
      }
      else
      {
        // Facet stands for the whole hit facet and yields all three of its corners. Vertex0 to
        // Vertex2 each yield a single corner.
        if (meshPoint.Code == MeshPointCode.Facet)
        {
          if (transformFromMaster)
          {
            yield return localToGlobal * info.P0;
            yield return localToGlobal * info.P1;
            yield return localToGlobal * info.P2;
          }
          else
          {
            yield return info.P0;
            yield return info.P1;
            yield return info.P2;
          }
        }
        else
          if (meshPoint.Code == MeshPointCode.Vertex0)
          {
            if (transformFromMaster)
              yield return localToGlobal * info.P0;
            else
              yield return info.P0;
          }
          else
            if (meshPoint.Code == MeshPointCode.Vertex1)
            {
              if (transformFromMaster)
                yield return localToGlobal * info.P1; // in a facet, the order of the nodes may not match
              else
                yield return info.P1;
            }
            else
              if (meshPoint.Code == MeshPointCode.Vertex2)
              {
                if (transformFromMaster)
                  yield return localToGlobal * info.P2; // in a facet, the order of the nodes may not match
                else
                  yield return info.P2;
              }
              else
                if (meshPoint.Code == MeshPointCode.Edge0 || meshPoint.Code == MeshPointCode.Edge1 || meshPoint.Code == MeshPointCode.Edge2)
                {
                  // Maps the edge code to a local edge number 0 to 2 of the hit facet, used only
                  // on the connected-mesh path.
                  int edgeIndex = 0;
                  switch (meshPoint.Code)
                  {
                    case MeshPointCode.Edge0:
                      edgeIndex = 0;
                      break;
                    case MeshPointCode.Edge1:
                      edgeIndex = 1;
                      break;
                    case MeshPointCode.Edge2:
                      edgeIndex = 2;
                      break;
                  }

                  OblaLio.Geometry.Point3D p0 = new Geometry.Point3D();
                  OblaLio.Geometry.Point3D p1 = new Geometry.Point3D();
                  if (cm != null)
                  {
                    ConnectedMesh.VerticesPositions verticesPositions = cm.GetVerticesPositions();
                    ConnectedMesh.EdgeList edges = cm.Edges;
                    // The connected mesh turns the hit facet and its local edge number into an
                    // entry of its edge list. An index outside that list ends the walk with
                    // nothing yielded, not even one end.
                    int index = cm.GetEdgeIndex(info.FacetIndex, edgeIndex);
                    if (index < 0 || index >= edges.Count)
                      yield break;

                    p0 = verticesPositions[edges[index].Start];
                    p1 = verticesPositions[edges[index].End];
                  }
                  else
                  {
                    // Without a connected mesh the edges follow the hit corners cyclically, so
                    // Edge2 closes the triangle from P2 back to P0.
                    switch (meshPoint.Code)
                    {
                      case MeshPointCode.Edge0:
                        p0 = info.P0;
                        p1 = info.P1;
                        break;
                      case MeshPointCode.Edge1:
                        p0 = info.P1;
                        p1 = info.P2;
                        break;
                      case MeshPointCode.Edge2:
                        p0 = info.P2;
                        p1 = info.P0;
                        break;
                    }
                  }

                  // The start point is always yielded before the end point, each transformed alone
                  // when the master transform is not the identity.
                  if (transformFromMaster)
                    yield return localToGlobal * p0;
                  else
                    yield return p0;

                  if (transformFromMaster)
                    yield return localToGlobal * p1;
                  else
                    yield return p1;
                }
                else
                  if (meshPoint.Code == MeshPointCode.Arbitrary || meshPoint.Code == MeshPointCode.Polygon)
                  {
                    if (transformFromMaster)
                    {
                      for (int i = 0; i < meshPoint.Poly.Length; i++)
                      {
                        Geometry.Point3D p = meshPoint.Poly[i];

                        yield return localToGlobal * p;
                      }
                    }
                    else
                    {
                      for (int i = 0; i < meshPoint.Poly.Length; i++)
                        yield return meshPoint.Poly[i];
                    }
                  }
      }
    }

    /// <summary>
    /// Yields one triangle per listed facet as three corners and a normal. A point without a facet
    /// list yields nothing, since no hit-info path exists here.
    /// </summary>
    public static IEnumerable<Quadruple<Geometry.Point3D, Geometry.Point3D, Geometry.Point3D, Geometry.Direction>> WalkFacets(IMeshPoint meshPoint, MeshHitInfoInternal info, bool transformFromMaster)
    {
      if (meshPoint.Facets != null)
      {
        BodyDisplay display = GraphicsSceneContext.GetMeshDisplay(meshPoint.Parent);
        ConnectedMesh cm = display.ConnectedMesh;
        Geometry.Matrix localToGlobal = meshPoint.Parent.MasterTransform;
        transformFromMaster = transformFromMaster && !localToGlobal.IsIdentity;
        if (cm == null)
        {
          foreach (FaceInfo fInfo in display.PerFaceInfoIncomplete.Values)
          {
            OblaLio.Modeler.FacetsVertices fVertices = ((FaceInfoInternal)fInfo).GetFacetsVertices();
            OblaLio.Modeler.FacetsIndices fIndices = ((FaceInfoInternal)fInfo).GetFacetsIndices();
            if (transformFromMaster)
            {
              foreach (var index in meshPoint.Facets)
              {
                var vOfs = index * 3;
                // The facet's normal is the stored normal of its first corner, mapped by the same
                // master transform as the positions.
                var normal = localToGlobal * fVertices[vOfs].Normal;
                var p0 = localToGlobal * fVertices[vOfs+0].Position;
                var p1 = localToGlobal * fVertices[vOfs+1].Position;
                var p2 = localToGlobal * fVertices[vOfs+2].Position;
                yield return new Quadruple<Geometry.Point3D, Geometry.Point3D, Geometry.Point3D, Geometry.Direction>(p0, p1, p2, normal);
              }
            }
            else
            {
              foreach (var index in meshPoint.Facets)
              {
                var vOfs = index * 3;
                var p0 = fVertices[vOfs + 0].Position;
                var p1 = fVertices[vOfs + 1].Position;
                var p2 = fVertices[vOfs + 2].Position;
                yield return new Quadruple<Geometry.Point3D, Geometry.Point3D, Geometry.Point3D, Geometry.Direction>(p0, p1, p2, fVertices[vOfs].Normal);
              }
            }
          }
        }
        else
        {
          ConnectedMesh.VerticesPositions cmVerts = cm.GetVerticesPositions();
          ConnectedMesh.FaceList cmFaces = cm.Faces;
          if (transformFromMaster)
          {
            foreach (int fIndex in meshPoint.Facets)
            {
              ConnectedMeshFace cmf = cmFaces[fIndex];
              // On the connected-mesh path the normal is the face's own stored normal, not one
              // taken from its corners.
              var normal = localToGlobal * cmf.Normal;
              var p0 = localToGlobal * cmVerts[cmf.V0];
              var p1 = localToGlobal * cmVerts[cmf.V1];
              var p2 = localToGlobal * cmVerts[cmf.V2];
              yield return new Quadruple<Geometry.Point3D, Geometry.Point3D, Geometry.Point3D, Geometry.Direction>(p0, p1, p2, normal);
            }
          }
          else
          {
            foreach (int fIndex in meshPoint.Facets)
            {
              ConnectedMeshFace cmf = cmFaces[fIndex];
              yield return new Quadruple<Geometry.Point3D, Geometry.Point3D, Geometry.Point3D, Geometry.Direction>(cmVerts[cmf.V0], cmVerts[cmf.V1], cmVerts[cmf.V2], cmf.Normal);
            }
          }
        }
      }
    }

    /// <summary>
    /// Reports in color the single override colour of the picked facets, or null. updateState,
    /// hasColorOverride and colorOverride are a cache owned by the caller: they are rebuilt only
    /// when the mesh definition's update state has changed, and otherwise the cached colour is
    /// returned as it stands.
    /// </summary>
    public static void HasColorOverride(IMeshPoint meshPoint, ref ObjectId updateState, ref bool hasColorOverride, ref System.Drawing.Color? colorOverride, out System.Drawing.Color? color)
    {
      color = null;
      IMesh mesh = meshPoint.Parent;
      // Storing the new update state means the next call with the same state skips the scan and
      // reuses the cached result.
      if (updateState != mesh.Definition.UpdateState)
      {
        colorOverride = null;
        hasColorOverride = false;
        updateState = mesh.Definition.UpdateState;
        if (mesh.FacetColor == null)
          hasColorOverride = false;
        else if (meshPoint.MeshHitInfoInternal.Facets == null)
        {
          // For a single hit facet the first FacetColor pair naming that facet gives the colour,
          // and later pairs for it are ignored.
          foreach (OblaLio.Collections.Pair<int, ColorValue> cv in mesh.FacetColor)
          {
            if (cv.First == meshPoint.MeshHitInfoInternal.FacetIndex)
            {
              colorOverride = cv.Second.Color;
              hasColorOverride = true;
              break;
            }
          }
        }
        else
        {
          // value remembers the first match's colour value so later matches can be compared
          // against it, and count tallies matching pairs for the coverage test below.
          int value = 0;
          int count = 0;
          //look for the colour value, and count up the facets
          foreach (OblaLio.Collections.Pair<int, ColorValue> cv in mesh.FacetColor)
          {
            // A pair matches when it names the hit facet or any listed facet, so the hit facet
            // counts even if it is not in the list.
            if (cv.First == meshPoint.MeshHitInfoInternal.FacetIndex ||
              meshPoint.MeshHitInfoInternal.Facets.Contains(cv.First))
            {
              count++;
              if (!colorOverride.HasValue)
              {
                value = cv.Second.Value;
                colorOverride = cv.Second.Color;
              }
              else
                if (value != cv.Second.Value)
                {
                  colorOverride = null;
                  break;
                }
              hasColorOverride = true;
            }
          }
          // Fewer coloured pairs than listed facets means some facet keeps its own colour. For
          // facets {3, 5} with only facet 3 coloured, count 1 < 2 clears the colour while
          // hasColorOverride stays true.
          if (count < meshPoint.MeshHitInfoInternal.Facets.Count)
            colorOverride = null;
        }
      }

      color = colorOverride;
    }

    /// <summary>
    /// The facets of a picked area, each with its own three corners (placed in the root by the
    /// parent's master transform) carrying the facet's flat normal. Degenerate facets are left out;
    /// a point that names no facets gives none.
    /// </summary>
    public static void GetVerticesAndFacetsFromMeshPoint(IMeshPoint meshPoint, out IList<Display.Facet> facets, out IList<Display.PositionNormalFacetVertex> vertices)
    {
      // Both outs are bound to new lists before any return, so callers always get lists, empty for
      // a null point or one without facets.
      var facetList = new List<Display.Facet>();
      var vertexList = new List<Display.PositionNormalFacetVertex>();
      facets = facetList;
      vertices = vertexList;
      if (meshPoint == null || meshPoint.Facets == null)
        return;

      // With facets the walk gives three corners a facet and reads no hit info.
      var corners = new List<Geometry.Point3D>(WalkPositions(meshPoint, null, true));
      // Only complete triples are taken, so a trailing one or two corners would be dropped rather
      // than read past the end.
      for (int i = 0; i + 2 < corners.Count; i += 3)
      {
        // The cross product of the two edges from the first corner follows the corners' winding,
        // so the normal points the way that order turns by the right-hand rule.
        Geometry.Vector normal = Geometry.Vector.Cross(corners[i + 1] - corners[i], corners[i + 2] - corners[i]);
        if (!Geometry.Accuracy.LengthIsPositive(normal.Magnitude))
          continue;
        Geometry.Direction direction = normal.Direction;
        // Each kept facet gets its own three vertices, so indices are consecutive: the second kept
        // facet uses 3, 4 and 5. Skipped degenerate facets take no indices.
        int first = vertexList.Count;
        vertexList.Add(new Display.PositionNormalFacetVertex(corners[i], direction));
        vertexList.Add(new Display.PositionNormalFacetVertex(corners[i + 1], direction));
        vertexList.Add(new Display.PositionNormalFacetVertex(corners[i + 2], direction));
        facetList.Add(new Display.Facet(first, first + 1, first + 2));
      }
    }

    /// <summary>
    /// The plane, or else the cylinder, the picked area lies on, with the area's facets and
    /// vertices (as GetVerticesAndFacetsFromMeshPoint gives them). The plane is the least-squares
    /// plane of the corners when no corner is further from it than the tolerance; the cylinder's
    /// axis is square to the two most different facet normals and its radius the least-squares
    /// circle of the corners seen along that axis, kept when no corner is further from it than the
    /// tolerance. The tolerance is 1% of the area's size. Both are null (and the result false) when
    /// neither fits.
    /// </summary>
    public static bool TryFitPlaneOrCylinder(IMeshPoint meshPoint, out Geometry.IPlane plane, out Geometry.ICylinder cylinder, out IList<Display.Facet> facets, out IList<Display.PositionNormalFacetVertex> vertices)
    {
      plane = null;
      cylinder = null;
      // The facets and vertices are returned even when neither surface fits, so callers can still
      // show the area.
      GetVerticesAndFacetsFromMeshPoint(meshPoint, out facets, out vertices);
      if (facets.Count == 0)
        return false;

      // Points come from the per-facet vertices, so a corner shared by several facets enters both
      // fits once per facet and weighs more.
      var points = new List<Geometry.Point3D>(vertices.Count);
      foreach (Display.PositionNormalFacetVertex vertex in vertices)
        points.Add(vertex.Position);
      Geometry.Box box = new Geometry.Box(points.ToArray());
      // The tolerance scales with the area: a box diameter of 200 gives a tolerance of 2 for both
      // fits.
      double tolerance = 0.01 * box.Diameter;

      Geometry.IPlane lsqPlane;
      double planeDeviation;
      // The plane is tried first, so a flat area is always reported as a plane and never as a
      // cylinder.
      if (Geometry.LeastSquares.LeastSquaresPlane(points, out lsqPlane, out planeDeviation) && planeDeviation <= tolerance)
      {
        plane = lsqPlane;
        return true;
      }

      // The axis of a cylinder is square to every facet normal: it is taken square to the first
      // normal and the one most different from it.
      Geometry.Direction firstNormal = vertices[0].Normal;
      Geometry.Vector axisVector = Geometry.Vector.Zero;
      // The cross product's length grows with the sine of the angle between normals, so a normal
      // at 90 degrees to the first wins, and an opposite normal gives zero, like an equal one.
      foreach (Display.PositionNormalFacetVertex vertex in vertices)
      {
        Geometry.Vector cross = Geometry.Vector.Cross(firstNormal, vertex.Normal);
        if (cross.Magnitude > axisVector.Magnitude)
          axisVector = cross;
      }
      // A zero axis means all normals are parallel or opposite, which fixes no cylinder axis, so
      // no surface is returned.
      if (!Geometry.Accuracy.LengthIsPositive(axisVector.Magnitude))
        return false;
      Geometry.Direction axis = axisVector.Direction;

      // The section plane passes through the box centre square to the axis. Projecting onto it
      // flattens the cylinder's corners into points near one circle.
      var section = new Geometry.Plane(box.Center, axis);
      var projected = new List<Geometry.Point3D>(points.Count);
      foreach (Geometry.Point3D point in points)
        projected.Add(section.ProjectPoint(point).Point);

      Geometry.ICircle circle;
      double angleSpan;
      double circleDeviation;
      if (!Geometry.LeastSquares.LeastSquaresCircle(projected, section, out circle, out angleSpan, out circleDeviation) || circleDeviation > tolerance)
        return false;

      // The circle's centre lies on the section plane, so the cylinder's axis passes through it,
      // and its radius is the fitted circle's.
      cylinder = new Geometry.Cylinder(circle.Origin, axis, circle.Radius);
      return true;
    }

    /// <summary>
    /// The sphere that fits the corners of the facets a mesh pick walks (least squares: the centre and
    /// radius that best satisfy |p - c|^2 = r^2 for every corner), in world space. Null for no pick,
    /// fewer than four corners, corners that fix no sphere (all on one plane or line) or no real radius.
    /// </summary>
    public static ISphere FitSphere(IMeshPoint meshPoint)
    {
      // Corners come from the point's own WalkFacets with the transform requested, so the sphere
      // is in world space. A single facet gives only three corners and is rejected.
      if (meshPoint == null)
        return null;

      var points = new List<Geometry.Point3D>();
      foreach (var facet in meshPoint.WalkFacets(true))
      {
        points.Add(facet.First);
        points.Add(facet.Second);
        points.Add(facet.Third);
      }
      if (points.Count < 4)
        return null;

      // x^2 + y^2 + z^2 = 2ax + 2by + 2cz + d, linear in (a, b, c, d); solved through its normal
      // equations, with the points taken relative to their mean to keep the sums well scaled.
      double mx = 0, my = 0, mz = 0;
      // Taking the corners relative to their mean keeps the sums small for meshes far from the
      // origin. The mean is added back to the centre at the end.
      foreach (var p in points)
      {
        mx += p.X;
        my += p.Y;
        mz += p.Z;
      }
      mx /= points.Count;
      my /= points.Count;
      mz /= points.Count;

      // Builds the 4 by 4 normal equations, the sums of row times row, augmented with a fifth
      // column of row times right-hand side.
      var m = new double[4, 5];
      foreach (var p in points)
      {
        double x = p.X - mx, y = p.Y - my, z = p.Z - mz;
        double[] row = { 2 * x, 2 * y, 2 * z, 1 };
        double rhs = x * x + y * y + z * z;
        for (int i = 0; i < 4; i++)
        {
          for (int j = 0; j < 4; j++)
            m[i, j] += row[i] * row[j];
          m[i, 4] += row[i] * rhs;
        }
      }

      // Gaussian elimination with partial pivoting.
      for (int col = 0; col < 4; col++)
      {
        // The row with the largest entry in this column becomes the pivot, which limits rounding
        // when entries differ greatly in size.
        int pivot = col;
        for (int r = col + 1; r < 4; r++)
          if (Math.Abs(m[r, col]) > Math.Abs(m[pivot, col]))
            pivot = r;
        // A near-zero pivot means the system is singular, as for corners all on one plane or line,
        // and no sphere is returned.
        if (Math.Abs(m[pivot, col]) < 1e-20)
          return null;
        if (pivot != col)
          for (int k = 0; k < 5; k++)
          {
            double t = m[col, k];
            m[col, k] = m[pivot, k];
            m[pivot, k] = t;
          }
        // Each column is cleared from every other row, above as well as below, which leaves the
        // matrix diagonal.
        for (int r = 0; r < 4; r++)
        {
          if (r == col)
            continue;
          double f = m[r, col] / m[col, col];
          for (int k = col; k < 5; k++)
            m[r, k] -= f * m[col, k];
        }
      }

      // With a diagonal matrix each unknown is its right-hand entry divided by its diagonal entry.
      double a = m[0, 4] / m[0, 0], b = m[1, 4] / m[1, 1], c = m[2, 4] / m[2, 2], d = m[3, 4] / m[3, 3];
      // Completing the square gives |p - (a, b, c)|^2 = d + a^2 + b^2 + c^2. For a centre (1, 0,
      // 0) and radius 2, d is 3 and the sum is 4.
      double radiusSquared = d + a * a + b * b + c * c;
      // Written as a negated test so a NaN sum is rejected along with zero and negative ones.
      if (!(radiusSquared > 0))
        return null;

      // The centre is moved back by the mean. The sphere is given fixed X and Y directions and the
      // root of the squared radius.
      return new Geometry.Sphere(new Geometry.Point3D(a + mx, b + my, c + mz), Geometry.Direction.DirX, Geometry.Direction.DirY, Math.Sqrt(radiusSquared));
    }
  }
}
