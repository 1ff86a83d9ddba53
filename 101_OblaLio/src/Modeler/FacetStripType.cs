namespace OblaLio.Modeler
{
  /// <summary>
  /// RightHanded is zero and therefore the default winding.
  /// </summary>
  public enum FacetStripType
  {
    RightHanded = 0,

    LeftHanded = 1,

    Front = 2,
  }
}
