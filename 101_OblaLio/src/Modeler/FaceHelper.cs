using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static OblaLio.Geometry.SurfaceHelper;

namespace OblaLio.Modeler
{
  /// <summary>
  /// Helper functions for IFace
  /// </summary>
  public static class FaceHelper
  {
    /// <summary>
    /// Calculates the perimeter of a face as the sum of the lengths of its edges.
    /// </summary>
    /// <param name="face">A face.</param>
    /// <param name="includeInternalEdges">When <c>true</c>, include the length of edges not on the face's outer boundary.</param>
    public static double GetPerimeter(this IFace face, bool includeInternalEdges = false)
    {
      var perimeter = 0.0;
      // Each edge is counted once even if it appears in more than one loop; the result is 0 for a
      // face with no edges.
      foreach (IEdge edge in face.Edges)
      {
        IFin fin1, fin2;
        // An edge whose two fins both lie on this face borders the face on both sides, so it is
        // not part of the boundary and is skipped unless internal edges were asked for.
        if (!includeInternalEdges
            && edge.Fins.TryGetMembers(out fin1, out fin2)
            && fin1.Face == fin2.Face)
          continue;
        perimeter += edge.Length;
      }
      return perimeter;
    }

    /// <summary>
    /// Returns true iff the geometry of the two faces are the same or coincide.
    /// </summary>
    /// <summary>
    /// The face normal at its middle (FaceGeometry.Normal).
    /// </summary>
    public static Direction Normal(this IFace face)
    {
      return FaceGeometry.Normal(face);
    }

    /// <summary>
    /// The face normal at the point of the face nearest to point.
    /// </summary>
    public static Direction Normal(this IFace face, Point3D point)
    {
      return FaceGeometry.Normal(face, point);
    }

    /// <summary>
    /// Whether the face is planar (FaceGeometry.IsPlanar).
    /// </summary>
    public static bool IsPlanar(this IFace face)
    {
      return FaceGeometry.IsPlanar(face);
    }

    public static ILine NormalLine(this IFace face)
    {
      return FaceGeometry.NormalLine(face);
    }

    public static ILine NormalLine(this IFace face, Point3D point)
    {
      return FaceGeometry.NormalLine(face, point);
    }

    /// <summary>
    /// The point at the middle of the face's parameter box.
    /// </summary>
    public static Point3D MidPoint(this IFace face)
    {
      return FaceGeometry.MidPoint(face);
    }

    public static bool CoincidentForms(IFace face1, IFace face2)
    {
      return GeometryComparisonHelper.CoincidentForms(face1, face2);
    }

    /// <summary>
    /// Returns true iff the surface geometry of the face and the surface are the same or coincide.
    /// </summary>
    public static bool CoincidentForms(IFace face1, ISurface surface2)
    {
      return GeometryComparisonHelper.CoincidentForms(face1, surface2);
    }

    /// <summary>
    /// Returns a collection of those <paramref name="faces"/> with the same surface geometry as <paramref name="face"/>.
    /// </summary>
    public static ICollection<IFace> GetCoincidentFaces(IEnumerable<IFace> faces, IFace face)
    {
      // A null input gives an empty collection rather than an exception.
      if (faces == null || face == null)
        return EmptyCollection<IFace>.Default;

      LazySet<IFace> lazySet = new LazySet<IFace>();
      foreach (IFace candidate in faces)
      {
        // The Contains check keeps a face listed twice in the input from being added twice and
        // also skips the geometry comparison for it.
        if (!lazySet.Contains(candidate) && FaceHelper.CoincidentForms(candidate, face))
          lazySet.Add(candidate);
      }
      return lazySet.Collection;
    }

    /// <summary>
    /// If the <paramref name="faces"/> all share the same adjacent face, returns that face.
    /// </summary>
    public static IFace GetSingleCommonFace(ICollection<IFace> faces)
    {
      // An empty collection has no common face; a single-face collection finds no neighbour among
      // its members and also returns null.
      if (faces.Count == 0)
        return null;
      IFace commonFace = null;
      IFace first = faces.GetFirstMember<IFace>();
      IFace neighbor = null;
      // Looks for a member of the collection adjacent to the first member; when several qualify,
      // the last one met in the first face's adjacency order is kept.
      foreach (IFace adjacentFace in first.AdjacentFaces)
      {
        foreach (IFace face in faces)
        {
          if (face != first && face == adjacentFace)
          {
            neighbor = face;
            break;
          }
        }
      }
      if (neighbor == null)
        return null;
      // Candidate common faces are those adjacent to both the first face and its neighbour in the
      // collection.
      List<IFace> sharedNeighbors = new List<IFace>();
      foreach (IFace adjacentFace in first.AdjacentFaces)
      {
        if (adjacentFace != neighbor && neighbor.AdjacentFaces.Contains(adjacentFace))
          sharedNeighbors.Add(adjacentFace);
      }
      bool isCommon = true;
      if (sharedNeighbors.Count == 1)
      {
        commonFace = sharedNeighbors.GetFirstMember<IFace>();
        foreach (IFace face in faces)
        {
          if (face == commonFace)
            break;
          else if (!face.AdjacentFaces.Contains(commonFace) || faces.Contains(commonFace))
          {
            isCommon = false;
            break;
          }
        }
        if (!isCommon)
          commonFace = null;
      }
      else if (sharedNeighbors.Count > 1)
      {
        // With several shared neighbours, the answer is kept only when exactly one candidate
        // passes; each candidate is tested on its own.
        List<IFace> candidates = new List<IFace>();
        foreach (IFace sharedNeighbor in sharedNeighbors)
        {
          isCommon = true;
          foreach (IFace face in faces)
          {
            if (face == sharedNeighbor)
              break;
            else if (!face.AdjacentFaces.Contains(sharedNeighbor))
            {
              isCommon = false;
              break;
            }
          }
          if (isCommon && !faces.Contains(sharedNeighbor))
            candidates.Add(sharedNeighbor);
        }
        if (candidates.Count == 1)
          commonFace = candidates.GetFirstMember<IFace>();
      }
      return commonFace;
    }

    /// <summary>
    /// Determines if a collection of faces form a closed surface.
    /// </summary>
    /// <param name="faces">The faces to test</param>
    public static bool IsConnectedFacesClosed(ICollection<IFace> faces)
    {
      // A null or empty collection is never treated as closed.
      if (faces == null || faces.Count < 1)
        return false;

      // The worklist is a copy so removing faces does not disturb the collection being tested.
      List<IFace> facesWithLessThanTwoConnectedAdjacentFaces = new List<IFace>(faces.Copy());
      // Only face adjacency is counted here, so this is a necessary condition for closure rather
      // than a full check of edges.
      while (facesWithLessThanTwoConnectedAdjacentFaces.Count > 0)
      {
        int connectedCount = 0;
        IFace face = facesWithLessThanTwoConnectedAdjacentFaces.GetFirstMember<IFace>();
        // A face passes as soon as two of its adjacent faces are in the collection; counting stops
        // there, so a face with more neighbours in the set is not checked further.
        foreach (IFace adjacentFace in face.AdjacentFaces)
        {
          foreach (IFace selectedFace in faces)
          {
            if (adjacentFace == selectedFace)
            {
              connectedCount++;
            }
          }
          if (connectedCount == 2)
          {
            facesWithLessThanTwoConnectedAdjacentFaces.Remove(face);
            break;
          }
        }

        // One face with fewer than two neighbours in the collection ends the test as open, so
        // faces are checked in the order of the copy and the first failure wins.
        if(connectedCount < 2)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Gets the inner loops of the face.
    /// </summary>
    public static ICollection<ILoop> GetInnerLoops(IFace face)
    {
      LazyList<ILoop> lazyList = new LazyList<ILoop>();
      foreach (ILoop loop in face.Loops)
      {
        // Every loop that is not the outer one is returned; a face with a single loop gives an
        // empty list.
        if (!loop.IsOuter)
          lazyList.Add(loop);
      }
      return lazyList.List;
    }

    /// <summary>
    /// Returns all laminar edge of the input face
    /// </summary>
    /// <param name="face">face</param>
    public static ICollection<IEdge> GetLaminarEdges(IFace face)
    {
      LazyList<IEdge> lazyList = new LazyList<IEdge>();
      foreach (IEdge edge in face.Edges)
      {
        // Laminar edges are those of this face with the Laminar edge type; for a face of a closed
        // solid the list is normally empty.
        if (edge.Type == EdgeType.Laminar)
          lazyList.Add(edge);
      }
      return lazyList.List;
    }

    /// <summary>
    /// Determines if two coincident planar faces can be represented by a line that
    /// passes through the centers of mass of the faces.
    /// </summary>
    public static bool TryGetMiddleLine(IFace face1, IFace face2, out ILine middleLine)
    {
      middleLine = null;
      IPlane plane1 = face1.GetSurface<IPlane>();
      IPlane plane2 = face2.GetSurface<IPlane>();
      // Both faces must be planar and lie on coincident planes; otherwise the out value stays null
      // and false is returned.
      if (plane1 == null || plane2 == null || !Plane.Coincident(plane1, plane2))
        return false;

      Point3D centerOfMass1 = face1.GetCenterOfMass();
      Point3D centerOfMass2 = face2.GetCenterOfMass();

      // The line passes through the midpoint of the two centres of mass, e.g. centres (0,0,0) and
      // (4,2,0) give the origin (2,1,0).
      Point3D newOrigin = new Point3D(
          (centerOfMass1.X + centerOfMass2.X) / 2, (centerOfMass1.Y + centerOfMass2.Y) / 2, (centerOfMass1.Z + centerOfMass2.Z) / 2);
      // The direction is perpendicular both to the segment joining the centres and to the plane
      // normal, so the line lies in the plane and crosses that segment at right angles.
      var vec = Vector.Cross(new Vector(centerOfMass1, centerOfMass2), face1.GetSurface<IPlane>().DirZ);
      middleLine = new Line(newOrigin, vec.Direction);
      return true;
    }

    /// <summary>
    /// Gets the precision around the face: the largest precision of the face's edges and vertices
    /// and of the neighbouring edges that share a vertex with them
    /// </summary>
    /// <param name="origFace">given the face</param>
    /// <returns>The new precision</returns>
    public static double GetTotalSurroundingPrecision(IFace origFace)
    {
      // Subdivision faces report no surrounding precision and always give 0.
      if (origFace is ISubDivFace)
        return 0;

      double precision = origFace.GetEdgesVerticesPrecision();
      Set<IEdge> appliedEdges = new Set<IEdge>();
      // Topology is walked on the master face because a transformed face shares the master's edges
      // and adjacency.
      IFace master = origFace is TransformedFace ? ((TransformedFace)origFace).Master : origFace;
      //  Find maximum possible precision of the local edge wrt neighbour edges topology data
      foreach (IEdge edge in master.Edges)
      {
        IFace adjFace = master.GetAdjacentFace(edge);
        if (adjFace != null)
          for (byte i = 0; i < 2; ++i)
          {
            IEdge neighborEdge = (i == 0) ? EdgeHelper.GetPreviousEdge(edge, adjFace) : EdgeHelper.GetNextEdge(edge, adjFace);
            // An edge reached from two sides of the face is counted only once.
            if (appliedEdges.Contains(neighborEdge))
              continue;
            appliedEdges.Add(neighborEdge);
            //  Rule: we should check precision only for the adjacent edges 
            //  (who has at least one common vertex)
            if (edge.Start != null && neighborEdge.Start != null &&
                !neighborEdge.Start.Equals(edge.Start) && !neighborEdge.Start.Equals(edge.End) &&
                !neighborEdge.End.Equals(edge.Start) && !neighborEdge.End.Equals(edge.End))
              continue;

            // Only a larger precision replaces the current one, so the result is never smaller
            // than that of the face's own edges and vertices.
            double eVPrecision = EdgeHelper.PrecisionWithVertices(neighborEdge);
            if (eVPrecision > precision)
              precision = eVPrecision;
          }
      }
      return precision;
    }

    /// <summary>
    /// Gets the total points on face, and give back the coresponding UV
    /// </summary>
    /// <param name="origFace">Parent/original face</param>
    /// <param name="stepLengthInModelUnits">Step length</param>
    /// <param name="curveWhereStepAdheared">The curve the step should adhere to</param>
    /// <param name="isUclosed">Return <code>true</code> if U direction of surface is closed (IsU), else <code>false</code></param>
    /// <param name="isVclosed">Return <code>true</code> if V direction of surface is closed (IsV), else <code>false</code></param>
    /// <param name="uvPoints">All the points</param>
    /// <returns>The total number of points (or int.MinValue in case of error)</returns>
    public static int GetEvaluatedPoints(IFace origFace, double stepLengthInModelUnits,
      SurfaceHelper.CurveInGridRank curveWhereStepAdheared,
      out bool isUclosed, out bool isVclosed, out IList<IList<Pair<Point3D, bool>>> uvPoints)
    {
      Matrix transform = Matrix.Identity;
      TransformedFace transFace = origFace as TransformedFace;
      IFace face = origFace;
      // Points are evaluated on the master face and then carried into place with the transform at
      // the end.
      if (transFace != null)
      {
        transform = transFace.Transform;
        face = transFace.Master;
      }

      uvPoints = null;
      isUclosed = isVclosed = false;
      // A zero step would divide by zero in the point counts, so it is reported with int.MinValue.
      if (Accuracy.EqualLengths(0, stepLengthInModelUnits))
        return int.MinValue;

      int numPointsU = -1;
      int numPointsV = -1;
      Point3D centerOfMass = face.GetCenterOfMass();
      // The centre of mass is projected onto the surface first so that its UV value and the
      // containment test refer to a point on the face.
      centerOfMass = face.ProjectPointToSurface(centerOfMass).Point;
      ParamUV massCenterUV = face.ProjectPointToSurface(centerOfMass).Param;
      IList<double> uvGridForUorV;
      IList<double> vuGridForUorV;
      // Grid lines are run through the centre only when it lies inside the face; otherwise empty
      // grids are passed and the grid builder picks its own lines.
      if (face.ContainsPoint(centerOfMass))
      {
        uvGridForUorV = ListHelper.Create(massCenterUV.U);
        vuGridForUorV = ListHelper.Create(massCenterUV.V);
      }
      else
      {
        uvGridForUorV = EmptyList<double>.Default;
        vuGridForUorV = EmptyList<double>.Default;
      }

      //  Distances along curves in the grid through lines between given grid values.
      //  The given grid values are taken as U value for U-curve (V curve) when isoparam value is V value (U value)
      //  Pair.Second for every pair is the V(U)-curve corresponding given U(V) grid value 
      IList<Pair<double, ITrimmedCurve>> uCurvesInUVgrid;
      IList<Pair<double, ITrimmedCurve>> vCurvesInUVgrid;
      EditBlendHelper.MakeUVGrid(face, uvGridForUorV, vuGridForUorV, out uCurvesInUVgrid, out vCurvesInUVgrid);

      //  compute the number of points in each direction from the lengths of the grid curves
      foreach (UorV uv in Walk.Over(UorV.U, UorV.V))
      {
        IList<Pair<double, ITrimmedCurve>> curvesInUVgrid = uv == UorV.U ? uCurvesInUVgrid : vCurvesInUVgrid;
        double minDist = double.PositiveInfinity;
        double maxDist = double.NegativeInfinity;
        // Despite its name, this sums the grid curve lengths and then becomes their average.
        double minUVgridRangeLength = 0;
        for (int i = 0; i < curvesInUVgrid.Count; i++)
        {
          double length = curvesInUVgrid[i].Second.Length;
          if (length < minDist)
            minDist = length;
          if (length > maxDist)
            maxDist = length;
          minUVgridRangeLength += length;
        }
        // With no grid curves the lengths stay infinite, and the point count in that direction
        // turns out invalid.
        if (curvesInUVgrid.Count != 0)
          minUVgridRangeLength /= curvesInUVgrid.Count;

        double effectiveStep;
        // The length chosen by the rank sets the point count; e.g. a length of 10 with a step of 3
        // gives ceiling(10/3)+1 = 5 points.
        switch (curveWhereStepAdheared)
        {
          case SurfaceHelper.CurveInGridRank.NearestCurveInGrid:
            effectiveStep = minDist;
            break;
          case SurfaceHelper.CurveInGridRank.MedianDistance:
            effectiveStep = minUVgridRangeLength;
            break;
          case SurfaceHelper.CurveInGridRank.FarestCurveInGrid:
            effectiveStep = maxDist;
            break;
          // An unknown rank gives a negative infinity length, and casting that quotient to int
          // yields a value the later negative check rejects.
          default:
            effectiveStep = double.NegativeInfinity;
            break;
        }

        switch (uv)
        {
          case UorV.U:
            numPointsU = (int)Math.Ceiling(effectiveStep / stepLengthInModelUnits) + 1;
            break;

          case UorV.V:
            numPointsV = (int)Math.Ceiling(effectiveStep / stepLengthInModelUnits) + 1;
            break;
        }
      }

      // A negative count in either direction means there was nothing to sample, which is reported
      // as 0 points rather than an error.
      if (numPointsU < 0 || numPointsV < 0) // no points for the kernel curve isoparams
        return 0;

      IList<IList<Point3D>> points;
      var numPoints = FaceHelperUtilities.GetEvaluatedPoints(face, numPointsU, numPointsV, true,
        uCurvesInUVgrid, vCurvesInUVgrid,
        out isUclosed, out isVclosed, out points, out uvPoints);

      // Points are moved only when a real transform applies; each entry is replaced in place
      // because Pair holds the point by value.
      for (int i = 0; uvPoints != null && transform != Matrix.Identity && i < uvPoints.Count; ++i)
      {
        for (int j = uvPoints[i].Count, k = 0; k < j; k++)
        {
          var newPoint = transform * uvPoints[i][k].First;
          var newFlag = uvPoints[i][k].Second;
          uvPoints[i].RemoveAt(k);
          uvPoints[i].Insert(k, new Pair<Point3D, bool>(newPoint, newFlag));
        }
      }

      return numPoints;
    }

    /// <summary>
    /// Gets the total points(from the given step) on face,
    /// and computes the corresponding curvatures of isoparams on face's surface
    /// </summary>
    /// <param name="origFace">Parent/original face</param>
    /// <param name="stepLengthInModelUnits">Step length</param>
    /// <param name="uvPoints">All the points</param>
    /// <param name="curvaturesOnUcurves">Computed curvatures in the points lies on U-curves; not negative for convex surface, else negative</param>
    /// <param name="curvaturesOnVcurves">Computed curvatures in the points lies on V-curves; not negative for convex surface, else negative</param>
    /// <returns>The total number of points (or int.MinValue in case of error)</returns>
    public static int GetEvaluatedPointsAndCurvatures(IFace origFace, double stepLengthInModelUnits,
      out bool isUclosed, out bool isVclosed, out IList<IList<Pair<Point3D, bool>>> uvPoints,
                                                      out IList<IList<Vector>> curvaturesOnUcurves,
                                                      out IList<IList<Vector>> curvaturesOnVcurves)
    {
      Matrix transform = Matrix.Identity;
      TransformedFace transFace = origFace as TransformedFace;
      IFace face = origFace;
      if (transFace != null)
      {
        transform = transFace.Transform;
        face = transFace.Master;
      }

      uvPoints = null;
      curvaturesOnUcurves = null;
      curvaturesOnVcurves = null;
      isUclosed = isVclosed = false;
      // A zero step cannot divide a curve length, so it is reported with int.MinValue.
      if (Accuracy.EqualLengths(0, stepLengthInModelUnits))
        return int.MinValue;

      int numPointsU = -1;
      int numPointsV = -1;
      IDictionary<UorV, Pair<ITrimmedCurve, double>> isoparamTcurves;
      // Both central isoparam curves are needed; a missing U or V curve ends the sampling with 0
      // points.
      bool status = TryGetCentralIsoparamCurves(face, out isoparamTcurves);
      if (!status)
        return 0;

      Pair<ITrimmedCurve, double> isoparamTcurveInfo;
      status = isoparamTcurves.TryGetValue(UorV.U, out isoparamTcurveInfo);
      if (!status)
        return 0;
      // The point count per direction comes from the central curve length, e.g. 10 over a step of
      // 3 gives 5 points.
      numPointsU = (int)Math.Ceiling(isoparamTcurveInfo.Second / stepLengthInModelUnits) + 1;

      Pair<ITrimmedCurve, double> vIsoparamTcurveInfo;
      if (!isoparamTcurves.TryGetValue(UorV.V, out vIsoparamTcurveInfo))
        return 0;
      numPointsV = (int)Math.Ceiling(vIsoparamTcurveInfo.Second / stepLengthInModelUnits) + 1;

      IList<IList<Point3D>> points;
      // Each direction uses its single central curve tagged with the grid value 0.5.
      IList<Pair<double, ITrimmedCurve>> uCurvesInUVgrid = ListHelper.Create(
        new Pair<double, ITrimmedCurve>(0.5, isoparamTcurveInfo.First));
      IList<Pair<double, ITrimmedCurve>> vCurvesInUVgrid = ListHelper.Create(
        new Pair<double, ITrimmedCurve>(0.5, vIsoparamTcurveInfo.First));
      var numPoints = FaceHelperUtilities.GetEvaluatedPoints(face, numPointsU, numPointsV, true,
        uCurvesInUVgrid, vCurvesInUVgrid,
        out isUclosed, out isVclosed, out points, out uvPoints);
      int pU;
      // The point lists are read only after a non-empty result, since uvPoints may otherwise be
      // empty.
      if (numPoints == 0 || (pU = uvPoints.Count) == 0)
        return 0;

      //  see FaceHelper.GetEvaluatedPoints for details
      IList<Point3D> midPoints;
      IList<IList<Point3D>> midPointsList = new List<IList<Point3D>>();

      // Every row is taken to have as many points as the first row.
      int pV = uvPoints.Count > 0 ? uvPoints[0].Count : 0;
      for (int i = 0; i < pU; i++)
      {
        IList<Pair<Point3D, bool>> ptsOnVcurve = uvPoints[i];
        midPoints = new List<Point3D>();
        for (int j = 0; j < pV; j++)
        {
          Point3D midPoint = Point3D.UnDefined;
          Point3D p2 = ptsOnVcurve[j].First;
          // Midpoints are taken between a point and the one in the previous row, so the first row
          // gives none and each later row gives pV midpoints.
          int prevIdx = i - 1;
          if (prevIdx >= 0)
          {
            Point3D p1 = uvPoints[prevIdx][j].First;
            Point3D unprojectedMidPoint = new Point3D((0.5 * (p2.X + p1.X)),
                                                      (0.5 * (p2.Y + p1.Y)),
                                                      (0.5 * (p2.Z + p1.Z)));
            // The straight-line midpoint leaves the surface wherever it curves, so it is projected
            // back before curvatures are evaluated.
            midPoint = face.ProjectPoint(unprojectedMidPoint).Point;
            midPoints.Add(midPoint);
          }
        }
        if (midPoints.Count != 0)
          midPointsList.Add(midPoints);
      }

      for (int j = 0; j < midPointsList.Count; j++)
      {
        midPoints = midPointsList[j];
        IList<Pair<Vector, Vector>> partialDerivOnVcurve = null;
        IList<Pair<double, Direction>> maxCurvOnVcurve;
        IList<Pair<double, Direction>> minCurvOnVcurve;
        FaceHelperUtilities.TryGetPartialDerivativesAndCurvatures(face, midPoints,
          true, out partialDerivOnVcurve, true, out maxCurvOnVcurve, out minCurvOnVcurve);
        IList<Vector> curvOnVcurve = new List<Vector>();
        // Curvatures are kept only when more than one point was evaluated; a single point gives an
        // empty list for that row.
        for (int i = 0; maxCurvOnVcurve.Count > 1 && i < maxCurvOnVcurve.Count; i++)
        {
          Direction normalVec = FaceGeometry.Normal(face, midPoints[i]);
          // The second partial derivative is the direction along the V curve; the principal
          // curvature whose direction lines up better with it is used.
          Direction alignDir = partialDerivOnVcurve[i].Second.Direction;
          var cosToMax = Vector.Dot(alignDir, maxCurvOnVcurve[i].Second);
          var cosToMin = Vector.Dot(alignDir, minCurvOnVcurve[i].Second);
          double curv;
          if (Math.Abs(cosToMax) > Math.Abs(cosToMin))
            curv = maxCurvOnVcurve[i].First;
          else
            curv = minCurvOnVcurve[i].First;
          // The chosen curvature is stored as a vector along the surface normal, so its sign
          // carries the convex or concave side.
          var curvV = curv * normalVec;
          curvOnVcurve.Add(curvV);
        }
        // The V curvature list is created lazily and stays null when no midpoints were formed.
        if (curvaturesOnVcurves == null)
          curvaturesOnVcurves = new List<IList<Vector>>();
        curvaturesOnVcurves.Add(curvOnVcurve);
      }

      midPointsList = new List<IList<Point3D>>();
      for (int j = 0; j < pV; j++)
      {
        midPoints = new List<Point3D>();
        for (int i = 0; i < pU; i++)
        {
          Point3D midPoint = Point3D.UnDefined;
          Point3D p2 = uvPoints[i][j].First;
          // The same scheme runs across the other index, pairing each point with the one before it
          // in its row.
          int prevJdx = j - 1;
          if (prevJdx >= 0)
          {
            Point3D p1 = uvPoints[i][prevJdx].First;
            Point3D unprojectedMidPoint = new Point3D((0.5 * (p2.X + p1.X)),
                                                      (0.5 * (p2.Y + p1.Y)),
                                                      (0.5 * (p2.Z + p1.Z)));
            midPoint = face.ProjectPoint(unprojectedMidPoint).Point;
            midPoints.Add(midPoint);
          }
        }
        if (midPoints.Count != 0)
          midPointsList.Add(midPoints);
      }

      for (int j = 0; j < midPointsList.Count; j++)
      {
        midPoints = midPointsList[j];
        IList<Pair<Vector, Vector>> partialDerivOnUcurve = null;
        IList<Pair<double, Direction>> maxCurvOnUcurve;
        IList<Pair<double, Direction>> minCurvOnUcurve;
        FaceHelperUtilities.TryGetPartialDerivativesAndCurvatures(face, midPoints,
          true, out partialDerivOnUcurve, true, out maxCurvOnUcurve, out minCurvOnUcurve);
        IList<Vector> curvOnUcurve = new List<Vector>();
        for (int i = 0; maxCurvOnUcurve.Count > 1 && i < maxCurvOnUcurve.Count; i++)
        {
          Direction normalVec = FaceGeometry.Normal(face, midPoints[i]);
          // The first partial derivative is the direction along the U curve.
          Direction alignDir = partialDerivOnUcurve[i].First.Direction;
          var cosToMax = Vector.Dot(alignDir, maxCurvOnUcurve[i].Second);
          var cosToMin = Vector.Dot(alignDir, minCurvOnUcurve[i].Second);
          double curv;
          if (Math.Abs(cosToMax) > Math.Abs(cosToMin))
            curv = maxCurvOnUcurve[i].First;
          else
            curv = minCurvOnUcurve[i].First;
          var curvU = curv * normalVec;
          curvOnUcurve.Add(curvU);
        }
        if (curvaturesOnUcurves == null)
          curvaturesOnUcurves = new List<IList<Vector>>();
        curvaturesOnUcurves.Add(curvOnUcurve);
      }

      // Negative counts from the point evaluation are reported as 0.
      if (numPoints > 0)
        return numPoints;

      return 0;
    }

    /// <summary>
    /// Computes the first (U,V) partial derivatives of Point3D calculated as point on <paramref name="face"/>'s surface,
    /// for each isoparam curve.
    /// Second Vector is derivative with scale corresponding the point position on face
    /// </summary>
    /// <param name="face">face to get partial derivative in all the points</param>
    /// <param name="approxPositions">approximate locations of the points</param>
    /// <param name="uvDerivs">partial derivations for the isoparam curves (can be more than one:
    /// visit SurfaceHelperUtilities.DefSurfacePointsCount description)</param>
    ///  <returns><code>false</code> in case of error</returns>
    public static bool TryGetPartialDerivatives(IFace face, IEnumerable<Point3D> approxPositions,
                                                out IList<Pair<Vector, Vector>> uvDerivs)
    {
      IList<Pair<double, Direction>> minCurv = null;
      IList<Pair<double, Direction>> maxCurv = null;
      // Only derivatives are requested; the curvature outputs are discarded.
      return FaceHelperUtilities.TryGetPartialDerivativesAndCurvatures(face, approxPositions,
        true, out uvDerivs, false, out minCurv, out maxCurv);
    }

    /// <summary>
    /// Computes the minimum and the maximum curvature calculated as point on <paramref name="face"/>'s surface
    /// </summary>
    /// <param name="face">face to get curvatures in all the points</param>
    /// <param name="approxPositions">approximate locations of the points</param>
    /// <param name="minCurvatures">minimum curvatures in points</param>
    /// <param name="maxCurvatures">maximum curvatures in points</param>
    /// <param name="absoluteMinCurvatureInList">absolute minimum curvature (value, index in list) in points</param>
    /// <param name="absoluteMaxCurvatureInList">absolute maximum curvature (value, index in list) in points</param>
    ///  <returns><code>false</code> in case of error</returns>
    public static bool TryGetCurvatures(IFace face, IEnumerable<Point3D> approxPositions,
      out IList<Pair<double, Direction>> minCurvatures, out IList<Pair<double, Direction>> maxCurvatures,
      out Pair<double, int> absoluteMinCurvatureInList, out Pair<double, int> absoluteMaxCurvatureInList)
    {
      // An index of -1 in these pairs means no curvature was found, e.g. for an empty point list.
      absoluteMinCurvatureInList = new Pair<double, int>(0, -1);
      absoluteMaxCurvatureInList = new Pair<double, int>(0, -1);

      IList<Pair<Vector, Vector>> devs = null;
      if (!FaceHelperUtilities.TryGetPartialDerivativesAndCurvatures(face, approxPositions,
        false, out devs, true, out minCurvatures, out maxCurvatures))
        return false;

      double minAbsCur = double.PositiveInfinity, maxAbsCur = double.NegativeInfinity;
      int absMinCvaurIndex = -1, absMaxCvaurIndex = -1;

      // The smallest absolute minimum curvature and the largest absolute maximum curvature are
      // searched independently, so the two indices may point to different points.
      for (int i = 0; i < minCurvatures.Count; i++)
      {
        double curAbs = Math.Abs(minCurvatures[i].First);
        if (curAbs < minAbsCur)
        {
          minAbsCur = curAbs;
          absMinCvaurIndex = i;
        }

        double curAb = Math.Abs(maxCurvatures[i].First);
        if (curAb > maxAbsCur)
        {
          maxAbsCur = curAb;
          absMaxCvaurIndex = i;
        }
      }

      if (absMinCvaurIndex >= 0)
      {
        // The reported extreme is the square root of the found value, so it is defined only for
        // non-negative values.
        absoluteMinCurvatureInList.First = Math.Sqrt(minAbsCur);
        absoluteMinCurvatureInList.Second = absMinCvaurIndex;
      }

      if (absMaxCvaurIndex >= 0)
      {
        absoluteMaxCurvatureInList.First = Math.Sqrt(maxAbsCur);
        absoluteMaxCurvatureInList.Second = absMaxCvaurIndex;
      }

      return true;
    }

    /// <summary>
    /// Gets Gauss curvatures in input points approximately given on <paramref name="face"/>'s surface,
    /// and also returns indexes of point's in input list with max/min modulus of curvature
    /// </summary>
    public static bool TryGetGaussCurvatures(IFace face, IEnumerable<Point3D> points,
      out IList<double> gaussCurvatures, out int minModulusCurvatureIndex, out int maxModulusCurvatureIndex)
    {
      gaussCurvatures = EmptyList<double>.Default;
      minModulusCurvatureIndex = -1;
      maxModulusCurvatureIndex = -1;

      IList<Pair<Vector, Vector>> partialDerivs = null;
      IList<Pair<double, Direction>> minCurvatures;
      IList<Pair<double, Direction>> maxCurvatures;

      if (!FaceHelperUtilities.TryGetPartialDerivativesAndCurvatures(face, points,
        false, out partialDerivs, true, out minCurvatures, out maxCurvatures))
        return false;

      gaussCurvatures = new List<double>();

      double minAbsCur = double.PositiveInfinity, maxAbsCur = double.NegativeInfinity;
      for (int i = 0; i < minCurvatures.Count; i++)
      {
        double minCurv = minCurvatures[i].First;
        double maxCurv = maxCurvatures[i].First;
        // A minimum curvature that is zero within accuracy forces a Gauss curvature of exactly 0,
        // which avoids 0 times infinity.
        double curv = Accuracy.EqualDoubles(0.0, minCurv) ? 0.0 : (minCurv * maxCurv);
        gaussCurvatures.Add(curv);

        double curAbs = Math.Abs(curv);
        // Infinite products are left out of the extreme search, so the indices stay -1 when every
        // value is infinite.
        if (!double.IsInfinity(curAbs) && curAbs < minAbsCur)
        {
          minAbsCur = curAbs;
          minModulusCurvatureIndex = i;
        }

        if (!double.IsInfinity(curAbs) && curAbs > maxAbsCur)
        {
          maxAbsCur = curAbs;
          maxModulusCurvatureIndex = i;
        }
      }

      for (int i = 0; i < minCurvatures.Count; i++)
      {
        //  check min curvature
        if (minModulusCurvatureIndex >= 0 && double.IsInfinity(minCurvatures[i].First))
        {
          Pair<double, Direction> tempVal = minCurvatures[i];
          tempVal.First = Math.Sign(minCurvatures[i].First)
            * Math.Abs(minCurvatures[minModulusCurvatureIndex].First);
          minCurvatures[i] = tempVal;
        }
        //  check max curvature
        if (maxModulusCurvatureIndex >= 0 && (double.IsInfinity(maxCurvatures[i].First) || maxCurvatures[i].First.Equals(double.MaxValue)))
        {
          Pair<double, Direction> tempVal = maxCurvatures[i];
          tempVal.First = Math.Sign(maxCurvatures[i].First)
            * Math.Abs(maxCurvatures[maxModulusCurvatureIndex].First);
          maxCurvatures[i] = tempVal;
        }

      }

      return true;
    }

    /// <summary>
    /// Tries to return central isoparam curves for U and V directions of surface (one if one is U and other is V
    /// of TRY returns <code>false</code>)
    /// </summary>
    /// <param name="face">Face to get central isoparam curves</param>
    /// <param name="isoparamTcurves">Return isoparam curves for U and V directions of surface with isoparam value == 0.5
    /// Directions for U direction 
    /// </param>
    ///  <returns>==true if there is isoparam curve for U and V directions of surface; </returns>
    public static bool TryGetCentralIsoparamCurves(IFace face,
      out IDictionary<UorV, Pair<ITrimmedCurve, double>> isoparamTcurves)
    {
      isoparamTcurves = new Dictionary<UorV, Pair<ITrimmedCurve, double>>();

      foreach (UorV uv in Enum.GetValues(typeof(UorV)))
      {
        // Only the U and V members of the enum are used.
        if (uv.Equals(UorV.U) || uv.Equals(UorV.V))
        {
          //  Distances along curves in the grid through lines between given grid values.
          //  The given grid value is taken as U(V) value for U-curve(V-curve) when isoparam value is V(U) value
          //  Pair.Second for every pair is the V(U)-curve corresponding given U(V) grid value 
          UorV isoVorU = uv.Equals(UorV.U) ? UorV.V : UorV.U;
          IList<double> isoGrid;
          ITrimmedCurve isoparamCurve;
          if (!face.GetUVgridCurve(isoVorU, out isoGrid, out isoparamCurve).Equals(uvGridRes.REQ_INVALID)
              && isoparamCurve != null)
          {
            // Each entry stores the curve with its length, later used to derive point counts.
            isoparamTcurves.Add(uv, new Pair<ITrimmedCurve, double>(isoparamCurve, isoparamCurve.Length));
          }
        }
      }

      // Success needs at least one direction; a caller that needs both must check for each key.
      if (isoparamTcurves.Count == 0)
        return false;

      return true;
    }

    public static IFace GetMaster(IFace face)
    {
      TransformedFace transformedFace = face as TransformedFace;
      return transformedFace != null ? transformedFace.Master : face;
    }

    public static ICollection<ITrimmedCurve> IntersectSurfaces(ISurface surface1, ISurface surface2)
    {
      // Both surfaces are turned into sheet bodies in a temporary model so the modeller's
      // imprinting can find their intersection.
      IModel model = DefaultModeler.Modeler.CreateModel();
      ISolidBody body = model.CreateSheet(surface2);
      ISolidBody sheet = model.CreateSheet(surface1);
      var res = sheet.ImprintFaces(null, body, null, null);
      var trimmedCurves = new List<ITrimmedCurve>(res.Count);
      foreach (IImprintFaceResult p in res)
      {
        var edge = p.ImprintedEdge;
        var curve = edge.Curve;
        // Imprinted edges without curve geometry are left out.
        if (curve != null)
          trimmedCurves.Add(new TrimmedCurve(curve, edge.Interval));
      }
      // The temporary bodies are disposed before returning; the returned curves are built from the
      // imprinted edges first.
      body.Dispose();
      sheet.Dispose();
      return trimmedCurves;
    }

    public static ICollection<ITrimmedCurve> ComputeShadowCurves(ICollection<IFace> faces, Direction refDir, double draftAngle, bool bothDir)
    {
      // An empty face collection gives no curves without calling the modeller.
      if (faces.Count == 0)
        return EmptyCollection<ITrimmedCurve>.Default;
      return DefaultModeler.Modeler.ComputeShadowCurves(faces, refDir, draftAngle, bothDir);
    }

    /// <summary>
    /// Gets the vertices of a Face.
    /// </summary>
    public static Set<IVertex> GetVertices(this IFace face)
    {
      Set<IVertex> set = new Set<IVertex>();
      // A null or deleted face gives an empty set.
      if (face == null || face.IsDeleted)
        return set;
      foreach (ILoop loop in face.Loops)
        set.AddRange<IVertex>((IEnumerable<IVertex>)loop.Vertices);
      return set;
    }

    /// <summary>
    /// Gets the isolated vertices of a Face.
    /// </summary>
    public static Set<IVertex> GetIsolatedVertices(IFace face)
    {
      Set<IVertex> set = new Set<IVertex>();
      foreach (IVertex vertex in FaceHelper.GetVertices(face))
      {
        // A vertex with no edges is an isolated vertex lying on the face.
        if (vertex.Edges.Count == 0)
          set.Add(vertex);
      }
      return set;
    }

    /// <summary>
    /// Finds the faces touching at one point on the given face.
    /// </summary>
    public static Set<IFace> GetTouchFaces(IFace face)
    {
      Set<IFace> set = new Set<IFace>();
      foreach (IVertex vertex in FaceHelper.GetVertices(face))
        set.AddRange<IFace>((IEnumerable<IFace>)vertex.Faces);
      // The face itself touches each of its own vertices and is removed from the result.
      set.Remove(face);
      return set;
    }

    public static ICone GetDirectionCone(IFace torusFace)
    {
      if (torusFace == null || torusFace.IsDeleted || torusFace.SurfaceType != SurfaceType.Torus)
        return null;

      ITorus torus = torusFace.GetGeometry<ITorus>();
      BoxUV boxUV = torusFace.BoxUV;
      Interval iV = boxUV.IntervalV;
      // When the V range includes 0 or pi, the face reaches the torus equator, and a cone of zero
      // angle at the major radius is returned.
      if (iV.Contains(0) || iV.Contains(Math.PI))
        //degenerated cylindric cone
        return new Cone(torus.Origin, torus.DirZ, torus.MajorRadius, 0.0);
      ISurfaceEvaluation evalAtStart = torus.Evaluate(new ParamUV(0, iV.Start));
      ISurfaceEvaluation evalAtEnd = torus.Evaluate(new ParamUV(0, iV.End));

      // Each boundary normal, with its axis component removed, is compared with the axis; the end
      // whose normal leans further from the axis defines the cone.
      Direction dirToEvalStart = torus.DirZ.RemoveComponent(evalAtStart.Normal), dirToEvalEnd = torus.DirZ.RemoveComponent(evalAtEnd.Normal);
      double cosDirToStart = Math.Abs(Vector.Dot(torus.DirZ, dirToEvalStart));
      double cosDirToEnd = Math.Abs(Vector.Dot(torus.DirZ, dirToEvalEnd));
      if (cosDirToStart > cosDirToEnd)
      {
        double endAngle = AngleHelper.Acos(cosDirToStart);
        Point3D dirPosition = torus.Axis.ProjectPoint(evalAtStart.Point).Point;
        double radius = Point3D.GetDistanceOfTwoPoints(dirPosition, evalAtStart.Point);
        // The cone opens away from the side the V range lies on.
        Direction dir = iV.Start > 0 ? -torus.DirZ : torus.DirZ;
        return new Cone(dirPosition, dir, radius, endAngle);
      }
      else
      {
        double endAngle = AngleHelper.Acos(cosDirToEnd);
        Point3D dirPosition = torus.Axis.ProjectPoint(evalAtEnd.Point).Point;
        double radius = Point3D.GetDistanceOfTwoPoints(dirPosition, evalAtEnd.Point);
        Direction dir = iV.End > 0 ? -torus.DirZ : torus.DirZ;
        return new Cone(dirPosition, dir, radius, endAngle);
      }
    }

    /// <summary>
    /// Based on the extrusion direction of a torus face determines if the extrusion self-intersects (can determine extrudability before creating it).
    /// </summary>
    public static bool IsTorusFaceExtrudable(IFace torusFace, Direction direction)
    {
      ITorus torus = torusFace.GetGeometry<ITorus>();
      // Faces that do not have exactly two loops, or are not tori, are not ruled out here and
      // count as extrudable.
      if (torusFace.Loops.Count != 2 || torus == null)
        return true;
      foreach (ILoop loop in torusFace.Loops)
      {
        if (loop.Fins.Count != 1)
          return true;
        ICircle circle = loop.Fins.GetFirstMember().Edge.GetGeometry<ICircle>();
        if (circle == null)
          return true;
        // A boundary circle with the minor radius of the torus gives no self-intersection case, so
        // the face counts as extrudable.
        if (circle.Radius == torus.MinorRadius)
          return true;
      }
      ICone directionCone = FaceHelper.GetDirectionCone(torusFace);
      if (directionCone == null)
        return true;
      // The face is extrudable when the direction or its opposite lies inside the direction cone.
      if (!directionCone.Contains(direction))
        return directionCone.Contains(-direction);
      return true;
    }

    /// <summary>
    /// Gets the faces connected by concave edges from one face.
    /// </summary>
    public static Set<IFace> FacesConnectedByConcaveEdge(IFace seed)
    {
      // The seed itself is always in the result, even when it is null or deleted.
      Set<IFace> connectedFaces = new Set<IFace>(new IFace[1] { seed });
      if (seed == null || seed.IsDeleted)
        return connectedFaces;
      Set<IEdge> edgesToVisit = new Set<IEdge>((IEnumerable<IEdge>)seed.Edges);
      Set<IEdge> visitedEdges = new Set<IEdge>();
      Set<IEdge> nextEdges;
      // A breadth-first walk: each round visits the edges added in the previous round, and only
      // concave edges lead into new faces.
      for (; edgesToVisit.Count != 0; edgesToVisit = nextEdges)
      {
        nextEdges = new Set<IEdge>();
        foreach (IEdge edge in edgesToVisit)
        {
          visitedEdges.Add(edge);
          if (edge.IsConcave)
          {
            foreach (IFace face in edge.Faces)
            {
              // Each face's edges are queued only once, when the face is first reached, so the
              // walk ends on closed shells.
              if (!connectedFaces.Contains(face))
              {
                connectedFaces.Add(face);
                foreach (IEdge faceEdge in face.Edges)
                {
                  if (!visitedEdges.Contains(faceEdge))
                    nextEdges.Add(faceEdge);
                }
              }
            }
          }
        }
      }
      return connectedFaces;
    }

    /// <summary>
    /// Check if an IFace self-intersects.
    /// </summary>
    public static bool IsSelfIntersecting(IFace iTopo)
    {
      return DefaultModeler.Modeler.IsSelfIntersecting(iTopo);
    }
}
}
