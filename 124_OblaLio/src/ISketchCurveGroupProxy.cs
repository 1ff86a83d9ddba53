/*
 * Groups ISegment items under a parent segment with an integer side, alongside the inherited
 * IEvaluation Items.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public interface ISketchCurveGroupProxy : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectionGroupProxy
	{
		ISegment Parent { get; }

		ICollection<ISegment> Items { get; }

		int Side { get; }

		IMoniker<ISketchCurveGroupProxy> GetTargetMoniker(IEvalContext sourceContext);
	}
}
