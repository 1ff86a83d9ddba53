/*
 * Solid body built from the face, edge, vertex and internal body interfaces, with its own typed
 * key.
 */
namespace OblaLio.Modeler
{
  using OblaLio.Geometry;

  public interface ISolidBody : IBodyWithFaces, IBodyWithEdges, IBodyWithVertices, IBoundedSpatial, IDebugToString, IBodyInternal, ISolidBodyInternal
  {
    Key<ISolidBody> Key { get; }
  }
}
