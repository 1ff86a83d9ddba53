/*
 * A search characteristic with a characteristic type that yields a per-parent occurrence of
 * itself.
 */
using ScriptFoundation.Source;
using InterpreterContracts.Variable;

namespace OblaLio {
	public interface ISearchCharacteristic : ISearchCharacteristicIntellisense, IScriptCharacteristic {
		ISearchCharacteristic GetOccurrence(object parent);
		CharacteristicType CharacteristicType { get; }
	}
}
