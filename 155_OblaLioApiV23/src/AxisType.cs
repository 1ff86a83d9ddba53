namespace OblaLio.Api.V23
{
  /// <summary>
  /// Identifies one of the three axes of a coordinate system.
  /// </summary>
  public enum AxisType
  {
    AxisX,
    AxisY,
    AxisZ
  }
}
