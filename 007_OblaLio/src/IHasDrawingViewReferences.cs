using System.Collections.Generic;
using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// The three lists are parallel per referenced view: monikers, resolved views and view
  /// transforms. Callers index them together, so all three must stay the same length and in the
  /// same order.
  /// </summary>
  public interface IHasDrawingViewReferences {
    /// <summary>
    /// Gets the monikers of the referenced views.
    /// </summary>
    IList<IMoniker<IAnnotationView>> ViewMonikers { get; }

    /// <summary>
    /// Gets the referenced views.
    /// </summary>
    IList<IAnnotationView> Views { get; }

    /// <summary>
    /// Gets the transforms of the referenced views.
    /// </summary>
    IList<Matrix> ViewTransforms { get; }
  }
}
