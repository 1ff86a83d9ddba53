/*
 * A delegate receiving the script result of a code execution output.
 */
using InterpreterContracts.Results;

namespace OblaLio {
	public delegate void OutputCodeExecutionMessageEventHandler(IScriptResult output);
}
