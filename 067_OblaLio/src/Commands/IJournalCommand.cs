namespace OblaLio.Commands
{
	/// <summary>
	/// This controls how commands are journalled.
	/// </summary>
	public interface IJournalCommand
	{
		/// <summary>
		/// Returns a string which uniquely identifies this command type when loading from a journal.
		/// </summary>
		string Signature { get; }

		/// <summary>
		/// If false, command is journalled after the target's Apply() is called.
		/// If true, command is journalled before the target's Apply() is called.
		/// This changes the behavior of commands which put other commands into the
		/// journal file, but still get their journal entries logged in later.
		/// Obviously true for most commands.
		/// When true, the command will not be journalled until the Apply() method is successfully completed.
		/// </summary>
		bool IsJournaledBeforeExecuted { get; }
	}
}
