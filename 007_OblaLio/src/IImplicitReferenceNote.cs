using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// A note parented to an implicit dimension
  /// </summary>
  public interface IImplicitReferenceNote : IImplicitNoteBase {
    /// <summary>
    /// Gets/Sets the parent note parent.
    /// </summary>
    new IInplicitReferenceNoteParent Parent { get; set; }

    #region InstanceGeometry

    /// <summary>
    /// Creates the occurrence of IImplicitReferenceNote
    /// </summary>
    new IOccurrence CreateOccurrence(IInstance instance);

    #endregion
  }
}
