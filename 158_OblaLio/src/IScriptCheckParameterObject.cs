namespace OblaLio {
	/// <summary>
	/// A check box input of a script's options dialog; its value is the checked state.
	/// </summary>
	public interface IScriptCheckParameterObject : IScriptParameterObject {
	}
}
