/*
 * Pairs a Face with an Edge, as BlendEdges and ChamferEdges return them.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IBlendedEdge
  {
    IFace Face { get; }

    IEdge Edge { get; }

    /// <summary>
    /// The attribute is set to error, so any use of this property fails to compile.
    /// </summary>
    [System.Obsolete("Not implemented for ACIS.", true)]
    ICollection<IFace> ContributingFaces { get; }
  }
}
