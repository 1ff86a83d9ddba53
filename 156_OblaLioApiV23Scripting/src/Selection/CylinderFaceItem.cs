/*
 * Face item for a cylindrical face that holds its cylinder geometry, from which origin, axis and
 * radius are read directly.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using OblaLio.Api.V23.Geometry;

  public class CylinderFaceItem : FaceItem, ICylinderFaceItem
  {
    internal CylinderFaceItem(IDesignFace face, Cylinder cylinder) : base(face)
    {
      Cylinder = cylinder;
    }

    public Cylinder Cylinder { get; }

    public Point Origin
    {
      get { return Cylinder.Frame.Origin; }
    }

    public Line Axis
    {
      get { return Cylinder.Axis; }
    }

    public double Radius
    {
      get { return Cylinder.Radius; }
    }
  }
}
