using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Common base for hole table handles. Parent is the owning hole table, and CreateOccurrence
  /// makes the handle's occurrence in an instance.
  /// </summary>
  public interface IHoleTableHandle : IValidEvaluation {

    /// <summary>
    /// The unit handle that called this handle.
    /// </summary>
    IHoleTable Parent { get; set; }
    #region InstanceGeometry 
    /// <summary>
    /// Creates the occurence of the IHoleTableHandle that is part of the internals of the IHoleTable
    /// </summary>
    /// <param name="instance">Instance that will own this occurence.</param>
    /// <returns>The created occurence.</returns>
    IOccurrence CreateOccurrence(IInstance instance);
    #endregion
  }
}
