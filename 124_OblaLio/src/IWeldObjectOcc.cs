/*
 * Occurrence form of a weld object, also an occurrence of its layer and evaluation. The new
 * modifier narrows Original and Master to IWeldObject, so callers need no casts.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface IWeldObjectOcc : IWeldObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldObject>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, IOccurrence<IWeldObject>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		new IWeldObject Original { get; }

		new IWeldObject Master { get; }
	}
}
