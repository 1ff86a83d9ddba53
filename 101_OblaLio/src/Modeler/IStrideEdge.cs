namespace OblaLio.Modeler
{
  /// <summary>
  /// Edge of a body held by the Stride modeler (a lightweight body).
  /// </summary>
  public interface IStrideEdge : IEdge
  {
  }
}
