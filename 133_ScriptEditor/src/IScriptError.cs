namespace ScriptEditor
{
	/// <summary>
	/// Where a run's error lies in the script (zero-based lines, columns within the line); a position not known is null.
	/// </summary>
	public interface IScriptError
	{
		int? StartLine { get; }
		int? StartOffset { get; }
		int? EndLine { get; }
		int? EndOffset { get; }
	}
}
