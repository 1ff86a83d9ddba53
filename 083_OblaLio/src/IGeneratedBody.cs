/*
 * Declares a body generated from a nominal body: it narrows the design body's moniker, faces and
 * edges to generated types, splits its faces into simple and blend faces, and reaches its geometry
 * through Form.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedBody : IDesignBody, IHasLayer, IHasMoniker<IGeneratedBody>, IGeneratedObject
  {
    new IMoniker<IGeneratedBody> Moniker
    {
      get;
    }

    IMoniker<IGeneratedBody> GetTargetMoniker(IEvalContext sourceContext);

    IGeneratedPart Parent { get; }

    new ICollection<IGeneratedFace> Faces { get; }

    new ICollection<IGeneratedEdge> Edges { get; }

    IGeneratedForm Form { get; }

    INominalBody NominalSource { get; }

    ICollection<ISimpleFace> SimpleFaces { get; }

    ICollection<ISimpleEdge> SimpleEdges { get; }

    ICollection<IBlendFace> BlendFaces { get; }
  }
}
