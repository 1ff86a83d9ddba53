namespace OblaLio {
	/// <summary>
	/// A direction parameter of a recorded script block.
	/// </summary>
	public interface IScriptDirectionParameterObject : IScriptParameterObject {
	}
}
