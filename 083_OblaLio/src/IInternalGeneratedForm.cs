/*
 * Internal view of a generated form that lists its simple faces, simple edges and blend faces and
 * looks them up by nominal face or edge.
 */
using System.Collections.Generic;

namespace OblaLio
{
  internal interface IInternalGeneratedForm : IGeneratedForm
  {
    ICollection<ISimpleFace> SimpleFaces { get; }

    ICollection<ISimpleEdge> SimpleEdges { get; }

    ICollection<IBlendFace> BlendFaces { get; }

    ICollection<ISimpleFace> GetSimpleFaces(INominalFace nomFace);

    ICollection<ISimpleEdge> GetSimpleEdges(INominalEdge nomEdge);

    ICollection<IBlendFace> GetBlendFaces(INominalEdge nomEdge);
  }
}
