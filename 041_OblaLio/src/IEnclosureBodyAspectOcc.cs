namespace OblaLio
{
  /// <summary>
  /// An enclosure body is the smallest shape that contains a set of bodies. It is a subclass of IEvaluationOcc.
  /// </summary>
  public interface IEnclosureBodyAspectOcc : IEnclosureBodyAspect, IOccurrence<IEnclosureBodyAspect>
  {
    /// <summary>
    /// The master evaluation for this EnclosureBodyAspect
    /// </summary>
    IEnclosureBodyAspect Original
    {
      // Declared without new, beside any inherited member of the same name.
      get;
    }

    /// <summary>
    /// The master evaluation for this EnclosureBodyAspect
    /// </summary>
    IEnclosureBodyAspect Master { get; }
  }
}
