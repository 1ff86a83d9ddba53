/*
 * Definition whose parent is an INominalBodyDef and which yields the weld body aspect.
 */
using System;

namespace OblaLio
{
	public interface IWeldBodyAspectDef : IDefinition, ICloneable
	{
		IWeldBodyAspect GetEvaluation(IEvalContext context);

		INominalBodyDef Parent { get; set; }
	}
}
