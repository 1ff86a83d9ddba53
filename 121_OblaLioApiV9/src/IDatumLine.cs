using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Datum line in a part; it can be moved and hidden.
  /// </summary>
  public interface IDatumLine : IHasCurveShape<Line>, IHasShape, ITransformable, IHasVisibility
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum line has been disassociated from its original. If this line is associated with its original, the datum line returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDatumLine> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum line has been disassociated from its original. If this line is associated with its original, the datum line returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DatumLine Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum line has been disassociated from its original. If this line is associated with its original, the datum line returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDatumLine Original { get; }

    /// <inheritdoc/>
    new IDatumLine GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDatumLine GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDatumLine GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum line has been disassociated from its original.  If this datum line is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    IPart Parent { get; }
  }
}
