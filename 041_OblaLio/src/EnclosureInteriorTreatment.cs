namespace OblaLio
{
  /// <summary>
  /// Enclosure Interior Treatments allow an enclosure body to represent either a null space, or a filled space.
  /// </summary>
  public enum EnclosureInteriorTreatment
  {
    /// <summary>
    /// In this treatment, the entire exterior of the enclosure body is used to generate the enclosure cushion, but the interior of the enclosure body is treated as null space.
    /// </summary>
    BodiesSubtracted = 0,
    /// <summary>
    /// In this treatment, the entire enclosure body is treated as a volume, not just the exterior. The interior'of the enclosure body is therefore used to detect collisions with external bodies, and to generate the enclosure cushion.
    /// </summary>
    Filled = 1,
    /// <summary>
    /// The same treatment as <see cref="Filled"/>.
    /// </summary>
    Fill = Filled
  }
}
