/*
 * An occurrence of a mesh point that keeps the full IMeshPoint contract plus a transform through
 * ITransformOcc, and exposes the Original and Master points.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMeshPointOcc : IMeshPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGeometric, IHasMoniker<IGeometric>, IBounded, IClip, IOccurrence<IMeshPoint>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, IOccurrence<IGeometric>
	{
		IMeshPoint Original { get; }

		IMeshPoint Master { get; }
	}
}
