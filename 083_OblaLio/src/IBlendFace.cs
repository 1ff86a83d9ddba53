/*
 * Declares a generated face traced to a nominal edge, with FragmentIndex telling apart pieces of
 * that edge.
 */
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IBlendFace : IGeneratedFace, IHasMoniker<IBlendFace>
  {
    IMoniker<IBlendFace> Moniker
    {
      get;
    }

    IMoniker<IBlendFace> GetTargetMoniker(IEvalContext sourceContext);

    INominalEdge NominalSource { get; }

    int FragmentIndex { get; }

  }
}
