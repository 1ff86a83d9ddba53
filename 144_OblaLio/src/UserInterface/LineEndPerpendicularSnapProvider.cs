/*
 * Offers a perpendicular snap while a line is being drawn. Snap takes the curve under the cursor
 * and finds the foot of the perpendicular from the handler's start vertex onto that curve. It
 * yields one instance holding that foot and the segment from the start vertex to it. The nested
 * instance draws the right-angle indicator and rebuilds both curves under the window or context
 * transform, keeping the foot's parameter.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  internal class LineEndPerpendicularSnapProvider : ISnapProvider {
    private readonly LineHandler handler;

    public LineEndPerpendicularSnapProvider(LineHandler handler)
    {
      this.handler = handler;
    }

    public IEnumerable<SnapInstance> Snap (Point3D cursorPoint, SnapInfo snapInfo)
    {
      // Hovering yields nothing, and the start vertex checks below also need at least one placed
      // vertex.
      if (handler.MouseOperation == MouseOperation.Hover)
        yield break;

      ITrimmedCurve theLine = snapInfo.TrimmedCurve;
      if (theLine == null)
        yield break;

      if (handler.Vertices.Count == 0)
        yield break;

      // A cursor sitting on the start vertex leaves no segment to constrain.
      if (handler.StartVertex == cursorPoint)
        yield break;

      // From a circle's center every radius is perpendicular to the circle, so there is no single
      // foot to snap to.
      ICircle theCircle = theLine.GetCurve<ICircle>();
      if (theCircle != null)
        if (handler.StartVertex == theCircle.Origin)
          yield break;

      // The cursor's projection onto the curve gives the point on the curve nearest the cursor,
      // and that point is passed to the perpendicular search.
      ParamPoint cursorPointOnTheLine = new ParamPoint(theLine, theLine.ProjectPoint(cursorPoint).Param);
      ICurveEvaluation perpendicular;

      if (!TangencyHelper.GetPerpendicularPosition(handler.StartVertex, cursorPointOnTheLine, out perpendicular))
        yield break;

      // A foot equal to the start vertex means the start vertex lies on the curve, which would
      // give a zero-length segment.
      if (perpendicular.Point == handler.StartVertex)
        yield break;

      // The instance keeps the target curve but moves its parameter to the foot, so its point and
      // tangent are the ones at the foot.
      cursorPointOnTheLine = cursorPointOnTheLine.Clone(perpendicular.Param);
      yield return new LineEndPerpendicularInstance(cursorPointOnTheLine, new LineSegment(handler.StartVertex, perpendicular.Point));
    }

    public bool NeedsCurve
    {
      get { return true; }
    }

    public SnapCategory Category
    {
      get { return SnapCategory.SnapEndpointPerpendicular; }
    }

    public void Reset ()
    {
    }

    public IInteractionContext CurrentContext
    {
      get { return handler.CurrentContext; }
    }

    private class LineEndPerpendicularInstance : SnapInstance {
      private readonly ParamPoint perpendicularPoint;
      private readonly ITrimmedCurve theLine;

      public LineEndPerpendicularInstance (ParamPoint perpendicularPoint, ITrimmedCurve theLine)
        : base(perpendicularPoint.Point, SnapCategory.SnapEndpointPerpendicular)
      {
        this.perpendicularPoint = perpendicularPoint;
        this.theLine = theLine;
      }

      public override void Render (IGraphics render, RenderMode renderMode)
      {
        // The indicator gets the segment's tangent at its end (proportion 1.0, the foot) and the
        // target curve's tangent at the foot.
        IndicatorHelper.DrawVertexPerpendicularIndicator(render, theLine, perpendicularPoint.TrimmedCurveOwner,
                                                         theLine.EvalProportion(1.0).Tangent,
                                                         perpendicularPoint.Tangent, perpendicularPoint.Point);
      }

      public override SnapInstance Clone ()
      {
        return new LineEndPerpendicularInstance(perpendicularPoint, theLine);
      }

      public override SnapInstance ConvertToContext (IInteractionContext context)
      {
        // Both the target curve and the segment go through the same transform, and the stored
        // parameter is reused on the transformed target curve.
        ITrimmedCurve trim = TrimmedCurve.Create(perpendicularPoint.TrimmedCurveOwner, context.TransformToContext);
        ITrimmedCurve ln = TrimmedCurve.Create(theLine, context.TransformToContext);
        return new LineEndPerpendicularInstance(new ParamPoint(trim, perpendicularPoint.Param), ln);
      }

      public override SnapInstance ConvertToWindow (IInteractionContext context)
      {
        ITrimmedCurve trim = TrimmedCurve.Create(perpendicularPoint.TrimmedCurveOwner, context.TransformToWindow);
        ITrimmedCurve ln = TrimmedCurve.Create(theLine, context.TransformToWindow);
        return new LineEndPerpendicularInstance(new ParamPoint(trim, perpendicularPoint.Param), ln);
      }

      public override string Name
      {
        get { return Properties.Resources.SnapLineEndPerpendicular; }
      }

      public override DCMSnapConstraint DcmConstraint
      {
        get { return DCMSnapConstraint.Perpendicular; }
      }
    }
  }
}
