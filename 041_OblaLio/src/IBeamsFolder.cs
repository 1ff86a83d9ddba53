using System;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamsFolder"/> is the core evaluation concept for a Beams folder in Simulation.
  /// </summary>
  public interface IBeamsFolder : IEvaluation, IHasMoniker<IBeamsFolder>
  {
    #region Beams folder properties

    /// <summary>
    /// Returns an <see cref="IMoniker{IBeamsFolder}"/> to the Beams folder.
    /// </summary>
    new IMoniker<IBeamsFolder> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBeamsFolder.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{IBeamsFolder}"/> that has IBeamsFolderMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{IBeamsFolder}"/> that has IBeamsFolderMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{IBeamsFolder}"/> that has the same IBeamsFolderMode as the source context.</returns>
    IMoniker<IBeamsFolder> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Returns the parent IPart (IBeamsDef).
    /// </summary>
    new IPart Parent { get; }

    /// <summary>
    /// Retrieves all IBeams under this IBeamsFolder.
    /// </summary>
    /// <returns>All IBeams under this IBeamsFolder.</returns>
    ICollection<IEvaluation> GetBeams();
    #endregion
  }
}
