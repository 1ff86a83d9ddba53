namespace ScriptEditor
{
	/// <summary>
	/// The interpreters of the editor's context.
	/// </summary>
	public interface IScriptInterpreterManager
	{
		/// <summary>
		/// The import lines of the current API ("from OblaLio.Api... import ..."), one a line.
		/// </summary>
		string ApiDefinitions { get; }

		IScriptInterpreter CurrentInterpreter { get; }
	}
}
