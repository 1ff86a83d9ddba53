namespace OblaLio.Modeler
{
  /// <summary>
  /// CapWithSurface is zero and is the default heal action.
  /// </summary>
  public enum HealAction
  {
    CapWithSurface = 0,

    HealShrinkOrGrow = 1,

    Heal = HealShrinkOrGrow,
    Cap = CapWithSurface,
    Default = 2,
    None = 3,
    Extend = 4,
    Fix = 5,
    Delete = 6,
    Grow = 7,
    /// <summary>The surrounding faces grow to close the gap (as Grow).</summary>
    Continue = Grow,
    /// <summary>The gap is capped across (as Cap).</summary>
    Discard = Cap
  }
}
