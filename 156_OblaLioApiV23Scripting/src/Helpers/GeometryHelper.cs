/*
 * Static geometry queries and constructions for scripting: curve-curve and curve-surface
 * intersection, point-in-set classification, rotation, and deriving a direction, plane or point
 * from user selections. Each query has layered overloads, where selection overloads take the
 * single item from the selection, document-object overloads resolve it to a modeler curve, surface
 * or solid, and the geometry overloads work on API wrapper types directly. Values move between the
 * API wrapper types and the underlying OblaLio.Geometry types through Unwrap/Wrap and
 * WrapperHelper.RemoveWrapper. Intersection results come back as result objects tagged
 * NoIntersection, Intersection or Overlap, and classifications come back as On, Inside, Outside or
 * Off.
 */
namespace OblaLio.Api.V23.Scripting.Helpers
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using OblaLio.Api.V23.Geometry;
  using OblaLio.Api.V23.Scripting.Selection;
  using OblaLio.Api.V23.Unsupported;
  using OblaLio.Commands;
  using OblaLio.Geometry;
  using OblaLio.Modeler;
  using OblaLio.UserInterface;
  using Geometry = OblaLio.Api.V23.Geometry.Geometry;
  using Matrix = OblaLio.Api.V23.Geometry.Matrix;
  using Point = OblaLio.Api.V23.Geometry.Point;
  using Sphere = OblaLio.Api.V23.Geometry.Sphere;
  using Torus = OblaLio.Api.V23.Geometry.Torus;
  using Cylinder = OblaLio.Api.V23.Geometry.Cylinder;
  using Cone = OblaLio.Api.V23.Geometry.Cone;
  using Curve = OblaLio.Api.V23.Geometry.Curve;
  using Surface = OblaLio.Api.V23.Geometry.Surface;
  using Plane = OblaLio.Api.V23.Geometry.Plane;
  using Line = OblaLio.Api.V23.Geometry.Line;
  using Vector = OblaLio.Api.V23.Geometry.Vector;
  using Direction = OblaLio.Api.V23.Geometry.Direction;
  using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;
  using Interval = OblaLio.Geometry.Interval;
  using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
  using CurveHelper = OblaLio.Api.V23.Geometry.CurveHelper;
  using IHasPosition = OblaLio.Api.V23.Geometry.IHasPosition;

  public static class GeometryHelper
  {
    #region Helper Methods

    /// <summary>
    /// Resolves a document object to an underlying trimmed curve, or returns null if it has no
    /// curve. An object that already carries a trimmed curve is checked first, so its own trim is
    /// kept; a bare curve shape is turned into a trimmed curve built from its unwrapped geometry.
    /// </summary>
    internal static OblaLio.Geometry.ITrimmedCurve GetTrimmedCurve(IDocObject item)
    {
      IHasTrimmedCurve curve = item as IHasTrimmedCurve;
      if (curve != null)
      {
        OblaLio.Api.V23.Geometry.ITrimmedCurve tc = curve.Shape;
        return TrimmedCurve.Unwrap("", tc);
      }
      IHasCurveShape dc = item as IHasCurveShape;
      if (dc != null)
      {
        return OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("", dc.Shape.Geometry));
      }
      return null;
    }

    #endregion

    /// <summary>
    /// Performs a curve-curve intersection
    /// </summary>
    /// <param name="curve1">The first curve</param>
    /// <param name="curve2">The second curve</param>
    /// <returns>The result of the intersection</returns>
    public static CurveCurveIntersectionResult CurveCurveIntersect(Curve curve1, Curve curve2)
    {
      // Intersection is delegated to the wrapper curve; only an empty result is singled out, and
      // any non-empty list is passed through unchanged.
      var results = curve1.IntersectCurve(curve2);
      if (results.Count == 0)
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.NoIntersection);
      else
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Intersection, results);
    }

    /// <summary>
    /// Performs a curve-curve intersection.
    /// </summary>
    /// <param name="curve1">The first curve</param>
    /// <param name="curve2">The second curve</param>
    /// <returns>The result of the intersection</returns>
    public static CurveCurveIntersectionResult CurveCurveIntersect(IDocObject curve1, IDocObject curve2)
    {
      // Both objects are resolved before any geometry work, so a non-curve argument fails with an
      // ArgumentException that says which parameter was wrong.
      OblaLio.Geometry.ITrimmedCurve tc1 = GetTrimmedCurve(curve1);
      if (tc1 == null) throw new ArgumentException("First parameter is not a curve");
      OblaLio.Geometry.ITrimmedCurve tc2 = GetTrimmedCurve(curve2);
      if (tc2 == null) throw new ArgumentException("Second parameter is not a curve");

      Interval matchInterval;
      Interval matchIntervalThis;
      // The overlap test runs before the point intersection, so curves that share a portion of
      // non-zero length report Overlap with no intersection list; the matched intervals it outputs
      // are not used here.
      if (TrimHelper.CurvesNonZeroOverlap(tc1, tc2, out matchInterval, out matchIntervalThis))
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Overlap);

      // The intersection results come back in modeler types and are wrapped into API types before
      // they are returned.
      var results = TrimHelper.IntersectCurves(tc1, tc2);
      if (results.Count == 0)
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.NoIntersection);
      else
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Intersection, CurveHelper.WrapIntersections(results));
    }

    /// <summary>
    /// Performs a curve-curve intersection
    /// </summary>
    /// <param name="selection1">The first curve selection</param>
    /// <param name="selection2">The second curve</param>
    /// <returns>The result of the intersection</returns>
    public static CurveCurveIntersectionResult CurveCurveIntersect(ISelection selection1, ISelection selection2)
    {
      // The cast assumes every ISelection passed here is an IScriptSelection. More than one item
      // is rejected, and an empty selection reaches First(), which throws
      // InvalidOperationException.
      ICollection<IDocObject> items1 = ((IScriptSelection)selection1).Items;
      if (items1.Count > 1) throw new ArgumentException("Multiple objects in selection");
      ICollection<IDocObject> items2 = ((IScriptSelection)selection2).Items;
      if (items2.Count > 1) throw new ArgumentException("Multiple objects in selection");
      return CurveCurveIntersect(items1.First(), items2.First());
    }

    /// <summary>
    /// Performs a curve-surface intersection
    /// </summary>
    /// <param name="curve">The curve</param>
    /// <param name="surface">The surface</param>
    /// <returns>The result of the intersection</returns>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(Curve curve, Surface surface)
    {
      // When no intersection points are found, the curve may still lie entirely in the surface, so
      // containment is tested before NoIntersection is reported.
      var results = surface.IntersectCurve(curve);
      if (results.Count == 0)
      {
        // Check that the curve actually lies in the surface
        var surf = Surface.Unwrap("", surface);
        var crvA = Curve.Unwrap("", curve);
        // Both arguments are unwrapped to modeler geometry, and the curve is given a trimmed form,
        // because the default modeler's ContainsCurve works on a surface and a trimmed curve.
        return new CurveSurfaceIntersectionResult(OblaLio.Modeler.DefaultModeler.Modeler.ContainsCurve(surf, OblaLio.Geometry.TrimmedCurve.Create(crvA), true)
          ? CurveSurfaceIntersectionType.Overlap
          : CurveSurfaceIntersectionType.NoIntersection);
      }
      return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Intersection, results);
    }

    /// <summary>
    /// Performs a curve-surface intersection
    /// </summary>
    /// <param name="curve">The curve</param>
    /// <param name="surface">The surface</param>
    /// <returns>The result of the intersection</returns>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(IDocObject curve, IDocObject surface)
    {
      var curveAsCurve = GetTrimmedCurve(curve);
      if (curveAsCurve == null) throw new ArgumentException("First parameter is not a proper curve");
      // The surface must expose a trimmed surface shape; the null test is repeated on a fresh
      // cast, and its result matches surfaceAsHTS.
      IHasTrimmedSurface surfaceAsHTS = surface as IHasTrimmedSurface;
      if (surface as IHasTrimmedSurface == null) throw new ArgumentException("Second parameter is not a proper surface");

      // The resolved modeler curve is wrapped back into the API type because the trimmed surface
      // shape intersects API curves.
      var results = surfaceAsHTS.Shape.IntersectCurve(TrimmedCurve.Wrap(curveAsCurve));
      if (results.Count == 0)
      {
        // Handle overlap case for designFaces
        if (surface is IDesignFace)
        {
          // Overlap can only be detected for design faces whose unwrapped object is a nominal
          // face, since the test needs its modeler face. Any other surface with no intersection
          // points is reported as NoIntersection, even if the curve lies in it.
          INominalFace nomFace = WrapperHelper.RemoveWrapper(surface as IDesignFace) as INominalFace;
          if (nomFace != null && nomFace.ModelerFace.ContainsCurve(curveAsCurve, true))
            return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Overlap);
        }
        return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.NoIntersection);
      }
      return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Intersection, results);
    }

    /// <summary>
    /// Performs a curve-surface intersection
    /// </summary>
    /// <param name="curve">The first curve selection</param>
    /// <param name="surface">The surface</param>
    /// <returns>The result of the intersection</returns>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(ISelection curve, ISelection surface)
    {
      // Each selection must hold at most one item, and the single items are handed to the
      // document-object overload, which checks that they are a curve and a surface.
      ICollection<IDocObject> curveItems = ((IScriptSelection)curve).Items;
      if (curveItems.Count > 1) throw new ArgumentException("Multiple objects in curve selection");
      ICollection<IDocObject> surfaceItems = ((IScriptSelection)surface).Items;
      if (surfaceItems.Count > 1) throw new ArgumentException("Multiple objects in surface selection");
      return CurveSurfaceIntersection(curveItems.First(), surfaceItems.First());
    }

    /// <summary>
    /// Determines the containment of a point in a set.
    /// </summary>
    /// <param name="obj">The object to test against.</param>
    /// <param name="pt">The point to test.</param>
    /// <returns>The result of the classification.</returns>
    public static PointSetClassificationResult PointSetClassification(IDocObject obj, Point pt)
    {
      // Checks run in a fixed order and the first match wins. Datum points and curve points are
      // tested before the general IHasPosition case, and an object that matches several interfaces
      // is classified by the earliest one.
      if (obj is IDatumPoint)
        return new PointSetClassificationResult((obj as IDatumPoint).Position == pt ? PointSetClassificationType.On : PointSetClassificationType.Outside);

      if (obj is ICurvePoint)
        return new PointSetClassificationResult((obj as ICurvePoint).Position == pt ? PointSetClassificationType.On : PointSetClassificationType.Outside);

      var point = obj as IHasPosition;
      if (point != null)
        return PointSetClassification(obj as IHasPosition, pt);

      var trimmedCurve = obj as IHasTrimmedCurve;
      if (trimmedCurve != null)
        return PointSetClassification(obj as IHasTrimmedCurve, pt);

      var curve = obj as IHasCurveShape;
      if (curve != null)
        return PointSetClassification(obj as IHasCurveShape, pt);

      var surface = obj as IHasTrimmedSurface;
      if (surface != null)
        return PointSetClassification(obj as IHasTrimmedSurface, pt);

      var solid = obj as IHasTrimmedSpace;
      if (solid != null)
        return PointSetClassification(obj as IHasTrimmedSpace, pt);

      // An object that matches none of the point, curve, surface or solid interfaces cannot be
      // classified.
      throw new ArgumentException("Non-valid target selection type");
    }

    /// <summary>
    /// Determines the containment of a point in a set.
    /// </summary>
    /// <param name="selection">The set to test against. This must resolve to a single object.</param>
    /// <param name="pt">The point to test.</param>
    /// <returns>The result of the classification.</returns>
    public static PointSetClassificationResult PointSetClassification(ISelection selection, Point pt)
    {
      // As with the intersection overloads, the selection is cast to IScriptSelection and must
      // hold at most one item.
      ICollection<IDocObject> items = ((IScriptSelection)selection).Items;
      if (items.Count > 1) throw new ArgumentException("Multiple objects in selection");
      return PointSetClassification(items.First(), pt);
    }

    /// <summary>
    /// Determines the containment of a point in a set.
    /// </summary>
    /// <param name="curve">The curve to test against.</param>
    /// <param name="pt">The point to test.</param>
    /// <returns>The result of the classification.</returns>
    public static PointSetClassificationResult PointSetClassification(Curve curve, Point pt)
    {
      // A curve has no interior, so the only outcomes are On or Outside.
      return new PointSetClassificationResult(curve.ContainsPoint(pt) ? PointSetClassificationType.On : PointSetClassificationType.Outside);
    }

    /// <summary>
    /// Determines the containment of a point in a set.
    /// </summary>
    /// <param name="surface">The surface to test against.</param>
    /// <param name="pt">The point to test.</param>
    /// <returns>The result of the classification.</returns>
    public static PointSetClassificationResult PointSetClassification(Surface surface, Point pt)
    {
      // The point is projected onto the surface. An exact match with the projection means the
      // point lies on it, which compares for equality and uses no explicit tolerance here.
      var result = surface.ProjectPoint(pt);
      if (result.Point == pt)
        return new PointSetClassificationResult(PointSetClassificationType.On);
      // Only for sphere, plane, torus, cone and cylinder is the side of the surface taken from the
      // normal; any other surface type reports Off for every point not on it.
      if (TypeHelper.IsType<Sphere>(surface) || TypeHelper.IsType<Plane>(surface) ||
        TypeHelper.IsType<Torus>(surface) || TypeHelper.IsType<Cone>(surface) || TypeHelper.IsType<Cylinder>(surface))
      {
        // A negative dot product of the offset from the projection with the surface normal counts
        // as Inside. For example, for a plane with normal +Z, the point (0,0,-1) projects to
        // (0,0,0), the offset (0,0,-1) gives a dot product of -1, and the result is Inside; the
        // point (0,0,1) gives +1 and the result is Off.
        return new PointSetClassificationResult(Vector.Dot((pt - result.Point), result.Normal.UnitVector) < 0
          ? PointSetClassificationType.Inside
          : PointSetClassificationType.Off);
      }
      return new PointSetClassificationResult(PointSetClassificationType.Off);
    }

    internal static PointSetClassificationResult PointSetClassification(IHasPosition targetPt, Point pt)
    {
      // A positioned object is a single point, so only exact equality counts as On.
      return new PointSetClassificationResult(targetPt.Position == pt ? PointSetClassificationType.On : PointSetClassificationType.Outside);
    }

    internal static PointSetClassificationResult PointSetClassification(IHasTrimmedCurve curve, Point pt)
    {
      // The trimmed curve shape is tested directly, so only its trimmed extent can contain the
      // point.
      return new PointSetClassificationResult(curve.Shape.ContainsPoint(pt) ? PointSetClassificationType.On : PointSetClassificationType.Outside);
    }

    internal static PointSetClassificationResult PointSetClassification(IHasCurveShape curve, Point pt)
    {
      // The curve shape is given a trimmed form in modeler types and the point is unwrapped, so
      // both sides of the containment test are modeler geometry.
      OblaLio.Geometry.ITrimmedCurve geoCurve = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("", curve.Shape.Geometry));
      OblaLio.Geometry.Point3D geoPoint = WrapperHelper.RemoveWrapper(pt);
      return new PointSetClassificationResult(geoCurve.ContainsPoint(geoPoint) ? PointSetClassificationType.On : PointSetClassificationType.Outside);
    }

    internal static PointSetClassificationResult PointSetClassification(IHasTrimmedSurface surface, Point pt)
    {
      // For trimmed surfaces the result is only On or Outside; no Inside test is made, unlike the
      // Surface overload.
      return new PointSetClassificationResult(surface.Shape.ProjectPoint(pt).Point == pt ? PointSetClassificationType.On : PointSetClassificationType.Outside);
    }

    internal static PointSetClassificationResult PointSetClassification(IHasTrimmedSpace solid, Point pt)
    {
      // Containment is tested first; a contained point is then On if projecting it onto the solid
      // returns the same point, and Inside otherwise.
      if (!solid.Shape.ContainsPoint(pt))
        return new PointSetClassificationResult(PointSetClassificationType.Outside);

      return new PointSetClassificationResult((solid.Shape.ProjectPoint(pt) == pt) ? PointSetClassificationType.On : PointSetClassificationType.Inside);
    }

    public static List<Point> Rotate(IList<Point> pts, Line line, double angle)
    {
      List<Point> results = new List<Point>();
      // The rotation matrix is built once and unwrapped once, then applied to each point in
      // modeler types. The output list keeps the input order, and an empty input gives an empty
      // list.
      OblaLio.Geometry.Matrix rotation = WrapperHelper.RemoveWrapper(Matrix.CreateRotation(line, angle));

      for (int i = 0; i < pts.Count; i++)
      {
        OblaLio.Geometry.Point3D pt1 = WrapperHelper.RemoveWrapper(pts[i]);

        OblaLio.Geometry.Point3D pt2 = rotation * pt1;

        results.Add(Point.Wrap(pt2));
      }
      return results;
    }

    public static Curve Rotate(Curve curve, Line line, double angle)
    {
      // The input curve is left unchanged; a transformed copy rotated about the line is returned.
      Matrix rotation = Matrix.CreateRotation(line, angle);

      return curve.CreateTransformedCopy(rotation);
    }

    internal interface IInnerPointCreateMethod
    {
      Point InnerPoint { get; }
    }

    internal interface IInnerDirectionCreateMethod
    {
      Direction InnerDirection { get; }
    }

    /// <summary>
    /// Gets a direction vector from a SelectionSet.
    /// </summary>
    /// <param name="reverse">The direction to reverse the orientation of the resulting directino.</param>
    /// <returns>The resulting direction.</returns>
    [ReplayCreateMethod()]
    public static Direction GetDirectionFromSelection(IList<ISelection> selectionPoints, bool reverse)
    {
      // An empty list is rejected up front. Selections with no live evaluations are skipped later,
      // but they are still counted in the divisor used for the average.
      if (selectionPoints.Count == 0)
        throw new EmptySelectionException("Empty selection not valid");

      List<ISelectionPoint> selPoints = new List<ISelectionPoint>();

      double xPos = 0;
      double yPos = 0;
      double zPos = 0;

      double xDir = 0;
      double yDir = 0;
      double zDir = 0;

      foreach (ISelection s in selectionPoints)
      {
        // A selection whose evaluations are all deleted is skipped and adds nothing to the sums.
        if (SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).Count() == 0)
          continue;

        Point? pos = null;
        Direction dir;
        bool found = false;

        CurveSelectionPoint curveSelection = s as CurveSelectionPoint;
        EdgeSelectionPoint edgeSelection = s as EdgeSelectionPoint;
        FaceSelectionPoint faceSelection = s as FaceSelectionPoint;

        // Curve and edge selection points give the tangent at the picked point and face selection
        // points give the normal there. Each also records the picked position, which marks the
        // selection as found.
        if (curveSelection != null)
        {
          dir = curveSelection.Evaluation.Tangent;
          pos = curveSelection.Point;
          found = true;
        }
        else if (edgeSelection != null)
        {
          dir = edgeSelection.Evaluation.Tangent;
          pos = edgeSelection.Point;
          found = true;
        }
        else if (faceSelection != null)
        {
          dir = faceSelection.Evaluation.Normal;
          pos = faceSelection.Point;
          found = true;
        }
        else
        {
          var eval = SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).First();
          Point3D? evalPoint;
          // Any other selection takes its direction from the first live evaluation. If none can be
          // derived, the selection adds nothing to the sums, and an evaluation reported as
          // reversed has its direction negated.
          var direction = TransformHelper.GetDirectionFromObject(eval, out evalPoint);
          if (evalPoint != null)
            pos = Point.Wrap(evalPoint.Value);
          if (direction == null)
            continue;
          dir = (eval as OblaLio.IGeometric)?.IsReversed == true ?
                -Direction.Wrap(direction.Value) // Flip the direction
                : Direction.Wrap(direction.Value);

        }

        // A selection point carries the picked position only when one of the picked-point cases
        // matched; in every other case it wraps just the evaluation.
        if (found && pos != null)
          selPoints.Add(new SelectionPoint(SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).First(), Point.Unwrap("point", pos.Value)));
        else
          selPoints.Add(new SelectionPoint(SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).First()));

        // Direction components are summed so that the result is their mean. For example, (1,0,0)
        // and (0,1,0) from two selections give (0.5,0.5,0), which is passed to Direction.Create.
        xDir += dir.X;
        yDir += dir.Y;
        zDir += dir.Z;
        if (pos != null)
        {
          xPos += pos.Value.X;
          yPos += pos.Value.Y;
          zPos += pos.Value.Z;
        }
      }
      int count = selectionPoints.Count;
      var returnValue = Direction.Create(xDir / count, yDir / count, zDir / count);
      // The reverse flag negates the averaged direction after it is built, so it flips the
      // combined result and not each input.
      return reverse ? -returnValue : returnValue;
    }


    public static Plane GetPlaneFromSelection(ISelection selection)
    {
      // Each evaluation in the selection becomes a primary selection point, with an empty
      // secondary set. When the factory cannot derive a plane, null is returned in place of a
      // wrapped plane.
      var toolPlane = ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(SelectionMethods.GetEvaluations(selection).Select(e => new SelectionPoint(e)).ToList(), new Collection<SelectionPoint>());
      return toolPlane  == null ? null : Plane.Wrap(toolPlane);
    }

    /// <summary>
    /// Gets a Point from a SelectionSet.
    /// </summary>
    /// <returns>The resulting point.</returns>
    [ReplayCreateMethod()]
    public static Point GetPointFromSelection(IList<ISelection> selectionPoints)
    {
      // An empty list is rejected. Unlike the direction method, a selection with no live
      // evaluations, or one whose point cannot be found, raises an ArgumentException here and is
      // not skipped.
      if (selectionPoints.Count == 0)
        throw new EmptySelectionException("Empty selection not valid");

      List<ISelectionPoint> selPoints = new List<ISelectionPoint>();

      double xPos = 0;
      double yPos = 0;
      double zPos = 0;

      foreach (ISelection s in selectionPoints)
      {
        if (SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).Count() == 0)
          throw new ArgumentException("Unable to get point from selection");

        Point? pos = null;

        CurveSelectionPoint curveSelection = s as CurveSelectionPoint;
        EdgeSelectionPoint edgeSelection = s as EdgeSelectionPoint;
        FaceSelectionPoint faceSelection = s as FaceSelectionPoint;

        // A picked position on a curve, edge or face is used directly; other selections take their
        // point from the first live evaluation through the pull-selection cache.
        if (curveSelection != null)
          pos = curveSelection.Point;
        else if (edgeSelection != null)
          pos = edgeSelection.Point;
        else if (faceSelection != null)
          pos = faceSelection.Point;
        else
        {
          var point = PullSelectionCache.GetPointFromObject(SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).First());
          if (point != null)
            pos = Point.Wrap(point.Value);
          else
            throw new ArgumentException("Unable to get point from selection");
        }

        selPoints.Add(new SelectionPoint(SelectionMethods.GetEvaluations(s).Where(e => !e.IsDeleted).First(), Point.Unwrap("point", pos.Value)));

        // Positions are summed and divided by the number of selections, giving the centroid. For
        // example, (0,0,0) and (2,4,6) give (1,2,3).
        xPos += pos.Value.X;
        yPos += pos.Value.Y;
        zPos += pos.Value.Z;
      }
      int count = selectionPoints.Count;
      var returnValue = Point.Create(xPos / count, yPos / count, zPos / count);
      return returnValue;
    }
  }
}
