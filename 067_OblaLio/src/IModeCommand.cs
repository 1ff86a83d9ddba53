namespace OblaLio
{
	/// <summary>
	/// A command that changes a mode (a tool, a section view) rather than the design: its undo step is marked
	/// as a mode step.
	/// </summary>
	public interface IModeCommand
	{
	}
}
