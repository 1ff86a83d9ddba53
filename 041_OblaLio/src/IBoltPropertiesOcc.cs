namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBoltPropertiesOcc"/> is the occurrence of an <see cref="IBoltProperties"/> that shows the material used to create Bolt properties in MELMEDEX Simulation.
  /// </summary>
  public interface IBoltPropertiesOcc : IBoltProperties, IOccurrence<IBoltProperties>
  {
    /// <summary>
    /// The master evaluation for this Bolt
    /// </summary>
    IBoltProperties Original
    {
      // Declared without new, beside any inherited member of the same name.
      get;
    }

    /// <summary>
    /// The master evaluation for this Bolt
    /// </summary>
    IBoltProperties Master { get; }
  }
}
