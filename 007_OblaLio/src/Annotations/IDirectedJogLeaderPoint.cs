/*
 * Describes an evaluated jog leader point that can carry a direction. It links to its definition
 * and offers monikers both for itself and for a target in another evaluation context.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDirectedJogLeaderPoint : IAbstractJogLeaderPoint, IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<IAbstractJogLeaderPoint>, IHasMoniker<IDirectedJogLeaderPoint>
  {
    IMoniker<IDirectedJogLeaderPoint> Moniker { get; }

    IMoniker<IDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

    IDirectedJogLeaderPointDef Definition { get; }

    bool IsDirected { get; }
  }
}
