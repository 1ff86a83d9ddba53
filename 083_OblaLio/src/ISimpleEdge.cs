/*
 * Declares a generated edge traced to a nominal edge, with FragmentIndex telling apart pieces of
 * that edge.
 */
using OblaLio.Geometry;

namespace OblaLio
{
  public interface ISimpleEdge : IGeneratedEdge, IHasMoniker<ISimpleEdge>
  {
    new IMoniker<ISimpleEdge> Moniker
    {
      get;
    }

    IMoniker<ISimpleEdge> GetTargetMoniker(IEvalContext sourceContext);

    INominalEdge NominalSource { get; }

    int FragmentIndex { get; }

  }
}
