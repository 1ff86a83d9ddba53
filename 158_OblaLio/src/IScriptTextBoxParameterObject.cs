/*
 * A text box parameter with an optional value type and a validating predicate.
 */
using InterpreterContracts.Results;
using System;

namespace OblaLio {
	public interface IScriptTextBoxParameterObject : IScriptParameterObject {
		ScriptValueType? ValueType { get; set; }
		Func<object, bool> Validate { get; set; }
		bool IsValid { get; }
	}
}
