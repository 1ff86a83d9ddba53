/*
 * A persisted script object with a settable name and a type name.
 */
using InterpreterContracts.Results;

namespace OblaLio {
	public interface IScriptObject : IPersistedScriptObject {
		string Name { get; set; }

		string TypeName { get; }
	}
}
