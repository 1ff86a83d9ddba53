namespace OblaLio.Modeler
{
  /// <summary>
  /// Undefined is the last value; Concave is zero and the default.
  /// </summary>
  public enum EdgeConvexity
  {
    Concave = 0,

    Convex = 1,

    Smooth = 2,

    Undefined = 3,
  }
}
