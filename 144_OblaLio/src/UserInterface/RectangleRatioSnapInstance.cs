/*
 * Snap instance for a rectangle ratio point. It holds the snap point, the diagonal from the
 * rectangle's start to that point, an optional line the cursor is projected onto before hit
 * testing, and a display name. The providers here build it either for the square diagonals in the
 * plane or for points along the height line of a three-point rectangle.
 */
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  internal class RectangleRatioSnapInstance : SnapInstance
  {
    private readonly string name;
    private readonly ITrimmedCurve diagonal;
    private readonly ILine projectionLine;

    public RectangleRatioSnapInstance(Point3D snapPoint, ITrimmedCurve diagonal, ILine projectionLine, string name)
      : base(snapPoint, SnapCategory.SnapCurve) {
      this.diagonal = diagonal;
      this.name = name;
      this.projectionLine = projectionLine;
    }

    /// <summary>
    /// The diagonal's start is the rectangle's start corner, and snapping there would collapse the
    /// diagonal to zero length, so it is refused.
    /// </summary>
    public override bool TrySetSnapPoint (Point3D newValue)
    {
      if (newValue == diagonal.StartPoint)
        return false;

      return base.TrySetSnapPoint(newValue);
    }

    public override void Render(IGraphics render, RenderMode renderMode) {
      // Only a straight diagonal is drawn, running from the line's origin to the current snap
      // point.
      Line line = diagonal.Curve as Line;
      if (line != null)
        render.DrawLine(new[] { line.Origin, SnapPoint }, LineAppearance.DragRegionBoundary);
    }

    public override IHasCurve IntersectionTrack
    {
      // The diagonal is offered as an intersection track only when there is no projection line,
      // that is, for the in-plane square diagonals.
      get { return projectionLine == null ? (IHasCurve)diagonal : null; }
    }

    public override SnapInstance Clone() {
      return new RectangleRatioSnapInstance(SnapPoint, diagonal, projectionLine, name);
    }
    public override SnapInstance ConvertToContext(IInteractionContext context) {
      ILine projLine = projectionLine == null ? null : projectionLine.CreateTransformedCopy(context.TransformToContext);
      return new RectangleRatioSnapInstance(context.TransformToContext * SnapPoint, TrimmedCurve.Create(diagonal, context.TransformToContext), projLine, name);
    }
    public override SnapInstance ConvertToWindow(IInteractionContext context) {
      ILine projLine = projectionLine == null ? null : projectionLine.CreateTransformedCopy(context.TransformToWindow);
      return new RectangleRatioSnapInstance(context.TransformToWindow * SnapPoint, TrimmedCurve.Create(diagonal, context.TransformToWindow), projLine, name);
    }

    public override string Name {
      get { return name; }
    }

    public override bool CheckWithinHitDistance(Point3D cursorPoint, double defaultHitDistance)
    {
      // With a projection line, the cursor is first moved onto it, so only the distance along that
      // line is tested, against twice the usual hit distance.
      if (projectionLine != null)
        cursorPoint = projectionLine.ProjectPoint(cursorPoint).Point;
      return base.CheckWithinHitDistance(cursorPoint, 2 * defaultHitDistance);
    }

    public override DCMSnapConstraint DcmConstraint
    {
      // Equal is reported only for the square snap, matched by its resource name, and golden-ratio
      // snaps add no constraint.
      get { return name == Properties.Resources.SnapToSquare ? DCMSnapConstraint.Equal : DCMSnapConstraint.None; }
    }
  }

}
