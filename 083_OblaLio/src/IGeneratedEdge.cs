/*
 * Declares a design edge belonging to a generated body, narrowing its moniker and faces to
 * generated types.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedEdge : IDesignEdge, IHasMoniker<IGeneratedEdge>, IGeneratedObject
  {
    new IMoniker<IGeneratedEdge> Moniker
    {
      get;
    }

    IMoniker<IGeneratedEdge> GetTargetMoniker(IEvalContext sourceContext);

    IGeneratedBody Parent { get; }

    new ICollection<IGeneratedFace> Faces { get; }
  }
}
