using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Supplies implicit notes whose positions are calculated from the original note. Outside
  /// regeneration, the caller must record the parent's update state, including the
  /// ReferenceNotePosition flag. TryGetImplicitReferenceNote returns false when no suitable note
  /// exists.
  /// </summary>
  public interface IInplicitReferenceNoteParent : IEvaluation {

    #region Methods

    /// <summary>
    /// Gets an implicit note which wraps the original based on positions calculated. If this was called as part of regeneration it will cause the parent evaluation to be updated.
    /// If this is called outside of regen then it is the callers responsibility to add the parent to the update state including MonikerReplacementFlags.ReferenceNotePosition.
    /// </summary>
    /// <param name="originalNote">Original note that the IImplicitReferenceNote refs</param>
    /// <param name="refNote">Out: Found IImplicitReferenceNote</param>
    /// <returns> true if found an suitable implicit note</returns>
    bool TryGetImplicitReferenceNote(INote originalNote, out IImplicitReferenceNote refNote);
    /// <summary>
    /// Sets the update state required for updating the parent of the implicit note.
    /// </summary>
    void RecordImplicitNoteParentUpdateState(IUpdateState state);
    #endregion
  }
}
