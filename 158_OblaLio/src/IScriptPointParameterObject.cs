namespace OblaLio {
	/// <summary>
	/// A point parameter of a recorded script block.
	/// </summary>
	public interface IScriptPointParameterObject : IScriptParameterObject {
	}
}
