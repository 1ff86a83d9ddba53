using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Design axis with a line shape; adds only typed occurrence members.
  /// </summary>
  public interface IDesignAxis : IHasCurveShape<Line>, IHasShape
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design axis has been disassociated from its original. If this axis is associated with its original, the design axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDesignAxis> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design axis has been disassociated from its original. If this axis is associated with its original, the design axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DesignAxis Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the design axis has been disassociated from its original. If this axis is associated with its original, the design axis returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDesignAxis Original { get; }

    /// <inheritdoc/>
    new IDesignAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDesignAxis GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDesignAxis GetOccurrence(IDocObject companionOcc);
  }
}
