namespace OblaLio.Commands
{
	/// <summary>
	/// Implement this to create commands which override the default interrupt behavior.
	/// </summary>
	public interface ICustomInterruptibleCommand
	{
		/// <summary>
		/// This is called as soon as the command is initiated by the user such
		/// as via a menu or F8 key.  If you are not journalling the command, it
		/// is not called.  For that reason, most commands should not implement
		/// this.  This is called for both repeated apply commands, and standard commands.
		/// </summary>
		bool CanInterrupt { get; }
	}
}
