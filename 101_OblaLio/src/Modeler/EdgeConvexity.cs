namespace OblaLio.Modeler
{
  /// <summary>
  /// Concave is zero and the default; Any and All follow Undefined.
  /// </summary>
  public enum EdgeConvexity
  {
    Concave = 0,

    Convex = 1,

    Smooth = 2,

    Undefined = 3,
    SMOOTH = Smooth,
    CONCAVE = Concave,
    /// <summary>Edges of any convexity: value 3, which the modeler reads as G0</summary>
    Mixed = Undefined,
    Any = Undefined + 1,
    All,
    Straight,
  }
}
