namespace OblaLio
{
	/// <summary>
	/// A command that only holds a place in the undo history: its step goes into the pre-step, which takes
	/// over its name, tag and id, so a rollback undoes everything the command caused.
	/// </summary>
	public interface IPlaceHolderCommand
	{
	}
}
