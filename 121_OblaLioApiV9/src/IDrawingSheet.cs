using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Drawing sheet holding views, images and annotations, with its own size and units.
  /// </summary>
  public interface IDrawingSheet : IHasTrimmedSurface<Plane>, IHasSurfaceShape<Plane>, IImageParent, IHasUnits, IAnnotationParent
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing sheet has the underlying representation disassociated From its original. If this drawing sheet is associated with its original, the drawing sheet returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IDrawingSheet> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing sheet has the underlying representation disassociated From its original. If this drawing sheet is associated with its original, the drawing sheet returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new DrawingSheet Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing sheet has the underlying representation disassociated From its original. If this drawing sheet is associated with its original, the drawing sheet returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDrawingSheet Original { get; }

    /// <inheritdoc/>
    new IDrawingSheet GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IDrawingSheet GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IDrawingSheet GetOccurrence(IDocObject companionOcc);

    /// <summary>
    /// Gets the views.
    /// </summary>
    /// <value>The views.</value>
    ICollection<IDrawingView> Views { get; }

    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    double Width { get; set; }

    /// <summary>
    /// Gets or sets the height.
    /// </summary>
    /// <value>The height.</value>
    double Height { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [overrides document units].
    /// </summary>
    /// <value>
    /// <c>true</c> if [overrides document units]; otherwise, <c>false</c>.
    /// </value>
    /// <seealso cref="HasUnits.OverridesDocumentUnits"/>
    bool OverridesDocumentUnits { get; set; }
  }
}
