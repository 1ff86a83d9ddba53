namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamProfilesFolderOcc"/> is the core evaluation concept for occurrence of <see cref="IBeamOcc"/> profile folder in Simulation.
  /// </summary>
  public interface IBeamProfilesFolderOcc : IBeamProfilesFolder, IOccurrence<IBeamProfilesFolder>
  {
    #region Beams folder properties

    /// <summary>
    /// The master evaluation for this IBeamProfilesFolder
    /// </summary>
    new IBeamProfilesFolder Original
    {
      // Declared with new, so it hides the member of the same name from the occurrence base.
      get;
    }
    /// <summary>
    /// The master evaluation for this IBeamProfilesFolder
    /// </summary>
    new IBeamProfilesFolder Master { get; }
    #endregion
  }
}
