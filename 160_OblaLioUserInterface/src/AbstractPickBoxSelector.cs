using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Base class which helps to maintain a provider.
  /// </summary>
  public abstract class AbstractPickBoxSelector : IPickBoxSelector
  {
    /// <summary>
    /// Selects the specified entities.
    /// </summary>
    /// <param name="pickBoxInfo">The pick box info.</param>
    /// <returns></returns>
    public abstract ICollection<IEvaluation> Select2D(
      PickBoxInfo pickBoxInfo);

    /// <summary>
    /// Selects the specified entities.
    /// </summary>
    /// <param name="pickBoxInfo">The pick box info.</param>
    /// <returns></returns>
    public abstract ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo);

    /// <summary>
    /// Determines whether [is allowed] [the specified subject].
    /// </summary>
    /// <param name="subject">The subject.</param>
    /// <param name="allowedFilter">The allowed filter.</param>
    /// <returns>
    /// <c>true</c> if [is allowed] [the specified subject]; otherwise, <c>false</c>.
    /// </returns>
    protected static bool IsAllowed(
      PickBoxFilter subject,
      PickBoxFilter allowedFilter)
    {
      // All bits of allowedFilter must be set in subject; extra bits in subject do not matter. An
      // empty allowedFilter always passes.
      return (subject & allowedFilter) == allowedFilter;
    }
  }
}
