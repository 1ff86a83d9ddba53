namespace OblaLio.Modeler
{
  /// <summary>
  /// No explicit values, so these run 0 to 3 in declaration order and Failure is the default.
  /// </summary>
  public enum BodySerialization
  {
    Failure,

    Save,

    Load,

    FutureVersion,

    WriteFailure = Save,

    ReadFailure = Load,
  }
}
