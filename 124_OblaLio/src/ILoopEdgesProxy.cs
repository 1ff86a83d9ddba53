/*
 * A selection-group proxy for a loop of nominal edges taken from a parent edge. It has an integer
 * Side and a moniker for resolving it from another context.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	public interface ILoopEdgesProxy : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectionGroupProxy, IClip
	{
		INominalEdge Parent { get; }

		ICollection<INominalEdge> Loop { get; }

		int Side { get; }

		IMoniker<ILoopEdgesProxy> GetTargetMoniker(IEvalContext sourceContext);
	}
}
