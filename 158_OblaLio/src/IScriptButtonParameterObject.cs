namespace OblaLio {
	/// <summary>
	/// A button input of a script's options dialog; its value is the function the button runs.
	/// </summary>
	public interface IScriptButtonParameterObject : IScriptParameterObject {
	}
}
