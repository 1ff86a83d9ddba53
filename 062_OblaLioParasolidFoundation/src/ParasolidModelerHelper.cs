using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public static class ParasolidModelerHelper
  {
    #region BoundedSpatial Helpers
    /// <summary>
    /// Finds the extreme point of the specified loop, by considering
    /// only the edges and vertices of the loop.
    /// </summary>
    /// <param name="loop">The loop to examine.</param>
    /// <param name="dir1">The first direction to maximize in.</param>
    /// <param name="dir2">The second direction to maximize in.</param>
    /// <param name="dir3">The third direction to maximize in.</param>
    /// <param name="modelerBehavior">A modeler behavior for precise computation.</param>
    /// <param name="extremePoint">Receives the extreme point.</param>
    /// <returns>Success.</returns>
    public static bool TryGetExtremePoint(ILoop loop, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      // A null loop fails and leaves the default point in extremePoint.
      if (loop == null) return TryGetHelper.Failed(out extremePoint);
      return BoundedSpatialHelper.TryGetExtremePoint(Walk.Convert<IEdge, IBoundedSpatial>(loop.Edges), dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }

    /// <summary>
    /// Finds the extreme point of the specified shell, by considering
    /// only the edges and vertices of each face of the shell.
    /// </summary>
    /// <param name="shell">The shell to examine.</param>
    /// <param name="dir1">The first direction to maximize in.</param>
    /// <param name="dir2">The second direction to maximize in.</param>
    /// <param name="dir3">The third direction to maximize in.</param>
    /// <param name="modelerBehavior">A modeler behavior for precise computation.</param>
    /// <param name="extremePoint">Receives the extreme point.</param>
    /// <returns>Success.</returns>
    public static bool TryGetExtremePoint(IShell shell, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      if (shell == null) return TryGetHelper.Failed(out extremePoint);

      // The faces are passed on as bounded spatials, so the search covers their own edges and
      // vertices, not the face surfaces.
      return BoundedSpatialHelper.TryGetExtremePoint(Walk.Convert<IFace, IBoundedSpatial>(shell.Faces), dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }
    #endregion

    #region Loop Helpers
    /// <summary>
    /// Returns the outer loops of the specified collection, useful for combining
    /// with face.Loops.
    /// </summary>
    /// <param name="loops">The set of loops to filter.</param>
    /// <returns>All non-null loops for which IsOuter is true.</returns>
    public static ICollection<ILoop> GetOuterLoops(IEnumerable<ILoop> loops)
    {
      if (loops == null) {
        // Returns a shared empty collection rather than a fresh list, so callers must not add to
        // the result.
        return EmptyCollection<ILoop>.Default;
      }
      var outerLoops = new LazyList<ILoop>();
      foreach (ILoop loop in loops) {
        if (loop != null && loop.IsOuter) {
          outerLoops.Add(loop);
        }
      }
      return outerLoops.List;
    }
    #endregion

    #region TrimmedCurve Helpers
    /// <summary>
    /// Copies the trimmed curves in the specified collection.
    /// </summary>
    /// <param name="trimCurves">The collection of trimmed curves to copy.</param>
    /// <returns>A dictionary mapping original trimmed curves to their copies.</returns>
    public static IDictionary<ITrimmedCurve,ITrimmedCurve> CopyManyTrimmedCurvesOrEdges(IEnumerable<ITrimmedCurve> trimCurves)
    {
      var map = new Dictionary<ITrimmedCurve,ITrimmedCurve>();
      if (trimCurves == null) {
        return map;
      }
      foreach (ITrimmedCurve trimCurve in trimCurves) {
        if (trimCurve != null) {
          // A curve that appears more than once keeps only its last copy. Null entries are skipped
          // and get no key.
          map[trimCurve] = TrimmedCurve.Copy(trimCurve);
        }
      }
      return map;
    }
    #endregion

    #region FinMaps

    /// <summary>
    /// Traverses over a walk of IFins, calling the specified functor with each
    /// non-null fin and its UV box.
    /// </summary>
    /// <param name="walkFins">A walk (enumerator) of <see cref="IFin"/>s.</param>
    /// <param name="visitFin">
    /// A user method called for each fin with its UV box.
    /// </param>
    /// <returns>
    /// True if the complete walk was successfully examined.  False if either
    /// argument is null or an exception was generated.
    /// </returns>
    public static bool WalkFinBoxUVs(IEnumerable<IFin> walkFins, VisitFinMethod visitFin)
    {
      if (walkFins == null || visitFin == null) return false;

      try {
        foreach (IFin fin in walkFins) {
          if (fin != null) {
            visitFin(fin, fin.BoxUV);
          }
        }
        return true;
      } catch {
        return false;
      }
    }
    
    /// <summary>
    /// Indicates whether the specified fin was created with user-specified precision.
    /// </summary>
    /// <param name="fin">The fin to query.</param>
    /// <returns>False if fin is null.</returns>
    public static bool FinHasPrecision(IFin fin)
    {
      if (fin == null) return false;
      // Assumes a non-null fin always has an edge.
      return fin.Edge.HasPrecision;
    }
    
    /// <summary>
    /// Retrieves the precision of the specified fin, or zero if it is null.
    /// This is usually more convenient than using edge or body precision in
    /// topological algorithms.
    /// </summary>
    /// <param name="fin">A fin to query.</param>
    /// <returns>0 if fin is null, Edge.Precision otherwise.</returns>
    public static double FinPrecision(IFin fin)
    {
      if (fin == null) return 0.0;
      return fin.Edge.Precision;
    }
    #endregion

    #region Public/Friend Static Fields
    /// <summary>
    /// Global switch that is off by default. While it is false, TryProjectBsplineTrimmedCurve
    /// always returns null.
    /// </summary>
    public static bool DoLocalProjection = false;
    #endregion

    /// <summary>
    /// Projects a B-spline trimmed curve onto the plane directly from its control points. Returns
    /// null when the switch is off, when the curve is not a spline, when the projection fails, or
    /// when adjacent projected control points coincide. Any exception is also turned into null.
    /// </summary>
    public static ITrimmedCurve TryProjectBsplineTrimmedCurve(ITrimmedCurve trimmedCurve, IPlane plane)
    {
      if (!DoLocalProjection)
      {
        return null;
      }

      try
      {
        ISpline spline = trimmedCurve.GetCurve<ISpline>();
        BSplineData proj = spline != null ? spline.GetBSplineData().TryProjectToPlane(plane) : null;      

        if (proj == null)
        {
          return null;
        }
        
        // Needed to exclude cases where the projected BSpline has repeated control points.
        // Calculations in SplineCurve.Create and TrimmedCurve.Create relies on there not
        // being repeated CPs. If there are, the size of the bounding box is 0 and the
        // scale factor for evaluations becomes INF - 0 * INF = NaN....
        Point3D[] projControlPoints = BSplineMath.UnflattenPointArray(proj.VertexArray, proj.VertexDimension);
        bool unique = true;
        // Only neighbouring control points are compared, since the loop checks index i against i-1
        // and stops at the first repeat.
        for (int i = 1; i < projControlPoints.Length && unique; i++)
        {
          if (projControlPoints[i - 1] == projControlPoints[i])
          {
            unique = false;
          }
        }

        if (!unique)
        {
          return null;            
        }

        SplineCurve projectedSpline = SplineCurve.Create(proj);

        // if exception is thrown in TrimmedCurve.Create for invalid trim interval
        return TrimmedCurve.Create(projectedSpline, trimmedCurve.Interval);
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Orthographically project trimmed curve to plane by extruding it and intersecting the result with the plane
    /// </summary>
    /// <param name="trimmedCurve">Trimmed curve to be projected onto plane</param>
    /// <param name="plane">Plane on which trimmed curve is projected. <code>Plane.PlaneXY</code> will
    /// yield the profile in the showed transparent coordinate system. <see cref="OblaLio.Geometry.IPlane"/></param>
    /// <returns>Projected trimmed curve or null, if projection could not be computed.</returns>
    private static ITrimmedCurve ProjectTrimmedCurveUsingIntersection(ITrimmedCurve trimmedCurve, IPlane plane)
    {
      try
      {
        // A null curve gives null, while a null plane returns the input curve itself, unprojected.
        if (trimmedCurve == null)
        {
          return null;
        }

        if (plane == null)
        {
          return trimmedCurve;
        }

        // Transform into the plane's local coordinates before projection
        Matrix transformIntoPlaneLocalCoordinates =
          Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
        Box boundingBox = trimmedCurve.GetBoundingBox(transformIntoPlaneLocalCoordinates);
        if (boundingBox.IsEmpty)
        {
          // empty box indicates curve with no defined range
          return trimmedCurve;
        }

        ITrimmedCurve extendedTrimCurve = trimmedCurve;
        // Height of the lowest point of the curve above the plane, measured in plane-local
        // coordinates along local Z.
        double parameterDistanceToPlane = Vector.Dot(Direction.DirZ, boundingBox.Min - Point3D.Origin);

        // The curve is lifted so that its lowest point sits one unit above the plane. For example,
        // a lowest point at height -0.5 gives a shift of 1.5 along the plane normal.
        if (parameterDistanceToPlane < 1 - Accuracy.LengthAccuracy)
        {
          // move the curve away from the plane so that there is a gap of at least one unit
          // between the extruded profile and the plane to be intersected

          // Compute position change for translation from local to global coordinate system
          Matrix relocateShape = Matrix.CreateTranslation((1 - parameterDistanceToPlane) * plane.DirZ);
          extendedTrimCurve = TrimmedCurve.Create(extendedTrimCurve, relocateShape);

          // move the bounding box along with the curve
          boundingBox = extendedTrimCurve.GetBoundingBox(transformIntoPlaneLocalCoordinates);
        }

        // for modeler, we need enough distance to expand along, so that the intersection
        // will be completely included
        double distanceToUseAlongPlaneNormal =
          Vector.Dot(Direction.DirZ, boundingBox.Max - Point3D.Origin);
        // The extrusion length is twice the top height plus the box height, plus one, so the solid
        // reaches well past the plane. For example, a top height of 3 and a box height of 2 give
        // 11.
        double distanceToIntersectAlongPlaneNormal = 2 * (distanceToUseAlongPlaneNormal + boundingBox.Size[2]) + 1;
        // The profile runs from the curve's start point along minus the plane normal, so the
        // sketch is swept back toward the plane.
        ITrimmedCurve extrudeProfileCurve = new LineSegment(extendedTrimCurve.StartPoint,
                                                            extendedTrimCurve.StartPoint -
                                                              distanceToIntersectAlongPlaneNormal * plane.DirZ);

        // Create an extruded solid body in the Parasolid partition of Modeler on which
        // we may intersect the provided arbitrary plane
        IModel paraModel = DefaultModeler.Modeler.CreateModel();
        // Extrusion and intersection run in the Parasolid partition. The using block restores the
        // previous partition even when returning early.
        using (new SetPartition(Partition.Parasolid))
        {
          using (ISolidBody extruded = paraModel.ExtrudeSketch(new[] {extrudeProfileCurve},
                                                               new[] {extendedTrimCurve}, null, false, true, null))
          {
            // Catch, when Modeler Sketch-Extrude fails, and return null as projection result
            if (extruded == null)
            {
              return null;
            }

            // Only accept models with exactly one face. Modeler may return unexpected
            // results when using Sketch-Extrude in non-2D settings
            if (((IBodyWithFacesInternal)extruded).Faces.Count != 1)
            {
              return null;
            }

            // The first and only face in this model is the extruded face of the curve.
            // Intersecting this face with the arbitrary plane yields the trimmed curve
            // we wish to project
            ISurfaceSurfaceIntersection intersection =
              CollectionHelper.GetFirstMember(((IBodyWithFacesInternal)extruded).Faces).IntersectSurface(plane);
            // Zero curves or several curves give null.
            if (intersection != null &&
                intersection.IntersectionCurves.Count == 1)
            {
              // We know that the trim coincides with the parametrization of the curve which
              // makes it only necessary to copy the curve. Modeler might return multiple
              // curves if there are more than one trim-closures (disjoint parts of a curve)
              // or trims that lie outside of the parametrization: there we could have
              // generated multiple branches if the returned curves are not continuous but
              // have singularities.
              return TrimmedCurve.Copy(CollectionHelper.GetFirstMember(intersection.IntersectionCurves).Curve);
            }
          }
        }
      }
      catch (Exception)
      {
      }
      return null;
    }
  }
}
