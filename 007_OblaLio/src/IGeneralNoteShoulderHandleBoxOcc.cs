using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Occurrence of a shoulder handle box inside an instance. Master and Original are narrowed with
  /// "new" to the handle box type.
  /// </summary>
  public interface IGeneralNoteShoulderHandleBoxOcc : IOccurrence<IGeneralNoteShoulderHandleBox>, IGeneralNoteShoulderHandleBox {
    /// <summary>
    /// Occurence in the instance master.
    /// </summary>
    new IGeneralNoteShoulderHandleBox Master { get; }

    /// <summary>
    /// Evaluation of definition that this occurs.
    /// </summary>
    new IGeneralNoteShoulderHandleBox Original { get; }
  }
}
