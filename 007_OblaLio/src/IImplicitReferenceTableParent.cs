using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Supplies implicit tables whose positions are calculated from the original table. Outside
  /// regeneration, the caller must record the parent's update state, including the
  /// ReferenceTablePosition flag, or the parent is not updated. TryGetImplicitReferenceTable
  /// returns false when no suitable table exists.
  /// </summary>
  public interface IImplicitReferenceTableParent : IEvaluation {

    #region Methods

    /// <summary>
    /// Gets an implicit table which wraps the original based on positions calculated. If this was called as part of regeneration it will cause the parent evaluation to be updated.
    /// If this is called outside of regen then it is the callers responsibility to add the parent to the update state including MonikerReplacementFlags.ReferenceTablePosition.
    /// </summary>
    /// <param name="originalTable">Original table that the IImplicitReferenceTable refs</param>
    /// <param name="refTable">Out: Found IImplicitReferenceTable</param>
    /// <returns> true if found an suitable implicit table</returns>
    bool TryGetImplicitReferenceTable(ITable originalTable, out IImplicitReferenceTable refTable);
    /// <summary>
    /// Sets the state of required for an updating the parent of the implicit table.
    /// </summary>
    void RecordImplicitTableParentUpdateState(IUpdateState state);

    #endregion
  }
}
