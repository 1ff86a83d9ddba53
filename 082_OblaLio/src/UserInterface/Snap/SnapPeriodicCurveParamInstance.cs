/*
 * Snap marker for a point at a parameter on a periodic curve, drawn as a green midpoint-dot sprite
 * at the snap point. Clone copies the point and category, and both conversions return a new
 * instance whose point is multiplied by the interaction context's transform, so the original is
 * never altered.
 */
namespace OblaLio.UserInterface.Snap
{
  using OblaLio.Geometry;
  using OblaLio.Properties;
  using System.Drawing;

  /// <summary>
  /// Unlike the two point snaps, it does not override DcmConstraint, so whatever the base
  /// SnapInstance reports applies.
  /// </summary>
  internal class SnapPeriodicCurveParamInstance : SnapInstance
  {
    public SnapPeriodicCurveParamInstance(Point3D snapPoint, SnapCategory category) : base(snapPoint, category)
    {
    }

    public override void Render(OblaLio.IGraphics render, RenderMode renderMode)
    {
      SnapAnnotation.RenderSprite(render, @"OblaLio.Resources.SnapDotMidpoint.png", SnapPoint, Vector.Zero, Color.Green);
    }

    public override SnapInstance Clone()
    {
      return new SnapPeriodicCurveParamInstance(SnapPoint, Category);
    }

    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapPeriodicCurveParamInstance(context.TransformToContext * SnapPoint, Category);
    }

    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapPeriodicCurveParamInstance(context.TransformToWindow * SnapPoint, Category);
    }

    public override string Name
    {
      get { return Resources.SnapToPeriodicCurveParam; }
    }
  }
}
