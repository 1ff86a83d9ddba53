using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Datum plane in a part; it can also hold annotations on its plane.
  /// </summary>
  public interface IDatumPlane : IHasSurfaceShape<Plane>, IHasShape, ITransformable, IHasVisibility, IAnnotationParent
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum plane has been disassociated from its original. If this plane is associated with its original, the datum plane returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDatumPlane> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum plane has been disassociated from its original. If this plane is associated with its original, the datum plane returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DatumPlane Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum plane has been disassociated from its original. If this plane is associated with its original, the datum plane returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDatumPlane Original { get; }

    /// <inheritdoc/>
    new IDatumPlane GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDatumPlane GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDatumPlane GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the datum plane has been disassociated from its original.  If this datum plane is associated with its original, the design body returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    IPart Parent { get; }
  }
}
