using System.ComponentModel;

namespace OblaLio.Commands
{
	/// <summary>
	/// Implemented by modeler commands.
	/// This must also derive from ICommandBase.
	/// </summary>
	public interface ICommand : ICommandBase
	{
		/// <summary>
		/// The localizable name of the command.
		/// This is used in the undo history.
		/// </summary>
		[Localizable(true)]
		string Name { get; }

		/// <summary>
		/// This is called when a command is first issued by the user.
		/// Such as via a button click.
		/// This is not called during journalling replay.
		/// However, if you are executing commands through other controls or commands,
		/// then you are responsible for calling this.
		/// As a general rule, subordinate controls, commands, and execution paths should not call this.
		/// Commands which perform one or more undo steps typically execute.
		/// Commands which simply prepare for later undo steps, typically do not.
		/// </summary>
		void Prepare();

		/// <summary>
		/// This is called any time a command needs to run.
		/// This is always called after Prepare() or when replaying from journal.
		/// Undo (control-z) does call this.
		/// Redo (control-y) does not call this--instead calls the UndoRedo instance's Redo() method.
		/// If this is the command which should be replayed by UndoRedo, it must first call RestoreStep()
		/// to restore the begin-step state.
		/// When it finishes, it should use CreateStep to create the step which results from its actions.
		/// </summary>
		void Apply();

		/// <summary>
		/// Called after a command is applied for the first time.
		/// Does not need to be implemented.
		/// You don't want to do anything in this that you need to occur when undo/redo/journal playback happens.
		/// It gives you last chance to do things after a command is executed that must only occur once.
		/// This is never called as a result of undo/redo/journal replay.
		/// </summary>
		void Complete();

		/// <summary>
		/// This is always called on a command after it is finished with its operation,
		/// be that as a result of user interaction, undo, redo, or journal playback.
		/// You must not do anything here which would change the document
		/// <param name="succeeded">This is true if you successfully completed the command.</param>
		/// </summary>
		void Finally(bool succeeded);

		/// <summary>
		/// True when the command did not finish normally; implementations and callers should treat
		/// an aborted command as not succeeded, so Finally is expected to receive false.
		/// </summary>
		bool IsAborted { get; }
	}
}
