namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamsFolderOcc"/> is the core evaluation concept for occurrence of <see cref="IBeamOcc"/> folder in Simulation.
  /// </summary>
  public interface IBeamsFolderOcc : IBeamsFolder, IOccurrence<IBeamsFolder>
  {
    #region Beams folder properties

    /// <summary>
    /// The master evaluation for this IBeamsFolder
    /// </summary>
    new IBeamsFolder Original
    {
      // Declared with new, hiding the member inherited from the occurrence base.
      get;
    }
    /// <summary>
    /// The master evaluation for this IBeamsFolder
    /// </summary>
    new IBeamsFolder Master { get; }
    #endregion
  }
}
