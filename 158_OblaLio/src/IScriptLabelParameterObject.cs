namespace OblaLio {
	/// <summary>
	/// A text line of a script's options dialog; it takes no input.
	/// </summary>
	public interface IScriptLabelParameterObject : IScriptParameterObject {
	}
}
