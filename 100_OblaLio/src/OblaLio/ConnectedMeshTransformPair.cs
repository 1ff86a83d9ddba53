using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A mesh and the transform that places it in the model, as the facet overlap test takes them.
  /// </summary>
  public class ConnectedMeshTransformPair
  {
    public readonly ConnectedMesh Mesh;
    public readonly Matrix Transform;

    public ConnectedMeshTransformPair(ConnectedMesh mesh, Matrix transform)
    {
      this.Mesh = mesh;
      this.Transform = transform;
    }
  }
}
