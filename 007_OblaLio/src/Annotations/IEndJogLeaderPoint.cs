/*
 * Describes the evaluated end variant of a jog leader point. It redeclares Moniker,
 * GetTargetMoniker and Definition with end-point types, so no cast from IJogLeaderPoint is needed.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndJogLeaderPoint : IJogLeaderPoint, IAbstractJogLeaderPoint, IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<IAbstractJogLeaderPoint>, IHasMoniker<IJogLeaderPoint>, IHasMoniker<IEndJogLeaderPoint>
  {
    IMoniker<IEndJogLeaderPoint> Moniker { get; }

    IMoniker<IEndJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

    IEndJogLeaderPointDef Definition { get; }
  }
}
