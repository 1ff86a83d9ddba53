namespace ScriptEditor
{
	/// <summary>
	/// A member list entry (a replay block) that carries its own documentation.
	/// </summary>
	public interface IHasComment
	{
		IScriptComment Comment { get; }
	}
}
