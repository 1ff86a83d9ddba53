namespace OblaLio.Commands
{
	/// <summary>
	/// Implemented by modeler commands.
	/// </summary>
	public interface ICommandWithAbortNotification
	{
		/// <summary>
		/// This is called if something other than the command interrupts the command.
		/// It requires an independent thread of execution, but the UI cannot access.
		/// It is not guaranteed to be called regardless of the state of the command.
		/// It may or may not be called from the same thread as Apply() is called.
		/// It may not even be called if Apply() hasn't yet been called.
		/// It is not called explicitly in response to a DataErrorException or other error,
		/// but it might be implicitly in the case where an error elsewhere causes a command to be aborted.
		/// Examples of its use at this time are the CharacterizeSketchGridCmd where the user aborts
		/// the characterization action half way through.
		/// Another example would be if you have I/O actions which block synchronously, this would
		/// be the place to check for a shutdown completely.  Unlike Esc, which only aborts one command,
		/// this will be usually be called only when the application is shutting down completely.
		/// </summary>
		void Aborted();
	}
}
