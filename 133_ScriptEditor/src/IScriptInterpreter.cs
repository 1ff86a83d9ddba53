namespace ScriptEditor
{
	/// <summary>
	/// The interpreter that runs the editor's script.
	/// </summary>
	public interface IScriptInterpreter
	{
		/// <summary>
		/// The live object a name (or expression) of the script stands for, or null.
		/// </summary>
		object GetItem(string name);
	}
}
