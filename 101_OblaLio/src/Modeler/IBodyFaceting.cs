/*
 * Facet and vertex counts and per-face facet info for a body, with calls that check whether the
 * faceting is current and build it.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IBodyFaceting
  {
    int FacetCount { get; }

    int VertexCount { get; }

    bool IsUpToDate();

    void Validate();

    void EnsureBodyFaceting();

    Dictionary<IFace, IFaceInfo> PerFaceInfo { get; }
  }
}
