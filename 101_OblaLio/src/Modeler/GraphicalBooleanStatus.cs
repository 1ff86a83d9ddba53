namespace OblaLio.Modeler
{
  /// <summary>
  /// CompletelyClipped is zero and is the default, not Unclipped.
  /// </summary>
  public enum GraphicalBooleanStatus
  {
    CompletelyClipped = 0,

    PartiallyClipped = 1,

    Unclipped = 2,

    ErrorEncountered = 3,
  }
}
