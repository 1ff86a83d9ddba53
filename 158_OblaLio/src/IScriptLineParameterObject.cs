namespace OblaLio {
	/// <summary>
	/// A line parameter of a recorded script block.
	/// </summary>
	public interface IScriptLineParameterObject : IScriptParameterObject {
	}
}
