namespace OblaLio {
	/// <summary>
	/// A frame parameter of a recorded script block.
	/// </summary>
	public interface IScriptFrameParameterObject : IScriptParameterObject {
	}
}
