namespace OblaLio.Modeler
{
  /// <summary>
  /// Public body type that has vertices.
  /// </summary>
  public interface IBodyWithVertices : IBody, IBodyWithVerticesInternal
  {
  }
}
