/*
 * Occurrence smart variables link to their master and wrapper type, and a companion interface
 * exposes inner search-and-refine info.
 */
using System;
using ScriptFoundation.Source;

namespace OblaLio{
	public interface IOccurrenceSmartVariable : ISmartVariable {
		IMasterSmartVariable Master { get; }
		Type WrapperType { get; }
		event VariableBoundHandler VariableBound;
	}

	public interface IOccurrenceSmartVariableSearchAndRefineInfo
	{
		ISmartVariableSearchAndRefineInfo Inner { get; }
	}
}
