/*
 * Describes the evaluated end variant of a shoulder leader point. It redeclares Moniker,
 * GetTargetMoniker and Definition with end-point types, so callers avoid casting from
 * IShoulderLeaderPoint.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndShoulderLeaderPoint : IShoulderLeaderPoint, IAbstractJogLeaderPoint, IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<IAbstractJogLeaderPoint>, IHasMoniker<IShoulderLeaderPoint>, IHasMoniker<IEndShoulderLeaderPoint>
  {
    IMoniker<IEndShoulderLeaderPoint> Moniker { get; }

    IMoniker<IEndShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

    IEndShoulderLeaderPointDef Definition { get; }
  }
}
