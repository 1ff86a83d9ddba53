using OblaLio.Geometry;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio {
  /// <summary>
  /// Implicit table wrapping OriginalTable. TableLocalData holds data for this table alone, and
  /// Parent must be set before occurrences are placed.
  /// </summary>
  public interface IImplicitReferenceTable : IImplicitAnnotation, ITable {
    #region Properties

    /// <summary>
    /// The original table which has been updated by this instance.
    /// </summary>
    new ITable OriginalTable { get; }

    /// <summary>
    /// Table local data object specific to this table.
    /// </summary>
    ITableLocalData TableLocalData { get; }

    /// <summary>
    /// The parent of the note.
    /// </summary>
    new IImplicitReferenceTableParent Parent { get; set; }
    #endregion

    #region InstanceGeometry

    /// <summary>
    /// Create an occurrence which 
    /// </summary>
    /// <param name="instance">New parent instance</param>
    /// <returns>New occurrence</returns>
    new IOccurrence CreateOccurrence(IInstance instance);

    #endregion
  }
}
