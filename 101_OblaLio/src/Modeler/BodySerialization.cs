namespace OblaLio.Modeler
{
  /// <summary>
  /// The first four run 0 to 3 in declaration order and Failure is the default; WriteFailure and
  /// ReadFailure are the failures of Save and Load under the names callers use.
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
