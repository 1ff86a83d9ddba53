/*
 * Describes the evaluated end variant of a directed jog leader point. It redeclares Moniker,
 * GetTargetMoniker and Definition with the end-point types, so callers get those types without
 * casting from IDirectedJogLeaderPoint.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndDirectedJogLeaderPoint : IDirectedJogLeaderPoint, IAbstractJogLeaderPoint, IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<IAbstractJogLeaderPoint>, IHasMoniker<IDirectedJogLeaderPoint>, IHasMoniker<IEndDirectedJogLeaderPoint>
  {
    IMoniker<IEndDirectedJogLeaderPoint> Moniker { get; }

    IMoniker<IEndDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

    IEndDirectedJogLeaderPointDef Definition { get; }
  }
}
