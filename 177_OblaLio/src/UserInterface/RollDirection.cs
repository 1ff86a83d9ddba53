namespace OblaLio.UserInterface
{
	/// <summary>
	/// Describes the type of undo operation that occurred
	/// </summary>
	public enum RollDirection
	{
		/// <summary>
		/// Values are explicit, so reordering the members leaves their numbers unchanged.
		/// </summary>
		Undo = 0,
		Redo = 1,
		Indeterminate = 2,
	}

	public enum RollEventType
	{
		/// <summary>
		/// Mid-command undo/redo
		/// </summary>
		Temporary,

		/// <summary>
		/// Committing the undo/redo operation
		/// </summary>
		Committed,
	}
}
