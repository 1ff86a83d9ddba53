using System;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeamPropertiesEval"/> is the core evaluation concept for the material used to create BeamPropeties in Simulation.
  /// </summary>
  public interface IBeamPropertiesEval : IEvaluation
  {
    #region Beam properties

    /// <summary>
    /// Returns an <see cref="IMoniker{IBeamPropertiesEval}"/> to the beam properties.
    /// </summary>
    new IMoniker<IBeamPropertiesEval> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this IBeamPropertiesEval.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{IBeamPropertiesEval}"/> that has IBeamPropertiesEvalMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{IBeamPropertiesEval}"/> that has IBeamPropertiesEvalMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{IBeamPropertiesEval}"/> that has the same IBeamProfilesEvalMode as the source context.</returns>
    IMoniker<IBeamPropertiesEval> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The beam properties of this evaluation.
    /// </summary>
    BeamProperties BeamProperties { get; set; }

    /// <summary>
    /// The definition of these beam properties.
    /// </summary>
    IBeamPropertiesDef Definition { get; }
    #endregion
  }
}
