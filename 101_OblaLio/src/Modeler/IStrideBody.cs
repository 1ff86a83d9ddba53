namespace OblaLio.Modeler
{
  /// <summary>
  /// Solid body held by the Stride modeler (a lightweight body).
  /// </summary>
  public interface IStrideBody : ISolidBody, IStrideBodyInternal
  {
  }
}
