/*
 * Holds a face, an edge and a collection of contributing faces given at construction, and exposes
 * them only through explicit IBlendedEdge properties, so they are read through the interface.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public class BlendedEdge : IBlendedEdge
  {
    private IFace face;

    private IEdge edge;

    private ICollection<IFace> contributingFaces;

    public BlendedEdge(IFace face, IEdge edge, ICollection<IFace> contributingFaces)
    {
      this.face = face;
      this.edge = edge;
      // The collection is stored as passed, not copied, so later changes by the caller show
      // through ContributingFaces.
      this.contributingFaces = contributingFaces;
    }

    IFace IBlendedEdge.Face
    {
      get
      {
        return face;
      }
    }

    IEdge IBlendedEdge.Edge
    {
      get
      {
        return edge;
      }
    }

    ICollection<IFace> IBlendedEdge.ContributingFaces
    {
      get
      {
        return contributingFaces;
      }
    }
  }
}
