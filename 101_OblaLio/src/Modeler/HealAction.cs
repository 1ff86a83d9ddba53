namespace OblaLio.Modeler
{
  /// <summary>
  /// CapWithSurface is zero and is the default heal action.
  /// </summary>
  public enum HealAction
  {
    CapWithSurface = 0,

    HealShrinkOrGrow = 1,

    Heal = HealShrinkOrGrow
  }
}
