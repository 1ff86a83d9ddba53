/*
 * Options naming a command and label, with a settable index and parameter object.
 */
namespace OblaLio {
	public interface IInputHelperExternalOptions {
		IScriptParameterObject GetScriptParameterObject();
		string CommandName { get; }
		string Label { get; }
		int Index { get; set; }
	}
}
