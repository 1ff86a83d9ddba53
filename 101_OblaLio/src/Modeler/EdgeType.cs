namespace OblaLio.Modeler
{
  /// <summary>
  /// Explicit values 0 to 3; Wireframe is zero and the default.
  /// </summary>
  public enum EdgeType
  {
    Wireframe = 0,

    Laminar = 1,

    Manifold = 2,

    General = 3,
  }
}
