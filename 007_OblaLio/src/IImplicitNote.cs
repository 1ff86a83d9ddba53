using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// An implicit note which can collect multiple notes into one note, such as PMI datum feature
  /// Please do not store references to an implicit note which are used to build an implicit note
  /// </summary>
  public interface IImplicitNote : IImplicitNoteBase, INote {
    /// <summary>
    /// Gets/Sets the parent dimension of this note.
    /// </summary>
    new IDimensionPresentation Parent { get; set; }

    #region InstanceGeometry

    /// <summary>
    /// Creates the occurrence of IImplicitNote
    /// </summary>
    new IOccurrence CreateOccurrence(IInstance instance);

    #endregion

    /// <summary>
    /// Updates the OriginalNote with the content of this implicit note.
    /// </summary>
    void UpdateOriginal();
  }
}
