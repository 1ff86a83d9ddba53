using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a anchor condition.
  /// </summary>
  public interface IAnchorCondition : IMatingCondition
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the anchor condition has been disassociated from its original. If this condition is associated with its original, the anchor condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IAnchorCondition> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the anchor condition has been disassociated from its original. If this condition is associated with its original, the anchor condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new AnchorCondition Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the anchor condition has been disassociated from its original. If this condition is associated with its original, the anchor condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IAnchorCondition Original { get; }

    /// <inheritdoc/>
    new IAnchorCondition GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IAnchorCondition GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IAnchorCondition GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Component held in place by this anchor.
    /// </summary>
    IComponent Component { get; }
  }
}
