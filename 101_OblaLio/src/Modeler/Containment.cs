namespace OblaLio.Modeler
{
  /// <summary>
  /// Inside includes the boundary, but Outside does not; Boundary covers outside-or-touching.
  /// </summary>
  public enum Containment
  {
    /// <summary>The entire space is inside or on the boundary of the solid</summary>
    Inside = 0,

    /// <summary>The entire space is outside the solid</summary>
    Outside = 1,

    /// <summary>The entire space is outside the solid, or touching its boundary</summary>
    Boundary = 2,

    /// <summary>The containment of the space could not be determined</summary>
    Error = 3,
  }
}
