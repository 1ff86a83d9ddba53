namespace OblaLio
{
  /// <summary>
  /// Identifies and shape of head of bolt. For MELMEDEX Simulation.
  /// </summary>
  public enum BoltHeadShape
  {
    /// <summary>
    /// No Head shape. Head will be ignored by Simulation.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// Six-sided head on bolt to be turned with a wrench
    /// </summary>
    Hex = 1,

    /// <summary>
    /// Six-sided head on bolt to be turned with a wrench,
    /// twice as thick as the Hex &amp; washer shape to provide a larger bearing surface
    /// </summary>
    HexWasher = 2,

    /// <summary>
    /// Foursided head on bolt
    /// </summary>
    Square = 3,

    /// <summary>
    /// Round steel head on bolt
    /// </summary>
    Round = 4
  }
}
