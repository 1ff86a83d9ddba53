/*
 * An occurrence of a loop-edges proxy that carries a transform through ITransformOcc and exposes
 * its Original and Master proxies.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	public interface ILoopEdgesProxyOcc : ILoopEdgesProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectionGroupProxy, IClip, IOccurrence<ILoopEdgesProxy>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		ILoopEdgesProxy Original { get; }

		ILoopEdgesProxy Master { get; }
	}
}
