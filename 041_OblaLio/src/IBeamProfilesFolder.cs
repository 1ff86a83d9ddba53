using System;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamProfilesFolder"/> is the core evaluation concept for a Profiles folder in Simulation.
  /// </summary>
  public interface IBeamProfilesFolder : IEvaluation, IHasMoniker<IBeamProfilesFolder>
  {
    #region Profiles folder properties

    /// <summary>
    /// Returns an <see cref="IMoniker{IBeamProfilesFolder}"/> to the Profiles folder.
    /// </summary>
    new IMoniker<IBeamProfilesFolder> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBeamProfilesFolder.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{IBeamProfilesFolder}"/> that has IBeamProfilesFolderMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{IBeamProfilesFolder}"/> that has IBeamProfilesFolderMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{IBeamProfilesFolder}"/> that has the same IBeamProfilesFolderMode as the source context.</returns>
    IMoniker<IBeamProfilesFolder> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Returns the parent IPart (IBeamProfilesDef).
    /// </summary>
    new IPart Parent { get; }

    /// <summary>
    /// Retrieves all IBeamProfiles under this IBeamProfilesFolder.
    /// </summary>
    /// <returns>All IBeamProfiles under this IBeamProfilesFolder.</returns>
    ICollection<IEvaluation> GetBeamProfiles();
    #endregion
  }
}
