/*
 * A refine characteristic that scores its refinements against a cached one as a double and
 * produces a per-parent occurrence.
 */
using InterpreterContracts.Variable;
using ScriptFoundation.Source;

namespace OblaLio {
	public interface IRefineCharacteristic : IRefineCharacteristicIntellisense, IScriptCharacteristic {

		double CompareRefinements( IRefineCharacteristic cached );
		IRefineCharacteristic GetOccurrence(object parent);
		bool IsAuxiliaryFilter { get; }
		CharacteristicType CharacteristicType { get; }
	}
}
