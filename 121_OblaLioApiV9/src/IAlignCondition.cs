using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a align condition.
  /// </summary>
  public interface IAlignCondition : IGeometricCondition
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the align condition has been disassociated from its original. If this condition is associated with its original, the align condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IAlignCondition> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the align condition has been disassociated from its original. If this condition is associated with its original, the align condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new AlignCondition Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the align condition has been disassociated from its original. If this condition is associated with its original, the align condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IAlignCondition Original { get; }

    /// <inheritdoc/>
    new IAlignCondition GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IAlignCondition GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IAlignCondition GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Offset applied by the align condition, settable on the condition.
    /// </summary>
    double Offset { get; set; }
  }
}
