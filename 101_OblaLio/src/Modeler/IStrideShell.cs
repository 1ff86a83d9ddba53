namespace OblaLio.Modeler
{
  /// <summary>
  /// Shell of a body held by the Stride modeler (a lightweight body).
  /// </summary>
  public interface IStrideShell : IShell
  {
  }
}
