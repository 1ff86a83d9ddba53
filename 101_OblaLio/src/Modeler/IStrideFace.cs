namespace OblaLio.Modeler
{
  /// <summary>
  /// Face of a body held by the Stride modeler (a lightweight body).
  /// </summary>
  public interface IStrideFace : IFace
  {
  }
}
