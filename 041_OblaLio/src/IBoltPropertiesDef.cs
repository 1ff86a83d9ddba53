namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBoltPropertiesDef"/> is the core evaluation concept for the material used to create BoltProperties in Simulation.
  /// </summary>
  public interface IBoltPropertiesDef : IDefinition
  {
    /// <summary>
    /// Gets the bolt properties evaluation
    /// </summary>
    /// <param name="context">IEvalContext - please refer ISCDM documentation for details about IEvalContext</param>
    /// <returns>The Bolt properties evaluation</returns>
    IBoltProperties GetEvaluation(IEvalContext context);

    /// <summary>
    /// Bolt Head Shape Definition.
    /// </summary>
    ExtensibleEnum<BoltHeadShape> HeadShape { get; }

    /// <summary>
    /// Bolt Diameter Definition.
    /// </summary>
    double Diameter { get; }

    /// <summary>
    /// Bolt Head Diameter Definition.
    /// </summary>
    double HeadDiameter { get; }

    /// <summary>
    /// Height of the Bolt Head Definition.
    /// </summary>
    double HeadHeight { get; }

    /// <summary>
    /// Bolt Grade Definition.
    /// </summary>
    string Grade { get; }

    /// <summary>
    /// Bolt Thread Size Definition.
    /// </summary>
    string Size { get; }
  }
}
