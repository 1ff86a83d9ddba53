/*
 * A script parameter for a selection, carrying its validation attribute and a validity flag.
 */
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using InterpreterContracts.Results;

namespace OblaLio {
	public interface IScriptSelectionParameterObject : IScriptParameterObject {
		SelectionValidationAttribute ValidationAttribute { get; }
		bool IsValid { get; }
	}
}
