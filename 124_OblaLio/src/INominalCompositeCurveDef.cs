/*
 * The definition of a composite curve as a list of monikers to its trimmed curves, with Start and
 * End values.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public interface INominalCompositeCurveDef : IDefinition, ICloneable
	{
		IList<IMoniker<IEvaluation>> TrimmedCurveMonikers { get; }

		INominalCompositeCurve GetEvaluation(IEvalContext context);

		double Start { get; }

		double End { get; }
	}
}
