namespace OblaLio.Api.V9
{
  /// <summary>
  /// Display state of formed features in a flat pattern.
  /// </summary>
  public enum FlatPatternFormState
  {
    Form,
    Outline,
    None
  }
}
