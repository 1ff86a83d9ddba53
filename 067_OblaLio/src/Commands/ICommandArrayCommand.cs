using System.Collections.Generic;

namespace OblaLio.Commands
{
	/// <summary>
	/// Implemented by commands which perform a sequence of commands.
	/// </summary>
	public interface ICommandArrayCommand
	{
		/// <summary>
		/// This must return the array of commands which need to be executed
		/// when the command is being run.  This is not called if the record
		/// has been loaded from a journal file.  In that case, the array
		/// will already be populated (but only if you implement a Deserialize method).
		/// The surrounding command will be responsible for preparing and executing
		/// any subordinate commands.  Their command names will show up in the
		/// undo history, but not as interactive undo steps.  Only the top-level
		/// command you return here will show up in the user interface.  A
		/// typical use for this would be the sketch editor's create rectangle
		/// command which adds four lines to the sketch.  You don't want
		/// to present the user with the option of deleting the second
		/// side of a rectangle.
		/// </summary>
		ICollection<ICommand> Commands { get; }
	}
}
