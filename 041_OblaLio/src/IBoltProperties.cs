using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBoltProperties"/> is the core evaluation concept for the material used to create BoltProperties in Simulation.
  /// </summary>
  public interface IBoltProperties : IEvaluation
  {
    /// <summary>
    /// Returns an <see cref="IMoniker{IBoltProperties}"/> to the bolt properties.
    /// </summary>
    new IMoniker<IBoltProperties> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBoltPropertiesEval.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{IBoltProperties}"/> that has IBolPropertiesode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{IBoltProperties}"/> that has IBoltPropertieseMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{IBoltProperties}"/> that has the same BoltPropertiesMode as the source context.</returns>
    IMoniker<IBoltProperties> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>
    /// The definition behind these bolt properties. The head shape here is a plain BoltHeadShape,
    /// while the definition holds it as an ExtensibleEnum, so values added later may need mapping.
    /// Undefined (0) means the simulation ignores the head. Grade and Size are free strings, not
    /// checked against any list.
    /// </summary>
    IBoltPropertiesDef Definition { get; }

    /// <summary>
    /// Bolt Head Shape.
    /// </summary>
    /// <returns>Bolt Head Shape.</returns>
    BoltHeadShape HeadShape { get; }

    /// <summary>
    /// Bolt Diameter.
    /// </summary>
    /// <returns>Bolt Diameter.</returns>
    double Diameter { get; }

    /// <summary>
    /// Bolt Head Diameter.
    /// </summary>
    /// <returns>Bolt Head Diameter.</returns>
    double HeadDiameter { get; }

    /// <summary>
    /// Height of the Bolt Head.
    /// </summary>
    /// <returns>Head Height.</returns>
    double HeadHeight { get; }

    /// <summary>
    /// Bolt Grade.
    /// </summary>
    /// <returns>Bolt Grade.</returns>
    string Grade { get; }

    /// <summary>
    /// Bolt Thread Size.
    /// </summary>
    /// <returns>Bolt Thread size.</returns>
    string Size { get; }

    /// <summary>
    /// Returns the Bolt Properties.
    /// </summary>
    /// <returns>Bolt Properties.</returns>
    BoltPropertyPack GetProperties();
  }
}
