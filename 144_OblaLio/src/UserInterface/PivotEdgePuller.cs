/*
 * Pivots the selected edges along a handle's direction, and works out how far an up-to pull must
 * go to reach a picked target. PivotEdge builds a map from each handle's tangent face to its
 * far-end point and wraps it, together with the edges, in an Extrude-mode MoveImprintEdgesCommand.
 * Pull and TryPullUpTo both go through PivotEdge, and ExtrudeEdgePuller calls PivotEdge and
 * PivotEdgeUpto as well. PivotEdgeUpto reduces the target to a point on the handle's line, trying
 * point, edge, plane and then face intersection, and returns that point's line parameter as the
 * offset.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  internal class PivotEdgePuller : EdgePuller
  {
    public PivotEdgePuller(PullTool tool)
      : base(tool)
    {
    }

    public override string Text
    {
      get
      {
        int count = SelectionCache.SelectedOrPreselectedEdges.Count;
        return string.Format(count == 1
                               ? Resources.PullActionPivotEdge
                               : Resources.PullActionPivotEdges, count);
      }
    }

    public static ICommand PivotEdge(IInteractionWindow window, ICollection<IInteractionHandler> handles, IInteractionHandler handle,
      ICollection<INominalEdge> selectedEdges, double offset, PullResults pullResults, ModificationOptions modificationOptions)
    {
      var selectableHandle = handle as SelectablePullEdgeHandle;
      IDictionary<INominalFace, Point3D> dict = new Dictionary<INominalFace, Point3D>();
      // Only edge handles that report both a far end and a tangent face add an entry, so the map
      // may be empty.
      foreach (var iHandle in handles)
      {
        var pullEdgeHandle = iHandle as SelectablePullEdgeHandle;
        if (pullEdgeHandle != null)
        {
          // A later handle that reports the same tangent face replaces the earlier entry.
          if (pullEdgeHandle.Info.OtherEnd != null && pullEdgeHandle.Info.TangentFace != null)
            dict[pullEdgeHandle.Info.TangentFace] = pullEdgeHandle.Info.OtherEnd.Value;
        }
      }

      return new MoveImprintEdgesCommand(((IHasRootContext)window).RootContext, selectedEdges, selectableHandle.Location,
        selectableHandle.Edge, selectableHandle.Direction, offset, MoveImprintEdgesCommand.Mode.Extrude, pullResults, new MoveImprintEdgesOptions(dict, selectableHandle.IsDriven, modificationOptions), false, ExtrudeType.AutoDetect, false, false);
    }

    public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
    {
      return PivotEdge(Tool.Window, Handles, handle, SelectionCache.SelectedOrPreselectedEdges, offset, pullResults, CurrentContext.ModificationOptions);
    }

    /// <summary>
    /// This gives back a line directly, or builds one from a spline with two knots, each of
    /// multiplicity degree+1, and two control vertices. Those conditions mean a single clamped span
    /// of two vertices, which is straight. Any other curve gives null.
    /// </summary>
    static ILine?GetLineFromCurve(ICurve? curve)
    {
      switch (curve)
      {
        case ILine line:
          return line;
        case ISpline spline:
          {
            BSplineData data = spline.GetBSplineData();
            if (data.KnotsArray.Length == 2 && data.KnotMultiplicityArray.Length == 2 &&
                data.VertexArray.Length == data.VertexDimension * 2 &&
                data.VertexDimension >= 2 &&
                data.KnotMultiplicityArray[0] == data.Degree + 1 &&
                data.KnotMultiplicityArray[1] == data.Degree + 1)
            {
              int i = 0;
              // The index walks the flat vertex array, and a 2D spline gets z = 0, so
              // [x0,y0,x1,y1] becomes (x0,y0,0) and (x1,y1,0).
              Point3D o = new(data.VertexArray[i++], data.VertexArray[i++],
              data.VertexDimension == 2 ? 0 : data.VertexArray[i++]);
              Point3D p = new(data.VertexArray[i++], data.VertexArray[i++],
              data.VertexDimension == 2 ? 0 : data.VertexArray[i++]);
              return new LineSegment(o, p).Curve as ILine;
            }
            break;
          }
      }
      return null;
    }

    public static bool PivotEdgeUpto(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out double offset)
    {
      offset = 0;
      SelectablePullEdgeHandle selectedHandle = handle as SelectablePullEdgeHandle;
      if (selectedHandle is null)
        return false;
      ILine line = new Line(selectedHandle.Location, selectedHandle.Direction);
      Point3D? closestPoint = PlaneFactory.GetPointFromObject(target);
      ITrimmedCurve? trimmedCurve = null;
      IPlane? plane = PlaneFactory.GetPlaneFromObject(target);
      ILine? lineObj = LineFactory.GetLineFromObject(target);
      LineFactory.GetAxisFromObject(target);
      // This is the edge fallback. A straight edge perpendicular to the pull gives its origin. A
      // planar edge whose plane direction is not perpendicular to the pull leaves that plane for
      // the plane step below. Any other edge is intersected with the pull line.
      if (closestPoint is null && target is ISegment segment && segment.TryGetTrimmedCurve(out trimmedCurve))
      { // Fall back to edge support if there is no better possibility
        if ((lineObj = GetLineFromCurve(trimmedCurve.Curve)) is not null
            && lineObj.Direction.IsPerpendicularTo(line.Direction))
          closestPoint = lineObj.Origin;
        else if (TrimmedCurve.IsPlanarTrimmedCurve(trimmedCurve, out plane)
          && !plane.Direction.IsPerpendicularTo(line.Direction))
        {
          // Nothing but if it fails we continue to next step
        }
        else
        {
          double tolerance = Accuracy.FitTolerance;
          ICurveCurveIntPoint? cciPoint = null;
          ITrimmedCurve lineForIntersection = TrimmedCurve.Create(line);
          // For a circle, the reference parameter is the circle centre projected onto the pull
          // line. For other curves it stays 0, so both searches below start at the handle.
          double intersectionPositiveReferenceParameter = 0;
          if (trimmedCurve.Curve is ICircle circleSketchCurve)
            intersectionPositiveReferenceParameter = line.ProjectPoint(circleSketchCurve.Origin).Param;
          Interval lineTrimInterval, referenceInterval;
          referenceInterval = lineForIntersection.Interval;
          lineTrimInterval = new Interval(intersectionPositiveReferenceParameter, referenceInterval.High - 1.1 * Math.Abs(intersectionPositiveReferenceParameter));
          // The line is searched forward from the reference parameter and then, reversed, from its
          // negation. A hit is used only when it is the single intersection.
          if (EdgeHelper.IntersectCurves(new TrimmedCurve(line, lineTrimInterval), trimmedCurve, tolerance).TryGetSingleMember(out cciPoint))
          {
            closestPoint = cciPoint.Point;
          }
          double intersectionNegativeReferenceParameter = -intersectionPositiveReferenceParameter;
          referenceInterval = lineForIntersection.Interval;
          lineTrimInterval = new Interval(intersectionNegativeReferenceParameter, referenceInterval.High - 1.1 * Math.Abs(intersectionPositiveReferenceParameter));
          if (EdgeHelper.IntersectCurves(new TrimmedCurve(line.Reverse, lineTrimInterval), trimmedCurve, tolerance).TryGetSingleMember(out cciPoint))
          {
            // The hit with the smaller absolute parameter on the pull line wins, so the point
            // nearer the handle is kept.
            if (!closestPoint.HasValue ||
              Math.Abs(line.ProjectPoint(cciPoint.Point).Param) <
              Math.Abs(line.ProjectPoint(closestPoint.Value).Param))
              closestPoint = cciPoint.Point;
          }
        }
      }

      // A plane that the line meets overrides any point found so far.
      if (plane != null && plane.TryGetPointInPlane(line, out Point3D p))
        closestPoint = p;

      if (closestPoint is null)
      { // Look for intersections
        // The only thing we can really do is intersect with the faces. This would need to change for a general
        // method of intersecting lines and curved objects but this should be effective for now.
        ICollection<ISurfaceCurveIntPoint>? intCurvesHit = null;
        if (plane is not null)
          intCurvesHit = plane.IntersectLineOrCircle(line);
        else
        {
          INominalFace face = target as INominalFace;
          // A live body with exactly one face is treated as that face, and the face's bounding box
          // clips the line before the surface intersection.
          if (target is INominalBody body && body.IsAlive() && body.Faces.Count == 1)
            face = body.Faces.GetFirstMember();
          if (face.IsAlive())
          {
            Box box = face.GetBoundingBox(Matrix.Identity);
            if (box.Intersect(line, out double min, out double max))
              intCurvesHit = face.ModelerFace.IntersectCurve(TrimmedCurve.Create(line, new Interval(min, max)));
          }
        }
        if (intCurvesHit != null && !intCurvesHit.IsEmpty())
        {
          // Among the hits, the one with the smallest absolute parameter on the clipped line is
          // kept.
          double min = Double.MaxValue;
          foreach (ISurfaceCurveIntPoint intPoint in intCurvesHit)
          {
            double dist = Math.Abs(intPoint.Second.Param);
            if (min > dist)
            {
              min = dist;
              closestPoint = intPoint.Second.Point;
            }
          }
        }
      }
      if (closestPoint is null)
        return false;



      // The offset is signed along the handle direction, because the line runs from Location along
      // Direction.
      offset = line.ProjectPoint(closestPoint.Value).Param;

      return true;
    }

    public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults,
      out ICommand command)
    {
      command = null;
      double offset = 0;
      if (PivotEdgeUpto(handle, target, pullResults, out offset))
      {
        command =
          PivotEdge(
            Tool.Window, Handles, handle, SelectionCache.SelectedOrPreselectedEdges,
            offset, pullResults, CurrentContext.ModificationOptions);
        return true;
      }
      return false;
    }

    public override DimensioningScheme CreateDimensioningScheme()
    {
      // The scheme may be null, in which case no dimensions are created and null is returned.
      var scheme = PivotEdgePullerDimensioningScheme.TryCreate(Window!.RootUIObject!, Handles, Tool);
      scheme?.CreateDimensions(Window.RootUIObject);
      return scheme;
    }

    public override PullAction Action
    {
      get { return PullAction.PivotEdge; }
    }

    public override bool AllowRulerDimensions
    {
      // Ruler dimensions are off while a section view is shown.
      get { return !(Window as IHasSectionSite).ShowSection; }
    }
  }
}
