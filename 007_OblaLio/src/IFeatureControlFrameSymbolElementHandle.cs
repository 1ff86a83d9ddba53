using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle on one element of a feature control frame symbol. Origin, Width and Height give the
  /// element's box for hit testing and tooltips. The generic search is limited to reference types
  /// implementing this interface, so the out value can be null when the method returns false.
  /// </summary>
  public interface IFeatureControlFrameSymbolElementHandle : IValidEvaluation {
    /// <summary>
    /// The parent of this handle.
    /// </summary>
    IFeatureControlFrameSymbol Parent { get; set; }

    /// <summary>
    /// Creates the occurence of the IFeatureControlFrameSymbolElementHandle
    /// </summary>
    /// <param name="instance">Instance that will own this occurence.</param>
    /// <returns>The created occurence.</returns>
    IOccurrence CreateOccurrence(IInstance instance);

    /// <summary>
    /// Gets the origin of this element.
    /// </summary>
    Point3D Origin { get; }

    /// <summary>
    /// Gets the width of this element.
    /// </summary>
    double Width { get; }

    /// <summary>
    /// Gets the height of this element.
    /// </summary>
    double Height { get; }

    /// <summary>
    /// Tries to find a valid element handle of the given type.
    /// </summary>
    bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle) where T : class, IFeatureControlFrameSymbolElementHandle;

    /// <summary>
    /// Gets the tooltip.
    /// </summary>
    string Tooltip { get; }

    /// <summary>
    /// Gets the tooltip title.
    /// </summary>
    string TooltipTitle { get; }
  }
}
