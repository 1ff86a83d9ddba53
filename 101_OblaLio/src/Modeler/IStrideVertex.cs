namespace OblaLio.Modeler
{
  /// <summary>
  /// Vertex of a body held by the Stride modeler (a lightweight body).
  /// </summary>
  public interface IStrideVertex : IVertex
  {
  }
}
