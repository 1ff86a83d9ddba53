/*
 * An occurrence of a body aspect that exposes the aspect it was taken from as Original, and also
 * the Master aspect.
 */
using OblaLio;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IIcepakBodyAspectOcc : IIcepakBodyAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IIcepakBodyAspect>, IOccurrence<IIcepakBodyAspect>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		IIcepakBodyAspect Original { get; }

		IIcepakBodyAspect Master { get; }
	}
}
