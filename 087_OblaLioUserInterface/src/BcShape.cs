/*
 * Holds a named shape and lazily creates two meshes for it, one from the resource stored under the
 * name and a "Hot" one from the resource stored under the name plus "Hot". Each getter rebuilds
 * its mesh whenever the cached one is missing or disposed.
 */
using DxWrapper;

namespace OblaLio.UserInterface
{
  using Mesh = DxWrapper.Mesh;

  public class BcShape
  {
    /// <summary>
    /// Name of the shape within the software for bodies.
    /// </summary>
    public readonly string Name;

    internal Mesh shape;
    public Mesh Shape
    {
      get
      {
        if (shape == null || shape.IsDisposed)
          shape = UpdateMesh(Name);

        return shape;
      }
    }

    internal Mesh shapeHot;
    public Mesh ShapeHot
    {
      get
      {
        if (shapeHot == null || shapeHot.IsDisposed)
          shapeHot = UpdateMesh(Name + "Hot");

        return shapeHot;
      }
    }

    internal BcShape(string name)
    {
      Name = name;
    }

    private static Mesh UpdateMesh(string name)
    {
      byte[] data = GraphicsSceneContext.specialResultsProxy.GetResource(name);
      return Gx.Device.CreateMesh(data);
    }
  }
}
