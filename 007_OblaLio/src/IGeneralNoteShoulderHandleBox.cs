using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle box for a general note shoulder, tied to a dimension presentation and one of its notes.
  /// GetLocation and GetOppositeLocation take an expansion distance that grows the box around the
  /// shoulder. PositionSide tells which side of the shoulder the box sits on.
  /// </summary>
  public interface IGeneralNoteShoulderHandleBox : IEvaluation {
    /// <summary>
    /// The parent of this handle box.
    /// </summary>
    IAnnotation Parent { get; set; }

    /// <summary>
    /// Creates the occurence of the IGeneralNoteShoulderHandleBox
    /// </summary>
    /// <param name="instance">Instance that will own this occurence.</param>
    /// <returns>The created occurence.</returns>
    IOccurrence CreateOccurrence(IInstance instance);

    /// <summary>
    /// Gets the dimension presentation of this handle box.
    /// </summary>
    IDimensionPresentation DimensionPresentation { get; }

    /// <summary>
    /// Gets the location of this handle box.
    /// </summary>
    Point3D GetLocation(double expansion);

    /// <summary>
    /// Gets the opposite location of this handle box.
    /// </summary>
    Point3D GetOppositeLocation(double expansion);

    /// <summary>
    /// Gets the side of the shoulder.
    /// </summary>
    DimensionShoulderPosition PositionSide { get; }

    /// <summary>
    /// Gets the note of this handle box.
    /// </summary>
    INote Note { get; }
  }
}
