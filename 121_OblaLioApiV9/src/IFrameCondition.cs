using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a frame condition.
  /// </summary>
  public interface IFrameCondition : IMatingCondition
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the frame condition has been disassociated from its original. If this condition is associated with its original, the frame condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IFrameCondition> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the frame condition has been disassociated from its original. If this condition is associated with its original, the frame condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new FrameCondition Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the frame condition has been disassociated from its original. If this condition is associated with its original, the frame condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IFrameCondition Original { get; }

    /// <inheritdoc/>
    new IFrameCondition GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IFrameCondition GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IFrameCondition GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// SystemA and SystemB are the two coordinate systems the frame condition relates.
    /// </summary>
    ICoordinateSystem SystemA { get; }

    ICoordinateSystem SystemB { get; }
  }
}
