namespace OblaLio
{
  /// <summary>
  /// How an arc-length dimension is drawn; Default (Automatic) picks linear or radial from the arc's span.
  /// </summary>
  public enum ArcLengthDimensionDisplayType
  {
    Default,
    Linear,
    Radial,
    Automatic = Default,
  }
}
