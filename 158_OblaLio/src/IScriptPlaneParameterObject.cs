namespace OblaLio {
	/// <summary>
	/// A plane parameter of a recorded script block.
	/// </summary>
	public interface IScriptPlaneParameterObject : IScriptParameterObject {
	}
}
