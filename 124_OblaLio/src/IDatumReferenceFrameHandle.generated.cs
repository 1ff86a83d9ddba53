namespace OblaLio
{
  /// <summary>
  /// Base of frame handles. Parent links back to the owning frame evaluation. CreateOccurrence
  /// returns the untyped IOccurrence, so callers must cast the result to the specific occurrence
  /// type.
  /// </summary>
  public interface IDatumReferenceFrameHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    #region Methods
    /// <summary>Creates a new occurrence for this IDatumReferenceFrame</summary>
    /// <param name="instance">The instance used as the parent for the new occurrence</param>
    /// <returns>A new IDatumReferenceFrame</returns>
    IOccurrence CreateOccurrence(IInstance instance);
    #endregion
    #region Properties
    /// <summary>Gets/Sets the parent IDatumReferenceFrame of the current IDatumReferenceFrameHandle</summary>
    /// <value>The parent IDatumReferenceFrame of the current IDatumReferenceFrameHandle</value>
    IDatumReferenceFrameEval Parent { get; set; }
    #endregion
  }
}
