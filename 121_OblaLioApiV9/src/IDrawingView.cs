using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Represents a drawing view.
  /// </summary>
  public interface IDrawingView : IInstance
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing view has the underlying representation disassociated From its original. If this drawing view is associated with its original, the drawing view returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDrawingView> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing view nas been disassociated from its original. If this drawing view is associated with its original, the drawing view returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DrawingView Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing view has the underlying representation disassociated From its original. If this drawing view is associated with its original, the drawing view returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDrawingView Original { get; }

    /// <inheritdoc/>
    new IDrawingView GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDrawingView GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDrawingView GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Sheet on which this view is placed.
    /// </summary>
    IDrawingSheet Parent { get; }

    /// <summary>
    /// Gets the content.
    /// </summary>
    /// <value>The content.</value>
    IPart Content { get; }
  }
}
