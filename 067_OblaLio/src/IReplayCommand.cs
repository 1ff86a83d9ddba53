namespace OblaLio
{
	/// <summary>
	/// A command that a replay (feature track) runs or drives: the undo manager keeps its step out of the
	/// replay timeline, and the feature track manager records nothing for it.
	/// Internal: the API assemblies' <c>IReplayCommand</c> is the scripting one (OblaLio.Scripting).
	/// </summary>
	internal interface IReplayCommand
	{
	}
}
