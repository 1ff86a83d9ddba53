/*
 * Two snap markers that draw the same endpoint-dot sprite and differ only in the display name and
 * the constraint kind they report: one for a curve's cardinal points, one for a curve's centre.
 * Both follow one pattern: Clone copies point and category, while ConvertToContext and
 * ConvertToWindow build a new instance whose point is multiplied by the matching transform of the
 * interaction context, leaving the source instance unchanged.
 */
namespace OblaLio.UserInterface.Snap
{
  using OblaLio.Geometry;
  using OblaLio.Properties;

  public class SnapCardinalPointInstance : SnapInstance
  {
    public SnapCardinalPointInstance
    (
      Point3D snapPoint, 
      SnapCategory category
    ) 
      : base 
      (
        snapPoint, 
        category
      )
    {
    }

    public override void 
    Render(OblaLio.IGraphics render, RenderMode renderMode)
    {
      // Calls the shorter RenderSprite form with no offset vector or colour, unlike the
      // periodic-parameter marker.
      SnapAnnotation.RenderSprite
      (
        render, 
        @"OblaLio.Resources.SnapDotEndpoint.bmp", 
        SnapPoint
      );
    }

    public override SnapInstance Clone()
    {
      return new SnapCardinalPointInstance(SnapPoint, Category);
    }

    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      // A fresh instance is returned rather than moving SnapPoint, so a caller can keep both
      // window and context versions.
      return new SnapCardinalPointInstance(context.TransformToContext * SnapPoint, Category);
    }

    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapCardinalPointInstance(context.TransformToWindow * SnapPoint, Category);
    }

    public override string Name
    {
      get { return Resources.SnapToCurveCardinalPoint; }
    }

    public override DCMSnapConstraint DcmConstraint
    {
      get { return DCMSnapConstraint.CardinalPoint; }
    }
  }

  public class SnapPointInstance : SnapInstance
  {
    public SnapPointInstance(Point3D snapPoint, SnapCategory category) : base(snapPoint, category)
    {
    }

    public override void Render(OblaLio.IGraphics render, RenderMode renderMode)
    {
      SnapAnnotation.RenderSprite(render, @"OblaLio.Resources.SnapDotEndpoint.bmp", SnapPoint);
    }

    public override SnapInstance Clone()
    {
      return new SnapPointInstance(SnapPoint, Category);
    }

    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapPointInstance(context.TransformToContext * SnapPoint, Category);
    }

    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapPointInstance(context.TransformToWindow * SnapPoint, Category);
    }

    public override string Name
    {
      get { return Resources.SnapToCurveCenter; }
    }

    /// <summary>
    /// Reports Concentric rather than CardinalPoint, since this marker's name marks it as a curve's
    /// centre.
    /// </summary>
    public override DCMSnapConstraint DcmConstraint
    {
      get { return DCMSnapConstraint.Concentric; }
    }
  }
}
