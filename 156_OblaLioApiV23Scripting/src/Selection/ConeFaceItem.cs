/*
 * Face item for a conical face that keeps the cone geometry it was built with and reads origin,
 * axis, half angle and radius straight from that cone.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using OblaLio.Api.V23.Geometry;

  public class ConeFaceItem : FaceItem, IConeFaceItem
  {
    internal ConeFaceItem(IDesignFace face, Cone cone) : base(face)
    {
      Cone = cone;
    }

    public Cone Cone { get; }

    public Point Origin
    {
      get { return Cone.Frame.Origin; }
    }

    public Line Axis
    {
      get { return Cone.Axis; }
    }

    public double HalfAngle
    {
      get { return Cone.HalfAngle; }
    }

    public double Radius
    {
      get { return Cone.Radius; }
    }
  }
}
