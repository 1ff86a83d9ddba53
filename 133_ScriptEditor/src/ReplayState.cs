namespace ScriptEditor
{
	/// <summary>
	/// Whether the editor is editing a replay: while it is, the replay control steps and continues as a plain script does
	/// and Ctrl+Z/Ctrl+Y undo and redo the replay edit.
	/// </summary>
	public enum ReplayState
	{
		Off,
		/// <summary>
		/// The line control's name for Off.
		/// </summary>
		None = Off,
		On
	}
}
