/*
 * GeometryHelper gives scripts static helpers for four jobs: intersecting curves with curves or
 * surfaces, classifying a point against objects or geometry, rotating points and curves, and
 * building a point or direction from a list of selections. Overloads that take selections forward
 * their single item to the IDocObject overloads. Those overloads turn the item into internal
 * trimmed curves through GetTrimmedCurve, then call TrimHelper or the modeler.
 * GetPointFromSelection and GetDirectionFromSelection average over the selections and attach a
 * BasePointCreateMethod or BaseDirectionCreateMethod as the result's CreateMethod. Those classes
 * rebuild their cached value and script lazily by calling the same two methods again.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using Curve = OblaLio.Api.V17.Geometry.Curve;
using Direction = OblaLio.Api.V17.Geometry.Direction;
using IHasCurveShape = OblaLio.Api.V17.Geometry.IHasCurveShape;
using IHasPosition = OblaLio.Api.V17.Geometry.IHasPosition;
using IHasTrimmedCurve = OblaLio.Api.V17.Geometry.IHasTrimmedCurve;
using IHasTrimmedSpace = OblaLio.Api.V17.Geometry.IHasTrimmedSpace;
using IHasTrimmedSurface = OblaLio.Api.V17.Geometry.IHasTrimmedSurface;
using Line = OblaLio.Api.V17.Geometry.Line;
using Matrix = OblaLio.Api.V17.Geometry.Matrix;
using Plane = OblaLio.Api.V17.Geometry.Plane;
using Point = OblaLio.Api.V17.Geometry.Point;
using ICurve = OblaLio.Geometry.ICurve;
using ISurface = OblaLio.Geometry.ISurface;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using Interval = OblaLio.Geometry.Interval;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V17.Scripting.Internal;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    using Api = global::OblaLio.Api;
  public static class GeometryHelper
  {
    /// <summary>
    /// Turns a document object into an internal trimmed curve. Objects exposing a trimmed curve are
    /// unwrapped directly. Objects exposing only a curve shape have their geometry passed to
    /// TrimmedCurve.Create. Anything else yields null, which the public callers turn into an
    /// ArgumentException. An object implementing both interfaces always takes the first branch.
    /// </summary>
    internal static ITrimmedCurve GetTrimmedCurve(IDocObject item)
    {
      IHasTrimmedCurve hasTC = item as IHasTrimmedCurve;
      if (hasTC != null)
      {
        Geometry.ITrimmedCurve shape = hasTC.Shape;
        return OblaLio.Api.V17.Geometry.TrimmedCurve.Unwrap("", shape);
      }
      IHasCurveShape hasC = item as IHasCurveShape;
      if (hasC != null)
      {
        return OblaLio.Geometry.TrimmedCurve.Create(OblaLio.Api.V17.Geometry.Curve.Unwrap("", hasC.Shape.Geometry));
      }
      return null;
    }
    /// <summary>
    /// Works on API curves directly. A non-empty collection gives Intersection carrying those
    /// points, and an empty one gives NoIntersection. This overload never reports Overlap.
    /// </summary>
    public static CurveCurveIntersectionResult CurveCurveIntersect(Api.V17.Geometry.Curve curve1, Api.V17.Geometry.Curve curve2)
    {
      var coll = curve1.IntersectCurve(curve2);
      if (coll.Count == 0)
        return new CurveCurveIntersectionResult(CurveCurveIntersectionType.NoIntersection);
      return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Intersection, coll);
    }
    /// <summary>
    /// Both arguments must resolve through GetTrimmedCurve, or an ArgumentException names the
    /// failing one. The overlap test runs before the point intersection, so two curves sharing a
    /// span of non-zero length report Overlap with no points, whatever IntersectCurves would
    /// return.
    /// </summary>
    public static CurveCurveIntersectionResult CurveCurveIntersect(IDocObject curve1, IDocObject curve2)
    {
            ITrimmedCurve trimCurve1 = GetTrimmedCurve(curve1);
            if (trimCurve1 == null)
                throw new ArgumentException("First parameter is not a curve");
            ITrimmedCurve trimCurve2 = GetTrimmedCurve(curve2);
            if (trimCurve2 == null)
                throw new ArgumentException("Second parameter is not a curve");

            if (TrimHelper.CurvesNonZeroOverlap(trimCurve1, trimCurve2, out Interval v0, out Interval v1))
                return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Overlap);

            var intPoints = TrimHelper.IntersectCurves(trimCurve1, trimCurve2);
            if (intPoints.Count == 0)
                return new CurveCurveIntersectionResult(CurveCurveIntersectionType.NoIntersection);

            // TrimHelper returns internal intersection values, and these are wrapped back into API
            // types before they go into the result.
            return new CurveCurveIntersectionResult(CurveCurveIntersectionType.Intersection, Api.V17.Geometry.CurveHelper.WrapIntersections(intPoints));
    }
    /// <summary>
    /// Each selection may hold at most one item, or an ArgumentException is thrown. The single item
    /// of each is forwarded to the IDocObject overload.
    /// </summary>
    public static CurveCurveIntersectionResult CurveCurveIntersect(Api.V17.Scripting.Selection.ISelection selection1, Api.V17.Scripting.Selection.ISelection selection2)
    {
      ICollection<IDocObject> items1 = selection1.GetItems<IDocObject>();
      if (items1.Count > 1)
        throw new ArgumentException("Multiple objects in selection");
      ICollection<IDocObject> items2 = selection2.GetItems<IDocObject>();
      if (items2.Count > 1)
        throw new ArgumentException("Multiple objects in selection");
      return CurveCurveIntersect(items1.First(), items2.First());
    }
    /// <summary>
    /// When the surface reports no intersection points, the curve may still lie on the surface. The
    /// modeler's ContainsCurve test on the unwrapped geometry then decides between Overlap and
    /// NoIntersection. The containment check runs only when the point list is empty.
    /// </summary>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(Api.V17.Geometry.Curve curve, Api.V17.Geometry.Surface surface)
    {
        var intPoints = surface.IntersectCurve(curve);
        if (intPoints.Count == 0)
        {
            // Check to see if curve is within surface
            ICurve internalCurve = Api.V17.Geometry.Curve.Unwrap("", curve);
            ISurface internalSurface = Api.V17.Geometry.Surface.Unwrap("", surface);
            if (OblaLio.Modeler.DefaultModeler.Modeler.ContainsCurve(internalSurface, OblaLio.Geometry.TrimmedCurve.Create(internalCurve), true))
                return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Overlap);
            return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.NoIntersection);
        }
        return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Intersection, intPoints);
    }
    /// <summary>
    /// The first argument must resolve to a trimmed curve and the second must implement
    /// IHasTrimmedSurface, or an ArgumentException is thrown. The internal curve is wrapped again
    /// because the API surface's IntersectCurve takes an API trimmed curve.
    /// </summary>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(IDocObject curve, IDocObject surface)
    {
      ITrimmedCurve curve1 = GetTrimmedCurve(curve);
      if (curve1 == null)
        throw new ArgumentException("First parameter is not a proper curve");
      IHasTrimmedSurface hasTS = surface as IHasTrimmedSurface;
      if (!(surface is IHasTrimmedSurface))
        throw new ArgumentException("Second parameter is not a proper surface");

      var intPoints = hasTS.Shape.IntersectCurve(Api.V17.Geometry.TrimmedCurve.Wrap(curve1));
      if (intPoints.Count == 0)
      {
        // Only design faces get the containment fallback, through the modeler face of their
        // internal nominal face. Every other trimmed surface with no intersection points goes
        // straight to NoIntersection.
        if (surface is IDesignFace)
        {
          INominalFace internalObject = (surface as IDesignFace).RemoveWrapper() as INominalFace;
          if (internalObject != null && internalObject.ModelerFace.ContainsCurve(curve1, true))
            return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Overlap);
        }
        return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.NoIntersection);
      }

      return new CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType.Intersection, intPoints);
    }
    /// <summary>
    /// Same rule as the curve-curve selection overload: at most one item per selection, and the
    /// single items are forwarded.
    /// </summary>
    public static CurveSurfaceIntersectionResult CurveSurfaceIntersection(Api.V17.Scripting.Selection.ISelection curve, Api.V17.Scripting.Selection.ISelection surface)
    {
      ICollection<IDocObject> items1 = curve.GetItems<IDocObject>();
      if (items1.Count > 1)
        throw new ArgumentException("Multiple objects in curve selection");
      ICollection<IDocObject> items2 = surface.GetItems<IDocObject>();
      if (items2.Count > 1)
        throw new ArgumentException("Multiple objects in surface selection");

      return CurveSurfaceIntersection(items1.First(), items2.First());
    }
    /// <summary>
    /// Dispatches on what the object implements, and the order matters because one object may
    /// implement several interfaces. Datum points and curve points come first and compare positions
    /// with ==. Then come general positioned objects, trimmed curves, curve shapes, trimmed
    /// surfaces and trimmed spaces. A type matching none of these throws an ArgumentException.
    /// </summary>
    public static PointSetClassificationResult PointSetClassification(IDocObject obj, OblaLio.Api.V17.Geometry.Point pt)
    {
      if (obj is IDatumPoint)
        return new PointSetClassificationResult((obj as IDatumPoint).Position == pt ? PointSetClassificationType.On : PointSetClassificationType.Off);
      if (obj is ICurvePoint)
        return new PointSetClassificationResult((obj as ICurvePoint).Position == pt ? PointSetClassificationType.On : PointSetClassificationType.Off);
      if (obj is IHasPosition)
        return PointSetClassification(obj as IHasPosition, pt);
      if (obj is IHasTrimmedCurve)
        return PointSetClassification(obj as IHasTrimmedCurve, pt);
      if (obj is IHasCurveShape)
        return PointSetClassification(obj as IHasCurveShape, pt);
      if (obj is IHasTrimmedSurface)
        return PointSetClassification(obj as IHasTrimmedSurface, pt);
      if (obj is IHasTrimmedSpace)
        return PointSetClassification(obj as IHasTrimmedSpace, pt);

      throw new ArgumentException("Non-valid target selection type");
    }
    /// <summary>
    /// The selection may hold at most one item, and that item is classified through the IDocObject
    /// overload.
    /// </summary>
    public static PointSetClassificationResult PointSetClassification(Api.V17.Scripting.Selection.ISelection selection, OblaLio.Api.V17.Geometry.Point pt)
    {
      ICollection<IDocObject> items1 = selection.GetItems<IDocObject>();
      if (items1.Count > 1)
        throw new ArgumentException("Multiple objects in selection");
      return PointSetClassification(items1.First(), pt);
    }

    /// <summary>
    /// Gives only On or Off, from the curve's own ContainsPoint test.
    /// </summary>
    public static PointSetClassificationResult PointSetClassification(Api.V17.Geometry.Curve curve, Api.V17.Geometry.Point pt)
    {
      bool containsPt = curve.ContainsPoint(pt);
      return new PointSetClassificationResult(containsPt ? PointSetClassificationType.On : PointSetClassificationType.Off);
    }
    /// <summary>
    /// Projects the point onto the surface, and a projection equal to the point means On. Only
    /// spheres, planes, tori, cones and cylinders get a side test. The code takes the dot product
    /// of (point minus projection) with the unit normal. For a plane with normal +Z, projection
    /// (0,0,0) and point (0,0,-2), the dot is -2, which gives Interior. The point (0,0,3) gives
    /// Exterior. Other surface kinds off the surface give Off.
    /// </summary>
    public static PointSetClassificationResult PointSetClassification(Api.V17.Geometry.Surface surface, Api.V17.Geometry.Point pt)
    {
      Api.V17.Geometry.SurfaceEvaluation projSurf = surface.ProjectPoint(pt);
      if (projSurf.Point == pt)
        return new PointSetClassificationResult(PointSetClassificationType.On);
      bool valp = TypeHelper.IsType<Api.V17.Geometry.Sphere>(surface) || TypeHelper.IsType<Plane>(surface) || TypeHelper.IsType<Api.V17.Geometry.Torus>(surface) || TypeHelper.IsType<Api.V17.Geometry.Cone>(surface) || TypeHelper.IsType<Api.V17.Geometry.Cylinder>(surface);
      if (valp)
      {
        Api.V17.Geometry.Vector vecFromPt = pt - projSurf.Point;
        return new PointSetClassificationResult(Api.V17.Geometry.Vector.Dot(vecFromPt, projSurf.Normal.UnitVector) < 0 ? PointSetClassificationType.Interior : PointSetClassificationType.Exterior);
      }
      return new PointSetClassificationResult(PointSetClassificationType.Off);
    }
    /// <summary>
    /// Compares positions with the == operator on API points, so the result is On or Off only.
    /// </summary>
    internal static PointSetClassificationResult PointSetClassification(OblaLio.Api.V17.Geometry.IHasPosition targetPt, OblaLio.Api.V17.Geometry.Point pt)
    {
      return new PointSetClassificationResult((targetPt.Position == pt) ? PointSetClassificationType.On : PointSetClassificationType.Off);      
    }
    internal static PointSetClassificationResult PointSetClassification(OblaLio.Api.V17.Geometry.IHasTrimmedCurve curve, OblaLio.Api.V17.Geometry.Point pt)
    {
      return new PointSetClassificationResult(curve.Shape.ContainsPoint(pt) ? PointSetClassificationType.On : PointSetClassificationType.Off);
    }
    /// <summary>
    /// The curve shape's geometry is made into an internal trimmed curve, and the point is
    /// unwrapped, so the containment test runs entirely on internal types.
    /// </summary>
    internal static PointSetClassificationResult PointSetClassification(OblaLio.Api.V17.Geometry.IHasCurveShape curve, OblaLio.Api.V17.Geometry.Point pt)
    {
      OblaLio.Geometry.ISpatial geom = OblaLio.Geometry.TrimmedCurve.Create(Api.V17.Geometry.Curve.Unwrap("", curve.Shape.Geometry));
      return new PointSetClassificationResult(geom.ContainsPoint(pt.RemoveWrapper()) ? PointSetClassificationType.On : PointSetClassificationType.Off);
    }
    /// <summary>
    /// A point counts as On when projecting it onto the trimmed surface gives the same point.
    /// Unlike the Surface overload, this one never returns Interior or Exterior.
    /// </summary>
    internal static PointSetClassificationResult PointSetClassification(OblaLio.Api.V17.Geometry.IHasTrimmedSurface surface, OblaLio.Api.V17.Geometry.Point pt)
    {
      return new PointSetClassificationResult(surface.Shape.ProjectPoint(pt).Point == pt ? PointSetClassificationType.On : PointSetClassificationType.Off);
    }
    /// <summary>
    /// Points the solid does not contain are Outside. Contained points whose projection through the
    /// solid's ProjectPoint equals the point itself are On, and the rest are Interior.
    /// </summary>
    internal static PointSetClassificationResult PointSetClassification(OblaLio.Api.V17.Geometry.IHasTrimmedSpace solid, OblaLio.Api.V17.Geometry.Point pt)
    {
      if (!solid.Shape.ContainsPoint(pt))
        return new PointSetClassificationResult(PointSetClassificationType.Outside);
      return new PointSetClassificationResult(solid.Shape.ProjectPoint(pt) == pt ? PointSetClassificationType.On : PointSetClassificationType.Interior);
    }
    /// <summary>
    /// Builds one rotation matrix for the axis and angle and unwraps it once. It then multiplies
    /// each unwrapped point by it, so the result has the same count and order as the input.
    /// </summary>
    public static List<Point> Rotate(IList<Point> pts, Line line, double angle)
    {
      var retVal = new List<Point>();
      OblaLio.Geometry.Matrix rot = Matrix.CreateRotation(line, angle).RemoveWrapper();
      for (int i = 0; i < pts.Count; ++i)
      {
        Point3D pt = pts[i].RemoveWrapper();
        Point3D val = rot * pt;
        retVal.Add(Point.Wrap(val));
      }

      return retVal;
    }
        /// <summary>
        /// Uses the same Matrix.CreateRotation as the point overload and returns the curve's
        /// CreateTransformedCopy with that matrix.
        /// </summary>
        public static Curve Rotate(Curve curve, Line line, double angle)
        {
            Matrix rot = Matrix.CreateRotation(line, angle);
            return curve.CreateTransformedCopy(rot);
        }

    /// <summary>
    /// Each selection adds a direction: the tangent for curve or edge selection points, the normal
    /// for face selection points, or otherwise TransformHelper's direction, negated for reversed
    /// geometric objects. The summed components are divided by the full list length. For two edges
    /// with tangents (1,0,0) and (0,1,0), Direction.Create receives (0.5,0.5,0), and reverse
    /// negates the result.
    /// </summary>
    [ReplayCreateMethod]
    public static Direction GetDirectionFromSelection(IList<ISelection> selectionPoints, bool reverse)
    {
      // An empty list throws EmptySelectionException before any evaluation.
      if (selectionPoints.Count == 0)
        throw new EmptySelectionException("Empty selection not valid");

      List<ISelectionPoint> selectionList = new List<ISelectionPoint>();
      double cumPoint_xVal = 0;
      double cumPoint_yVal = 0;
      double cumPoint_zVal = 0;
      double cumDir_xVal = 0;
      double cumDir_yVal = 0;
      double cumDir_zVal = 0;
      int pointCount = 0;
      foreach (ISelection selection in selectionPoints)
      {
        // A selection whose evaluations are all deleted adds nothing to the list, the direction
        // sums or the point sums.
        if (selection.GetEvaluations().Count(e => !e.IsDeleted) == 0)
          continue; // need this to support old selection combine to always give back the primary parent

        Point? point = null;
        Direction curveDir;
        bool hasCurveDir = false;
        // The null tests cast to object, so any == operator overloaded on these selection types is
        // bypassed.
        CurveSelectionPoint selCurve = selection as CurveSelectionPoint;
        EdgeSelectionPoint selEdge = selection as EdgeSelectionPoint;
        FaceSelectionPoint selFace = selection as FaceSelectionPoint;
        if ((object)selCurve != null)
        {
          curveDir = selCurve.Evaluation.Tangent;
          point = selCurve.Point;
          hasCurveDir = true;
        }
        else if ((object)selEdge != null)
        {
          curveDir = selEdge.Evaluation.Tangent;
          point = selEdge.Point;
          hasCurveDir = true;
        }
        else if ((object)selFace != null)
        {
          curveDir = selFace.Evaluation.Normal;
          point = selFace.Point;
          hasCurveDir = true;
        }
        else
        {
          // Other selections use their first non-deleted evaluation. A point from it is kept. If
          // there is no direction, the selection is skipped without touching the list or the sums.
          IEvaluation obj = selection.GetEvaluations().First(e => !e.IsDeleted);
          Point3D? pt;
          OblaLio.Geometry.Direction? dir = TransformHelper.GetDirectionFromObject(obj, out pt);
          if (pt.HasValue)
            point = Point.Wrap(pt.Value);
          if (dir == null)
            continue;

          if (obj is IGeometric && (obj as IGeometric).IsReversed)
            curveDir = Direction.Wrap(-dir.Value);
          else
            curveDir = Direction.Wrap(dir.Value);
        }

        // Only the curve, edge and face branches set hasCurveDir. Points obtained through
        // TransformHelper are therefore summed for the start point but not stored in the recorded
        // selection point.
        if (hasCurveDir && point != null)
          selectionList.Add(new OblaLio.UserInterface.SelectionPoint(selection.GetEvaluations().First(e => !e.IsDeleted), Point.Unwrap("point", point.Value), null));
        else
          selectionList.Add(new OblaLio.UserInterface.SelectionPoint(selection.GetEvaluations().First(e => !e.IsDeleted), null));
        // curveDir is assigned on every path that reaches here, because the generic branch
        // continues when no direction was found.
        cumDir_xVal += curveDir.X;
        cumDir_yVal += curveDir.Y;
        cumDir_zVal += curveDir.Z;
        if (point != null)
        {
          pointCount++;
          cumPoint_xVal += point.Value.X;
          cumPoint_yVal += point.Value.Y;
          cumPoint_zVal += point.Value.Z;
        }
      }
      // The divisor is selectionPoints.Count, which includes skipped entries. Direction sums are
      // averaged over the whole list, not over the contributing selections.
      int iCount = selectionPoints.Count;
      Direction retVal = Direction.Create(cumDir_xVal / iCount, cumDir_yVal / iCount, cumDir_zVal / iCount);
      if (reverse)
        retVal = -retVal;
      // The start point stored for replay is the averaged position of the selections that
      // supplied a point.
      int iPointCount = Math.Max(pointCount, 1);
      // The create method records the gathered selection points and the reverse flag, with the
      // averaged start point. Attaching it to the returned direction lets the direction be rebuilt
      // and scripted later.
      OblaLio.Api.V17.Scripting.Helpers.GeometryHelper.BaseDirectionCreateMethod create =
          new BaseDirectionCreateMethod(selectionList, reverse) { StartPoint = new Point3D(cumPoint_xVal / iPointCount, cumPoint_yVal / iPointCount, cumPoint_zVal / iPointCount) };
      retVal.CreateMethod = create;

      return retVal;
    }
    /// <summary>
    /// Follows the same pattern with points only. Curve, edge and face selection points give their
    /// picked point. Other selections ask PullSelectionCache for a point from their first
    /// non-deleted evaluation and are skipped when none comes back.
    /// </summary>
    [ReplayCreateMethod]
    public static Point GetPointFromSelection(IList<ISelection> selectionPoints)
    {
      if (selectionPoints.Count == 0)
        throw new EmptySelectionException("Empty selection not valid");

      List<ISelectionPoint> selectionList = new List<ISelectionPoint>();
      double cumPoint_xVal = 0;
      double cumPoint_yVal = 0;
      double cumPoint_zVal = 0;
      foreach (ISelection selection in selectionPoints)
      {
        if (selection.GetEvaluations().Count(e => !e.IsDeleted) == 0)
          continue; // need this to support old selection combine to always give back the primary parent

        Point? point = null;
        CurveSelectionPoint selCurve = selection as CurveSelectionPoint;
        EdgeSelectionPoint selEdge = selection as EdgeSelectionPoint;
        FaceSelectionPoint selFace = selection as FaceSelectionPoint;
        if ((object)selCurve != null)
          point = selCurve.Point;
        else if ((object)selEdge != null)
          point = selEdge.Point;
        else if ((object)selFace != null)
          point = selFace.Point;
        else
        {
          Point3D? objectPoint = PullSelectionCache.GetPointFromObject(selection.GetEvaluations().First(e => !e.IsDeleted));
          if (!objectPoint.HasValue)
            continue;
          else
            point = Point.Wrap(objectPoint.Value);
        }

        // Every recorded selection point here carries its point, because a selection without one
        // has already been skipped.
        selectionList.Add(new OblaLio.UserInterface.SelectionPoint(selection.GetEvaluations().First(e => !e.IsDeleted), Point.Unwrap("point", point.Value), null));
        cumPoint_xVal += point.Value.X;
        cumPoint_yVal += point.Value.Y;
        cumPoint_zVal += point.Value.Z;
      }
      // The divisor counts only the selections that supplied a point: points (3,0,0) and (5,0,0)
      // plus one skipped entry average to (4,0,0).
      int iCount = Math.Max(selectionList.Count, 1);
      Point spacePoint = Point.Create(cumPoint_xVal / iCount, cumPoint_yVal / iCount, cumPoint_zVal / iCount);
      OblaLio.Api.V17.Scripting.Helpers.GeometryHelper.BasePointCreateMethod create = new BasePointCreateMethod(selectionList);
      spacePoint.CreateMethod = create;

      return spacePoint;
    }

    /// <summary>
    /// Holds the selection points, or a manual point, from which a point is recreated, and caches
    /// both the computed point and its script text. Changing the selection clears both caches.
    /// Script and OutPoint rebuild them lazily through UpdatePoint, which calls back into
    /// GetPointFromSelection.
    /// </summary>
    internal class BasePointCreateMethod : IPointCreateMethod, OblaLio.Api.V17.Scripting.Helpers.GeometryHelper.IInnerPointCreateMethod
    {
      protected List<ISelectionPoint> _points;
      protected Point3D? _point;
      protected string _script;
      protected Point3D _manualPoint;
      public virtual ReplaySelectionToolMode Mode { get; set; }
      public virtual string CommandName
      {
        get
        {
          return null;
        }
      }
      public virtual string Message
      {
        get { return "Define a point by selecting edge(s), face(s), datum(s), etc."; }
      }
      public virtual bool DoEnable() { return true; }
      public virtual bool IsControlSelection
      {
        get { return true; }
      }
      /// <summary>
      /// An invalid state clears both caches. Manual mode takes ManualPoint and scripts it through
      /// GenerateCodeForParameter. Otherwise the point is recomputed from the stored selection
      /// points, and the script is a call to GetPointFromSelection with generated selection text,
      /// so replay repeats the same computation.
      /// </summary>
      protected virtual void UpdatePoint()
      {
        if (!IsValid)
        {
          _point = null;
          _script = null;
          return;
        }
        if (Mode == ReplaySelectionToolMode.Manual)
        {
          _point = ManualPoint;
          _script = ScriptingHelper.GenerateCodeForParameter(_point, (string)null);
        }
        else
        {
          Api.V17.Geometry.Point point = GetPointFromSelection(Selection.SelectionPoint.CreateSelectionListFromPoints(_points));
          _point = Api.V17.Geometry.Point.Unwrap("point", point);
          var selStr = ScriptingHelper.GenerateSelectionPoint(_points, null);
          _script = "GeometryHelper.GetPointFromSelection(" + selStr + ")";
        }
      }
      /// <summary>
      /// Manual mode rejects every preview. In selection mode every preview is accepted and no
      /// preview point is supplied.
      /// </summary>
      public virtual bool PreviewSelectionValid(ICollection<ISelectionPoint> points, ISelectionPoint preSelectionPoint, out Point3D? point)
      {
        point = null;
        if (Mode == ReplaySelectionToolMode.Manual)
          return false;
        return true;
      }
      /// <summary>
      /// The setter drops entries whose Target is null and clears both caches, so the next read of
      /// Script or OutPoint recomputes.
      /// </summary>
      public virtual List<ISelectionPoint> SelectionPoints
      {
        get { return _points; }
        set
        {
          _points = new List<ISelectionPoint>(value.Where(p => p.Target != null));
          _script = null;
          _point = null;
        }
      }
      /// <summary>
      /// Manual mode is always valid. Otherwise at least one stored selection point must have a
      /// target that is not deleted, so an empty list is invalid.
      /// </summary>
      public virtual bool IsValid
      {
        get
        {
          if (Mode == ReplaySelectionToolMode.Manual)
            return true;
          return _points.Any(e => !e.Target.IsDeleted);
        }
      }
      public virtual string Script
      {
        get
        {
          if (_script == null)
            UpdatePoint();
          return _script;
        }
      }
      public BasePointCreateMethod(List<ISelectionPoint> evals)
      {
        _points = evals;
      }
      public virtual ICollection<IEvaluation> PrimaryEvaluations { get; set; }
      public virtual bool IsPrimary
      {
        get { return false; }
      }
      /// <summary>
      /// In Manual mode, setting the manual point also replaces the cached point at once. In other
      /// modes the value is only stored for a later switch to Manual.
      /// </summary>
      public Point3D ManualPoint
      {
        get { return _manualPoint; }
        set
        {
          if (Mode == ReplaySelectionToolMode.Manual)
            _point = value;
          _manualPoint = value;
        }
      }
      /// <summary>
      /// Copies the script, primary evaluations, manual point and mode. The selection list
      /// reference is assigned, so the original and the clone share one list. The cached point is
      /// not copied, so the clone computes it on its first OutPoint read.
      /// </summary>
      internal virtual void DoClone(BasePointCreateMethod clone)
      {
        clone._script = _script;
        clone.PrimaryEvaluations = PrimaryEvaluations;
        clone._points = _points;
        clone._manualPoint = _manualPoint;
        clone.Mode = Mode;
      }
      IScriptCreateMethod ICloneable<IScriptCreateMethod>.Clone()
      {
        return Clone();
      }
      /// <summary>
      /// Builds the clone on the same selection list and then calls DoClone, which is virtual, so a
      /// derived type can copy more state.
      /// </summary>
      public virtual IPointCreateMethod Clone()
      {
        var retval = new BasePointCreateMethod(_points);
        DoClone(retval);
        return retval;
      }
      /// <summary>
      /// Reading OutPoint runs UpdatePoint when nothing is cached and returns the origin if the
      /// state is still invalid. The setter replaces only the cached point.
      /// </summary>
      public Point3D OutPoint
      {
        get
        {
          if (_point == null)
            UpdatePoint();
          return _point ?? Point3D.Origin;
        }
        set
        {
          _point = value;
        }
      }
      object System.ICloneable.Clone()
      {
        return Clone();
      }
      /// <summary>
      /// InnerPoint and Value both go through OutPoint, so reading either may trigger UpdatePoint.
      /// </summary>
      public Point InnerPoint
      {
        get { return Point.Wrap(OutPoint); }
      }
      public object Value
      {
        get { return InnerPoint; }
      }
    }
    /// <summary>
    /// Counterpart of BasePointCreateMethod for directions. It also keeps the reverse flag and the
    /// start point taken from the recomputed direction's create method.
    /// </summary>
    internal class BaseDirectionCreateMethod : IDirectionCreateMethod, OblaLio.Api.V17.Scripting.Helpers.GeometryHelper.IInnerDirectionCreateMethod
    {
      protected List<ISelectionPoint> _points;
      protected bool _reversed = false;
      protected OblaLio.Geometry.Direction? _direction;
      protected string _script;
      private OblaLio.Geometry.Direction _manualDirection;
      public virtual ReplaySelectionToolMode Mode { get; set; }
      public virtual string CommandName { get { return null; } }
      public virtual string Message
      {
        get { return "Define a direction by selecting objects (faces, edges, etc.), or manually define the direction in the options panel."; }
      }
      public virtual bool DoEnable() { return true; }
      public virtual bool IsControlSelection
      {
        get { return true; }
      }
      /// <summary>
      /// Works like UpdatePoint, but after recomputing from the selection it copies the start point
      /// of the new direction's create method. A null or zero result clears both caches, as an
      /// invalid state does. The script embeds the reverse flag through bool.ToString.
      /// </summary>
      protected virtual void UpdateDirection()
      {
        if (!IsValid)
        {
          _direction = null;
          _script = null;
          return;
        }
        if (Mode == ReplaySelectionToolMode.Manual)
        {
          _direction = ManualDirection;
          _script = ScriptingHelper.GenerateCodeForParameter(_direction, (string)null);
        }
        else
        {
          Api.V17.Geometry.Direction dir = GetDirectionFromSelection(Selection.SelectionPoint.CreateSelectionListFromPoints(_points), _reversed);
          if (dir.CreateMethod != null)
            StartPoint = dir.CreateMethod.StartPoint;
          _direction = Api.V17.Geometry.Direction.Unwrap("direction", dir);
          if (_direction == null || _direction == OblaLio.Geometry.Direction.Zero)
          {
            _direction = null;
            _script = null;
            return;
          }
          var selStr = ScriptingHelper.GenerateSelectionPoint(_points, null);
          _script = "GeometryHelper.GetDirectionFromSelection(" + selStr + ", " + _reversed.ToString() + ")";
        }
      }
      /// <summary>
      /// Candidates are the committed points that have a target, minus any that share the
      /// preselection's target. The preselection is then appended if it has a target, so hovering
      /// over an already-selected object is not counted twice. The method returns false in Manual
      /// mode or when no candidate remains. preSelectionPoint itself must not be null.
      /// </summary>
      public virtual bool PreviewSelectionValid(ICollection<ISelectionPoint> points, ISelectionPoint preSelectionPoint, out OblaLio.Geometry.Direction? direction, out Point3D? point)
      {
        direction = null;
        point = null;
        if (Mode == ReplaySelectionToolMode.Manual)
          return false;
        List<ISelectionPoint> pts = new List<ISelectionPoint>(points.Where(p => p.Target != null && !object.Equals(p.Target, preSelectionPoint.Target)));
        if (preSelectionPoint.Target != null)
          pts.Add(preSelectionPoint);
        if (pts.Count == 0)
          return false;
        Api.V17.Geometry.Direction dir = GetDirectionFromSelection(Selection.SelectionPoint.CreateSelectionListFromPoints(pts), _reversed);
        if (dir.CreateMethod != null)
          point = dir.CreateMethod.StartPoint;
        direction = Api.V17.Geometry.Direction.Unwrap("direction", dir);
        // A preview is accepted only when the averaged direction is non-zero. Opposite tangents
        // such as (1,0,0) and (-1,0,0) sum to zero and are rejected.
        return !direction.Value.IsZero;
      }
      public virtual List<ISelectionPoint> SelectionPoints
      {
        get { return _points; }
        set
        {
          _points = new List<ISelectionPoint>(value.Where(p => p.Target != null));
          _script = null;
          _direction = null;
        }
      }
      public virtual Point3D StartPoint { get; set; }
      /// <summary>
      /// Setting the same value does nothing. Otherwise a cached direction is negated in place, so
      /// OutDirection stays consistent without a full recomputation.
      /// </summary>
      public virtual bool Reversed
      {
        get { return _reversed; }
        set
        {
          if (_reversed == value)
            return;
          _reversed = value;
          // we want to store the user value, not the computed direction value
          _script = null; // clear the script so the direction gets reevaluated
          if (_direction != null)
            _direction = -_direction;
        }
      }
      /// <summary>
      /// In Manual mode the state is valid when the manual direction is non-zero, or when a cached
      /// direction exists and is zero. Otherwise it needs a stored point with an undeleted target.
      /// </summary>
      public virtual bool IsValid
      {
        get
        {
          if (Mode == ReplaySelectionToolMode.Manual)
            return (!_manualDirection.IsZero || (_direction.HasValue && _direction.Value.IsZero));
          return _points.Any(e => !e.Target.IsDeleted);
        }
      }
      /// <summary>
      /// Reading OutDirection runs UpdateDirection when nothing is cached and falls back to DirZ
      /// when the result is still null.
      /// </summary>
      public virtual OblaLio.Geometry.Direction OutDirection
      {
        get
        {
          if (_direction == null)
            UpdateDirection();
          return _direction ?? OblaLio.Geometry.Direction.DirZ;
        }
      }
      public virtual string Script
      {
        get
        {
          if (_script == null)
            UpdateDirection();
          return _script;
        }
      }
      public BaseDirectionCreateMethod(List<ISelectionPoint> evals, bool reversed)
      {
        _points = evals;
        _reversed = reversed;
      }
      public virtual ICollection<IEvaluation> PrimaryEvaluations { get; set; }
      public virtual bool IsPrimary
      {
        get { return false; }
      }
      /// <summary>
      /// In Manual mode, setting the manual direction also replaces the cached direction at once.
      /// </summary>
      public OblaLio.Geometry.Direction ManualDirection
      {
        get { return _manualDirection; }
        set
        {
          if (Mode == ReplaySelectionToolMode.Manual)
            _direction = value;
          _manualDirection = value;
        }
      }
      /// <summary>
      /// Unlike the point version, this also copies the cached direction and the start point, so a
      /// clone can answer OutDirection without recomputing. The selection list reference is shared
      /// with the original.
      /// </summary>
      internal virtual void DoClone(BaseDirectionCreateMethod clone)
      {
        clone._script = _script;
        clone._direction = _direction;
        clone.PrimaryEvaluations = PrimaryEvaluations;
        clone._points = _points;
        clone._manualDirection = _manualDirection;
        clone.StartPoint = StartPoint;
        clone.Mode = Mode;
      }
      IScriptCreateMethod ICloneable<IScriptCreateMethod>.Clone()
      {
        return Clone();
      }
      /// <summary>
      /// The reverse flag goes through the constructor, so _reversed is already set before DoClone
      /// copies the rest.
      /// </summary>
      public virtual IDirectionCreateMethod Clone()
      {
        BaseDirectionCreateMethod retval = new BaseDirectionCreateMethod(_points, _reversed);
        DoClone(retval);
        return retval;
      }
      object System.ICloneable.Clone()
      {
        return Clone();
      }

      public Api.V17.Geometry.Direction InnerDirection
      {
        get { return Api.V17.Geometry.Direction.Wrap(OutDirection); }
      }

      public object Value
      {
        get { return InnerDirection; }
      }
    }

    /// <summary>
    /// Exposes the API-wrapped direction, which BaseDirectionCreateMethod builds from OutDirection.
    /// </summary>
    internal interface IInnerDirectionCreateMethod
    {
      Api.V17.Geometry.Direction InnerDirection { get; }
    }
    /// <summary>
    /// Exposes the API-wrapped point, which BasePointCreateMethod builds from OutPoint.
    /// </summary>
    internal interface IInnerPointCreateMethod
    {
      Api.V17.Geometry.Point InnerPoint { get; }
    }
  }
}

#pragma warning restore 1591
