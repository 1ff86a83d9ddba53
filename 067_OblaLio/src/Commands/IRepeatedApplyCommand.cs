namespace OblaLio.Commands
{
	/// <summary>
	/// This is implemented by commands which are repeatedly applied within a time-dependent status.
	/// One such command would be a drag command which drags an image around the screen.  Another
	/// would be a rotate command which tumbles through a range of rotation angles.
	/// I created this interface mostly to allow creation of generic Esc code.
	/// If the command implements this, then pressing Esc will cause the Apply() method
	/// to be called one last time without updating DefferedApply.  If the command doesn't
	/// implement this, the user will be warned that the last operation can't be aborted
	/// by using Esc.
	/// </summary>
	public interface IRepeatedApplyCommand
	{
		/// <summary>
		/// When true, Apply is running one of the repeated, time-dependent passes and the deferred
		/// state should not be updated yet; the final Esc pass leaves it unchanged.
		/// </summary>
		bool DeferStatus { get; }
	}
}
