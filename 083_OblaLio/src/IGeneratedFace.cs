/*
 * Declares a design face belonging to a generated body, narrowing its moniker and edges to
 * generated types and exposing its adjacent faces.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedFace : IDesignFace, IHasMoniker<IGeneratedFace>, IGeneratedObject
  {
    new IMoniker<IGeneratedFace> Moniker
    {
      get;
    }

    IMoniker<IGeneratedFace> GetTargetMoniker(IEvalContext sourceContext);

    IGeneratedBody Parent { get; }

    ICollection<IGeneratedFace> AdjacentFaces { get; }

    new ICollection<IGeneratedEdge> Edges { get; }
  }
}
