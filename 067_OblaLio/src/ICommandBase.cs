namespace OblaLio
{
	/// <summary>
	/// What the undo manager knows of a command: <see cref="UndoManagerBase.StartCommand"/> and
	/// <see cref="UndoManagerBase.CommitCommand"/> take it. Every <see cref="Commands.ICommand"/> is one.
	/// </summary>
	public interface ICommandBase
	{
	}
}
