namespace OblaLio
{
  /// <summary>
  /// How a dimension's value is written: the kind of value it measures.
  /// </summary>
  public enum DimensionStringFormat
  {
    Linear,
    Angular,
    ArcLength,
    Diameter,
    Radial,
  }
}
