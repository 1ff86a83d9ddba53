namespace OblaLio {
	/// <summary>
	/// Marks the data a script hands to a command (the pattern data of the scripting API).
	/// </summary>
	public interface IScriptData {
	}
}
