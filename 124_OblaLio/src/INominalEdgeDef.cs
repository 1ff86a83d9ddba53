/*
 * The definition of a nominal edge, with its body definition parent, a reversed flag and an
 * evaluation for each context.
 */
using System;
using OblaLio;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalEdgeDef : IDefinition, ICloneable
	{
		INominalEdge GetEvaluation(IEvalContext context);

		INominalBodyDef Parent { get; set; }

		bool IsReversed { get; set; }
	}
}
