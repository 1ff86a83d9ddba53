using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a geometric condition.
  /// </summary>
  public interface IGeometricCondition : IMatingCondition
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the geometric condition has been disassociated from its original. If this condition is associated with its original, the geometric condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IGeometricCondition> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the geometric condition has been disassociated from its original. If this condition is associated with its original, the geometric condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new GeometricCondition Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the geometric condition has been disassociated from its original. If this condition is associated with its original, the geometric condition returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IGeometricCondition Original { get; }

    /// <inheritdoc/>
    new IGeometricCondition GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IGeometricCondition GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IGeometricCondition GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// GeometricA and GeometricB are the two shapes the condition acts on.
    /// </summary>
    IHasShape GeometricA { get; }

    IHasShape GeometricB { get; }

    /// <summary>
    /// Flips the direction of the condition.
    /// </summary>
    bool IsReversed { get; set; }

    /// <summary>
    /// Reports whether the condition is currently valid.
    /// </summary>
    bool IsValid { get; }
  }
}
