using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a gear condition.
  /// </summary>
  public interface IGearCondition : IGeometricCondition, IMatingCondition
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the gear condition has been disassociated from its original. If this condition is associated with its original, the gear condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IGearCondition> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the gear condition has been disassociated from its original. If this condition is associated with its original, the gear condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new GearCondition Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the gear condition has been disassociated from its original. If this condition is associated with its original, the gear condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IGearCondition Original { get; }

    /// <inheritdoc/>
    new IGearCondition GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IGearCondition GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IGearCondition GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// When true, the gear condition behaves as a belt.
    /// </summary>
    bool IsBelt { get; set; }
  }
}
