using System.Linq;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Implicit note built over OriginalNote. NoteLocalData is a copy that already includes updates
  /// from the original, so edits to it change only this note.
  /// </summary>
  public interface IImplicitNoteBase : IImplicitAnnotation, INote {
    #region Properties

    /// <summary>
    /// Original note
    /// </summary>
    new INote OriginalNote { get; }

    /// <summary>
    /// Gets the note local data for this note. This is a copy of the local data that has been updated to include any updates
    /// from the original note, and this object can be further modified if the a command wishes to change just this note.
    /// </summary>
    INoteLocalData NoteLocalData { get; }
    #endregion
  }
}
