/*
 * Holds the two bends a gusset spans, as Gusset.Site fills them from the gusset's two junctions.
 */
using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V19
{
  [Serializable]
  public struct GussetSite
  {
    #region Properties
    public AxialBend BendA
    { get; set; }

    public AxialBend BendB
    { get; set; }
    #endregion
  }
}
