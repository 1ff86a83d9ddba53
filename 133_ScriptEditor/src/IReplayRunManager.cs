namespace ScriptEditor
{
	/// <summary>
	/// Runs the replay of the replay control.
	/// </summary>
	public interface IReplayRunManager
	{
		void Continue();
		void Step();
	}
}
