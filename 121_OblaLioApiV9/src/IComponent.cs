using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a component.
  /// </summary>
  public interface IComponent : IInstance, ITransformable
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the component has been disassociated from its original. If this component is associated with its original, the component returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IComponent> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the component has been disassociated from its original. If this component is associated with its original, the component returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Component Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the component has been disassociated from its original. If this component is associated with its original, the component returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IComponent Original { get; }

    /// <inheritdoc/>
    new IComponent GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IComponent GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IComponent GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Part that contains this component.
    /// </summary>
    IPart Parent { get; }

    /// <summary>
    /// Part that this component instantiates.
    /// </summary>
    IPart Content { get; }
  }
}
