namespace ScriptEditor
{
	/// <summary>
	/// The outcome of a run the editor marks: its error, or null.
	/// </summary>
	public interface IScriptResult
	{
		IScriptError Error { get; }
	}
}
