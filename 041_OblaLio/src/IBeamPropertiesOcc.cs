using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamPropertiesOcc"/> is the occurrence of an <see cref="IBeamPropertiesEval"/> that shows the material used to create Beam properties in MELMEDEX Simulation.
  /// </summary>
  public interface IBeamPropertiesOcc : IBeamPropertiesEval, IOccurrence<IBeamPropertiesEval>
  {
    #region Beam profiles properties

    /// <summary>
    /// The master evaluation for this beam
    /// </summary>
    IBeamPropertiesEval Original
    {
      // Declared without new, beside any inherited member of the same name.
      get;
    }

    /// <summary>
    /// The master evaluation for this beam
    /// </summary>
    IBeamPropertiesEval Master { get; }
    #endregion
  }
}
