namespace OblaLio.Modeler
{
  /// <summary>
  /// The first four run 0 to 3 in declaration order and Failure is the default; WriteFailure,
  /// ReadFailure and Failed are Save, Load and Failure under the names callers use.
  /// </summary>
  public enum BodySerialization
  {
    Failure,

    Save,

    Load,

    FutureVersion,

    WriteFailure = Save,

    ReadFailure = Load,

    Failed = Failure,

    ModelerMismatch = FutureVersion + 1,

    BodyRestore,
  }
}
