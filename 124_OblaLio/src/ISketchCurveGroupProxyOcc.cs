/*
 * Combines ISketchCurveGroupProxy with the occurrence and transform interfaces, and narrows
 * Original and Master to ISketchCurveGroupProxy.
 */
namespace OblaLio
{
	public interface ISketchCurveGroupProxyOcc : ISketchCurveGroupProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectionGroupProxy, IOccurrence<ISketchCurveGroupProxy>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		new ISketchCurveGroupProxy Original { get; }

		new ISketchCurveGroupProxy Master { get; }
	}
}
