namespace OblaLio
{
  /// <summary>
  /// Where a dimension's text shoulder lies relative to the point the leader ends at.
  /// </summary>
  public enum DimensionShoulderPosition
  {
    Left,
    Right,
    Center,
    Meet,
    Negative,
    Positive,
  }
}
