namespace OblaLio.Modeler
{
  /// <summary>
  /// Public body type that has edges and vertices.
  /// </summary>
  public interface IBodyWithEdges : IBodyWithVertices, IBodyWithEdgesInternal
  {
  }
}
