namespace OblaLio.Modeler
{
  /// <summary>
  /// Hard is zero and therefore the default of an unset field.
  /// </summary>
  public enum BlendPointType
  {
    Hard = 0,

    Soft = 1,

    HardAngular = Hard,

    SoftAngular = Soft,
  }
}
