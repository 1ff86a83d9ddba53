using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>Represents datum reference frame and the order of its datum features</summary>
  public interface IDatumSystem
  {
    #region Properties
    /// <summary>Gets a datum reference frame of this datum system</summary>
    /// <value>The datum reference frame of this datum system</value>
    IDatumReferenceFrame DatumReferenceFrame { get; }
    /// <summary>Gets datum reference picked as primary datum feature of this datum system</summary>
    /// <value>The datum reference picked as primary datum feature of this datum system</value>
    IDatumReference Primary { get; }
    /// <summary>Gets datum reference picked as secondary datum feature of this datum system</summary>
    /// <value>The datum reference picked as secondary datum feature of this datum system</value>
    IDatumReference Secondary { get; }
    /// <summary>Gets datum reference picked as tertiary datum feature of this datum system</summary>
    /// <value>The datum reference picked as tertiary datum feature of this datum system</value>
    IDatumReference Tertiary { get; }
    /// <summary>Gets an enumerable of all datum reference of this datum sytem</summary>
    /// <value>The enumerable of all datum reference of this datum sytem</value>
    IEnumerable<IDatumReference> DatumReferences { get; }
    #endregion
    #region Methods
    /// <summary>Gets datum reference based on the given index</summary>
    /// <returns>The requested datum reference</returns>
    IDatumReference this[int index] { get; }
    #endregion
  }
}
